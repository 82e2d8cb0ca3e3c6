#region Namespaces
using System;
using System.Security.Cryptography.X509Certificates;
#endregion Namespaces


namespace Lanlavik.Security.Cryptography
{
    #region CertificateInformation
    /// <summary>
    /// Représente les informations d'un certificat
    /// </summary>
    [global::System.Runtime.Serialization.DataContract]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateIdentity))]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateTypeStore))]
    [global::System.Runtime.Serialization.KnownType(typeof(CertificateStoreLocation))]
    public class CertificateInformation
    {
        #region DTO Properties
        /// <summary>
        ///Identité du signataire
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "Identity")]
        public CertificateIdentity Identity { get; private set; }

        /// <summary>
        /// Date de début de validité du certificat
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "NotBefore")]
        public DateTime NotValidBefore { get; internal set; }

        /// <summary>
        ///Date de fin validité du certificat
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "NotAfter")]
        public DateTime NotValidAfter { get; internal set; }

        /// <summary>
        ///Nom de l'algorithme de signature du certificat
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "AsymAlgoName")]
        public String AsymmetricAlgorithmName { get; internal set; }

        /// <summary>
        /// Nom convivial du certificat
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "FriendlyName")]
        public String FriendlyName { get; internal set; }

        /// <summary>
        ///Distinguer Name du titulaire
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "Subject")]
        public String Subject { get; internal set; }

        /// <summary>
        ///Identifiant de la clé publique du certificat
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "SubjectKeyId")]
        public String SubjectKeyIdentifier { get; internal set; }

        /// <summary>
        /// Role du certificat
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "Roles")]
        public X509KeyUsageFlags Roles { get; internal set; }

        /// <summary>
        /// Le certificat possède la clé privée
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "HasPrivateKey")]
        public bool HasPrivateKey { get; internal set; }

        /// <summary>
        /// Le certificat est actuellement utilisable
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "IsValidDates")]
        public bool IsValid { get; internal set; }

        /// <summary>
        /// Le certificat du titulaire est valide. La chaîne de confiance de validation n'a pas rencontré d'erreur. 
        /// L'examen de la chaîne de confiance détermine si le certificat a été émis par une autorité de certification racine valide et correctement installée. 
        /// Un certificat racine d'autocertification sera valide seulement si l'autorité de certification racine est installée sur l'ordinateur local. 
        /// S'il n'est pas possible d'établir une chaîne de confiance pour le certificat, cette méthode retourne false.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember(Name = "IsValidTreeAC")]
        public bool IsValidTreeAC { get; internal set; }


        /// <summary>
        ///Certificat
        /// </summary>
        public X509Certificate2 CertificateInstance { get; internal set; }
        #endregion


        #region Constructor
        /// <summary>
        /// Initialize new instance of type CertificateInformation
        /// </summary>
        /// <param name="identity">Identity du signataire</param>
        public CertificateInformation(CertificateIdentity identity)
        {
            // The identity is stored by reference, not copied; callers pass a clone when the same
            // identity serves several certificates.
            Identity = identity;
        }
        #endregion
    }
    #endregion
}
