/*
 * Builds the client's endpoint model from the WCF configuration in a fixed order. LoadConfig reads
 * every configured endpoint into temporary deployment groups for the global loading hook, then
 * keeps only endpoints whose names carry this configuration's prefix. It lets registered handlers
 * adjust the resulting groups, reapplies group addresses, derives one service manager endpoint per
 * base address, and finally loads contracts by reflection. The manager endpoints and the
 * ApplicationHost objects created on demand give StandardFaults contracts the host for their base
 * address. Configuration sections come either from a static shared cache or from a per-instance
 * read, depending on _useConfigCache.
 */
namespace Lanlavik.ServiceModel.Configuration.Internal
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Configuration;
    using Lanlavik.ServiceModel.Runtime;

    #endregion

    partial class ClientConfiguration
    {
        /// <summary>
        /// Maps the contract's endpoint address to its base address and returns the name of the
        /// manager endpoint created for it. CreateServiceManagerEndPoints must have run first,
        /// otherwise ServiceManagerNotFoundException is thrown.
        /// </summary>
        private void GetManagerEndPointInfos(string contractName, out string endPointManagerName)
        {
            var baseAdress = ConfigHelper.ConvertAddressToBaseAddress(this._endPointCollection[contractName].EndpointElement.Address.ToString());
            if (this._hostManagerCollection.ContainsKey(baseAdress))
            {
                endPointManagerName = this._hostManagerCollection[baseAdress].Name;
            }
            else
            {
                throw new ServiceManagerNotFoundException(string.Format(CultureInfo.CurrentCulture, ConstClass.MessageServiceManagerNotFoundException, baseAdress));
            }
        }

        /// <summary>
        /// Returns the stored ApplicationHost for a manager name, or creates and stores one.
        /// Contracts sharing a base address therefore share one host.
        /// </summary>
        private ApplicationHost GetApplicationHostServiceManager(string managerEndPointName)
        {
            if (this._applicationHostCollection.ContainsKey(managerEndPointName))
            {
                return this._applicationHostCollection[managerEndPointName];
            }
            else
            {
                var applicationHost = new ApplicationHost(managerEndPointName, this._wcfFileConfig, this._serviceProvider);
                this._applicationHostCollection.Add(managerEndPointName, applicationHost);
                return applicationHost;
            }
        }

        /// <summary>
        /// Gives each registered handler the owned deployment groups, in list order. A null handler
        /// list skips this step.
        /// </summary>
        private void DynamicOverloadEndpoints()
        {
            // Chargement à partir d'une source de données dynamiques
            if (this._listServiceProviderEventInterface != null)
            {
                foreach (IServiceProviderManagementEvents level in this._listServiceProviderEventInterface)
                {
                    level.ClientConfigurationConfigLoading(this._deploymentGroupConfigs.Values);
                }
            }
        }

        /// <summary>
        /// The order matters. Type and name are set first because OwnThisEndPoint builds its prefix
        /// from them. Handlers see the groups before addresses are reapplied. Manager endpoints
        /// must exist before reflection asks for hosts.
        /// </summary>
        internal void LoadConfig(string clientConfiguration, ConfigurationType configurationType)
        {
            // Contexte
            this._configurationType = configurationType;
            this._clientConfiguration = clientConfiguration;

            LoadDeploymentGroupsFromConfig();
            DynamicOverloadEndpoints();
            UpdateEndPointElementsAddresses();
            CreateServiceManagerEndPoints();

            LoadConfigFromReflection();
        }

        /// <summary>
        /// Keeps only owned endpoints and builds new groups for them, separate from the temporary
        /// groups of LoadDeploymentGroupsFromConfig. Each new group gets the machine address of the
        /// endpoint that created it. A group is stored under depCfg.Name but read back by
        /// DeploymentGroupName, so the two must be equal. Two owned endpoints with the same
        /// contract make the final Add throw ArgumentException.
        /// </summary>
        private void LoadDeploymentGroups(List<CustomChannelEndpointElement> allEndPoints)
        {
            foreach (var endpoint in from ep in allEndPoints where OwnThisEndPoint(ep.EndpointElement) select ep)
            {
                // Object DeploymentGroupConfig
                if (!this._deploymentGroupConfigs.ContainsKey(endpoint.DeploymentGroupName))
                {
                    var depCfg = endpoint.BuildDelpoymentGroupConfig();
                    depCfg.MachineAddress = endpoint.ExtractMachineAddress();

                    this._deploymentGroupConfigs.Add(
                        depCfg.Name,
                        depCfg);
                }

                // Ajout du end point au groupe
                this._deploymentGroupConfigs[endpoint.DeploymentGroupName].AddCustomEndpointElement(endpoint);

                // Ref de routage
                endpoint.DeploymentGroupConfig = this._deploymentGroupConfigs[endpoint.DeploymentGroupName];

                // Liaison avec le endpoint par son contrat
                this._endPointCollection.Add(endpoint.EndpointElement.Contract, endpoint);
            }
        }

        /// <summary>
        /// The prefix is the type, the configuration name and an empty string joined by
        /// underscores. If the type prints as Client and the configuration is Billing, the prefix
        /// is Client_Billing_. Then client_billing_Orders matches because case is ignored, while
        /// Client_Billing2_Orders does not. Null or unnamed endpoints never match.
        /// </summary>
        private bool OwnThisEndPoint(ChannelEndpointElement ep)
        {
            //// Les endpoints doivent commencer par Server-xx, Client-nomapp ou Third-nomapp en fonction du type de configuration dans lequel nous sommes
            string prefix = string.Join("_", this._configurationType.ToString(), this._clientConfiguration, string.Empty);
            return ep != null && !string.IsNullOrEmpty(ep.Name) && ep.Name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Closes each host's manager and forgets the hosts. Endpoints, groups and contracts are
        /// left in place.
        /// </summary>
        internal void UnLoadCurrentConfig()
        {
            foreach (ApplicationHost applicationHost in this._applicationHostCollection.Values)
            {
                applicationHost.CloseManager();
            }

            this._applicationHostCollection.Clear();
        }

        /// <summary>
        /// Unique point between static and instance usage from the rest of the code
        /// </summary>
        internal ServiceModelSectionGroup ServiceModelConfigSectionGroup
        {
            // With the cache on, the static shared section group is returned. With it off, the
            // instance copy is returned, which stays null until LoadEndPointsFromConfig has run.
            get
            {
                if (this._useConfigCache)
                {
                    return StaticClientConfiguration.ServiceModelConfigSectionGroup;
                }
                else
                {
                    return this._localServiceModelConfigSectionGroup;
                }
            }
        }

        private void UpdateEndPointElementsAddresses()
        {
            UpdateEndPointElementsAddresses(this._deploymentGroupConfigs);
        }

        /// <summary>
        /// Asks each group to apply its addresses to its endpoint elements. This is used both for
        /// the temporary groups and for the owned ones.
        /// </summary>
        private static void UpdateEndPointElementsAddresses(Dictionary<string, DeploymentGroupConfig> deploymentGroups)
        {
            foreach (KeyValuePair<string, DeploymentGroupConfig> keyValuePair in deploymentGroups)
            {
                // Applique les adresses à partir du groupe de déploiement
                keyValuePair.Value.UpdateEndPointElementsAddresses();
            }
        }

        /// <summary>
        /// Builds a manager endpoint for baseAddress with the given behavior and binding, under the
        /// fixed service manager path and contract. The name gets a fresh Guid, so each call yields
        /// a unique key for _hostManagerByNameCollection. A base address that does not form an
        /// absolute URI makes new Uri throw UriFormatException.
        /// </summary>
        private ChannelEndpointElement CreateServiceManager(string baseAddress, string behaviorConfiguration, string bindingConfiguration, string binding)
        {
            var endPointManager = new ChannelEndpointElement();
            var endPointManagerAddress = baseAddress + "/" + ConstClass.ServiceManager + "/" + ConstClass.ServiceManagerContract + ".svc";
            endPointManager.Address = new Uri(endPointManagerAddress);
            endPointManager.BehaviorConfiguration = behaviorConfiguration;
            endPointManager.Binding = binding;
            endPointManager.BindingConfiguration = bindingConfiguration;
            endPointManager.Contract = ConstClass.ServiceManagerContract;
            endPointManager.Name = ConstClass.ServiceManagerContract + "-" + Guid.NewGuid();
            return endPointManager;
        }

        /// <summary>
        /// Rebuilds both manager maps from scratch. When several endpoints share a base address,
        /// only the first one visited decides the manager's behavior and binding configuration.
        /// </summary>
        private void CreateServiceManagerEndPoints()
        {
            // Init Liste
            this._hostManagerCollection.Clear();
            this._hostManagerByNameCollection.Clear();

            // Création des Managers
            foreach (CustomChannelEndpointElement customEndPointElement in this._endPointCollection.Values)
            {
                AppendServiceManagerEndPoint(customEndPointElement.EndpointElement);
            }
        }

        /// <summary>
        /// The manager reuses the endpoint's binding. Its behavior and binding configuration names
        /// get the ServiceManager suffix, so it refers to the suffixed configuration entries.
        /// </summary>
        private void AppendServiceManagerEndPoint(ChannelEndpointElement endPointElement)
        {
            var baseAdress = ConfigHelper.ConvertAddressToBaseAddress(endPointElement.Address.ToString());
            var endPointManagerBehaviorConfiguration = endPointElement.BehaviorConfiguration + ConstClass.ServiceManager;
            var endPointManagerBindingConfiguration = endPointElement.BindingConfiguration + ConstClass.ServiceManager;
            var endPointManagerBinding = endPointElement.Binding;
            AppendServiceManagerEndPoint(baseAdress, endPointManagerBehaviorConfiguration, endPointManagerBindingConfiguration, endPointManagerBinding);
        }

        /// <summary>
        /// Adds to both maps only when the base address is new, which keeps the two maps in step.
        /// </summary>
        private void AppendServiceManagerEndPoint(string baseAddress, string behaviorConfiguration, string bindingConfiguration, string binding)
        {
            if (!this._hostManagerCollection.ContainsKey(baseAddress))
            {
                var endPointManager = CreateServiceManager(baseAddress, behaviorConfiguration, bindingConfiguration, binding);
                this._hostManagerCollection.Add(baseAddress, endPointManager);
                this._hostManagerByNameCollection.Add(endPointManager.Name, endPointManager);
            }
        }

        /// <summary>
        /// With the cache on, the shared static section is loaded from _wcfFileConfig and its
        /// endpoints are used. Otherwise the file is read for this instance, and its section group
        /// and client section are kept in the local fields.
        /// </summary>
        private IEnumerable<ChannelEndpointElement> LoadEndPointsFromConfig()
        {
            ChannelEndpointElementCollection allEndPoints;
            if (this._useConfigCache)
            {
                StaticClientConfiguration.LoadCommonConfig(this._wcfFileConfig);
                allEndPoints = StaticClientConfiguration.ClientSection.Endpoints;
            }
            else
            {
                StaticClientConfiguration.GetClientSectionFromConfigurationFile(this._wcfFileConfig, out this._localServiceModelConfigSectionGroup, out this._localClientSection);
                allEndPoints = this._localClientSection.Endpoints;
            }

            return allEndPoints.Cast<ChannelEndpointElement>();
        }

        /// <summary>
        /// Every configured endpoint, owned or not, first goes into temporary groups, so the global
        /// ClientConfigurationConfigLoading hook and the address update act on the whole file.
        /// LoadDeploymentGroups then filters the same CustomChannelEndpointElement objects and
        /// attaches them to new owned groups. The temporary dictionary is dropped afterwards.
        /// </summary>
        private void LoadDeploymentGroupsFromConfig()
        {
            // Groupes de déploiement
            var deploymentGroupsFromConfig = new Dictionary<string, DeploymentGroupConfig>();
            var allEndPoints = new List<CustomChannelEndpointElement>();
            foreach (var ep in LoadEndPointsFromConfig())
            {
                // Custom Endpoint
                var cep = new CustomChannelEndpointElement(ep);

                // Object DeploymentGroupConfig
                if (!deploymentGroupsFromConfig.ContainsKey(cep.DeploymentGroupName))
                {
                    var depCfg = cep.BuildDelpoymentGroupConfig();
                    deploymentGroupsFromConfig.Add(depCfg.Name, depCfg);
                }

                // Ajout du end point au groupe
                deploymentGroupsFromConfig[cep.DeploymentGroupName].AddCustomEndpointElement(cep);

                // Ref de routage
                cep.DeploymentGroupConfig = deploymentGroupsFromConfig[cep.DeploymentGroupName];
                allEndPoints.Add(cep);
            }

            // Chargement à partir d'une source de données dynamiques
            ServiceParametersBase.Parameters.ClientConfigurationConfigLoading(deploymentGroupsFromConfig.Values);

            // Finalize dep groups
            UpdateEndPointElementsAddresses(deploymentGroupsFromConfig);

            // Chargement centralisé des endpoints
            LoadDeploymentGroups(allEndPoints);
        }
    }
}
