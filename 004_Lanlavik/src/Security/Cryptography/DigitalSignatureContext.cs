#region Namespaces
#endregion

namespace Lanlavik.Security.Cryptography
{
    #region DigitalSignatureContext
    /// <summary>
    /// Represente les parametres de signature electronique
    /// </summary>
    [global::System.Runtime.Serialization.DataContract]
    [global::System.Runtime.Serialization.KnownType(typeof(DigitalSignatureContent))]
    [global::System.Runtime.Serialization.KnownType(typeof(RenderSignature))]
    [global::System.Runtime.Serialization.KnownType(typeof(AlgorithmId))]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateInformation))]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateIdentity))]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateTypeStore))]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateStoreLocation))]
    public class DigitalSignatureContext
    {
        #region DTO Properties
        /// <summary>
        /// DTO
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "CertInfo")]
        public CertificateInformation CertificateInformation { get; set; }

        /// <summary>
        /// DTO
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "Content")]
        public DigitalSignatureContent DigitalSignatureContent { get; set; }
        #endregion
    }
    #endregion
}
