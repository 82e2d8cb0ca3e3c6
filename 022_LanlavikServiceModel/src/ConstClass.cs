/*
 * Central table of the fixed strings and numbers used by the service-model library. It holds the
 * full type names of the service manager contract and its two implementations, numeric ids and
 * texts for internal errors, and keyword strings for configuration items and attributes. It also
 * holds placeholder tokens, configuration file names, exception message templates, transport
 * scheme prefixes, and default behavior, binding and configuration-type names. Apart from the
 * three type names, which are computed once from typeof, every value is compile-time text or a
 * number exposed through an internal static read-only property. The class keeps no mutable state.
 */
using System;
using Lanlavik.ServiceModel.Activation;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Static and internal, so it cannot be instantiated and is visible only inside this assembly.
    /// </summary>
    static internal class ConstClass
    {
        /// <summary>
        /// Static readonly rather than const because typeof(...).FullName is not a compile-time
        /// constant. It is evaluated once, when the class is first used, and gives a
        /// namespace-qualified name with no assembly part, so any type name compared against it
        /// must use the same form.
        /// </summary>
        private static readonly string _serviceManagerContract = typeof(IServiceManager).FullName;
        internal static string ServiceManagerContract { get { return _serviceManagerContract; } }

        /// <summary>
        /// Same pattern as the contract name, giving the full name of the ServiceManager
        /// implementation.
        /// </summary>
        private static readonly string _serviceManagerImplementation = typeof(ServiceManager).FullName;
        internal static string ServiceManagerImplementation { get { return _serviceManagerImplementation; } }

        /// <summary>
        /// Full name of the ServiceManagerIIS implementation, kept next to
        /// ServiceManagerImplementation so either concrete type can be named by string.
        /// </summary>
        private static readonly string _serviceManagerImplementationIIS = typeof(ServiceManagerIIS).FullName;
        internal static string ServiceManagerImplementationIIS { get { return _serviceManagerImplementationIIS; } }

        #region Message interne
        /// <summary>
        /// Internal error ids start at 10001 and rise by one. Each id is paired with its message
        /// text only by name (Id... and Msg...), so a new pair must keep both names in step.
        /// </summary>
        internal const int IdApplicationDirectoryNotConfigured = 10001;
        internal const string MsgApplicationDirectoryNotConfigured = "ApplicationDirectory is not configured for this application.";
        
        /// <summary>
        /// Ids 10002 and 10003 have no Msg constant paired with them in this class.
        /// </summary>
        internal const int IdCallToApplicationDirectoryCommunicationFail = 10002;
        internal const int IdCallToApplicationDirectoryResultFail = 10003;

        internal const int IdExternalServiceManagerContextFail = 10004;
        /// <summary>
        /// Text paired with id 10004.
        /// </summary>
        internal const string MsgExternalServiceManagerContextFail = "ServiceHostApplication : CheckContext Fail";
        #endregion

        #region Mot clé
        /// <summary>
        /// Keyword properties for configuration items. Some return a literal, such as
        /// ItemApplication returning "application", and others return the matching private const
        /// further down. In each case the literal equals that const's value, so a spelling change
        /// has to be made in both places to stay consistent.
        /// </summary>
        internal static string ItemApplication { get { return "application"; } }
        internal static string ItemDeployment { get { return _itemDeployment; } }
        internal static string ItemAddress { get { return "address"; } }
        internal static string ItemClientConfiguration { get { return _itemClientConfiguration; } }
        internal static string ItemClientConfigurations { get { return _itemClientConfigurations; } }
        internal static string ItemDeploymentGroup { get { return _itemDeploymentGroup; } }
        internal static string ItemDeploymentGroups { get { return _itemDeploymentGroups; } }
        internal static string ItemServerConfiguration { get { return _itemServerConfiguration; } }
        internal static string ItemServerConfigurations { get { return _itemServerConfigurations; } }
        internal static string ItemConsumeGroup { get { return _itemConsumeGroup; } }
        internal static string ItemConsumeGroups { get { return _itemConsumeGroups; } }
        internal static string ItemBaseParameter { get { return "baseParameter"; } }
        internal static string ItemParameters { get { return _itemParameters; } }
        /// <summary>
        /// Value is "defaultParametersGroups". The related DefaultParameters property at the end of
        /// this list has no Item prefix and returns "defaultParameters".
        /// </summary>
        internal static string ItemDefaultParametersGroups { get { return _itemDefaultParametersGroups; } }
        internal static string ItemServiceGroup { get { return _itemServiceGroup; } }
        internal static string ItemServiceGroups { get { return _itemServiceGroups; } }
        internal static string ItemContract { get { return "contract"; } }
        internal static string ItemBindings { get { return _itemBindings; } }
        internal static string ItemBehaviors { get { return _itemBehaviors; } }
        internal static string ItemSecurity { get { return _itemSecurity; } }
        internal static string ItemParameter { get { return "parameter"; } }
        /// <summary>
        /// Returns "endpointBehaviors" with a lower-case p, although the property is spelled
        /// EndPoint. The returned text, not the property name, is what gets matched.
        /// </summary>
        internal static string ItemEndPointBehaviors { get { return _itemEndPointBehaviors; } }
        internal static string ItemServiceBehaviors { get { return _itemServiceBehaviors; } }
        internal static string ItemBinding { get { return "binding"; } }
        internal static string ItemBehavior { get { return _itemBehavior; } }
        internal static string ItemClient { get { return _itemClient; } }
        internal static string ItemEndpoint { get { return _itemEndpoint; } }
        /// <summary>
        /// Singular and plural forms are separate keywords throughout, e.g. ItemExtendedEndpoint is
        /// "extendedEndpoint" and ItemExtendedEndpoints is "extendedEndpoints".
        /// </summary>
        internal static string ItemExtendedEndpoints { get { return _itemExtendedEndpoints; } }
        internal static string ItemExtendedEndpoint { get { return _itemExtendedEndpoint; } }
        internal static string ItemServices { get { return _itemServices; } }
        internal static string ItemService { get { return _itemService; } }
        internal static string ItemTransport { get { return _itemTransport; } }
        internal static string ItemMessage { get { return _itemMessage; } }
        internal static string ItemWcfConfiguration { get { return _itemWcfConfiguration; } }
        internal static string ItemBindingConfiguration { get { return "bindingConfiguration"; } }
        internal static string ItemConfiguration { get { return _itemConfiguration; } }
        internal static string ItemConfigurations { get { return _itemConfigurations; } }
        /// <summary>
        /// "add", "host" and "baseAddresses" are kept alongside the library's own keywords such as
        /// "include" and "assembliesContracts".
        /// </summary>
        internal static string ItemAdd { get { return _itemAdd; } }
        internal static string ItemHost { get { return _itemHost; } }
        internal static string ItemBaseAddresses { get { return _itemBaseAddresses; } }
        internal static string ItemInclude { get { return _itemInclude; } }
        internal static string ItemAssembliesContracts { get { return _itemAssembliesContracts; } }
        internal static string ItemAssemblyFile { get { return _itemAssemblyFile; } }
        /// <summary>
        /// Same text as AttributeDefaultParameters, so "defaultParameters" serves both as an item
        /// keyword and as an attribute keyword.
        /// </summary>
        internal static string DefaultParameters { get { return "defaultParameters"; } }

        /// <summary>
        /// Backing constants for the item keywords. Being private const, their values are inlined
        /// wherever they are used in this class.
        /// </summary>
        private const string _itemApplication = "application";
        private const string _itemDeployment = "deployment";
        private const string _itemAddress = "address";
        private const string _itemClientConfiguration = "clientConfiguration";
        private const string _itemClientConfigurations = "clientConfigurations";
        private const string _itemDeploymentGroup = "deploymentGroup";
        private const string _itemDeploymentGroups = "deploymentGroups";
        private const string _itemServerConfiguration = "serverConfiguration";
        private const string _itemServerConfigurations = "serverConfigurations";
        private const string _itemConsumeGroup = "consumeGroup";
        private const string _itemConsumeGroups = "consumeGroups";
        private const string _itemBaseParameter = "baseParameter";
        private const string _itemParameters = "parameters";
        private const string _itemDefaultParametersGroups = "defaultParametersGroups";
        private const string _itemServiceGroup = "serviceGroup";
        private const string _itemServiceGroups = "serviceGroups";
        private const string _itemContract = "contract";
        private const string _itemBindings = "bindings";
        private const string _itemBehaviors = "behaviors";
        private const string _itemSecurity = "security";
        private const string _itemParameter = "parameter";
        private const string _itemEndPointBehaviors = "endpointBehaviors";
        private const string _itemServiceBehaviors = "serviceBehaviors";
        private const string _itemBinding = "binding";
        private const string _itemBehavior = "behavior";
        private const string _itemClient = "client";
        private const string _itemEndpoint = "endpoint";
        private const string _itemExtendedEndpoints = "extendedEndpoints";
        private const string _itemExtendedEndpoint = "extendedEndpoint";
        private const string _itemServices = "services";
        private const string _itemService = "service";
        private const string _itemTransport = "transport";
        private const string _itemMessage = "message";
        private const string _itemConfiguration = "configuration";
        private const string _itemConfigurations = "configurations";
        private const string _itemWcfConfiguration = "wcfConfiguration";
        private const string _itemBindingConfiguration = "bindingConfiguration";
        private const string _itemAssembliesContracts = "assembliesContracts";
        private const string _itemAssemblyFile = "assemblyFile";
        private const string _itemHost = "host";
        private const string _itemBaseAddresses = "baseAddresses";
        private const string _itemAdd = "add";
        private const string _itemDefaultParameters = "defaultParameters";
        private const string _itemInclude = "include";
        
        /// <summary>
        /// Attribute keyword properties. Several share their text with an item keyword: "address",
        /// "contract", "binding", "bindingConfiguration", "parameter", "baseParameter",
        /// "application" and "defaultParameters". The same word can therefore name both kinds of
        /// entry.
        /// </summary>
        internal static string AttributeAddress { get { return "address"; } }
        internal static string AttributePublicAddress { get { return _attributePublicAddress; } }
        internal static string AttributeBaseAddress { get { return _attributeBaseAddress; } }
        internal static string AttributeRef { get { return _attributeRef; } }
        /// <summary>
        /// "ref" and "href" are distinct attributes with distinct properties.
        /// </summary>
        internal static string AttributeHRef { get { return _attributeHRef; } }
        internal static string AttributeOptional { get { return _attributeOptional; } }
        internal static string AttributeSpecificAddress { get { return _attributeSpecificAddress; } }
        internal static string AttributePersistentService { get { return _attributePersistentService; } }
        internal static string AttributeRequestAppDirectory { get { return _attributeRequestAppDirectory; } }
        internal static string AttributeMachineAddress { get { return _attributeMachineAddress; } }
        internal static string AttributeConfigurationType { get { return _attributeConfigurationType; } }
        internal static string AttributeName { get { return _attributeName; } }
        internal static string AttributeVersion { get { return _attributeVersion; } }
        /// <summary>
        /// Min and max bounds come as separate attributes: "versionBaseMin"/"versionBaseMax" here,
        /// and "mobileSynchroMinVersion"/"mobileSynchroMaxVersion" further down.
        /// </summary>
        internal static string AttributeVersionBaseMin { get { return _attributeVersionBaseMin; } }
        internal static string AttributeVersionBaseMax { get { return _attributeVersionBaseMax; } }
        internal static string AttributeMode { get { return _attributeMode; } }
        internal static string AttributeParameter { get { return "parameter"; } }
        internal static string AttributeBaseParameter { get { return "baseParameter"; } }
        internal static string AttributeXmlns { get { return _attributeXmlns; } }
        internal static string AttributeContract { get { return "contract"; } }
        internal static string AttributeBinding { get { return "binding"; } }
        internal static string AttributeBindingConfiguration { get { return "bindingConfiguration"; } }
        internal static string AttributeBehaviorConfiguration { get { return _attributeBehaviorConfiguration; } }
        /// <summary>
        /// Returns "serviceBehavior", whereas AttributeBehaviorConfiguration returns
        /// "behaviorConfiguration". For this property the returned text is shorter than the
        /// property name suggests.
        /// </summary>
        internal static string AttributeServiceBehaviorConfiguration { get { return _attributeServiceBehaviorConfiguration; } }
        internal static string AttributeApplication { get { return "application"; } }
        internal static string AttributeExtendedName { get { return _attributeExtendedName; } }
        internal static string AttributeImplementationType { get { return _attributeImplementationType; } }
        internal static string AttributeAlgorithmSuite { get { return _attributeAlgorithmSuite; } }
        internal static string AttributeClientCredentialType { get { return _attributeClientCredentialType; } }
        internal static string AttributeProxyCredentialType { get { return _attributeProxyCredentialType; } }
        internal static string AttributeProtectionLevel { get { return _attributeProtectionLevel; } }
        internal static string AttributeMobileSynchroVersion { get { return _attributeMobileSynchroVersion; } }
        internal static string AttributeMobileSynchroMinVersion { get { return _attributeMobileSynchroMinVersion; } }
        internal static string AttributeMobileSynchroMaxVersion { get { return _attributeMobileSynchroMaxVersion; } }
        /// <summary>
        /// Default variants of the machine address attributes: "defaultMachineAddress" and
        /// "defaultPublicMachineAddress", next to "machineAddress" and "publicAddress".
        /// </summary>
        internal static string AttributeDefaultMachineAddress { get { return _attributeDefaultMachineAddress; } }
        internal static string AttributeDefaultPublicMachineAddress { get { return _attributeDefaultPublicMachineAddress; } }
        internal static string AttributePath { get { return _attributePath; } }
        internal static string AttributeMetaData { get { return _attributeMetaData; } }
        internal static string AttributeCompressionType { get { return _attributeCompressionType; } }
        internal static string AttributeMessageEncodingType { get { return _attributeMessageEncodingType; } }
        internal static string AttributeDefaultParameters { get { return "defaultParameters"; } }
        /// <summary>
        /// "pathFileRef" and "exclude" complete the attribute set.
        /// </summary>
        internal static string AttributePathFileRef { get { return _attributePathFileRef; } }
        internal static string AttributeExclude { get { return _attributeExclude; } }
        

        /// <summary>
        /// Backing constants for the attribute keywords. Their order differs from the property list
        /// above, so look them up by name, not by position.
        /// </summary>
        private const string _attributeAddress = "address";
        private const string _attributePublicAddress = "publicAddress";
        private const string _attributeRef = "ref";
        private const string _attributeHRef = "href";
        private const string _attributeOptional = "optional";
        private const string _attributeMachineAddress = "machineAddress";
        private const string _attributeDefaultMachineAddress = "defaultMachineAddress";
        private const string _attributeDefaultPublicMachineAddress = "defaultPublicMachineAddress";
        private const string _attributeSpecificAddress = "specificAddress";
        private const string _attributePersistentService = "persistentService";
        private const string _attributeRequestAppDirectory = "requestAppDirectory";
        private const string _attributeConfigurationType = "configurationType";
        private const string _attributeName = "name";
        private const string _attributeVersion = "version";
        private const string _attributeVersionBaseMin = "versionBaseMin";
        private const string _attributeVersionBaseMax = "versionBaseMax";
        private const string _attributeMode = "mode";
        private const string _attributeParameter = "parameter";
        private const string _attributeBaseParameter = "baseParameter";
        private const string _attributeXmlns = "xmlns";
        private const string _attributeContract = "contract";
        private const string _attributeBinding = "binding";
        private const string _attributeBehaviorConfiguration = "behaviorConfiguration";
        private const string _attributeBindingConfiguration = "bindingConfiguration";
        private const string _attributeServiceBehaviorConfiguration = "serviceBehavior";
        private const string _attributeApplication = "application";
        private const string _attributeExtendedName = "extendedName";
        private const string _attributeImplementationType = "implementationType";
        private const string _attributeClientCredentialType = "clientCredentialType";
        private const string _attributeProxyCredentialType = "proxyCredentialType";
        private const string _attributeAlgorithmSuite = "algorithmSuite";
        private const string _attributeProtectionLevel = "protectionLevel";
        private const string _attributeCompressionType = "compressionType";
        private const string _attributeMessageEncodingType = "messageEncodingType";
        private const string _attributeMobileSynchroVersion = "mobileSynchroVersion";
        private const string _attributeMobileSynchroMinVersion = "mobileSynchroMinVersion";
        private const string _attributeMobileSynchroMaxVersion = "mobileSynchroMaxVersion";
        private const string _attributePath = "path";
        private const string _attributeMetaData = "metaData";
        private const string _attributeBaseAddress = "baseAddress";
        private const string _attributeDefaultParameters = "defaultParameters";
        private const string _attributePathFileRef = "pathFileRef";
        private const string _attributeExclude = "exclude";
        
        #endregion

        #region Variables speciales
        /// <summary>
        /// Placeholder tokens, each written as "{$" followed by a name and "}". VariableAll uses
        /// "*" as its name.
        /// </summary>
        internal static string VariableApplicationName { get { return _variableApplicationName; } }
        internal static string VariableAll { get { return _variableAll; } }

        /// <summary>
        /// These strings must be kept character for character, braces and dollar sign included, for
        /// text containing them to match.
        /// </summary>
        private const string _variableApplicationName = "{$ApplicationName}";
        private const string _variableAll = "{$*}";
        #endregion

        #region Noms fichiers
        /// <summary>
        /// Names of the configuration files, each starting with "Wcf." and ending with ".Config".
        /// </summary>
        internal static string FileBindings { get { return _fileBindings; } }
        internal static string FileBehaviors { get { return _fileBehaviors; } }
        internal static string FileClient { get { return _fileClient; } }
        internal static string FileConsume { get { return _fileConsume; } }
        internal static string FileService { get { return _fileService; } }
        internal static string FileConfigurationConfig { get { return _fileConfigurationConfig; } }

        /// <summary>
        /// These three names begin with a dot and carry no application part. The version message
        /// below cites "XX.ServiceModel.Application.Config", which matches a prefix joined to
        /// ApplicationConfigurationFile.
        /// </summary>
        internal static string FrameWorkConfigurationFile { get { return _frameWorkConfigurationFile; } }
        internal static string ApplicationConfigurationFile { get { return _applicationConfigurationFile; } }
        internal static string SetupConfigurationFile { get { return _setupConfigurationFile; } }        

        /// <summary>
        /// Separate key files for the client and service sides.
        /// </summary>
        internal static string FileClientHashKeys { get { return _fileClientHashKeys; } }
        internal static string FileServiceHashKeys { get { return _fileServiceHashKeys; } }
        /// <summary>
        /// FileServiceAssembliesContracts returns "Wcf.Consume.AssembliesContracts.Config", not a
        /// "Wcf.Service..." name.
        /// </summary>
        internal static string FileClientAssembliesContracts { get { return _fileClientAssembliesContracts; } }
        internal static string FileServiceAssembliesContracts { get { return _fileServiceAssembliesContracts; } }

        internal static string FileApplicationConfig { get { return _fileApplicationConfig; } }
        internal static string FileHostConfig { get { return _fileHostConfig; } }

        /// <summary>
        /// Backing constants for the file names. FileConfigurationConfig's value is declared last,
        /// after the dot-prefixed names.
        /// </summary>
        private const string _fileBindings = "Wcf.Bindings.Config";
        private const string _fileBehaviors = "Wcf.Behaviors.Config";
        private const string _fileClient = "Wcf.Client.Config";
        private const string _fileConsume = "Wcf.Consume.Config";
        private const string _fileService = "Wcf.Services.Config";
        private const string _fileClientHashKeys = "Wcf.Client.Keys.Config";
        private const string _fileServiceHashKeys = "Wcf.Service.Keys.Config";
        private const string _fileApplicationConfig = "Wcf.Application.Config";
        private const string _fileHostConfig = "Wcf.Host.Config";
        private const string _fileClientAssembliesContracts = "Wcf.Client.AssembliesContracts.Config";
        private const string _fileServiceAssembliesContracts = "Wcf.Consume.AssembliesContracts.Config";

        /// <summary>
        /// Leading dots are part of the value.
        /// </summary>
        private const string _frameWorkConfigurationFile = ".ServiceModel.Framework.Config";
        private const string _applicationConfigurationFile = ".ServiceModel.Application.Config";
        private const string _setupConfigurationFile = ".ServiceModel.Setup.Config";
        private const string _fileConfigurationConfig = "Wcf.Configuration.Config";
        #endregion

        #region Messages Exception
        
        /// <summary>
        /// Exception message properties. Some are plain text and others are composite format
        /// strings with numbered placeholders.
        /// </summary>
        internal static string MessageSpecificAddressNotAvailable { get { return _messageSpecificAddressNotAvailable; } }
        internal static string MessageSpecificParameterNotAvailableException { get { return _messageSpecificParameterNotAvailableException; } }
        internal static string MessageSpecificAddressWithRequestAppDirectory { get { return _messageSpecificAddressWithRequestAppDirectory; } }
        internal static string MessageRequestAppDirectoryWithSameApplication { get { return _messageRequestAppDirectoryWithSameApplication; } }
        internal static string MessageConfigurationConsistencyException { get { return _messageConfigurationConsistencyException; } }
        internal static string MessageConfigurationVersionException { get { return _messageConfigurationVersionException; } }
        internal static string MessageBindingNotExistException { get { return _messageBindingNotExistException; } }
        internal static string MessageContractNotExistException { get { return _messageContractNotExistException; } }
        internal static string MessageServiceManagerNotFoundException { get { return _messageServiceManagerNotFoundException; } }
        internal static string MessageApplicationNameNotAvailable { get { return _messageApplicationNameNotAvailable; } }
        internal static string MessageWcfApplicationFileNotFound { get { return _messageWcfApplicationFileNotFound; } }
        /// <summary>
        /// Property is spelled MetaDataAtivation; it returns the metadata activation message.
        /// </summary>
        internal static string MessageMetaDataAtivation { get { return _messageMetaDataAtivation; } }


        /// <summary>
        /// French texts. The first three cover a specific address whose address element is missing
        /// or empty, a specific address that requires a specific parameter, and a specific address
        /// combined with requestAppDirectory on a deployment group.
        /// </summary>
        private const string _messageSpecificAddressNotAvailable = "une adresse spécifique a été renseigné mais il y a eu un pb, soit l'élément address est manquant, soit cet élément n'as pas de valeur.";
        private const string _messageSpecificParameterNotAvailableException = "une addresse spécifique a été renseigné et rend donc obligatoire un parametre spécifique.";
        private const string _messageSpecificAddressWithRequestAppDirectory = "On ne peut pas spécifier à la fois une adresse spécifique et le flag requetAppDirectory sur un groupe de déploiement.";
        private const string _messageRequestAppDirectoryWithSameApplication = "On ne peut spécifier l'attribut 'requestAppDirectory' que sur des groupes de déploiement contenant une application tierce.";
        /// <summary>
        /// Plain text with no placeholders, reporting that the deployment groups differ between the
        /// setup and application configuration files.
        /// </summary>
        private const string _messageConfigurationConsistencyException = "il existe une incohérence entre le fichier de setup et le fichier applicatif. vérifiez que les deployGroup sont les mêmes dans les deux fichiers de configuration.";
        private const string _messageConfigurationVersionException = "Il manque l'attribut 'version' dans le fichier XX.ServiceModel.Application.Config";
        private const string _messageBindingNotExistException = "il n'y a aucun binding définit dans le fichier framework";
        /// <summary>
        /// Composite format string with three arguments: {0} is the contract type, {1} the client
        /// configuration name and {2} the deployment mode. It spans three concatenated literals
        /// joined by "\n". Passing fewer than three arguments to string.Format throws a
        /// FormatException.
        /// </summary>
        private const string _messageContractNotExistException = "Le type '{0}' ne fait pas partie des contrats de services configurés.\n" +
                                                                 "Vérifiez que la configuration cliente nommée '{1}' est bien deployée en mode '{2}' (fichier ServiceModel.Setup.Config).\n" +
                                                                 "Le cas échéant, vérifiez que ce type de contrat est bien référencé par cette configuration cliente (fichier ServiceModel.Application.Config).";
        /// <summary>
        /// One argument, {0}: the address for which no service manager exists.
        /// </summary>
        private const string _messageServiceManagerNotFoundException = "Il n'existe aucun service manager pour l'addresse {0}.";
        /// <summary>
        /// Two arguments: {0} is the deploymentGroup name and {1} the main application name,
        /// reported when the two differ.
        /// </summary>
        private const string _messageApplicationNameNotAvailable = "Le nom du deploymentGroup ({0}) ne correspond pas au nom de l'application principale ({1}). L'hebergeur de service ne peut pas heberger des services d'une autre application";
        /// <summary>
        /// {0} is the path of the WCF configuration file that could not be found.
        /// </summary>
        private const string _messageWcfApplicationFileNotFound = "Le fichier de configuration WCF est introuvable : '{0}'.";
        /// <summary>
        /// {0} is the service name. The message says metadata is enabled for it, so it can only be
        /// exposed with FahBinding, which is "basicHttpBinding".
        /// </summary>
        private const string _messageMetaDataAtivation = "Les Metadonée ont été activé pour le service {0}, il est donc imposible d'exposer ce service autrement qu'en FAH.";
        #endregion

        #region protocole
        internal static string ProtocoleNetNamedPipe { get { return _protocoleNetNamedPipe; } }
        internal static string ProtocoleNetTcp { get { return _protocoleNetTcp;  } }
        internal static string ProtocoleHttp { get { return _protocoleHttp;  } }
        internal static string ProtocoleHttps { get { return _protocoleHttps;  } }

        /// <summary>
        /// The net.pipe, net.tcp, http and https scheme names as used in WCF addresses, each
        /// followed by "://".
        /// </summary>
        private const string _protocoleNetNamedPipe = "net.pipe://";
        private const string _protocoleNetTcp = "net.tcp://";
        private const string _protocoleHttp = "http://";
        private const string _protocoleHttps = "https://";
        #endregion

        #region constante
        /// <summary>
        /// Default names for the service manager, behaviors, bindings and configuration type.
        /// </summary>
        internal static string ServiceManager { get { return _serviceManager; } }
        internal static string DefaultServiceBehavior { get { return _defaultServiceBehavior; } }
        internal static string UnspecifiedAddress { get { return _unspecifiedAddress; } }
        /// <summary>
        /// Metadata behaviors have separate names for http and https.
        /// </summary>
        internal static string MetaDataServiceBehaviorHttp { get { return _metaDataServiceBehaviorHttp; } }
        internal static string MetaDataServiceBehaviorHttps { get { return _metaDataServiceBehaviorHttps; } }
        internal static string ServiceBehaviorServiceManager { get { return _serviceBehaviorServiceManager; } }
        /// <summary>
        /// FahBinding maps to "basicHttpBinding", the configuration name of WCF's standard
        /// BasicHttpBinding. WebHttpBinding maps to "webHttpBinding".
        /// </summary>
        internal static string FahBinding { get { return _fahBinding; } }
        internal static string WebHttpBinding { get { return _webHttpBinding; } }
        /// <summary>
        /// "{Universel}" uses braces like the placeholder tokens but has no "$".
        /// </summary>
        internal static string ConfigurationTypeUniversel { get { return _configurationTypeUniversel; } }
        #endregion
        #region constante

        /// <summary>
        /// Backing constants for the properties in the previous region, which carries the same
        /// region name.
        /// </summary>
        private const string _serviceManager = "ServiceManager";
        private const string _defaultServiceBehavior = "defaultServiceBehavior";
        /// <summary>
        /// Text "unspecified", used as the value of UnspecifiedAddress.
        /// </summary>
        private const string _unspecifiedAddress = "unspecified";
        private const string _metaDataServiceBehaviorHttp = "metadataServiceBehaviorHttp";
        private const string _metaDataServiceBehaviorHttps = "metadataServiceBehaviorHttps";
        private const string _serviceBehaviorServiceManager = "serviceBehaviorServiceManager";
        private const string _fahBinding = "basicHttpBinding";
        private const string _webHttpBinding = "webHttpBinding";
        private const string _configurationTypeUniversel = "{Universel}";
        #endregion
    }
}
