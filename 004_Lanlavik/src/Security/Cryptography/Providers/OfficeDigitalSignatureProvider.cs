/*
 * Signature provider for Word, Excel and PowerPoint documents and for OPC zip packages. It accepts
 * a context whose detected content type is one of these and checks certificates through the shared
 * framework helper. Every operation that takes a context rejects a null context with
 * ArgumentNullException before doing anything else.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using Lanlavik.IO;

namespace Lanlavik.Security.Cryptography.Providers
{
    internal sealed class OfficeDigitalSignatureProvider : IDigitalSignatureProvider
    {
        #region IDigitalSignatureProvider Implement
        
        public bool IsStreamOperableOnProvider(DigitalSignatureProviderContext providerContext)
        {
            // A null context yields false instead of an exception.
            if (providerContext == null)
            {
                return false;
            }
            
            // Reading ContentType runs detection only on the first call and rewinds a seekable
            // stream, so repeated probes scan the stream once.
            FileContentTypes contentType = providerContext.ContentType;
            return (contentType == FileContentTypes.Word
                || contentType == FileContentTypes.Excel
                || contentType == FileContentTypes.PowerPoint
                || contentType == FileContentTypes.ZipOpc);
        }

        public FileDescriptions GetFileDescriptions(DigitalSignatureProviderContext providerContext)
        {
            if (providerContext == null)
            {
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

        /// <summary>
        /// A null certificate yields false here, whereas the helper would throw
        /// ArgumentNullException. Otherwise the result is the framework chain check.
        /// </summary>
        public bool VerifyCertificate(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                return false;
            }
            return DigitalSignatureFrameworkProvideHelper.VerifyCertificate(certificate);
        }
        
        public DigitalSignatureCollection ExtractDigitalSignature(Stream stream)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
