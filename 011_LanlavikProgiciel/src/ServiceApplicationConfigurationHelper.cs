using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Domain;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;

namespace Lanlavik.Progiciel
{
    /// <summary>
    /// Configuration du serveur d'application vue du poste client : reçue au démarrage
    /// (ServerConfiguration, sécurité intégrée) et complétée par la version de la base courante.
    /// </summary>
    public static class ServiceApplicationConfigurationHelper
    {
        private static ServerConfiguration _serverConfiguration;

        /// <summary>
        /// Configuration du serveur (null tant qu'elle n'a pas été reçue).
        /// </summary>
        public static ServerConfiguration ServerConfiguration
        {
            get { return _serverConfiguration; }
            set { _serverConfiguration = value; }
        }

        /// <summary>
        /// Type d'hébergement du serveur (Default sans configuration).
        /// </summary>
        public static HostingType HostingType
        {
            get { return _serverConfiguration != null ? _serverConfiguration.HostingType : HostingType.Default; }
        }

        /// <summary>
        /// Le serveur a accès à Internet.
        /// </summary>
        public static bool HasServerInternetConnection
        {
            get { return _serverConfiguration != null && _serverConfiguration.HasServerInternetConnection; }
        }

        /// <summary>
        /// Les mots de passe sont chiffrés (sécurité intégrée de l'annuaire).
        /// </summary>
        public static bool UseEmbeddedSecurity { get; set; }

        /// <summary>
        /// Version de la base du domaine courant (renseignée au démarrage, à la sélection du domaine).
        /// </summary>
        public static string CurrentBaseVersion { get; set; }

        /// <summary>
        /// Adresse de base du setup d'un nouveau client (null sans configuration).
        /// </summary>
        public static string NewClientSetupUrlBase
        {
            get { return _serverConfiguration != null ? _serverConfiguration.NewClientSetupUrlBase : null; }
        }

        /// <summary>
        /// Révision de la couche de services du serveur (0 sans configuration).
        /// </summary>
        public static int ServiceLayerRevision
        {
            get { return _serverConfiguration != null ? _serverConfiguration.ServiceLayerRevision : 0; }
        }

        /// <summary>
        /// Révision de la couche de services à partir de laquelle la compatibilité est rompue (0 sans configuration).
        /// </summary>
        public static int BreakingServiceLayerRevision
        {
            get { return _serverConfiguration != null ? _serverConfiguration.BreakingServiceLayerRevision : 0; }
        }

        /// <summary>
        /// Les services sont appelés sur un autre poste (configuration autre que locale).
        /// </summary>
        public static bool IsUsingRemoteServices
        {
            get { return ServiceProvider.Instance.CurrentConfigurationType != ConfigurationType.Local; }
        }

        /// <summary>
        /// Relit la configuration auprès du serveur d'application.
        /// </summary>
        public static void RefreshConfiguration()
        {
            _serverConfiguration = ServiceProviderHelper<IAuthenticationService>.Instance.GetServerConfiguration();
        }
    }
}
