namespace Lanlavik.Security.Cryptography
{
    using System;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Lit les extensions X509 d'un certificat.
    /// </summary>
    internal static class CertificateExtensionHelper
    {
        /// <summary>
        /// Usages de la clé (extension Key Usage) ; None quand le certificat n'a pas l'extension.
        /// </summary>
        internal static X509KeyUsageFlags GetRoles(X509Certificate2 certificate)
        {
            foreach (X509Extension extension in certificate.Extensions)
            {
                var keyUsage = extension as X509KeyUsageExtension;
                if (keyUsage != null)
                {
                    return keyUsage.KeyUsages;
                }
            }
            return X509KeyUsageFlags.None;
        }

        /// <summary>
        /// Identifiant de la clé du sujet (extension Subject Key Identifier) ; chaîne vide quand le certificat n'a pas l'extension.
        /// </summary>
        internal static String GetSubjectKeyIdentifier(X509Certificate2 certificate)
        {
            foreach (X509Extension extension in certificate.Extensions)
            {
                var subjectKeyIdentifier = extension as X509SubjectKeyIdentifierExtension;
                if (subjectKeyIdentifier != null)
                {
                    return subjectKeyIdentifier.SubjectKeyIdentifier;
                }
            }
            return String.Empty;
        }
    }
}
