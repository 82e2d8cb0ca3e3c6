/*
 * Builds WCF configuration fragments from three XML sources: a setup file that names the client
 * and server deployments, an application file (merged with its include files) that describes
 * parameters, deployment groups and service groups, and a framework file with base parameters and
 * service behaviors. LoadConfig must run first, reading setup, then framework, then application,
 * and filling the deployment list, the parameter dictionary and the service-behavior dictionary
 * that every Generate method reads. Each Generate method saves XML files into a target folder.
 * GenerateServiceConfigFile then reopens the configuration file written by
 * GenerateBindingsBehaviorsConfigFile to add extended endpoints. Environment variables can
 * override machine addresses, and a flag can add non-secure clones of secure parameters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Lanlavik.Diagnostics;
using Lanlavik.IO;
using Lanlavik.ServiceModel.Compression;
using Lanlavik.Configuration;

namespace Lanlavik.ServiceModel.Configuration
{
	/// <summary>
	/// State is filled once by LoadConfig and only appended to afterwards. Calling LoadConfig a
	/// second time on the same instance re-adds the same parameter names, and Dictionary.Add throws
	/// on those duplicate keys.
	/// </summary>
	internal class WcfGenerator
	{
		// Variables / Variables
		private XmlElement _applicationsConfig;
		/// <summary>
		/// Assigned by LoadSetupConfig from the include processing. It stays null when the
		/// application file has no includes element.
		/// </summary>
		private List<IncludeRef> _pathIncludeFiles;
		/// <summary>
		/// One entry per client or server configuration in the setup file: all client entries
		/// first, then server entries, each group in document order.
		/// </summary>
		private List<DeploymentConfiguration> _deploymentConfigurationCollection = new List<DeploymentConfiguration>();
		/// <summary>
		/// Name attribute of the application file's root. Deployment groups whose application
		/// differs from it (ignoring case) are treated as third-party.
		/// </summary>
		private string _applicationName = string.Empty;
        /// <summary>
        /// Stays empty unless the root carries a non-blank extended-name attribute. It is copied
        /// only onto deployment groups whose application name matches exactly.
        /// </summary>
        private string _extendedName = string.Empty;
		/// <summary>
		/// Keyed by parameter name. When non-secure services are forced, it also holds clones
		/// stored under the original name plus "-NonSecureAutoGenerated".
		/// </summary>
		private Dictionary<string, ApplicationParameter> _applicationParameterCollection = new Dictionary<string, ApplicationParameter>();
		/// <summary>
		/// Framework service behaviors keyed by their name attribute. A duplicate name in the
		/// framework file throws on Add.
		/// </summary>
		private Dictionary<string, ServiceBehavior> _serviceBehaviorCollection = new Dictionary<string, ServiceBehavior>();
        /// <summary>
        /// A null value means no explicit override was set, so the getter falls back to the setup
        /// defaults.
        /// </summary>
        private bool? _GenerateEndpointAddress;
        /// <summary>
        /// A null value means the getter falls back to the setup defaults.
        /// </summary>
        private bool? _forceNonSecureServices;

		// Fichiers de configuration / Configuration files.
		private readonly string _setupInstall = string.Empty;
		/// <summary>
		/// File paths given to the three-argument constructor. The parameterless constructor leaves
		/// all three empty.
		/// </summary>
		private readonly string _applicationInstall = string.Empty;
		private readonly string _frameworkInstall = string.Empty;

        // Cf F002634.
        List<XmlElement> _extendedEndPointElementList = new List<XmlElement>();

        /// <summary>
        /// Null until LoadConfig has run. It also stays null afterwards when the application file
        /// declares no includes.
        /// </summary>
        internal List<IncludeRef> PathIncludeFiles
		{
			get { return _pathIncludeFiles; }
		}

        /// <summary>
        /// Resolution order: an explicit set value wins. Otherwise the setup service defaults are
        /// used, where an unset value means true. Without setup defaults the result is false. For
        /// example, with no override and GenerateEndPointAddress left unset in the setup service
        /// section, the getter returns true.
        /// </summary>
        internal bool GenerateEndpointAddress
        {
            get
            {
                // An explicit assignment wins over the setup defaults.
                if (this._GenerateEndpointAddress.HasValue) return this._GenerateEndpointAddress.Value;
                if (SetupParameters.Default != null && SetupParameters.Default.Service != null)
                {
                    var value = SetupParameters.Default.Service.GenerateEndPointAddress;
                    // An unset setup value means true here.
                    if (!value.HasValue) return true;
                    else return value.Value;
                }
                // Without setup defaults at all, the result is false.
                return false;
            }
            set
            {
                this._GenerateEndpointAddress = value;
            }
        }

        /// <summary>
        /// Same resolution as GenerateEndpointAddress, except that an unset setup value gives
        /// false. LoadApplicationConfig reads this value while it builds the parameters, so it must
        /// be assigned before LoadConfig to have any effect.
        /// </summary>
        internal bool ForceNonSecureServices
        {
            get
            {
                if (this._forceNonSecureServices.HasValue) return this._forceNonSecureServices.Value;
                if (SetupParameters.Default != null && SetupParameters.Default.Service != null)
                {
                    var value = SetupParameters.Default.Service.ForceNonSecureServiceEndPoints;
                    if (!value.HasValue) return false;
                    else return value.Value;
                }
                return false;
            }
            set
            {
                this._forceNonSecureServices = value;
            }
        }
		// Constructeurs / Constructors
		public WcfGenerator() {}

		/// <summary>
		/// Paths to the setup file, the application file and the framework file, read later by
		/// LoadConfig.
		/// </summary>
		public WcfGenerator(string setupInstall, string applicationInstall, string frameworkInstall)
		{
			_setupInstall = setupInstall;
			_applicationInstall = applicationInstall;
			_frameworkInstall = frameworkInstall;
		}

		/// <summary>
		/// The order is required. Setup loading stores the merged application document and the
		/// deployments, framework loading yields the base parameters that application parameters
		/// reference by name, and application loading then resolves the deployment groups against
		/// both.
		/// </summary>
		public void LoadConfig()
		{
			LoadSetupConfig();

			Dictionary<string, BaseParameter> baseParametercollection;
			LoadFrameworkConfig(out baseParametercollection);

			LoadApplicationConfig(baseParametercollection);
		}

		/// <summary>
		/// All three files come from the state filled by LoadConfig. The configuration file written
		/// last must exist before GenerateServiceConfigFile runs, because that method reopens it.
		/// </summary>
		public void GenerateBindingsBehaviorsConfigFile(string pathConfig)
		{
			GenerateBehaviorsConfig(pathConfig);
			GenerateBindingConfig(pathConfig);
			GenerateConfigurationConfig(pathConfig);
		}

		public void GenerateClientConfigFile(string pathConfig)
		{
			// The client endpoints from every client deployment are collected under one root
			// element and saved as a single file.
			XmlDocument clientDocument = new XmlDocument();
			XmlElement clientConfigurationNode = clientDocument.CreateElement(ConstClass.ItemClient);
			// This one name list is passed to every client deployment, so each call sees the names
			// added by the earlier ones.
			List<string> clientEndPointName = new List<string>();
			
			foreach(DeploymentConfiguration deploymentConfig in _deploymentConfigurationCollection)
			{
				ClientDeployment client = deploymentConfig as ClientDeployment;
				if (client != null)
				{
					client.GenerateEndpoint(clientEndPointName, clientConfigurationNode, _applicationParameterCollection);
				}
			}
			clientDocument.AppendChild(clientConfigurationNode);
			clientDocument.Save(Path.Combine(pathConfig, ConstClass.FileClient));
		}

		/// <summary>
		/// Writes two files in one pass: endpoints hosted by each server deployment, and client
		/// endpoints for the groups those servers consume. It then adds the collected extended
		/// endpoints to the configuration file.
		/// </summary>
		public void GenerateServiceConfigFile(string pathConfig, TypeHost typeHost)
		{
			List<string> serviceEndPointName = new List<string>();
			List<string> consumeEndPointName = new List<string>();
			List<string> endPointKeyCollection = new List<string>();
			List<string> securedServiceEndPointName = new List<string>();

			XmlDocument serviceDocument = new XmlDocument();
			XmlElement serviceConfigurationNode = serviceDocument.CreateElement(ConstClass.ItemServices);
			XmlDocument consumeDocument = new XmlDocument();
			XmlElement consumeConfigurationNode = consumeDocument.CreateElement(ConstClass.ItemClient);

			foreach(DeploymentConfiguration deploymentConfig in _deploymentConfigurationCollection)
			{
				ServerDeployment server = deploymentConfig as ServerDeployment;
				if (server != null)
				{
					// The name and key lists, the behavior dictionary and the extended-element
					// field list are shared by all server deployments. The two flags are resolved
					// through their properties at each call.
					server.GenerateEndpointToHost(serviceEndPointName, serviceConfigurationNode, _applicationParameterCollection, securedServiceEndPointName, endPointKeyCollection, _serviceBehaviorCollection, typeHost, _extendedEndPointElementList, this.GenerateEndpointAddress, this.ForceNonSecureServices);
					server.GenerateEndpointToConsume(consumeEndPointName, consumeConfigurationNode, _applicationParameterCollection, typeHost);
				}
			}
			serviceDocument.AppendChild(serviceConfigurationNode);
			serviceDocument.Save(Path.Combine(pathConfig, ConstClass.FileService));
			consumeDocument.AppendChild(consumeConfigurationNode);
			consumeDocument.Save(Path.Combine(pathConfig, ConstClass.FileConsume));
            // This step reloads the configuration file from the same folder. It throws if that
            // file is missing while extended endpoints were collected.
            this.AppendExtendedInformationsToConfigurationConfigFile(pathConfig);
		}

		#region Function to load Configuration Setup / Fonction to load configuration Setup
		/// <summary>
		/// Fills deploymentGroupDictionary for one setup configuration by matching its groups node
		/// (deployment or consume groups) against the application configuration with the same name
		/// and type. It can also set the persistent flag on currentDeployedConfig. It throws
		/// ConfigurationConsistencyException when no matching application configuration exists, or
		/// when a group listed in setup is unknown to it.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static void LoadSetupConfiguration(
			string groupsNodeName,
			string groupNodeName,
			XmlNode currentConfigurationNode,
			string version,
			Dictionary<string, XmlNode> applicationConfigurations,
			string configurationName,
			string configurationType,
			DeploymentGroupDictionary deploymentGroupDictionary,
			DeploymentConfiguration currentDeployedConfig)
		{
			// When the groups node is missing, the method returns before the application lookup,
			// so the configuration gets no groups and no persistent flag.
			XmlNode deploymentGroups = currentConfigurationNode.SelectSingleNode(".//" + groupsNodeName);
			if (deploymentGroups == null)
				//le noeud deploymentGroups n'est pas obligatoire
				return;
		
			DeploymentGroup deploymentGroup;

			string defaultMachineAddress = string.Empty;
			if (deploymentGroups.Attributes[ConstClass.AttributeDefaultMachineAddress] != null)
			{
				defaultMachineAddress = deploymentGroups.Attributes[ConstClass.AttributeDefaultMachineAddress].Value;
			}
			#region F001645 - CODE: Primitive pour Load Balancing.

			// Example: configurationName "Main" and type "Local" give the variable name
			// "IW.Service.Main.Local." followed by the attribute name.
			string specificValueName = String.Join(
				".",
				"IW",
				"Service",
				configurationName,
				configurationType,
				ConstClass.AttributeDefaultMachineAddress);
			string specificValue;
			// Only a non-empty variable counts as an override, and it replaces the value from the
			// setup file.
			if (EnvironmentVariableHelper.TryGetNotEmpty(specificValueName, out specificValue))
			{
				Trace.WriteLine(string.Format(
					CultureInfo.InvariantCulture,
					"ServiceModel: WcfGenerator: LoadSetupConfiguration: Surcharge par variable d'environnement trouvée pour l'attribut \"{0}\". Variable chargée: \"{1}\". Valeur d'origine: \"{2}\". Valeur de surcharge: \"{3}\".",
					ConstClass.AttributeDefaultMachineAddress,
					specificValueName,
					defaultMachineAddress ?? "<null>",
					specificValue ?? "<null>"),
					TraceLevel.Verbose);
				defaultMachineAddress = specificValue;
			}

			#endregion

			// Same rules as the default machine address, read from the public address attribute,
			// with its own environment variable name.
			string optionnalPublicMachineAddress = string.Empty;
			if (deploymentGroups.Attributes[ConstClass.AttributeDefaultPublicMachineAddress] != null)
			{
				optionnalPublicMachineAddress = deploymentGroups.Attributes[ConstClass.AttributeDefaultPublicMachineAddress].Value;
			}
			#region F001645 - CODE: Primitive pour Load Balancing.

			specificValueName = String.Join(
				".",
				"IW",
				"Service",
				configurationName,
				configurationType,
				ConstClass.AttributeDefaultPublicMachineAddress);
			if (EnvironmentVariableHelper.TryGetNotEmpty(specificValueName, out specificValue))
			{
				Trace.WriteLine(string.Format(
					CultureInfo.InvariantCulture,
					"ServiceModel: WcfGenerator: LoadSetupConfiguration: Surcharge par variable d'environnement trouvée pour l'attribut \"{0}\". Variable chargée: \"{1}\". Valeur d'origine: \"{2}\". Valeur de surcharge: \"{3}\".",
					ConstClass.AttributeDefaultPublicMachineAddress,
					specificValueName,
					optionnalPublicMachineAddress ?? "<null>",
					specificValue ?? "<null>"),
					TraceLevel.Verbose);
				optionnalPublicMachineAddress = specificValue;
			}
			#endregion

			// The universel entry is tried before the type-specific one. For "Main" with type
			// "Reseau", the key "Main_" plus the universel label is checked, then "Main_Reseau".
			XmlNode findedApplicationConfig;
			// on recupere la configuration universel si il existe
			if (applicationConfigurations.ContainsKey(configurationName + "_" + ConstClass.ConfigurationTypeUniversel))
			{
				findedApplicationConfig = applicationConfigurations[configurationName + "_" + ConstClass.ConfigurationTypeUniversel];
			}
				// on recupere la configuration specifique si il existe
			else if (applicationConfigurations.ContainsKey(configurationName + "_" + configurationType))
			{
				findedApplicationConfig = applicationConfigurations[configurationName + "_" + configurationType];
			}
			else
			{
				// Neither key exists, so the setup refers to a configuration that the application
				// file does not declare.
				throw new ConfigurationConsistencyException(ConstClass.MessageConfigurationConsistencyException);
			}

			// Look for a Persistent flag
			var persistentServiceAttribute = findedApplicationConfig.Attributes[ConstClass.AttributePersistentService];
			// Only a case-insensitive "TRUE" sets the flag. No other value ever clears a flag that
			// is already set.
			if ( (persistentServiceAttribute != null) && (string.Equals(persistentServiceAttribute.Value, "TRUE", StringComparison.OrdinalIgnoreCase)) )
			{
				currentDeployedConfig.ForcePersistentServices = true;
			}

			// on recupere les liste des noeuds deploymentGroup dans les configurations 
			Dictionary<string, XmlNode> applicationConfigurationsdeploymentsGroupReferenceName = new Dictionary<string, XmlNode>();
			// The matched application configuration must contain the same groups node, otherwise
			// SelectSingleNode returns null and the loop throws. Duplicate ref values throw on
			// Add.
			foreach (XmlNode deploymentGroupNode in findedApplicationConfig.SelectSingleNode(".//" + groupsNodeName).ChildNodes)
			{
				applicationConfigurationsdeploymentsGroupReferenceName.Add(deploymentGroupNode.Attributes[ConstClass.AttributeRef].Value, deploymentGroupNode);
			}

			// Cas d'utilisation d'une adresse de machine pour le centre de service au format (machine a winfoclient) ou machine par machine (exemple NexgenAxafForHardware)
			if (string.IsNullOrEmpty(defaultMachineAddress) &&
				currentConfigurationNode.SelectNodes(".//" + groupNodeName).Count > 0)
			{
				// Reached only when there is no default address and setup lists its groups. Only
				// the listed groups are deployed, each must exist in the application
				// configuration, and each takes its own machine address attribute, which may be
				// null.
				foreach (XmlNode deploymentGroupNode in currentConfigurationNode.SelectNodes(".//" + groupNodeName))
				{
					if (!applicationConfigurationsdeploymentsGroupReferenceName.ContainsKey(deploymentGroupNode.Attributes[ConstClass.AttributeRef].Value))
					{
						throw new ConfigurationConsistencyException(ConstClass.MessageConfigurationConsistencyException);
					}
					// The attribute object itself is handed over, not its value, so a missing
					// attribute arrives as null.
					deploymentGroup = new DeploymentGroup(deploymentGroupNode.Attributes[ConstClass.AttributeRef].Value, deploymentGroupNode.Attributes[ConstClass.AttributeMachineAddress]);
					deploymentGroup.Version = version;
					deploymentGroupDictionary.Add(deploymentGroup.Name, deploymentGroup);
				}
			}
			else
			{
				// Every group of the application configuration is deployed here. Each one starts
				// at the default address, or "localhost" when no default was given. The public
				// address is applied only in this branch.
				if (string.IsNullOrEmpty(defaultMachineAddress))
				{
					//tous les groupes associes seront deployes sur localhost
					defaultMachineAddress = "localhost";
				}

				#region F001645 - CODE: Primitive pour Load Balancing.

				// Etape 1. Remplir la map des DeploymentGroups à partir de la configuration du setup.
				Dictionary<string, string> deploymentGroupMap = new Dictionary<string, string>();

				// Setup groups map ref to address. A ref listed twice throws on Add.
				foreach (XmlNode deploymentGroupNode in currentConfigurationNode.SelectNodes(".//" + groupNodeName))
				{
					string deploymentGroupNodeAddress = String.Empty;
					if (deploymentGroupNode.Attributes[ConstClass.AttributeMachineAddress] != null)
					{
						deploymentGroupNodeAddress = deploymentGroupNode.Attributes[ConstClass.AttributeMachineAddress].Value;
					}
					deploymentGroupMap.Add(deploymentGroupNode.Attributes[ConstClass.AttributeRef].Value, deploymentGroupNodeAddress);
				}
				#endregion

				foreach (XmlNode serviceGroupNode in applicationConfigurationsdeploymentsGroupReferenceName.Values)
				{
					// Groups created here get a null address attribute. Their address comes from
					// MachineAddress, set just below.
					deploymentGroup = new DeploymentGroup(serviceGroupNode.Attributes[ConstClass.AttributeRef].Value, null);
					deploymentGroup.Version = version;
					deploymentGroup.MachineAddress = defaultMachineAddress;
					#region F001645 - CODE: Primitive pour Load Balancing.
					
					if (deploymentGroupMap.ContainsKey(deploymentGroup.Name)) // On teste ici la surcharge de l'adresse d'un Endpoint.
					{
						// A group listed in setup replaces the default with its own address.
						deploymentGroup.MachineAddress = deploymentGroupMap[deploymentGroup.Name];
					}
					#endregion

					// A blank public address is ignored, so groups keep whatever public address
					// DeploymentGroup starts with.
					if (!string.IsNullOrWhiteSpace(optionnalPublicMachineAddress))
					{
						deploymentGroup.OptionnalPublicMachineAddress = optionnalPublicMachineAddress;
					}

					deploymentGroupDictionary.Add(deploymentGroup.Name, deploymentGroup);
				}
			}
			return;
		}
		#endregion

		/// <summary>
		/// Builds the deployment list from the setup file. Before that, it merges the include files
		/// into the application document and keeps that merged document for all later lookups.
		/// </summary>
		private void LoadSetupConfig()
		{
			// Chargement du setup.config / Loading of setup.config
			XmlDocument setupConfigDocument = LoadXmlConfigFile(_setupInstall);

			// Chargement du applicautionsConfig / Loading of the applicationsConfig
			XmlDocument applicationsConfigDocument = LoadXmlConfigFile(_applicationInstall);

			// Chargement du nom de l'application / loading of the name of the Application
			_applicationName = applicationsConfigDocument.DocumentElement.Attributes[ConstClass.AttributeName].Value;

			// chargement du nom etendu de l'application.
            if (applicationsConfigDocument.DocumentElement.Attributes[ConstClass.AttributeExtendedName] != null && !string.IsNullOrWhiteSpace(applicationsConfigDocument.DocumentElement.Attributes[ConstClass.AttributeExtendedName].Value))
            {
                this._extendedName = applicationsConfigDocument.DocumentElement.Attributes[ConstClass.AttributeExtendedName].Value;
            }

			// Chargement de la version des configurations / Loading of the version of the configurations
			if (applicationsConfigDocument.DocumentElement.Attributes[ConstClass.AttributeVersion] == null)
			{
				throw new ConfigurationVersionException(ConstClass.MessageConfigurationVersionException);
			}
			// Example: a version attribute of "3" gives "_3", which every deployment group of this
			// application receives. A missing attribute throws ConfigurationVersionException.
			string configurationVersion = "_" + applicationsConfigDocument.DocumentElement.Attributes[ConstClass.AttributeVersion].Value;

			// on ajoute les includes
			this._pathIncludeFiles = TreatmentIncludesInApplicationConfig(applicationsConfigDocument, _applicationInstall, _applicationName);

			// Stored only after the includes are merged, so parameters, groups and configurations
			// from included files are visible to the later XPath lookups.
			this._applicationsConfig = applicationsConfigDocument.DocumentElement;

			// Lecture des configurations "Client" du fichier "setup.config" / Reading of the configurations to "Client" of the file "Setup.config"
			XmlNodeList clientDeploymentsNode = setupConfigDocument.DocumentElement.SelectNodes(".//" + ConstClass.ItemClientConfiguration);
			if (clientDeploymentsNode != null)
			{
				// BuildXPath joins the four element names with "/" into the path of the client
				// configurations container.
				string configurationsXPath = BuildXPath(ConstClass.ItemApplication, ConstClass.ItemDeployment, ConstClass.ItemConfigurations, ConstClass.ItemClientConfigurations);
				Dictionary<string, XmlNode> configurationsList = GetConfigurationsList(applicationsConfigDocument, configurationsXPath);

				foreach (XmlNode currentDeploymentNode in clientDeploymentsNode)
				{
					// A missing ref or configuration-type attribute throws NullReferenceException
					// here.
					string configurationName = currentDeploymentNode.Attributes[ConstClass.AttributeRef].Value;
					string configurationTypeLabel = currentDeploymentNode.Attributes[ConstClass.AttributeConfigurationType].Value;

					ClientDeployment currentDeployedConfig = new ClientDeployment(configurationName, configurationTypeLabel);
					// Client deployments load only deployment groups, so the persistent flag can
					// come only from that single call.
					LoadSetupConfiguration(ConstClass.ItemDeploymentGroups, ConstClass.ItemDeploymentGroup, currentDeploymentNode, configurationVersion, configurationsList, configurationName, configurationTypeLabel, currentDeployedConfig.DeploymentGroupCollection, currentDeployedConfig);
					_deploymentConfigurationCollection.Add(currentDeployedConfig);
				}
			}

			// Lecture des configurations "Serveur" du fichier setup.config / Reading of the configurations to "Server" of the file setup.config
			clientDeploymentsNode = setupConfigDocument.DocumentElement.SelectNodes(".//" + ConstClass.ItemServerConfiguration);
			if (clientDeploymentsNode != null)
			{
				string configurationsXPath = BuildXPath(ConstClass.ItemApplication, ConstClass.ItemDeployment, ConstClass.ItemConfigurations, ConstClass.ItemServerConfigurations);
				Dictionary<string, XmlNode> configurationsList = GetConfigurationsList(applicationsConfigDocument, configurationsXPath);

				foreach (XmlNode currentDeploymentNode in clientDeploymentsNode)
				{
					string configurationTypeLabel = currentDeploymentNode.Attributes[ConstClass.AttributeConfigurationType].Value;

					string configurationName = currentDeploymentNode.Attributes[ConstClass.AttributeRef].Value;
					ServerDeployment currentDeployedConfig = new ServerDeployment(configurationName, configurationTypeLabel);
					LoadSetupConfiguration(ConstClass.ItemDeploymentGroups, ConstClass.ItemDeploymentGroup, currentDeploymentNode, configurationVersion, configurationsList, configurationName, configurationTypeLabel, currentDeployedConfig.DeploymentGroupCollection, currentDeployedConfig);
					// Server deployments run the same matching twice: once for the groups they
					// host, once for the groups they consume. Both calls use the same
					// configuration list and version.
					LoadSetupConfiguration(ConstClass.ItemConsumeGroups, ConstClass.ItemConsumeGroup, currentDeploymentNode, configurationVersion, configurationsList, configurationName, configurationTypeLabel, currentDeployedConfig.ConsumeGroupCollection, currentDeployedConfig);
					_deploymentConfigurationCollection.Add(currentDeployedConfig);
				}
			}
		}

		/// <summary>
		/// Returns the base parameters by name, and fills the service-behavior dictionary as a side
		/// effect.
		/// </summary>
		private void LoadFrameworkConfig(out Dictionary<string, BaseParameter> baseParametercollection)
		{
			baseParametercollection = new Dictionary<string, BaseParameter>();
			// Chargement du framework / Loading of the framework
			XmlElement frameworkConfig = LoadXmlConfigFile(_frameworkInstall).DocumentElement;

			foreach(XmlNode parameter in frameworkConfig.SelectNodes(ConstClass.ItemBaseParameter))
			{
				// The type text is parsed ignoring case. An unknown name makes Enum.Parse throw
				// ArgumentException.
				ConfigurationType configurationType = (ConfigurationType)Enum.Parse(typeof(ConfigurationType), parameter.Attributes[ConstClass.AttributeConfigurationType].Value, true);
				BaseParameter baseParameter = new BaseParameter(parameter.Attributes[ConstClass.AttributeName].Value, configurationType, parameter);
				baseParametercollection.Add(parameter.Attributes[ConstClass.AttributeName].Value, baseParameter);
			}

			// on recupere les objects de services behaviors du framework
			foreach (XmlNode serviceBehavior in frameworkConfig.SelectNodes(ConstClass.ItemServiceBehaviors + "/" + ConstClass.ItemBehavior))
			{
				// The XML node is kept because GenerateBehaviorsConfig later copies behavior
				// markup from its parent element.
				ServiceBehavior serviceBehaviorobject = new ServiceBehavior();
				serviceBehaviorobject.Node = serviceBehavior;
				serviceBehaviorobject.Name = serviceBehavior.Attributes[ConstClass.AttributeName].Value;
				_serviceBehaviorCollection.Add(serviceBehaviorobject.Name, serviceBehaviorobject);
			}
		}

		/// <summary>
		/// Requires LoadSetupConfig and LoadFrameworkConfig to have run: it reads
		/// _applicationsConfig, the deployment list and the base parameters.
		/// </summary>
		private void LoadApplicationConfig(Dictionary<string, BaseParameter> baseParametercollection)
		{
			// on recupere les objects parameters de l'application
			foreach (XmlNode applicationNode in this._applicationsConfig.SelectSingleNode(ConstClass.ItemParameters).SelectNodes(ConstClass.ItemParameter))
			{
				ApplicationParameter parameter = new ApplicationParameter(
					applicationNode.Attributes[ConstClass.AttributeName].Value);
				// The base-parameter reference attribute must name an entry from the framework
				// file, otherwise the indexer throws KeyNotFoundException.
				string baseParameterRef = applicationNode.Attributes[ConstClass.ItemBaseParameter].Value;
				parameter.BaseParameter = baseParametercollection[baseParameterRef];
				// on calcule les surcharges
				DetermineOverload(parameter, applicationNode);

				_applicationParameterCollection.Add(applicationNode.Attributes[ConstClass.AttributeName].Value, parameter);

                // DetermineOverload must run first, because its security override feeds this test.
                // A parameter counts as secure when its override is On, or when its base binding's
                // security mode is Transport or higher. For example, a base binding with Message
                // security qualifies even without an override.
                if (this.ForceNonSecureServices &&
                    (parameter.SecurityModeValue == SecurityModeValue.On || (parameter.BaseParameter.Binding.Security >= System.ServiceModel.SecurityMode.Transport)))
                {
                    // Cas d'un service que l'on souhaite publier uniquement en BasicNonSecure ou WsAutoGrantedAccess.
                    var applicationNameNonSecure = parameter.GetNonSecureClone("-NonSecureAutoGenerated");
                    // For a parameter named "Secure", the clone is stored as
                    // "Secure-NonSecureAutoGenerated", so the binding, behavior and configuration
                    // files later emit both.
                    _applicationParameterCollection.Add(applicationNode.Attributes[ConstClass.AttributeName].Value + "-NonSecureAutoGenerated", applicationNameNonSecure);
                    parameter.NonSecureApplicationParameter = applicationNameNonSecure;
                    // Secure parameters point at their clone and skip the self-assignment below.
                    continue;
                }

                // Non-secure parameters, and all parameters when forcing is off, refer to
                // themselves, so later code can always follow NonSecureApplicationParameter.
                parameter.NonSecureApplicationParameter = parameter;
            }

			// on recupere les objects services groups de l'applicaton et on map avec les objects deploymentsGroup
			Dictionary<string, ServiceGroup> serviceGroupCollection = new Dictionary<string, ServiceGroup>();

			// One ServiceGroup instance per service group name is shared across all deployments
			// and groups, so contracts are read only once per name.
			foreach (DeploymentConfiguration deploymentConfig in _deploymentConfigurationCollection)
			{
				ServerDeployment serverConfig = deploymentConfig as ServerDeployment;
				if (serverConfig != null)
				{
					foreach (DeploymentGroup deploymentGroup in serverConfig.DeploymentGroupCollection.Values)
					{
						GenerateDeployGroup(serviceGroupCollection, deploymentGroup, serverConfig.ConfigurationType.ToString());

						// check if the non secure and secure applicationName is the same
						if (deploymentGroup.ThirdPartyApplication)
						{
							// Hosted groups must belong to this application. A hosted group
							// flagged as third-party by ReadAddressAndParameter aborts loading.
							throw new ApplicationNameNotAvailableException(string.Format(CultureInfo.InvariantCulture, ConstClass.MessageApplicationNameNotAvailable, deploymentGroup.ApplicationName, _applicationName));
						}
					}

					// Consumed groups are not checked, so they may belong to other applications.
					foreach (DeploymentGroup deploymentGroup in serverConfig.ConsumeGroupCollection.Values)
					{
						GenerateDeployGroup(serviceGroupCollection, deploymentGroup, serverConfig.ConfigurationType.ToString());
					}
					continue;
				}

				ClientDeployment clientConfig = deploymentConfig as ClientDeployment;

				// Any deployment that is not a server is handled as a client here.
				foreach (DeploymentGroup deploymentGroup in clientConfig.DeploymentGroupCollection.Values)
				{
					GenerateDeployGroup(serviceGroupCollection, deploymentGroup, clientConfig.ConfigurationType.ToString());
				}
			}
		}

		// on recupere les objects deploymentGroups de l'applicaton
		private void GenerateDeployGroup(Dictionary<string, ServiceGroup> serviceGroupCollection, DeploymentGroup deploymentGroup, string configurationType)
		{
			// The deployment group is found by its name anywhere in the application document. If
			// no node matches, the next call throws NullReferenceException.
			XmlNode deployment = _applicationsConfig.SelectSingleNode(".//" + ConstClass.ItemDeploymentGroup + "[@" + ConstClass.AttributeName + "='" + deploymentGroup.Name + "']");

			#region Others properties / Autres éléments
			// Address, version, flags and parameter must be read before the service groups are
			// attached.
			ReadAddressAndParameter(deploymentGroup, deployment, configurationType);

			// on recupere les objects services groups du deployment groups
			foreach (XmlNode serviceGroupNode in deployment.SelectNodes(ConstClass.ItemServiceGroup))
			{
				// Each service group reference is either built once and cached, or reused from the
				// cache. A ref repeated within one deployment group throws on Add.
				string serviceNodeRef = serviceGroupNode.Attributes[ConstClass.AttributeRef].Value;
				if (!serviceGroupCollection.ContainsKey(serviceNodeRef))
				{
					// Contracts are taken from any service group with this name, two levels below
					// it. Each needs a name and an implementation type attribute.
					ServiceGroup serviceGroup = new ServiceGroup(serviceNodeRef);
					// on recupere les objects contracts du service groups
					foreach (XmlNode contractNode in serviceGroupNode.OwnerDocument.SelectNodes(".//" + ConstClass.ItemServiceGroup + "[@" + ConstClass.AttributeName + "='" + serviceNodeRef + "']/*/" + ConstClass.ItemContract))
					{
						Contract contract = new Contract(contractNode.Attributes[ConstClass.AttributeName].Value, contractNode.Attributes[ConstClass.AttributeImplementationType].Value);
						serviceGroup.ContractCollection.Add(contract.Name, contract);
					}

					serviceGroupCollection.Add(serviceNodeRef, serviceGroup);
					deploymentGroup.ServiceGroupCollection.Add(serviceNodeRef, serviceGroup);
				}
				else
				{
					deploymentGroup.ServiceGroupCollection.Add(serviceNodeRef, serviceGroupCollection[serviceNodeRef]);
				}
			}
			#endregion
		}

		/// <summary>
		/// Copies the deployment group's XML attributes onto deploymentGroup. It enforces the
		/// combination rules: a present address must be non-empty, an address forbids the
		/// app-directory attribute and requires an explicit parameter, and the app-directory
		/// attribute is allowed only for third-party applications.
		/// </summary>
		private void ReadAddressAndParameter(DeploymentGroup deploymentGroup, XmlNode deployment, string configurationType)
		{
			#region Address / Address
			bool specificAddress = false;

			deploymentGroup.ApplicationName = deployment.Attributes[ConstClass.AttributeApplication].Value;

            // This is an exact, case-sensitive match.
            if (deploymentGroup.ApplicationName == _applicationName)
            {
                deploymentGroup.ExtendedName = this._extendedName;
            }

			// For another application, the version loaded from setup is cleared, and the group is
			// marked third-party.
			if (!string.Equals(deploymentGroup.ApplicationName, _applicationName, StringComparison.InvariantCultureIgnoreCase))
			{
				deploymentGroup.Version = string.Empty;
				deploymentGroup.ThirdPartyApplication = true;
			}

			if (deployment.Attributes[ConstClass.AttributeVersion] != null)
			{
				// An explicit version attribute wins over both the setup version and the
				// third-party reset. "2" becomes "_2", and an empty value becomes "".
				deploymentGroup.Version = (string.IsNullOrEmpty(deployment.Attributes[ConstClass.AttributeVersion].Value) ? "" : "_")
											+ deployment.Attributes[ConstClass.AttributeVersion].Value;
			}

			// A missing attribute means false. Any value other than a Boolean literal makes
			// Convert.ToBoolean throw FormatException.
			deploymentGroup.MetaData = (deployment.Attributes[ConstClass.AttributeMetaData] != null)
									   && (Convert.ToBoolean(deployment.Attributes[ConstClass.AttributeMetaData].Value, CultureInfo.InvariantCulture));

			string machineAddress;
			bool addressIsForSpecified = false;

			if (deployment.Attributes[ConstClass.AttributeAddress] != null)
			{
				// This flag records that the attribute exists even if it is empty, so the
				// app-directory check below can reject it.
				addressIsForSpecified = true;
				machineAddress = deployment.Attributes[ConstClass.AttributeAddress].Value;

				if (!string.IsNullOrEmpty(machineAddress))
				{
					deploymentGroup.Address = machineAddress;
					specificAddress = true;
				}
				else
				{
					// An address attribute that is present but empty is rejected.
					throw new SpecificAddressNotAvailableException(ConstClass.MessageSpecificAddressNotAvailable + machineAddress);
				}
			}
			else
			{
				// Without an address attribute, the address is reset to null.
				deploymentGroup.Address = null;
			}

			if (deployment.Attributes[ConstClass.AttributePersistentService] != null)
			{
				// Only "true" in any letter case sets the flag. Other values leave it as it was.
				if (deployment.Attributes[ConstClass.AttributePersistentService].Value.ToUpper(CultureInfo.InvariantCulture) == "TRUE")
				{
					deploymentGroup.PersistentService = true;
				}
			}

			if (deployment.Attributes[ConstClass.AttributeRequestAppDirectory] != null)
			{
				// An explicit address and the app-directory option are mutually exclusive.
				if (addressIsForSpecified)
					throw new SpecificParameterNotAvailableException(ConstClass.MessageSpecificAddressWithRequestAppDirectory);

				// The app-directory option applies only to groups of another application.
				if (!deploymentGroup.ThirdPartyApplication)
				{
					throw new RequestAppDirectoryNotAvailableException(ConstClass.MessageRequestAppDirectoryWithSameApplication);
				}

				if (deployment.Attributes[ConstClass.AttributeRequestAppDirectory].Value.ToUpper(CultureInfo.InvariantCulture) == "TRUE")
				{
					deploymentGroup.RequestAppDirectory = true;
				}
			}
			#endregion

			#region Configuration / Configuration
			if (deployment.Attributes[ConstClass.AttributeParameter] != null)
			{
				string parameter = deployment.Attributes[ConstClass.AttributeParameter].Value;

				if (!string.IsNullOrEmpty(parameter))
				{
					// A non-empty explicit parameter is used as is, and the method ends here.
					deploymentGroup.Parameter = parameter;
					return;
				}
				// A group with its own address needs its own parameter, so an empty parameter
				// attribute is rejected.
				if (specificAddress)
				{
					throw new SpecificParameterNotAvailableException(ConstClass.MessageSpecificParameterNotAvailableException);
				}
				// An empty parameter attribute falls back to the default parameter group, exactly
				// as a missing one does.
				deploymentGroup.Parameter = FoundDefaultParameter(deployment.Attributes[ConstClass.AttributeDefaultParameters] != null ? deployment.Attributes[ConstClass.AttributeDefaultParameters].Value : null, configurationType);
			}
			else
			{
				if (specificAddress)
				{
					throw new SpecificParameterNotAvailableException(ConstClass.MessageSpecificParameterNotAvailableException);
				}
				// on recupere le parameter par defaut dans defaultParameters groups
				string defaultParameterName = null;
				if (deployment.Attributes[ConstClass.AttributeDefaultParameters] != null)
				{
					defaultParameterName = deployment.Attributes[ConstClass.AttributeDefaultParameters].Value;
				}
				// Example: with no defaultParameters attribute, the unnamed default group is
				// searched for the entry matching configurationType.
				deploymentGroup.Parameter = FoundDefaultParameter(defaultParameterName, configurationType);
			}
			#endregion
		}

		/// <summary>
		/// Resolves a parameter name in two lookups: the default-parameters group, then its entry
		/// for configurationType gives a ref. That ref must name a declared parameter, and that
		/// parameter's name is returned. Example: type "Local", entry ref "Tcp", parameter "Tcp"
		/// exists, so the result is "Tcp". Any missing node throws NullReferenceException.
		/// </summary>
		private string FoundDefaultParameter(string defaultParameters, string configurationType)
		{
			XmlNode defaultParameterGroup = null;

			if (defaultParameters != null)
			{
				defaultParameterGroup = _applicationsConfig.SelectSingleNode(".//" + ConstClass.DefaultParameters + "[@" + ConstClass.AttributeName + "='" + defaultParameters + "']");
			}
			else
			{
				// A null group name selects the group whose name attribute is empty.
				defaultParameterGroup = _applicationsConfig.SelectSingleNode(".//" + ConstClass.DefaultParameters + "[@" + ConstClass.AttributeName + "='']");
			}

			string defaultParameter = defaultParameterGroup.SelectSingleNode(".//" + ConstClass.ItemParameter + "[@" + ConstClass.AttributeConfigurationType + "='" + configurationType + "']").Attributes[ConstClass.AttributeRef].Value;
			// This lookup only confirms the parameter exists. The returned text equals the ref
			// found above.
			string parameter = _applicationsConfig.SelectSingleNode(".//" + ConstClass.ItemParameter + "[@" + ConstClass.AttributeName + "='" + defaultParameter + "']").Attributes[ConstClass.AttributeName].Value;
			return parameter;
		}

		// on cree le fichier bindings.config
		private void GenerateBindingConfig(string pathConfig)
		{
			XmlDocument bindingsContent = new XmlDocument();
			XmlElement rootNode = bindingsContent.CreateElement(ConstClass.ItemBindings);
			bindingsContent.AppendChild(rootNode);

			foreach(ApplicationParameter parameter in _applicationParameterCollection.Values)
			{
				parameter.GenerateBindingConfig(rootNode);
			}
			bindingsContent.Save(Path.Combine(pathConfig, ConstClass.FileBindings));
		}

		// on cree le fichier behaviors.config
		private void GenerateBehaviorsConfig(string pathConfig)
		{
			// Endpoint behaviors come from the parameters. Service behaviors are copied from the
			// framework file afterwards.
			XmlDocument behaviorsContent = new XmlDocument();
			XmlElement rootNode = behaviorsContent.CreateElement(ConstClass.ItemBehaviors);
			behaviorsContent.AppendChild(rootNode);

			foreach (ApplicationParameter parameter in _applicationParameterCollection.Values)
			{
				parameter.GenerateEndPointBehaviorsConfig(rootNode);
			}

			// A parameter's generation step may already have created the service behaviors
			// element, so it is reused when present, or created when absent.
			XmlNode serviceNode = rootNode.SelectSingleNode(ConstClass.ItemServiceBehaviors);
			if (serviceNode == null)
			{
				serviceNode = rootNode.OwnerDocument.CreateElement(ConstClass.ItemServiceBehaviors);
				rootNode.AppendChild(serviceNode);
			}

			// The inner XML of the first framework behavior's parent is appended, which brings
			// every framework service behavior at once. At least one framework service behavior
			// must exist, or First throws InvalidOperationException.
			serviceNode.InnerXml += _serviceBehaviorCollection.First().Value.Node.ParentNode.InnerXml;
			behaviorsContent.Save(Path.Combine(pathConfig, ConstClass.FileBehaviors));
		}

		// on cree le fichier configuration.config
		private void GenerateConfigurationConfig(string pathConfig)
		{
			// Writes one binding element per parameter name, with compression and message encoding
			// as enum names. AppendExtendedInformationsToConfigurationConfigFile later reloads
			// this file and adds to it.
			XmlDocument configurationContent = new XmlDocument();
			XmlElement configurationNode = configurationContent.CreateElement(ConstClass.ItemWcfConfiguration);
			configurationContent.AppendChild(configurationNode);
			XmlElement bindingConfigNode = configurationContent.CreateElement(ConstClass.ItemBindingConfiguration);
			configurationNode.AppendChild(bindingConfigNode);

			foreach (string name in _applicationParameterCollection.Keys)
			{
				XmlElement bindingNode = configurationContent.CreateElement(ConstClass.ItemBinding);

				XmlAttribute nameAttribute = configurationContent.CreateAttribute(ConstClass.AttributeName);
				nameAttribute.Value = name;
				bindingNode.Attributes.Append(nameAttribute);

				XmlAttribute compressionTypeAttribute = configurationContent.CreateAttribute(ConstClass.AttributeCompressionType);
				// The values come from DetermineOverload, or from whatever defaults
				// ApplicationParameter supplies when no override exists.
				compressionTypeAttribute.Value = _applicationParameterCollection[name].CompressionType.ToString();
				bindingNode.Attributes.Append(compressionTypeAttribute);

				XmlAttribute messageEncodingTypeAttribute = configurationContent.CreateAttribute(ConstClass.AttributeMessageEncodingType);
				messageEncodingTypeAttribute.Value = _applicationParameterCollection[name].MessageEncodingType.ToString();
				bindingNode.Attributes.Append(messageEncodingTypeAttribute);

				bindingConfigNode.AppendChild(bindingNode);
			}

			configurationContent.Save(Path.Combine(pathConfig, ConstClass.FileConfigurationConfig));
		}

		/// <summary>
		/// This suppression applies to DetermineOverload, the next method.
		/// </summary>
		[SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison",
			MessageId = "System.String.Compare(System.String,System.String,System.Boolean,System.Globalization.CultureInfo)")]
		#region Gestion des surcharges / Settings overload
		private void DetermineOverload(ApplicationParameter applicationParameter, XmlNode node)
		{
			// Applies each recognised child element of a parameter node as an override. Unknown
			// element names are ignored, and a value of "Default" or a missing attribute leaves
			// the current setting untouched.
			foreach (XmlNode overloadParameter in node.ChildNodes)
			{
				if (overloadParameter.NodeType == XmlNodeType.Comment)
				{
					continue;
				}

				string eltName = overloadParameter.Name;
				switch (eltName)
				{
					case "security":
						{
							// The mode attribute is required here. Any value other than "On"
							// (ignoring case) sets Off.
							if (string.Compare(overloadParameter.Attributes[ConstClass.AttributeMode].Value, "On", true, CultureInfo.InvariantCulture) == 0)
							{
								applicationParameter.SecurityModeValue = SecurityModeValue.On;
							}
							else
							{
								applicationParameter.SecurityModeValue = SecurityModeValue.Off;
							}
						}
						break;
					case "compression":
                        {
							// A break inside this block leaves the switch, so a missing or
							// "Default" mode keeps the existing compression.
							string compression = string.Empty;
							if (overloadParameter.Attributes[ConstClass.AttributeMode] == null ||
								string.Compare(overloadParameter.Attributes[ConstClass.AttributeMode].Value, "Default", true) == 0)
							{
								break;
							}
							else
							{
								compression = overloadParameter.Attributes[ConstClass.AttributeMode].Value;
								// The name is parsed ignoring case. An unknown name throws
								// ArgumentException.
								applicationParameter.CompressionType = (CompressionType)Enum.Parse(typeof(CompressionType), compression, true);
							}
						}
						break;
					case "timeOut":
                        {
							// The timeout element uses a "value" attribute instead of the mode
							// attribute.
							string timeOut = string.Empty;
							if (overloadParameter.Attributes["value"] == null ||
								string.Compare(overloadParameter.Attributes["value"].Value, "Default", true) == 0)
							{
								break;
							}
							else
							{
								timeOut = overloadParameter.Attributes["value"].Value;
								// The text is stored unparsed, so it is not validated here.
								applicationParameter.TimeOut = timeOut;
							}
						}
						break;
					case "transfer":
                        {
							string streamed = string.Empty;
							if (overloadParameter.Attributes[ConstClass.AttributeMode] == null ||
								string.Compare(overloadParameter.Attributes[ConstClass.AttributeMode].Value, "Default", true) == 0)
							{
								break;
							}
							else
							{
								// Any non-default mode other than "Streamed", for example
								// "Buffered", sets Streamed to false.
								applicationParameter.Streamed = (string.Compare(overloadParameter.Attributes[ConstClass.AttributeMode].Value, "Streamed", true, CultureInfo.InvariantCulture) == 0);
							}
						}
						break;
					case "messageEncoding":
						{
							string messageEncoding = string.Empty;
							if (overloadParameter.Attributes[ConstClass.AttributeMode] == null ||
								string.Compare(overloadParameter.Attributes[ConstClass.AttributeMode].Value, "Default", true) == 0)
							{
								break;
							}
							else
							{
								messageEncoding = overloadParameter.Attributes[ConstClass.AttributeMode].Value;
								// The name is parsed ignoring case, like compression.
								applicationParameter.MessageEncodingType = (MessageEncodingType)Enum.Parse(typeof(MessageEncodingType), messageEncoding, true);
							}
						}
						break;
				}
			}
		}
		#endregion

		#region Fonctions communes / Common functions

		/// <summary>
		/// Joins the parts with "/". For example ("a", "b", "c") gives "a/b/c", and no arguments
		/// give an empty string.
		/// </summary>
		private static string BuildXPath(params string[] paths)
		{
			StringBuilder xPath = new StringBuilder();

			foreach (string path in paths)
			{
				if (xPath.Length != 0)
				{
					xPath.Append("/");
				}
				xPath.Append(path);
			}
			return xPath.ToString();
		}

		/// <summary>
		/// Replaces every universel configuration under the given node with three deep copies typed
		/// Local, Reseau and FAH. For example, "Main" universel becomes Main/Local, Main/Reseau and
		/// Main/FAH, appended at the end.
		/// </summary>
		private static void ConvertUniversel(XmlDocument document, string xPathNodeConfigurationName)
		{
			XmlNode configurationsNode = document.SelectSingleNode(xPathNodeConfigurationName);

			if (configurationsNode != null)
				{
				List<XmlNode> configurationList = new List<XmlNode>();
				foreach (XmlNode node in configurationsNode.ChildNodes)
					{
					// Copies appended during this loop are visited too, but their type is no
					// longer universel, so they are skipped.
					if (node.Attributes[ConstClass.AttributeConfigurationType].Value == ConstClass.ConfigurationTypeUniversel)
					{
					    XmlNode configNode = node.CloneNode(true);
					    configNode.Attributes[ConstClass.AttributeConfigurationType].Value = ConfigurationType.Local.ToString();
					    node.ParentNode.AppendChild(configNode);

					    configNode = node.CloneNode(true);
					    configNode.Attributes[ConstClass.AttributeConfigurationType].Value = ConfigurationType.Reseau.ToString();
					    node.ParentNode.AppendChild(configNode);

                        configNode = node.CloneNode(true);
                        configNode.Attributes[ConstClass.AttributeConfigurationType].Value = ConfigurationType.FAH.ToString();
                        node.ParentNode.AppendChild(configNode);

					    // Originals are removed only after the loop, because removing children
					    // while iterating ChildNodes would disturb the enumeration.
					    configurationList.Add(node);
					}
					}
				foreach (XmlNode node in configurationList)
					{
					node.ParentNode.RemoveChild(node);
					}
			}
		}

		/// <summary>
		/// Keys each configuration as name + "_" + type, for example "Main_Local". A missing
		/// container gives an empty dictionary, and duplicate keys throw on Add.
		/// </summary>
		private static Dictionary<string, XmlNode> GetConfigurationsList(XmlDocument document, string xPathNodeConfigurationName)
		{
			XmlNode configurationsNode = document.SelectSingleNode(xPathNodeConfigurationName);
			Dictionary<string, XmlNode> configurations = new Dictionary<string, XmlNode>();
			
			if (configurationsNode != null)
			{
				foreach (XmlNode configurationNode in configurationsNode.ChildNodes)
				{
					string nameConfig = configurationNode.Attributes[ConstClass.AttributeName].Value + "_" + configurationNode.Attributes[ConstClass.AttributeConfigurationType].Value;
					configurations.Add(nameConfig, configurationNode);
				}
			}
			return configurations;
		}

		/// <summary>
		/// Loads a file, then strips every xmlns declaration through a regex over the serialized
		/// text and parses it again. This lets unprefixed XPath expressions match elements. All
		/// comments are removed, so ChildNodes loops elsewhere mostly see elements only.
		/// </summary>
		public static XmlDocument LoadXmlConfigFile(string pathFileConfig)
		{
			XmlDocument document = new XmlDocument();
			document.Load(pathFileConfig);
			document.LoadXml(Regex.Replace(document.OuterXml, "(xmlns:?[^=]*=[\"][^\"]*[\"])", "", RegexOptions.IgnoreCase | RegexOptions.Multiline));
			
			var commentList = document.SelectNodes("//comment()");
			foreach (XmlNode node in commentList)
			{
				node.ParentNode.RemoveChild(node);
			}
			return document;
		}

		/// <summary>
		/// Merges the consume groups of a source configuration into the destination: children are
		/// appended when the destination already has the container, otherwise the whole container
		/// is imported.
		/// </summary>
		private static void IncludeConsumeGroups(XmlNode nodeConfigurationSource, XmlNode nodeConfigurationDest)
		{
			// on cree ou juste la partie consumegroup
			XmlNode consumeGroupConfigurationSource = nodeConfigurationSource.SelectSingleNode(ConstClass.ItemConsumeGroups);
			if (consumeGroupConfigurationSource != null)
			{
				XmlNode consumeGroupConfigurationDest = nodeConfigurationDest.SelectSingleNode(ConstClass.ItemConsumeGroups);
				if (consumeGroupConfigurationDest != null)
				{
					IncludeNode(consumeGroupConfigurationSource, consumeGroupConfigurationDest);
				}
				else
				{
					var consumeGroupConfigurationImported = nodeConfigurationDest.OwnerDocument.ImportNode(consumeGroupConfigurationSource, true);
					if (consumeGroupConfigurationImported != null)
					{
						nodeConfigurationDest.AppendChild(consumeGroupConfigurationImported);
					}
				}
			}
		}

		/// <summary>
		/// Merges one configurations container of an include file into the application document.
		/// Universel entries are first expanded in both documents, so matching is done on concrete
		/// name_type keys. The destination index is built once before the loop, so configurations
		/// added by this same source are not targets for its wildcard entries.
		/// </summary>
		private static void IncludeConfigurations(XmlDocument sourceDoc, XmlDocument destDoc, string xPathNodeConfigurationName)
		{
			ConvertUniversel(destDoc, xPathNodeConfigurationName);
			ConvertUniversel(sourceDoc, xPathNodeConfigurationName);
			Dictionary<string, XmlNode> tableconfigurationDest = GetConfigurationsList(destDoc, xPathNodeConfigurationName);

			foreach (XmlNode configurationSource in sourceDoc.SelectSingleNode(xPathNodeConfigurationName).ChildNodes)
			{
				string nameSource = configurationSource.Attributes[ConstClass.AttributeName].Value;
				string typeSource = configurationSource.Attributes[ConstClass.AttributeConfigurationType].Value;
				string key = nameSource + "_" + typeSource;

				// A wildcard name or type merges this source's groups into every matching
				// destination configuration instead of adding a new one.
				if (nameSource == ConstClass.VariableAll || typeSource == ConstClass.VariableAll)
				{
					foreach (XmlNode currentConfiguration in tableconfigurationDest.Values)
					{
						if (currentConfiguration.Attributes[ConstClass.AttributeExclude] != null)
						{
							string exclude = currentConfiguration.Attributes[ConstClass.AttributeExclude].Value;
							// A destination opts out with an exclude attribute equal to the
							// wildcard or to this include's href. That href was stamped on the
							// source root by TreatmentIncludesInApplicationConfig.
							if ((exclude == ConstClass.VariableAll) || string.Equals(exclude, sourceDoc.DocumentElement.Attributes[ConstClass.AttributePathFileRef].Value, StringComparison.OrdinalIgnoreCase))
							{
								continue;
							}
						}
						if (nameSource == ConstClass.VariableAll || nameSource == currentConfiguration.Attributes[ConstClass.AttributeName].Value)
						{
							if (typeSource == ConstClass.VariableAll || typeSource == currentConfiguration.Attributes[ConstClass.AttributeConfigurationType].Value)
							{
								// Both the source and the matching destination must have a
								// deployment groups element, otherwise the import throws.
								IncludeNode(configurationSource.SelectSingleNode(ConstClass.ItemDeploymentGroups), currentConfiguration.SelectSingleNode(ConstClass.ItemDeploymentGroups));
								IncludeConsumeGroups(configurationSource, currentConfiguration);
							}
						}
					}
					// Wildcard entries are never added as configurations of their own.
					continue;
				}
				
				// on match avec les configurations de la dest
				if (tableconfigurationDest.ContainsKey(key))
				{
					// on merge avec la configuation trouvée
					IncludeNode(configurationSource.SelectSingleNode(ConstClass.ItemDeploymentGroups), tableconfigurationDest[key].SelectSingleNode(ConstClass.ItemDeploymentGroups));
					// An exact name_type match merges the groups into the existing configuration.
					IncludeConsumeGroups(configurationSource, tableconfigurationDest[key]);
				}
				else
				{
					// on ajoute le noeud
					var imported = destDoc.ImportNode(configurationSource, true);
					// An unmatched configuration is imported whole.
					destDoc.SelectSingleNode(xPathNodeConfigurationName).AppendChild(imported);
				}
			}
		}

		private static void IncludeNode(XmlDocument sourceDoc, XmlDocument destDoc, string xPath)
		{
			IncludeNode(sourceDoc, destDoc, xPath, xPath);
		}

		/// <summary>
		/// Deep-imports the source into the destination document, then moves its children one at a
		/// time. AppendChild detaches each child from the imported copy, so index 0 always points
		/// to the next one and the count falls to zero. The source container element itself is not
		/// copied.
		/// </summary>
		private static void IncludeNode(XmlNode sourceNode, XmlNode destNode)
		{
			var imported = destNode.OwnerDocument.ImportNode(sourceNode, true);
			while (imported.ChildNodes.Count > 0)
			{
				destNode.AppendChild(imported.ChildNodes[0]);
			}
		}

		/// <summary>
		/// Both XPaths must select a node, otherwise the import throws on null.
		/// </summary>
		private static void IncludeNode(XmlDocument sourceDoc, XmlDocument destDoc, string xPathSource, string xPathDest)
		{
			XmlNode source = sourceDoc.SelectSingleNode(xPathSource);
			XmlNode dest = destDoc.SelectSingleNode(xPathDest);
			IncludeNode(source, dest);
		}

		/// <summary>
		/// Appends the include's parameters, default-parameter groups, service groups and
		/// deployment groups to the matching sections, then merges the client and server
		/// configurations by key. Each of these sections must exist in both documents.
		/// </summary>
		private static void IncludeApplicationConfigDocument(XmlDocument applicationConfigDocument, XmlDocument includeDocument)
		{
			IncludeNode(includeDocument, applicationConfigDocument, BuildXPath(ConstClass.ItemApplication, ConstClass.ItemParameters));
			IncludeNode(includeDocument, applicationConfigDocument, BuildXPath(ConstClass.ItemApplication, ConstClass.ItemDefaultParametersGroups));
			IncludeNode(includeDocument, applicationConfigDocument, BuildXPath(ConstClass.ItemApplication, ConstClass.ItemServiceGroups));
			IncludeNode(includeDocument, applicationConfigDocument, BuildXPath(ConstClass.ItemApplication, ConstClass.ItemDeployment, ConstClass.ItemDeploymentGroups));
			IncludeConfigurations(includeDocument, applicationConfigDocument, BuildXPath(ConstClass.ItemApplication, ConstClass.ItemDeployment, ConstClass.ItemConfigurations, ConstClass.ItemClientConfigurations));
			IncludeConfigurations(includeDocument, applicationConfigDocument, BuildXPath(ConstClass.ItemApplication, ConstClass.ItemDeployment, ConstClass.ItemConfigurations, ConstClass.ItemServerConfigurations));
		}

		/// <summary>
		/// Merges every include listed in the application document into that document, records each
		/// include path, and removes the includes element. It returns null when there is no
		/// includes element.
		/// </summary>
		public static List<IncludeRef> TreatmentIncludesInApplicationConfig(XmlDocument applicationConfigDocument, string applicationConfigFilePath, string applicationName)
		{
			XmlNode includes = applicationConfigDocument.SelectSingleNode(BuildXPath(ConstClass.ItemApplication, "includes"));

			if (includes != null)
			{
				List<IncludeRef> pathIncludeFile = new List<IncludeRef>();

				foreach (XmlNode include in includes.ChildNodes)
				{
					// The href is kept as written for the path-reference stamp below. A relative
					// href is resolved against the application file's folder first, then against
					// the current assembly's folder when the file is not found there.
					string fullPath = include.Attributes[ConstClass.AttributeHRef].Value;
					bool optional;
					if (!Path.IsPathRooted(fullPath))
					{
						string fullPathInApplicationConfigPath = Path.Combine(Path.GetDirectoryName(applicationConfigFilePath), fullPath);
						if (!File.Exists(fullPathInApplicationConfigPath) && !string.IsNullOrEmpty(applicationConfigFilePath))
						{
							fullPathInApplicationConfigPath = Path.Combine(PathUtils.GetCurrentAssemblyPath(), fullPath);
						}
						fullPath = fullPathInApplicationConfigPath;
					}

					if (include.Attributes[ConstClass.AttributeOptional] != null)
					{
						// An unparsable optional value counts as false.
						if (!Boolean.TryParse(include.Attributes[ConstClass.AttributeOptional].Value, out optional))
						{
							optional = false;
						}
					}
					else
					{
						optional = false;
					}

					// Every include is recorded, even an optional one whose file is missing.
					pathIncludeFile.Add(new IncludeRef { FilePath = fullPath, Optional = optional });

					// A required include is always loaded, so a missing file makes Load throw. An
					// optional one is loaded only when its file exists.
					if (!optional || (optional && File.Exists(fullPath)))
					{
						XmlDocument xmlIncludeDocument = LoadXmlConfigFile(fullPath);
						// The application-name placeholder is replaced in the raw XML text and the
						// text is parsed again, so the name reaches attributes and content alike.
						string includeDocumentContent = xmlIncludeDocument.OuterXml.Replace(ConstClass.VariableApplicationName, applicationName);

						xmlIncludeDocument.LoadXml(includeDocumentContent);
						// The original href is stamped on the root so that destination
						// configurations can exclude this include by name.
						xmlIncludeDocument.DocumentElement.SetAttributeNode(ConstClass.AttributePathFileRef, "").Value = include.Attributes[ConstClass.AttributeHRef].Value;
						// on ajoute le contenu du document inclus dans le document de la configuration de l'application
						IncludeApplicationConfigDocument(applicationConfigDocument, xmlIncludeDocument);
					}
				}
				// The includes element is removed, so it does not remain in the merged application
				// document.
				includes.ParentNode.RemoveChild(includes);
				return pathIncludeFile;
			}
			return null;
		}
		#endregion

        /// <summary>
        /// Reopens the configuration file written by GenerateConfigurationConfig, appends one
        /// extended-endpoints element holding deep imports of the collected elements, and saves the
        /// file. When the file exists, the element is added even if no endpoints were collected.
        /// </summary>
        private void AppendExtendedInformationsToConfigurationConfigFile(string configDestinationPath)
        {
            if (this._extendedEndPointElementList != null)
            {
                string configurationConfigFilePath = Path.Combine(configDestinationPath, ConstClass.FileConfigurationConfig);
                if (!File.Exists(configurationConfigFilePath))
                {
                    // A missing file is tolerated only when there is nothing to add.
                    if (this._extendedEndPointElementList.Any()) throw new InvalidOperationException("Le fichier \"Configuration.Config\" devrait être créé avant l'appel à cette méthode.");
                    return;
                }
                // Reloading through LoadXmlConfigFile strips namespaces and comments before the
                // file is saved again.
                XmlDocument configurationConfigFile = LoadXmlConfigFile(configurationConfigFilePath);

                XmlElement extendedEndpointsNode = configurationConfigFile.CreateElement(ConstClass.ItemExtendedEndpoints);
                foreach (XmlElement extendedEndpointNode in this._extendedEndPointElementList)
                {
                    XmlNode importedExtendedEndpointNode = configurationConfigFile.ImportNode(extendedEndpointNode, true);
                    extendedEndpointsNode.AppendChild(importedExtendedEndpointNode);
                }
                configurationConfigFile.DocumentElement.AppendChild(extendedEndpointsNode);

                configurationConfigFile.Save(configurationConfigFilePath);
            }
        }
    }
}
