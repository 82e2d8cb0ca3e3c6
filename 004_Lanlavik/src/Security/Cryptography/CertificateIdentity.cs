namespace Lanlavik.Security.Cryptography
{
    using System.Runtime.Serialization;
    using System.Security;

    /// <summary>
    /// Fournit les informations de localisation, d'identifications pour un certificat.
    /// </summary>
    [DataContract]
    [KnownType(typeof(CertificateTypeStore))]
    [KnownType(typeof(CertificateStoreLocation))]
    public class CertificateIdentity
    {
        /// <summary>
        /// Obtient ou définit le nom de machine sur lequel se trouve le ou les certificats.
        /// </summary>
        [DataMember(Name = "MachineName")]
        public string MachineName
        {
            // Stored and serialized; nothing in the selection code shown reads it.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le type de stockage.
        /// </summary>
        [DataMember(Name = "TypeStore")]
        public CertificateTypeStore TypeStore
        {
            // Tells where the certificate comes from: OS store, file on disk, or newly created.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le chemin complet du certificat (.pfx ou .cer).
        /// </summary>
        [DataMember(Name = "CertFilePath")]
        public string CertificateFilePath
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le mot de passe associé au fichier (.pfx).
        /// </summary>
        public SecureString CertificateFilePassword
        {
            // Not a data member, so the password is never serialized with the identity.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit l'emplacement du magasin de certificat.
        /// </summary>
        [DataMember(Name = "StoreLocation")]
        public CertificateStoreLocation StoreLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit le numéro de série du certificat.
        /// </summary>
        [DataMember(Name = "SN")]
        public string SerialNumber
        {
            // Used by the selection code as a FindBySerialNumber filter when not empty.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit l'organisme certifié du certificat.
        /// </summary>
        [DataMember(Name = "Issuer")]
        public string Issuer
        {
            // Used as a FindByIssuerDistinguishedName filter, so it must hold a distinguished
            // name.
            get;
            set;
        }

        /// <summary>
        /// Obtient ou définit la valeur binaire obtenue à partir de la clé publique et exprimée sous forme
        /// d'un texte hexadécimal pour identifier le certificat.
        /// </summary>
        [DataMember(Name = "Thumbprint")]
        public string Thumbprint
        {
            // Used as the last FindByThumbprint filter when not empty.
            get;
            set;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CertificateIdentity" />
        /// </summary>
        public CertificateIdentity()
        {
        }
    }
}
