using System;
using Lanlavik.ComponentModel;
using Lanlavik.ServiceModel.Configuration;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Classe outil pour la gestion du thread static des ObjectContext et de httpModule pour les ObjectContext http.
    /// Cette classe permet de créer des ServiceProvider sans devoir utiliser ClientContextBase directement.
    /// </summary>
    public static class ServiceProviderHelper
    {
        /// <summary>
        /// Méthode créant un service provider à partir de la configuration par défaut
        /// </summary>
        /// <returns></returns>
        public static ServiceProvider CreateNewServiceProvider()
        {
            // Each call builds its own ClientContextBase, so providers made here never share
            // context state with one another.
            var serviceProvider = new ServiceProvider(new ClientContextBase());
            // The default configuration is loaded before the provider is returned, so callers get
            // a ready-to-use instance.
            serviceProvider.LoadDefaultConfig();
            return serviceProvider;
        }

        /// <summary>
        /// Méthode créant un service provider à partir de la configuration et du type de configuration spécifiés
        /// </summary>
        /// <param name="currentClientConfiguration">configuration à utiliser</param>
        /// <param name="currentConfigurationType">type de configuration</param>
        /// <returns></returns>
        public static ServiceProvider CreateNewServiceProvider(string currentClientConfiguration, ConfigurationType currentConfigurationType)
        {
            // The explicit configuration name and type are passed to the constructor;
            // LoadDefaultConfig still runs afterwards.
            var serviceProvider = new ServiceProvider(currentClientConfiguration, currentConfigurationType, new ClientContextBase());
            serviceProvider.LoadDefaultConfig();
            return serviceProvider;
        }

        /// <summary>
        /// Objet ObjectContext stockant l'objet ServiceContext pour le thread.
        /// </summary>
        [ThreadStatic]
        private static ObjectContext _context;

        /// <summary>
        /// Objet ObjectContext Stockant le contexte pour le thread courant.
        /// </summary>
        internal static ObjectContext Context
        {
            get
            {
                // Lazily created once per thread because the backing field is ThreadStatic; a
                // field initializer would run only on the first thread.
                return _context ?? (_context = new ObjectContext(null));
            }
        }
    }
}
