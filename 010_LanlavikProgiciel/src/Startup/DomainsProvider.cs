using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Progiciel.Domain;
using Lanlavik.Security;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// Base du provider de domaine
    /// </summary>
    public class DomainsProvider : BusinessDataProviderBase, IDomainsProvider
    {
        #region Ctor

        /// <summary>
        /// Constructeur
        /// </summary>
        public DomainsProvider() { }

        #endregion Ctor

        #region IDomainsProvider Members

        /// <summary>
        /// Cache retournant les instances populusles
        /// </summary>
        private Cache<EntityKey, DomainContextInformation> DomainsCache
        {
            // The cache is resolved through the document-scoped CacheDescription declared below,
            // so it is shared within that scope rather than per call.
            get { return InstanceFor(DomainsCacheDescription); }
        }

        /// <summary>
        /// Paramétrage de l'authentification du serveur applicatif
        /// </summary>
        public AuthenticationSpecificCases AuthenticationSpecificCases { get; internal set; }

        /// <summary>
        /// Création du domaine
        /// </summary>
        /// <param name="domainInfo">informations du domaine à créer</param>
        /// <param name="firstUser">information du premier utilisateur</param>
        /// <param name="br">résultat de l'opération</param>
        public void CreateDomain(DomainDescription domainInfo, User firstUser, out BusinessResult br)
        {
            // When passwords are encrypted, a null first-user password is sent as an empty string.
            if (Progiciel.Data.Domain.User.EncryptPassword && firstUser.Password == null)
            {
                firstUser.Password = string.Empty;
            }
            ServiceProviderHelper<IAuthenticationService>.Instance.CreateDomain(domainInfo, firstUser, out br);
            // Marks the cache as expired so that the next unfiltered listing reloads and includes
            // the new domain. Cached values are kept, not removed.
            InvalidateDomainsCache();
        }

        /// <summary>
        /// Retourne la liste des domaines avec le statut de la licence
        /// </summary>
        /// <param name="clientId">Nom du client</param>
        /// <param name="applicationInfo">informations de l'application</param>
        /// <param name="br">résultat de l'opération</param>
        /// <returns>liste des domaines avec le statut de la licence</returns>
        public virtual IEnumerable<DomainContextInformation> GetApplicationDomainsList(string clientId, ApplicationDescription applicationInfo, out BusinessResult br)
        {
            // si le nom du client est vide, on retourne une liste vide et pas d'erreurs
            if (clientId != null && clientId.IsEmpty())
            {
                // Only an empty, non-null clientId takes this path. A null clientId means "all
                // domains" and is handled below.
                br = new BusinessResult();
                return new List<DomainContextInformation>();
            }

            IEnumerable<DomainContextInformation> values;
            // si le nom du client not spécifié, toute la liste est retournée. Si le cache est expiré, on recharge, sinon on retourne le cache
            if (clientId == null)
            {
                // The full list is fetched from the server unless an earlier full load or
                // GetStartupGeneralConfiguration has set the state to Updated.
                if (DomainsCache.State != CacheState.Updated)
                {
                    values = ServiceProviderHelper<IAuthenticationService>.Instance.GetDomainsList(null, applicationInfo, out br);
                    // Values are added to the cache without clearing it first, so entries left
                    // over from filtered loads remain alongside the new ones.
                    DomainsCache.Add(values);
                    DomainsCache.State = CacheState.Updated;
                }
                else
                {
                    br = new BusinessResult();
                    // br is a fresh, empty result because no server call was made.
                    values = DomainsCache.Values;
                }
            }
            else
            {
                // si y a des éléments dans le cache, on filtre 
                if (DomainsCache.Values.Any())
                {
                    // The client id must match exactly, with case counted. The query is deferred,
                    // so it runs again each time the caller enumerates it.
                    var enumerable = DomainsCache.Values.Cast<DomainContextInformation>().Where(domain => string.Equals(domain.ClientId, clientId, StringComparison.Ordinal));
                    // si on ne trouve rien, on demande au serveur
                    if (enumerable.IsEmpty())
                    {
                        // The filtered fetch adds to the cache but leaves the state as it is, so
                        // it never marks a full list as loaded.
                        values = ServiceProviderHelper<IAuthenticationService>.Instance.GetDomainsList(clientId, applicationInfo, out br);
                        DomainsCache.Add(values);
                    }
                    else // s'il y a des éléments, on retourne le cache
                    {
                        br = new BusinessResult();
                        // This returns the live query over the cache, not a copy. Later changes to
                        // the cache show up when it is enumerated.
                        return enumerable;
                    }
                }
                // si y a rien dans le cache, on demande au serveur
                else
                {
                    // This is an empty cache: the server is asked for this client only, and the
                    // state is left unchanged.
                    values = ServiceProviderHelper<IAuthenticationService>.Instance.GetDomainsList(clientId, applicationInfo, out br);
                    DomainsCache.Add(values);
                }
            }
            return values;

        }

        /// <summary>
        /// Authentification de l'utilisateur
        /// </summary>
        /// <param name="authenticationInfo">informations nécessaires à l'authentification</param>
        /// <param name="checkedAccess">s'il s'agit d'une connection mise à jour du progiciel</param>
        /// <param name="isApplicationDomainInitialized">indique si le domaine de l'application est disponible</param>
        /// <param name="br">résultat de l'opération</param>
        /// <returns>informations de l'utilisateur</returns>
        public User Authenticate(AuthenticationInfo authenticationInfo, bool checkedAccess, out bool isApplicationDomainInitialized, out BusinessResult br)
        {
            // This throws when authenticationInfo is null, before any service call.
            Requires.NotNull(authenticationInfo, "authenticationInfo");
            // isApplicationDomainInitialized and br are both set by the service call.
            User user = ServiceProviderHelper<IAuthenticationService>.Instance.Authenticate2(authenticationInfo, checkedAccess, out isApplicationDomainInitialized, out br);
            if (user != null)
            {
                // A mettre en mémoire la ClientPassword pour la replacer sur les User non persistés après rafraichissement des informations utilisateur
                user.ClientPassword = authenticationInfo.ClientPassword;
            }
            return user;
        }

        /// <summary>
        /// Retourne si le domaine existe
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="br">résultat de l'opération</param>
        /// <returns>vrai si le domaine existe sinon faux</returns>
        public bool DomainExists(int domainId, out BusinessResult br)
        {
            return ServiceProviderHelper<IAuthenticationService>.Instance.DomainExists(domainId, out br);
        }

        /// <summary>
        /// Déclenche l'envoi d'un nouveau mot de passe à l'utilisateur
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="userLogin">Login de l'utilisateur</param>
        /// <param name="userMail">mail vers lequel envoyer le nouveau mot de passe</param>
        /// <param name="friendlyApplicationName">nom affichable de l'application (nom de client en général)</param>
        /// <param name="br">résultat de l'exécution</param>
        public void SendNewPassword(int domainId, string userLogin, string userMail, string friendlyApplicationName, out BusinessResult br)
        {
            ServiceProviderHelper<IAuthenticationService>.Instance.SendNewPassword(domainId, userLogin, userMail, friendlyApplicationName, out br);
        }

        /// <summary>
        /// Modification du mot de passe pour un utilisateur connait son ID
        /// </summary>
        /// <param name="userId">Id de l'utilisateur</param>
        /// <param name="oldPassword">Ancien mot de passe</param>
        /// <param name="newPassword">Nouveau mot de passe</param>
        /// <param name="br">résultat de l'exécution</param>
        public void ChangePassword(Guid userId, string oldPassword, string newPassword, out BusinessResult br)
        {
            // Both passwords go through the same transport transformation, so the server compares
            // them in the same form.
            oldPassword = GetTravellingPassword(oldPassword);
            newPassword = GetTravellingPassword(newPassword);
            ServiceProviderHelper<IAuthenticationService>.Instance.ChangePassword(userId, oldPassword, newPassword, out br);
        }

        /// <summary>
        /// Modification du mot de passe pour un utilisateur ne connaissant pas sont ID
        /// </summary>
        /// <param name="domainId">ID du domaine</param>
        /// <param name="userLogin">Login de l'utilisateur</param>
        /// <param name="newPassword">Nouveau mot de passe</param>
        /// <param name="br">résultat de l'exécution</param>
        public void ChangePassword(int domainId, string userLogin, string newPassword, out BusinessResult br)
        {
            newPassword = GetTravellingPassword(newPassword);
            // With no user id, this path is a reset by login and the old password is not needed.
            ServiceProviderHelper<IAuthenticationService>.Instance.ResetPassword(domainId, userLogin, newPassword, out br);
        }

        /// <summary>
        /// Indique si l'utlisateur est défini comme un utilisateur administrateur
        /// </summary>
        /// <param name="domainId">Id domaine</param>
        /// <param name="userLogin">Login utilisateur</param>
        /// <param name="br">résultat de l'exécution</param>
        /// <returns>Vrai si l'utilisateur est défini comme un utilisateur administrateur, faux sinon</returns>
        public bool IsUserRoot(int domainId, string userLogin, out BusinessResult br)
        {
            return ServiceProviderHelper<IAuthenticationService>.Instance.IsUserRoot(domainId, userLogin, out br);
        }

        /// <summary>
        /// Récupérer la liste des administrateur dans le domaine spécifié
        /// </summary>
        /// <param name="domain">Domaine</param>
        /// <param name="br">résultat de l'exécution</param>
        /// <returns>Liste des administrateurs du domaine ou lève une exception</returns>
        public IEnumerable<User> GetRootUsersInDomain(DomainDescription domain, out BusinessResult br)
        {
            return ServiceProviderHelper<IAuthenticationService>.Instance.GetRootUsersInDomain(domain, out br);
        }

        /// <summary>
        /// Initialisation du mode annuaire dans le domaine des utilisateurs.
        /// </summary>
        /// <param name="br">résultat d'execution</param>
        public void InitializeUserDirectory(out BusinessResult br)
        {
            ServiceProviderHelper<IAuthenticationService>.Instance.InitializeUserDirectory(out br);
        }

        /// <summary>
        /// Vérifie si l'utilisateur possède une adresse de messagerie
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="userLogin">Login de l'utilisateur</param>
        /// <param name="br">résultat de l'opération</param>
        /// <returns>vrai s'il y a une adresse mail, faux sinon</returns>
        public bool HasUserEmailAddress(int domainId, string userLogin, out BusinessResult br)
        {
            return ServiceProviderHelper<IAuthenticationService>.Instance.HasUserEmailAddress(domainId, userLogin, out br);
        }

        /// <summary>
        /// Méthode permettant de récupér e les informations du startup
        /// </summary>
        /// <param name="applicationInfo">Informations applicatives</param>
        /// <param name="br">résultat de l'opération</param>
        public virtual StartupGeneralConfiguration GetStartupGeneralConfiguration(ApplicationDescription applicationInfo, out BusinessResult br)
        {
            var result = ServiceProviderHelper<IAuthenticationService>.Instance.GetStartupGeneralConfiguration(applicationInfo, out br);
            // A debug command-line flag set to true forces a missing domain list. That skips the
            // cache refresh below and lets the startup be tested as if no domains were found.
            if (CommandLineParameters.Default.Debug.Startup.NoDomainsFound.HasValue)
            {
                if (CommandLineParameters.Default.Debug.Startup.NoDomainsFound.HasValue && CommandLineParameters.Default.Debug.Startup.NoDomainsFound.Value)
                {
                    result.ApplicationDomainsList = null;
                }
            }
            // AuthenticationSpecificCases and the cache are updated only when a list came back.
            // Otherwise the earlier values stay as they were.
            if (result.ApplicationDomainsList != null)
            {
                AuthenticationSpecificCases = result.AuthenticationSpecificCasesInfo;
                // Clearing first makes the cache hold exactly the server's list, and Updated lets
                // later unfiltered calls skip the server.
                DomainsCache.Clear();
                DomainsCache.Add(result.ApplicationDomainsList);
                DomainsCache.State = CacheState.Updated;
            }
            return result;
        }

        /// <summary>
        /// Méthode permettant de vider le cache des domaines
        /// </summary>
        public void InvalidateDomainsCache()
        {
            // Only the state changes here and the values are kept, so filtered lookups can still
            // serve stale entries.
            DomainsCache.State = CacheState.Expired;
        }

        /// <summary>
        /// Méthode permettant de vider le cache des domaines
        /// </summary>
        public void ClearDomainsCache()
        {
            // Removes the entries and marks the cache as expired, so the next unfiltered listing
            // reloads from the server.
            DomainsCache.Clear();
            DomainsCache.State = CacheState.Expired;
        }


        /// <summary>
        /// Récupérer les informations de configuration du serveur applicatif, tel qu'il a été enregistré par l'admin server
        /// </summary>
        /// <returns>La configuration</returns>
        public ServerConfiguration GetServerConfiguration()
        {
            return ServiceProviderHelper<IAuthenticationService>.Instance.GetServerConfiguration();
        }

        /// <summary>
        /// Retourne le mot de passe de transport
        /// </summary>
        /// <param name="pass">le mot de passe à traiter</param>
        /// <returns>le mot de passe</returns>
        private static string GetTravellingPassword(string pass)
        {
            // With embedded security, the password is encrypted before sending, and null becomes
            // an empty string first. Otherwise it is sent unchanged, and may be null.
            if (ServiceApplicationConfigurationHelper.UseEmbeddedSecurity)
            {
                return PasswordHelper.CryptPassword(pass ?? string.Empty);
            }
            return pass;
        }

        /// <summary>
        /// Get the type of Hosting.
        /// If KeepServerConfiguration is called before, the value will be the saved one. Otherwise, use Parameters.Setup.config file
        /// </summary>
        public HostingType HostingType
        {
            get { return ServiceApplicationConfigurationHelper.HostingType; }
        }

        /// <summary>
        /// Détermine si on est dans le cas d'un déploiement de type hôte : nécessite d'avoir soit HostingType.Lanlavik soit HostingType.ISP
        /// </summary>
        /// <exception cref="System.Exception">Seulement si la valeur de [ApplicationHostingConfiguration.DeploymentType] n'est pas OnPremiseServer, HostedLanlavik or HostedISP, ce qui ne devrait pas arriver, sauf si la config est mauvaise</exception>
        /// <returns>True si le déploiement correspond à un déploiement de type hôte.</returns>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
        public bool IsHostedApp()
        {
            // A debug command-line value overrides the configured hosting type.
            if (CommandLineParameters.Default.Debug.Startup.IsHosted.HasValue)
            {
                return CommandLineParameters.Default.Debug.Startup.IsHosted.Value;
            }
            switch (HostingType)
            {
                case HostingType.OnPremiseServer:
                    return false;

                case HostingType.HostedLanlavik:
                case HostingType.HostedISP:
                    return true;

                // Any hosting type not listed here is treated as a configuration error and throws
                // a base Exception.
                default:
                    throw new Exception("Invalid Deployment Configuration - Check HostingType in service Parameters.Setup.config");
            }
        }

        ///<summary>
        /// Permettre de stocker la configuration du serveur applicatif sur le poste client
        ///</summary>
        ///<param name="serverConfiguration">la configuration du serveur à stocker</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public void KeepServerConfiguration(ServerConfiguration serverConfiguration)
        {
            ServiceApplicationConfigurationHelper.ServerConfiguration = serverConfiguration;
        }

        /// <summary>
        /// Liste les instances connues comme ayant au moins un domaine applicatif dessus.
        /// Elles sont renvoyées sous la forme de chaînes de connexion complètes.
        /// </summary>
        public IEnumerable<string> SqlServerInstanceConnectionStrings
        {
            get
            {
                BusinessResult br;
                // The business result is discarded. Callers cannot see a failure except through
                // what the service returns.
                return ServiceProviderHelper<IApplicationInitializationService>.Instance.GetSqlServerInstances(out br);
            }
        }

        /// <summary>
        /// Détermine si l'envoi automatique d'e-mail  lors de l'oublis de mot de passe est autorisé
        /// </summary>
        /// <returns>vrai si l'envoi automatique d'email est autorisé</returns>
        public bool IsPasswordSendingEnabled()
        {
            // A debug command-line value takes priority over the configuration.
            if (CommandLineParameters.Default.Debug.Startup.IsPasswordSendingEnabled.HasValue)
            {
                return CommandLineParameters.Default.Debug.Startup.IsPasswordSendingEnabled.Value;
            }

            // Si on est en hébergé, on passe l'accord pour l'envoi de mail s'il y en a
            if (ServiceApplicationConfigurationHelper.HostingType == HostingType.HostedLanlavik || ServiceApplicationConfigurationHelper.HostingType == HostingType.HostedISP)
            {
                // Hosted deployments always allow sending, with no server check.
                return true;
            }

            // si on n'a pas encore les informations 
            ServiceApplicationConfigurationHelper.RefreshConfiguration();
            return ServiceApplicationConfigurationHelper.HasServerInternetConnection;
        }

        #endregion IDomainsProvider Members

        #region Description

        /// <summary>
        /// Déclaration
        /// </summary>
        public static readonly ObjectDescription<DomainsProvider> Description = new ObjectDescription<DomainsProvider>(ObjectScope.Container);

        /// <summary>
        /// Déclaration du cache
        /// </summary>
        private static readonly CacheDescription<EntityKey, DomainContextInformation> DomainsCacheDescription = new CacheDescription<EntityKey, DomainContextInformation>(ObjectScope.Document);
        #endregion Description
    }
}
