/*
 * Contract each document provider fulfils for one content type. A caller first asks
 * IsStreamOperableOnProvider with a context, then describes, signs or generates a signature from
 * that context; the verify and extract members take a raw stream or a certificate instead.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Lanlavik.IO;

namespace Lanlavik.Security.Cryptography.Providers
{
    /// <summary>
    /// Signe et vérifie les documents d'un type de contenu donné (PDF, Office).
    /// </summary>
    public interface IDigitalSignatureProvider
    {
        bool IsStreamOperableOnProvider(DigitalSignatureProviderContext providerContext);

        FileDescriptions GetFileDescriptions(DigitalSignatureProviderContext providerContext);

        DigitalSignature GenerateSign(DigitalSignatureProviderContext providerContext);

        void Sign(DigitalSignatureProviderContext providerContext);

        bool VerifyIntegrity(Stream stream);

        bool VerifyCertificate(Stream stream);

        bool VerifyCertificate(X509Certificate2 certificate);

        DigitalSignatureCollection ExtractDigitalSignature(Stream stream);
    }
}
