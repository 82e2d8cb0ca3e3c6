using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// Provides an interface for restore a backup when a database is create.
    /// </summary>
    public interface IBackupProvider
    {
        /// <summary>
        /// Restore a database bakup in new domain or path intended to restore backup
        /// </summary>
        /// <param name="applicationInfo">Information sur le Radical de l'application (incluant la version installée)</param>
        /// <param name="br">retourne l'erreur en cas d'echec, Code = 0 Succes</param>
        /// <returns>Status of operation</returns>
        bool RestoreNewDomain(ApplicationDescription applicationInfo, out BusinessResult br);

        /// <summary>
        /// Actions after domain creation
        /// </summary>
        /// <param name="createdDomainInfo">Created domain</param>
        void AfterDomainCreated(DomainFilter createdDomainInfo);

        /// <summary>
        /// Actions before domain deletion
        /// </summary>
        /// <returns>Status of operation</returns>
        bool BeforeDomainClosed();
    }
}
