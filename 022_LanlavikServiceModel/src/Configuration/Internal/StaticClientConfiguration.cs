using System.Collections.Generic;
using System.Configuration;
using System.Runtime.Caching;
using System.ServiceModel.Configuration;
using System.Linq;

namespace Lanlavik.ServiceModel.Configuration.Internal
{
    internal static class StaticClientConfiguration
    {
        const string _sectionServiceModel = "system.serviceModel";
        const string _sectionServiceClient = "client";
        /// <summary>
        /// Both sections live in MemoryCache.Default under fixed keys, so every caller in the
        /// process shares them.
        /// </summary>
        private const string SVCMODELCACHEKEY = "ZALNETRO.SERVICEMODEL/ServiceModelConfigSectionGroup";
        private const string SVCMODELCLIENTCACHEKEY = "ZALNETRO.SERVICEMODEL/ServiceModelConfigSectionGroupClientSection";
        private static readonly object _loadConfigLock = new object();
        /// <summary>
        /// Chemin du fichier de configuration WCF
        /// </summary>
        private static string _wcfConfigFilePath;
        /// <summary>
        /// Keyed by endpoint name; holds the first values seen for each endpoint, and later loads
        /// never replace them.
        /// </summary>
        private static Dictionary<string, ChannelEndpointElement> _cacheChannelEndPointElementCollection = new Dictionary<string, ChannelEndpointElement>();

        /// <summary>
        /// Configuration Client
        /// </summary>
        internal static ServiceModelSectionGroup ServiceModelConfigSectionGroup
        {
            get
            {
                return MemoryCache.Default[SVCMODELCACHEKEY] as ServiceModelSectionGroup;
            }
            private set
            {
                var itemPolicy = new CacheItemPolicy();
                // NotRemovable stops memory pressure from evicting the section while the process
                // runs.
                itemPolicy.Priority = CacheItemPriority.NotRemovable;
                MemoryCache.Default.Set(SVCMODELCACHEKEY, value, itemPolicy);
            }
        }

        /// <summary>
        /// Client
        /// </summary>
        internal static ClientSection ClientSection
        {
            get
            {
                // Returns null until LoadCommonConfig has run.
                var clientSection = MemoryCache.Default[SVCMODELCLIENTCACHEKEY] as ClientSection;

                // The keys are the channel endpoint names; the values are the actual elements.
                if (clientSection != null && _cacheChannelEndPointElementCollection != null && _cacheChannelEndPointElementCollection.Any())
                {
                    // We iterate over the client endpoints collection and overwrite their values
                    // with those in this dictionary we've built up
                    foreach (ChannelEndpointElement folder in clientSection.Endpoints)
                    {
                        if (_cacheChannelEndPointElementCollection.ContainsKey(folder.Name))
                        {
                            var cacheCommunicationChannelEndpointElement = _cacheChannelEndPointElementCollection[folder.Name];

                            folder.BehaviorConfiguration = cacheCommunicationChannelEndpointElement.BehaviorConfiguration;
                            folder.Binding = cacheCommunicationChannelEndpointElement.Binding;
                            folder.BindingConfiguration = cacheCommunicationChannelEndpointElement.BindingConfiguration;
                            folder.Contract = cacheCommunicationChannelEndpointElement.Contract;
                            folder.Headers.Headers = cacheCommunicationChannelEndpointElement.Headers.Headers;
                            // Do not overwrite the address for an RequestAppDirectory access
                            if (folder.Headers.Headers.Count <= 0 || folder.Headers.Headers[0].Name != "RequestAppDirectory")
                            {
                                folder.Address = cacheCommunicationChannelEndpointElement.Address;
                            }
                        }
                    }
                }
                return clientSection;
            }
            private set
            {
                var itemPolicy = new CacheItemPolicy();
                itemPolicy.Priority = CacheItemPriority.NotRemovable;
                MemoryCache.Default.Set(SVCMODELCLIENTCACHEKEY, value, itemPolicy);

                // Throws if value is null, since its endpoints are read straight away.
                foreach (ChannelEndpointElement folder in value.Endpoints)
                {
                    // Check that an element with this name hasn't already been completed
                    if (!_cacheChannelEndPointElementCollection.ContainsKey(folder.Name))
                    {
                        // Creation of a clone because folder contais usefull property such as Address property and the 
                        // property value of channelEndpointElement is overwrite.
                        var channelEndpointElement = new ChannelEndpointElement();
                        channelEndpointElement.Address = folder.Address;
                        channelEndpointElement.BehaviorConfiguration = folder.BehaviorConfiguration;
                        channelEndpointElement.Binding = folder.Binding;
                        channelEndpointElement.BindingConfiguration = folder.BindingConfiguration;
                        channelEndpointElement.Contract = folder.Contract;
                        channelEndpointElement.Headers.Headers = folder.Headers.Headers;


                        // First time we've found the element, so add it in
                        _cacheChannelEndPointElementCollection.Add(folder.Name, channelEndpointElement);
                    }
                }
            }
        }

        /// <summary>
        /// Charge la conf des clients.
        /// </summary>
        /// <param name="wcfFilePath">Chemin de la conf</param>
        internal static void LoadCommonConfig(string wcfFilePath)
        {
            if (wcfFilePath == null)
            {
                throw new System.ArgumentNullException("wcfFilePath");
            }

            lock (_loadConfigLock)
            {
                // Only one configuration file per process; a different path, compared
                // case-insensitively, is refused, while the same path is accepted again.
                if (_wcfConfigFilePath != null && !string.Equals(_wcfConfigFilePath, wcfFilePath, System.StringComparison.OrdinalIgnoreCase))
                {
                    throw new System.InvalidOperationException("Configuration has already been loaded from another file path.");
                }

                // Loading happens once; later calls with the same path do nothing while the
                // section stays in the cache.
                if (ServiceModelConfigSectionGroup == null)
                {
                    _wcfConfigFilePath = wcfFilePath;

                    // Chargement des conf client
                    ServiceModelSectionGroup serviceModelSectionGroup;
                    ClientSection clientSection;
                    GetClientSectionFromConfigurationFile(_wcfConfigFilePath, out serviceModelSectionGroup, out clientSection);

                    // Mise à jour du cache avec référence à partir du nom de fichier
                    ServiceModelConfigSectionGroup = serviceModelSectionGroup;
                    ClientSection = clientSection;
                }
            }
        }

        /// <summary>
        /// Récupère la config client à partir du nom du fichier de conf
        /// </summary>
        /// <param name="wcfConfigFilePath"></param>
        /// <param name="serviceModelConfigSectionGroup"></param>
        /// <param name="clientSection"></param>
        internal static void GetClientSectionFromConfigurationFile(string wcfConfigFilePath, out ServiceModelSectionGroup serviceModelConfigSectionGroup, out ClientSection clientSection)
        {
            var exeConfigurationFileMap = new ExeConfigurationFileMap
            {
                ExeConfigFilename = wcfConfigFilePath
            };
            var configuration = ConfigurationManager.OpenMappedExeConfiguration(exeConfigurationFileMap, System.Configuration.ConfigurationUserLevel.None);

            serviceModelConfigSectionGroup = ServiceModelSectionGroup.GetSectionGroup(configuration);
            // Null when the file has no client section; the ClientSection setter would then throw.
            clientSection = serviceModelConfigSectionGroup.Sections[_sectionServiceClient] as ClientSection;
        }
    }
}
