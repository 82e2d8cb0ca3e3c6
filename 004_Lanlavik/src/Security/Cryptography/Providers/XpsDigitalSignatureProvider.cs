/*
 * Serves XPS content among the providers. It claims a context only when the context's content type
 * is Xps, and checks a certificate through DigitalSignatureFrameworkProvideHelper, exactly as the
 * XML provider does. Members taking a context reject a null one with an ArgumentNullException
 * carrying a message that CertificateException.GetMessage looks up by key.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using Lanlavik.IO;

namespace Lanlavik.Security.Cryptography.Providers
{
    /// <summary>
    /// Provider des documents XPS ; comme celui des fichiers Office, il ne fait que reconnaître le type et vérifier un certificat.
    /// </summary>
    internal sealed class XpsDigitalSignatureProvider : IDigitalSignatureProvider
    {
        #region IDigitalSignatureProvider Implement
        
        public bool IsStreamOperableOnProvider(DigitalSignatureProviderContext providerContext)
        {
            // Returning false for a null context lets a caller test each provider in turn without
            // a null check of its own.
            if (providerContext == null)
            {
                return false;
            }
            
            // Only exact equality with FileContentTypes.Xps is accepted.
            return FileContentTypes.Xps == providerContext.ContentType;
        }

        public FileDescriptions GetFileDescriptions(DigitalSignatureProviderContext providerContext)
        {
            if (providerContext == null)
            {
                // Analysis uses the NoAnalyseWithoutContext key, and the signing members use
                // NoSignWithoutContext.
                throw new ArgumentNullException("providerContext", CertificateException.GetMessage("IO.Security.Certificate.NoAnalyseWithoutContext"));
            }

            throw new NotImplementedException();
        }
        
        public DigitalSignature GenerateSign(DigitalSignatureProviderContext providerContext)
        {
            if (providerContext == null)
            {
                throw new ArgumentNullException("providerContext", CertificateException.GetMessage("IO.Security.Certificate.NoSignWithoutContext"));
            }

            throw new NotImplementedException();
        }

        public void Sign(DigitalSignatureProviderContext providerContext)
        {
            if (providerContext == null) {
                // Same key as GenerateSign, since both are signing paths.
                throw new ArgumentNullException("providerContext", CertificateException.GetMessage("IO.Security.Certificate.NoSignWithoutContext"));
            }

            throw new NotImplementedException();
        }

        public bool VerifyIntegrity(Stream stream)
        {
            throw new NotImplementedException();
        }

        public bool VerifyCertificate(Stream stream)
        {
            throw new NotImplementedException();
        }

        public bool VerifyCertificate(X509Certificate2 certificate)
        {
            // A null certificate counts as invalid instead of raising an exception.
            if (certificate == null)
            {
                return false;
            }
            // The result is the helper's verdict with no XPS-specific check added.
            return DigitalSignatureFrameworkProvideHelper.VerifyCertificate(certificate);
        }
        
        public DigitalSignatureCollection ExtractDigitalSignature(Stream stream)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
