/*
 * Checks an X.509 certificate with the framework's chain validation and returns the result of
 * Verify(). A null certificate raises ArgumentNullException with a message that
 * CertificateException looks up by key.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace Lanlavik.Security.Cryptography.Providers
{
    static class DigitalSignatureFrameworkProvideHelper
    {
        #region Methods - DigitalSignatureInformation

        public static bool VerifyCertificate(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException("certificate", CertificateException.GetMessage("IO.Security.Certificate.NoVerificationWithoutCertificate"));
            }

            return certificate.Verify();
        }

        #endregion
    }
}
