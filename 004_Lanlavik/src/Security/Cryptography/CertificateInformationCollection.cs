#region Usings
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
#endregion

namespace Lanlavik.Security.Cryptography
{
    #region CertificateInformationCollection
    /// <summary>
    /// Represents une collection d'informations du certificat
    /// </summary>
    [global::System.Runtime.Serialization.CollectionDataContract]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateInformation))]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateIdentity))]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateTypeStore))]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateStoreLocation))]
    public class CertificateInformationCollection : global::System.Collections.Generic.List<CertificateInformation>
    {
        #region Methods
        /// <summary>
        /// Convert le contenu de collection de type CertificateInformation
        /// </summary>
        /// <returns>La collection de infomations en collection de type X509Certificate2Collection.</returns>
        internal X509Certificate2Collection ToCertificates()
        {
            var certificates = new X509Certificate2Collection();

            foreach(CertificateInformation certificateInformation in this)
            {
                // Entries without a certificate instance are skipped, so the result can be shorter
                // than this list.
                if (certificateInformation.CertificateInstance != null)
                    certificates.Add(certificateInformation.CertificateInstance);
            }

            return certificates;
        }

        /// <summary>
        /// Convert le contenu de collection de type CertificateInformation
        /// </summary>
        /// <returns>La collection de infomations en collection de type CertificateIdentity.</returns>
        internal global::System.Collections.ObjectModel.ReadOnlyCollection<CertificateIdentity> ToIdentities()
        {
            var certificateIdentities = new List<CertificateIdentity>();
            foreach (CertificateInformation certificateInformation in this)
            {
                // The filter matches ToCertificates: an identity is returned only when its entry
                // also holds a certificate, so both conversions cover the same entries.
                if (certificateInformation.CertificateInstance != null)
                    certificateIdentities.Add(certificateInformation.Identity);
            }

            return new global::System.Collections.ObjectModel.ReadOnlyCollection<CertificateIdentity>(certificateIdentities);
        }

        #endregion
    }
    #endregion
}
