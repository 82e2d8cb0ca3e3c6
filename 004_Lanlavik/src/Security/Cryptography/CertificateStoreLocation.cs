namespace Lanlavik.Security.Cryptography
{
    using System.Runtime.Serialization;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Fournit les informations de localisation de magasin de certificats.
    /// </summary>
    [DataContract]
    [KnownType(typeof(StoreLocation))]
    public class CertificateStoreLocation
    {
        /// <summary>
        /// Defaults are set by the constructor: store My, location CurrentUser.
        /// </summary>
        private StoreName _name;
        private StoreLocation _location;

        /// <summary>
        /// Permet de protéger les instances correspondant à des magasins de certificats
        /// de l'OS.
        /// </summary>
        internal bool Froozen { get; set; }

        /// <summary>
        /// Obtient ou définit le type d'emplacement.
        /// </summary>
        [DataMember(Name = "Name")]
        public StoreName Name
        {
            get
            {
                return this._name;
            }

            set
            {
                // Once frozen, a set is ignored without any exception, so the value simply does
                // not change.
                if (!this.Froozen)
                {
                    this._name = value;
                }
            }
        }

        /// <summary>
        /// Obtient ou définit l'emplacement
        /// </summary>
        [DataMember(Name = "Type")]
        public StoreLocation Location
        {
            get
            {
                return this._location;
            }

            set
            {
                // Once frozen, a set is ignored without any exception.
                if (!this.Froozen)
                {
                    this._location = value;
                }
            }
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CertificateStoreLocation" />
        /// </summary>
        public CertificateStoreLocation()
        {
            // Defaults to the current user's personal store.
            this._name = StoreName.My;
            this._location = StoreLocation.CurrentUser;
            this.Froozen = false;
        }
    }
}
