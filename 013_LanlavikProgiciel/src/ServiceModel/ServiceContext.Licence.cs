namespace Lanlavik.Progiciel.ServiceModel
{
    using Lanlavik.Data;
    using Lanlavik.Progiciel.Data.Licence;

    /// <summary>
    /// Licence installée du client et de l'application de l'appel en cours.
    /// </summary>
    public partial class ServiceContext
    {
        /// <summary>
        /// Licence installée, lue en base pour le client, le domaine et l'application de l'appel (null si aucune).
        /// </summary>
        public InstalledLicence InstalledLicence
        {
            get
            {
                byte[] usedVolumes;
                BusinessResult br;
                return InstalledLicenceProvider.GetLicence(this.ClientId, this.DomainId, this.RadicalApplication, DBLicenceProvider.GetLicence, out usedVolumes, out br);
            }
        }
    }
}
