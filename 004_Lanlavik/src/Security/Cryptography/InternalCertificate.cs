/*
 * Builds an RSA key pair and a self-signed certificate with BouncyCastle, then packs both into a
 * password-protected PKCS#12 blob held in memory. The context supplies the subject, the validity
 * dates and the password. CreateString turns that SecureString into plain text just before the
 * store is saved.
 */
namespace Lanlavik.Security.Cryptography
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Security;
    using Org.BouncyCastle.Asn1.X509;
    using Org.BouncyCastle.Crypto;
    using Org.BouncyCastle.Crypto.Generators;
    using Org.BouncyCastle.Crypto.Operators;
    using Org.BouncyCastle.Math;
    using Org.BouncyCastle.Pkcs;
    using Org.BouncyCastle.Security;
    using Org.BouncyCastle.X509;

    /// <summary>
    /// Opérations internes sur les certificats : génération d'un PFX auto-signé avec BouncyCastle (la bibliothèque
    /// de cryptographie d'iTextSharp) et conversion des mots de passe sécurisés.
    /// </summary>
    internal static class InternalCertificate
    {
        private const int KeySize = 2048;
        private const string SignatureAlgorithm = "SHA256WITHRSA";

        /// <summary>
        /// Génère une paire de clés RSA et un certificat auto-signé, et renvoie le PFX qui les contient.
        /// </summary>
        internal static byte[] CreateSelfSignCertificatePfxByITextSharp(CertificateGeneratorContext contextGeneration)
        {
            if (contextGeneration == null)
            {
                throw new ArgumentNullException("contextGeneration");
            }

            // One generator feeds key generation, the serial number, the signature and the PKCS#12
            // save.
            var random = new SecureRandom();
            var keyPairGenerator = new RsaKeyPairGenerator();
            keyPairGenerator.Init(new KeyGenerationParameters(random, KeySize));
            AsymmetricCipherKeyPair keyPair = keyPairGenerator.GenerateKeyPair();

            var subject = new X509Name(contextGeneration.SubjectName);
            var certificateGenerator = new X509V3CertificateGenerator();
            // A random 120-bit probable prime gives a positive, non-zero serial number.
            certificateGenerator.SetSerialNumber(BigInteger.ProbablePrime(120, random));
            // Issuer and subject are the same name, and the certificate is signed with its own
            // private key, so it is self-signed.
            certificateGenerator.SetIssuerDN(subject);
            certificateGenerator.SetSubjectDN(subject);
            // Dates are converted to UTC, and a DateTime whose Kind is Unspecified is treated as
            // local time by ToUniversalTime.
            certificateGenerator.SetNotBefore(contextGeneration.NotBefore.ToUniversalTime());
            certificateGenerator.SetNotAfter(contextGeneration.NotAfter.ToUniversalTime());
            certificateGenerator.SetPublicKey(keyPair.Public);
            X509Certificate certificate = certificateGenerator.Generate(new Asn1SignatureFactory(SignatureAlgorithm, keyPair.Private, random));

            Pkcs12Store store = new Pkcs12StoreBuilder().Build();
            // The subject's string form becomes the alias of the single key entry, whose chain
            // holds just this certificate.
            string alias = subject.ToString();
            store.SetKeyEntry(alias, new AsymmetricKeyEntry(keyPair.Private), new[] { new X509CertificateEntry(certificate) });
            using (var stream = new MemoryStream())
            {
                // A null password is saved as an empty one.
                store.Save(stream, (CreateString(contextGeneration.Password) ?? string.Empty).ToCharArray(), random);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Le texte d'un mot de passe sécurisé ; null pour null.
        /// </summary>
        internal static string CreateString(SecureString secureString)
        {
            if (secureString == null)
            {
                return null;
            }

            // Starting at zero lets the finally block skip the free when the copy to unmanaged
            // memory throws; otherwise the unmanaged buffer is zeroed and released even if reading
            // it back fails.
            IntPtr pointer = IntPtr.Zero;
            try
            {
                pointer = Marshal.SecureStringToGlobalAllocUnicode(secureString);
                return Marshal.PtrToStringUni(pointer);
            }
            finally
            {
                if (pointer != IntPtr.Zero)
                {
                    Marshal.ZeroFreeGlobalAllocUnicode(pointer);
                }
            }
        }
    }
}
