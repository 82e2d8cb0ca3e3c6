using Lanlavik.ServiceModel.Activation;
using System;
using System.Globalization;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;

namespace Lanlavik.ServiceModel.Configuration.Internal
{

    public class CustomChannelEndpointElement
    {
        private readonly ChannelEndpointElement _endpointElement;
        private DeploymentGroupConfig _deploymentGroupConfig;

        #region Public Properties
        /// <summary>
        /// Element config
        /// </summary>
        public ChannelEndpointElement EndpointElement { get { return _endpointElement; } }
        /// <summary>
        /// Configuration de déploiement
        /// </summary>
        public DeploymentGroupConfig DeploymentGroupConfig
        {
            get
            {
                return _deploymentGroupConfig;
            }
            internal set
            {
                _deploymentGroupConfig = value;
            }
        }
        /// <summary>
        /// Group de déploiement
        /// </summary>
        internal string DeploymentGroupName { get; private set; }
        /// <summary>
        /// Nom de configuration du client(= environnement)
        /// </summary>
        public string ClientConfigurationName { get; private set; }
        /// <summary>
        /// Type de configuration(Serveur, Client)
        /// </summary>
        public string ConfigType { get; private set; }
        /// <summary>
        /// Nom de l'application
        /// </summary>
        internal string ApplicationName { get; private set; }
        /// <summary>
        /// Version de l'application
        /// </summary>
        internal string ApplicationVersion { get; private set; }
        /// <summary>
        /// Détermine s'il s'agit d'un accès direct à un service
        /// </summary>
        internal bool IsSpecificAddress { get; private set; }
        /// <summary>
        /// Détermine si le répertoire de l'application est demandé
        /// </summary>
        internal bool RequestAppDirectory { get; set; }
        /// <summary>
        /// Détermine s'il s'agit d'un accès à un ServiceManager
        /// </summary>
        public bool IsServiceManager
        {
            get;
            private set;
        }
        #endregion

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="channelEndpointElement">Element config</param>
        public CustomChannelEndpointElement(ChannelEndpointElement channelEndpointElement)
        {
            _endpointElement = channelEndpointElement;
            InitFromEndpointElements();
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="channelEndpointElement">Element config</param>
        /// <param name="deploymentGroupConfig">configuration de déploiement</param>
        public CustomChannelEndpointElement(ChannelEndpointElement channelEndpointElement, DeploymentGroupConfig deploymentGroupConfig)
        {
            _endpointElement = channelEndpointElement;
            _deploymentGroupConfig = deploymentGroupConfig;
            InitFromEndpointElements();
        }

        /// <summary>
        /// Init de l'élément endpoint
        /// </summary>
        private void InitFromEndpointElements()
        {
            var endpoint = _endpointElement;
            // Endpoint names are split on underscores: for "Client_Prod" the type is word 1
            // ("Client") and the configuration name is word 2 ("Prod").
            ClientConfigurationName = StringHelper.ExtractWord(2, endpoint.Name, "_");
            ConfigType = StringHelper.ExtractWord(1, endpoint.Name, "_");
            // The contract name is compared case-insensitively with the full name of
            // IServiceManager.
            IsServiceManager = string.Equals(endpoint.Contract, typeof(IServiceManager).FullName, StringComparison.OrdinalIgnoreCase);

            // A SpecificAddress header is expected at index 0, followed by the application name at
            // 1 and the deployment group at 2; fewer than three headers throws here.
            if (endpoint.Headers.Headers.Count > 0 && string.Equals(endpoint.Headers.Headers[0].Name, "SpecificAddress", StringComparison.Ordinal))
            {
                ApplicationName = endpoint.Headers.Headers[1].Name;
                DeploymentGroupName = endpoint.Headers.Headers[2].Name;
                // L'accès direct ne nécessite aucun host
                IsSpecificAddress = true;
                // Les headers ne doivent pas être propagés au client
                endpoint.Headers.Headers = new AddressHeaderCollection();
            }
            else
            {
                // Without a SpecificAddress header the path must have at least two segments:
                // "/Sales_2/Group1" gives application "Sales_2" and group "Group1".
                var uriBuilder = new UriBuilder(endpoint.Address);
                var words = uriBuilder.Path.Split('/');
                ApplicationName = words[1];
                DeploymentGroupName = words[2];
            }

            if (ApplicationName != null && ApplicationName.IndexOf("_", StringComparison.Ordinal) > -1)
            {
                // "Sales_2" becomes application "Sales" and version "2"; segments after a second
                // underscore are dropped.
                var applicationNames = ApplicationName.Split('_');
                ApplicationName = applicationNames[0];
                ApplicationVersion = applicationNames[1];
            }
            else
            {
                // Version is empty rather than null when the name has no underscore.
                ApplicationVersion = string.Empty;
            }

            // Expects the header at index 1 to hold "true" or "false"; any other text makes
            // bool.Parse throw.
            if (endpoint.Headers.Headers.Count > 0 && string.Equals(endpoint.Headers.Headers[0].Name, "RequestAppDirectory", StringComparison.Ordinal))
            {
                RequestAppDirectory = bool.Parse(endpoint.Headers.Headers[1].Name);
                endpoint.Headers.Headers = new AddressHeaderCollection();
            }
        }

        /// <summary>
        /// Récupère l'addresse machine
        /// </summary>
        /// <returns>adresse machine</returns>
        internal string ExtractMachineAddress()
        {
            string machineAddress;

            var uriBuilder = new UriBuilder(EndpointElement.Address);
            // UriBuilder reports -1 when the address carries no port, so the host is then used
            // alone.
            if (uriBuilder.Port != -1)
            {
                machineAddress = uriBuilder.Host + ":" + uriBuilder.Port.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                machineAddress = uriBuilder.Host;
            }

            return machineAddress;
        }

        /// <summary>
        /// Construit la config de dépoiement
        /// </summary>
        /// <returns></returns>
        internal DeploymentGroupConfig BuildDelpoymentGroupConfig()
        {
            var deploymentGroupConfig = new DeploymentGroupConfig(DeploymentGroupName)
            {
                ApplicationName = ApplicationName,
                RequestAppDirectory = RequestAppDirectory,
                Version = ApplicationVersion
            };

            // Direct access keeps the full endpoint address; otherwise the machine address is left
            // empty.
            if (IsSpecificAddress)
            {
                deploymentGroupConfig.SpecificAddress = EndpointElement.Address.ToString();
            }
            else
            {
                deploymentGroupConfig.MachineAddress = string.Empty;
            }

            return deploymentGroupConfig;
        }

    }
}
