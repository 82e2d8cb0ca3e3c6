#region Namespaces
using System;
using System.Collections.ObjectModel;
#endregion

namespace Lanlavik.Security.Cryptography
{
    #region DigitalSignature
    /// <summary>
    /// Represente toutes les parametres d'une signature electronique
    /// </summary>
    [global::System.Runtime.Serialization.DataContract]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateInformation))]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateIdentity))]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateTypeStore))]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateStoreLocation))]
    [global::System.Runtime.Serialization.KnownType(typeof(DigitalSignatureContent))]
    [global::System.Runtime.Serialization.KnownType(typeof(RenderSignature))]
    [global::System.Runtime.Serialization.KnownType(typeof(AlgorithmId))]
    public class DigitalSignature
    {
        #region DTO properties
        /// <summary>
        /// DTO
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "CertInfos")]
        public CertificateInformation CertificateInformation { get; internal set; }

        /// <summary>
        /// DTO
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "DSContent")]
        public DigitalSignatureContent DigitalSignatureContent { get; internal set; }

        /// <summary>
        /// DTO
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "SigningName")]
        public string SigningName { get; internal set; }

        /// <summary>
        /// DTO
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "SigningDate")]
        public DateTime SigningDateTime { get; internal set; }

        /// <summary>
        /// DTO
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "SigningValue")]
        internal byte[] _signingValue;
        /// <summary>
        /// Valeur de signature
        /// </summary>
        public Collection<byte> SigningValue { get { return new Collection<byte>(_signingValue); } }

        /// <summary>
        /// Valeur de signature est valide
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "SigningIsValid")]
        public bool SigningIsValid { get; internal set; }
        #endregion
    }
    #endregion
}
