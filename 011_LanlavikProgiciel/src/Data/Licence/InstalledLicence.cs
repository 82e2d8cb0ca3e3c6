namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Licence installée pour un client et un domaine.
    /// </summary>
    public class InstalledLicence : InstalledLicenceBase
    {
        /// <summary>
        /// Licence du fournisseur quand le client en a un.
        /// </summary>
        public ProviderInstalledLicence ProviderLicence { get; set; }

        /// <summary>
        /// La licence est celle d'un fournisseur.
        /// </summary>
        public bool IsProviderLicence
        {
            get { return ClientKind == ClientKind.Provider; }
        }
    }
}
