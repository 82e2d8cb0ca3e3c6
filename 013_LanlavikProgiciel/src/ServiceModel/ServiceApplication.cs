using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.ServiceModel
{
    /// <summary>
    /// Application de services d'un progiciel : ce que le serveur demande à l'application pendant l'authentification
    /// (domaine initialisé, contrôles après authentification, maintenance active) et la façon dont elle crée la base
    /// d'un nouveau domaine (IDomainInitialization). L'application concrète en dérive ; son type est celui que
    /// ServiceApplicationBase.Instance instancie.
    /// </summary>
    public abstract class ServiceApplication : ServiceApplicationBase, IDomainInitialization
    {
        /// <summary>
        /// Indique si le contexte applicatif du domaine est initialisé ; sinon le client propose l'initialisation du
        /// domaine après l'authentification.
        /// </summary>
        /// <param name="domainId">Domaine de l'utilisateur authentifié.</param>
        /// <param name="br">Résultat de l'opération.</param>
        public abstract bool IsApplicationDomainInitialized(int domainId, ref BusinessResult br);

        /// <summary>
        /// Indique si une maintenance en cours refuse la connexion après l'authentification.
        /// </summary>
        public virtual bool CheckActiveMaintenanceAfterAuthentication()
        {
            return true;
        }

        /// <summary>
        /// Contrôles propres à l'application après l'authentification d'un utilisateur ; un refus garde l'utilisateur
        /// hors de l'application. Sans contrôle propre, l'utilisateur est accepté.
        /// </summary>
        /// <param name="authenticatedUser">Utilisateur authentifié.</param>
        /// <param name="br">Violations du refus.</param>
        public virtual bool AfterAuthentication(User authenticatedUser, out BusinessResult br)
        {
            br = new BusinessResult();
            return br.IsSuccess;
        }

        /// <summary>
        /// Applications dont la base d'un domaine peut être reprise par cette application ; aucune par défaut.
        /// </summary>
        public virtual IEnumerable<ApplicationDescription> ApplicationDataBaseCompatibilities
        {
            get { return null; }
        }

        /// <inheritdoc/>
        public abstract DataBaseCreationMode ApplicationDataBaseCreationMode { get; }

        /// <inheritdoc/>
        public abstract BusinessResult GetDataBaseInitializationByCode(DataBaseCreationContext dbCreationContext, string dataSource, string logicalDataBaseName);

        /// <inheritdoc/>
        public abstract IEnumerable<string> GetDataBaseInitializationSqlRequests(DataBaseCreationContext dbCreationContext);

        /// <inheritdoc/>
        public abstract DataBaseFiles GetApplicationDataBaseReferenceFiles(DataBaseCreationContext dbCreationContext);
    }
}
