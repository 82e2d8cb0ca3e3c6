using Lanlavik.Progiciel.Data.Domain;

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
    }
}
