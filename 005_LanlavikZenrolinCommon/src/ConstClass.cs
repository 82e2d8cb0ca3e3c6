/*
 * Holds, as private fields, the XML element and attribute names, configuration file names, error
 * message texts, protocol prefixes and service and behavior names used by the configuration code.
 * Each private value has a matching internal static get-only property, so code elsewhere in the
 * assembly reads a named accessor instead of repeating a literal. Nearly every value is a
 * compile-time constant. The exceptions are the service manager contract name, read from a type
 * when the static fields are initialized, and two implementation names that nothing in this class
 * ever assigns. No value changes after initialization, so the getters can be called in any order.
 */
namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Classe regroupant des constantes
    /// </summary>
    internal static class ConstClass
    {
        #region private fields

        /// <summary>
        /// element de configuration d'un endpoint ou d'un service (élément host)
        /// </summary>
        private const string _itemAddress = "address";

        /// <summary>
        /// element de configuration client generé par visualstudio orienté fichier de configuration client EDM
        /// </summary>
        private const string _itemClientConfiguration = "clientConfiguration";

        /// <summary>
        /// element de configuration regroupant d'autres éléments de configuration ou des configurations inclus dans un service
        /// </summary>
        /// <value><c>"deploymentGroup"</c></value>
        /// <remarks>l'élément deploymentGroup est un élément de configuration spécifique a la configuration WCF utilisé pour regrouper un ensemble d'élément
        /// pour un deploiement spécifique, typiquement, si l'on a plusieurs binding personnalisé selon un environnement (developpement, pre-production, production), cela
        /// evitera d'ecrire à la main l'appelle des bindings utilisés par un service donné. 
        /// <para>les intérêts:</para>
        /// <para>permet d'imposer un paramétrage spécifique utilisable lors d'un appel de méthode, typiquement en optant pour un mot de passe spécifique en preprod,
        /// on demande au client d'inclure une configuration spécifique. cette exercice est effectué par l'outil de parametrage cependant en posant ce genre
        /// de contraintes, on permet aux EDM de garder la trace et de changer sap politique de sécurité en cours de route.</para>
        /// </remarks>
        private const string _itemDeploymentGroup = "deploymentGroup";

        /// <summary>
        /// element de configuration ou l'on definit un ensemble de "deploymentGroup"
        /// </summary>
        /// <value><c>"deploymentGroups"</c></value>
        /// <remarks>
        /// consulter <see cref="ConstClass.ItemDeploymentGroup" />.
        /// <see cref="ConstClass.ItemServiceGroup" />
        /// </remarks>
        private const string _itemDeploymentGroups = "deploymentGroups";
        /// <summary>
        /// Element name on the server side, matching clientConfiguration on the client side. Its
        /// accessor, like those for clientConfiguration and deploymentGroups, carries no CA1811
        /// suppression attribute, while most accessors below do.
        /// </summary>
        private const string _itemServerConfiguration = "serverConfiguration";

        /// <summary>
        /// element de configuration regroupant d'autres éléments de configuration ou des configurations inclus dans un client
        /// </summary>
        /// <value><c>"consumeGroup"</c></value>
        /// <remarks>
        /// consulter <see cref="ConstClass.ItemDeploymentGroup" />.
        /// <see cref="ConstClass.ItemConsumeGroup" />
        /// </remarks>
        private const string _itemConsumeGroup = "consumeGroup";

        /// <summary>
        /// element de configuration inclus dans un fichier de configuration de type baseParameter
        /// </summary>
        /// <value><c>"baseParameter"</c></value>
        private const string _itemBaseParameter = "baseParameter";

        /// <summary>
        /// element répetitible infini regroupant un ou plusieurs parametres
        /// </summary>
        private const string _itemParameters = "parameters";

        /// <summary>
        /// element de configuration regroupant d'autres éléments de configuration ou des configurations inclus dans un client
        /// </summary>
        /// <value><c>"serviceGroup"</c></value>
        /// <remarks>
        /// consulter <see cref="ConstClass.ItemDeploymentGroup" />.
        /// <see cref="ConstClass.ItemConsumeGroup" />
        /// </remarks>
        private const string _itemServiceGroup = "serviceGroup";

        /// <summary>
        /// Plural container for serviceGroup entries, in the same way deploymentGroups holds
        /// deploymentGroup. Singular and plural differ only by a trailing s, so the parent name and
        /// the child name must not be swapped when building or reading a file.
        /// </summary>
        private const string _itemServiceGroups = "serviceGroups";

        /// <summary>
        /// element de configuration inclus dans un fichier de configuration de type binding ou endpoint definissant le la valeur de la propriétée Contract
        /// </summary>
        private const string _itemContract = "contract";

        /// <summary>
        /// element de configuration regroupant un ensemble de binding de configuration a toujours la racine dans <see cref="ConstClass.ItemConfiguration" />.
        /// </summary>
        private const string _itemBindings = "bindings";

        /// <summary>
        /// element de configuration regroupant un ensemble de behavior de configuration a toujours la racine dans <see cref="ConstClass.ItemConfiguration" />.
        /// </summary>
        private const string _itemBehaviors = "behaviors";

        /// <summary>
        /// element de configuration regroupant un ensemble de parametrage de security , a la racine dans <see cref="ConstClass.ItemBindings" />.
        /// </summary>
        private const string _itemSecurity = "security";

        /// <summary>
        /// element de configuration regroupant des valeurs
        /// </summary>
        private const string _itemParameter = "parameter";
        /// <summary>
        /// The property exposing this value is spelled ItemEndPointBehaviors, with a capital P, but
        /// the text is endpointBehaviors. XML names are case-sensitive, so the value is what a file
        /// must contain, not the property name.
        /// </summary>
        private const string _itemEndPointBehaviors = "endpointBehaviors";
        private const string _itemServiceBehaviors = "serviceBehaviors";
        /// <summary>
        /// Singular names for the children of bindings and behaviors. Each differs from its
        /// container name only by the trailing s.
        /// </summary>
        private const string _itemBinding = "binding";
        private const string _itemBehavior = "behavior";
        /// <summary>
        /// client and endpoint name the consuming side, while services and service name the hosting
        /// side. An endpoint element carries the contract, binding and configuration attributes
        /// declared further down.
        /// </summary>
        private const string _itemClient = "client";
        private const string _itemEndpoint = "endpoint";
        private const string _itemServices = "services";
        private const string _itemService = "service";
        private const string _itemTransport = "transport";
        private const string _itemMessage = "message";
        /// <summary>
        /// configuration is the root that the remarks on bindings and behaviors refer to.
        /// wcfConfiguration is a separate name with its own accessor, so text written under one
        /// root does not match a search for the other.
        /// </summary>
        private const string _itemConfiguration = "configuration";
        private const string _itemWcfConfiguration = "wcfConfiguration";
        /// <summary>
        /// Same text as _attributeBindingConfiguration. One is for the name used as an element and
        /// the other for the name used as an attribute, and both accessors return the identical
        /// string.
        /// </summary>
        private const string _itemBindingConfiguration = "bindingConfiguration";
        /// <summary>
        /// host, baseAddresses and add mirror the WCF host section, where add entries inside
        /// baseAddresses carry the address in the attribute whose name is held by
        /// _attributeBaseAddress.
        /// </summary>
        private const string _itemHost = "host";
        private const string _itemBaseAddresses = "baseAddresses";
        private const string _itemAdd = "add";

        /// <summary>
        /// Exposed through a property named DefaultParameters, without the Item prefix the other
        /// element accessors use. Its text equals _attributeDefaultParameters, but the two fields
        /// are independent, so editing one does not change the other.
        /// </summary>
        private const string _itemDefaultParameters = "defaultParameters";

        /// <summary>
        /// attribut d'accees à une adresse 
        /// </summary>
        /// <value>"address"</value>
        /// <remarks>
        /// ce parametres est souvant optionnel mais permettra d'ecraser les settings
        /// </remarks>
        private const string _attributeAddress = "address";

        private const string _attributeRef = "ref";

        /// <summary>
        /// attribut obligatoire pour tout les IW.exe en mode client
        /// </summary>
        /// <value><c>"machineAddress"</c></value>
        /// <remarks>
        /// ce parametre permetting de connaitre l'adresse de l'administrateur de configuration
        /// </remarks>
        private const string _attributeMachineAddress = "machineAddress";
        /// <summary>
        /// attribut optionnel représentant l'adresse d'hébergement par default du composant
        /// </summary>
        /// <value><c>"defaultMachineAddress"</c></value>
        private const string _attributeDefaultMachineAddress = "defaultMachineAddress";

        /// <summary>
        /// attribut optionnel representant le nom de la machine d'hébergement du composant
        /// </summary>
        /// <value><c>"specificAddress"</c></value>
        private const string _attributeSpecificAddress = "specificAddress";

        /// <summary>
        /// parameter and baseParameter below repeat the text of _itemParameter and
        /// _itemBaseParameter. The element and attribute constants are separate fields with equal
        /// values, so a rename must touch both if both are meant to follow.
        /// </summary>
        private const string _attributeConfigurationType = "configurationType";
        private const string _attributeName = "name";
        private const string _attributeMode = "mode";
        private const string _attributeParameter = "parameter";
        private const string _attributeBaseParameter = "baseParameter";

        /// <summary>
        /// Under the XML Namespaces standard, xmlns declares a namespace rather than carrying data.
        /// XML APIs may report it differently from ordinary attributes, so code reading it by this
        /// name must allow for that.
        /// </summary>
        private const string _attributeXmlns = "xmlns";
        private const string _attributeContract = "contract";
        private const string _attributeBinding = "binding";
        /// <summary>
        /// behaviorConfiguration and bindingConfiguration are the WCF endpoint attributes that
        /// reference a named behavior and a named binding defined under behaviors and bindings.
        /// </summary>
        private const string _attributeBehaviorConfiguration = "behaviorConfiguration";
        private const string _attributeBindingConfiguration = "bindingConfiguration";
        /// <summary>
        /// The field and its property are called ServiceBehaviorConfiguration, but the attribute
        /// text is serviceBehavior. Lookups match serviceBehavior, not the longer name.
        /// </summary>
        private const string _attributeServiceBehaviorConfiguration = "serviceBehavior";
        private const string _attributeApplication = "application";
        private const string _attributeImplementationType = "implementationType";
        /// <summary>
        /// clientCredentialType, proxyCredentialType, algorithmSuite and protectionLevel are WCF
        /// security attribute names, read from the security elements that the remarks on
        /// _itemSecurity place under bindings.
        /// </summary>
        private const string _attributeClientCredentialType = "clientCredentialType";
        private const string _attributeProxyCredentialType = "proxyCredentialType";
        private const string _attributeAlgorithmSuite = "algorithmSuite";
        private const string _attributeProtectionLevel = "protectionLevel";
        /// <summary>
        /// The value is compressionType, but the field and its property AttributeConpressionType
        /// keep the spelling shown. Callers must use the property name as written.
        /// </summary>
        private const string _attributeConpressionType = "compressionType";
        private const string _attributeMetaData = "metaData";
        private const string _attributeBaseAddress = "baseAddress";
        private const string _attributeDefaultParameters = "defaultParameters";

        /// <summary>
        /// File names carry no directory part, so where each is looked for is decided by the code
        /// that uses it. All of them start with Wcf. and end with .Config.
        /// </summary>
        private const string _fileBindings = "Wcf.Bindings.Config";
        private const string _fileBehaviors = "Wcf.Behaviors.Config";
        private const string _fileClient = "Wcf.Client.Config";
        private const string _fileConsume = "Wcf.Consume.Config";
        private const string _fileService = "Wcf.Services.Config";
        /// <summary>
        /// The value omits the word Hash that appears in the field name. The client file is
        /// Wcf.Client.Keys.Config and the service file is Wcf.Service.Keys.Config, so the two sides
        /// use distinct files.
        /// </summary>
        private const string _fileClientHashKeys = "Wcf.Client.Keys.Config";
        private const string _fileServiceHashKeys = "Wcf.Service.Keys.Config";
        private const string _fileApplicationConfig = "Wcf.Application.Config";
        private const string _fileHostConfig = "Wcf.Host.Config";
        /// <summary>
        /// These three begin with a dot, unlike the Wcf.* names, so they read as suffixes rather
        /// than whole names. If a base name such as App is joined in front, the framework file
        /// becomes App.ServiceModel.Framework.Config.
        /// </summary>
        private const string _frameWorkConfigurationFile = ".ServiceModel.Framework.Config";
        private const string _applicationConfigurationFile = ".ServiceModel.Application.Config";
        private const string _setupConfigurationFile = ".ServiceModel.Setup.Config";
        private const string _fileConfigurationConfig = "Wcf.Configuration.Config";
        #region messages

        /// <summary>
        /// Message texts are in French. The first four contain no placeholder and can be passed
        /// directly to an exception. The others contain {0} and need string formatting first.
        /// </summary>
        private const string _messageSpecificAddressNotAvailable = "une adresse spécifique a été renseigné mais il y a eu un pb, soit l'élément address est manquant, soit cet élément n'as pas de valeur";

        private const string _messageSpecificParameterNotAvailableException = "une adresse spécifique a été renseigné et rend donc obligatoire un parametre spécifique";

        private const string _messageConfigurationConsistencyException = "il existe une incohérence entre le fichier de setup et le fichier applicatif. vérifiez que les deployGroup sont les mêmes dans les deux fichiers de configuration.";

        private const string _messageBindingNotExistException = "il n'y a aucun binding définit dans le fichier framework";

        /// <summary>
        /// Format string whose {0} takes the contract type. For example, String.Format with
        /// "Ns.IFoo" gives "le contract ayant pour type Ns.IFoo n'existe pas (vérifier le fichier
        /// de parametrage)". Any literal brace added to the text would have to be doubled.
        /// </summary>
        private const string _messageContractNotExistException = "le contract ayant pour type {0} n'existe pas (vérifier le fichier de parametrage)";

        /// <summary>
        /// {0} takes the address for which no service manager was found. Formatting without an
        /// argument throws a FormatException, because the placeholder is present.
        /// </summary>
        private const string _messageServiceManagerNotFoundException = "Il n'existe aucun service manager pour l'a<dresse {0} .";

        /// <summary>
        /// {0} takes the missing file name, for example one of the Wcf.* file constants. This
        /// message is exposed through the accessor MmessageWcfApplicationFileNotFound, spelled as
        /// shown.
        /// </summary>
        private const string _messageWcfApplicationFileNotFound = "Le fichier {0} est introuvable.";
        /// <summary>
        /// {0} takes the service name. The text ties enabled metadata to FAH exposure, the same
        /// abbreviation as the FahBinding accessor, whose value is basicHttpBinding.
        /// </summary>
        private const string _messageMetaDataAtivation = "Les Metadonée ont été activé pour le service {0}, il est donc imposible d'exposer ce service autrement qu'en FAH.";

        #endregion

        #region protocole

        private const string _protocoleNetNamedPipe = "net.pipe://";

        private const string _protocoleNetTcp = "net.tcp://";

        /// <summary>
        /// The HTTP and HTTPS prefixes pair with the two metadata service behavior names. Both
        /// forms exist here, and choosing between them is left to the calling code.
        /// </summary>
        private const string _protocoleHttp = "http://";

        private const string _protocoleHttps = "https://";

        #endregion
        #region services and behaviors constants

        /// <summary>
        /// Plain name ServiceManager, used alongside the contract name below and the
        /// serviceBehaviorServiceManager behavior.
        /// </summary>
        private const string _serviceManager = "ServiceManager";

        /// <summary>
        /// This is not a const. It is a static field set from typeof(...).FullName, the
        /// namespace-qualified type name, during static initialization. The assembly declaring
        /// IServiceManager must therefore load, and if initialization fails, access surfaces as a
        /// TypeInitializationException.
        /// </summary>
        private static string _serviceManagerContract = typeof(Lanlavik.ServiceModel.Activation.IServiceManager).FullName;

        private const string _defaultServiceBehavior = "defaultServiceBehavior";

        /// <summary>
        /// Nothing in this class assigns this private field after its null initializer, so
        /// ServiceManagerImplementation returns null and callers must handle that.
        /// </summary>
        private static string _serviceManagerImplementation = null;

        /// <summary>
        /// Also left null, like the field above. ServiceManagerImplementationIis therefore returns
        /// null as well.
        /// </summary>
        private static string _serviceManagerImplementationIis = null;

        /// <summary>
        /// Two separate behavior names, one for HTTP and one for HTTPS metadata. Their texts differ
        /// only in the final s, as do the protocol prefixes.
        /// </summary>
        private const string _metaDataServiceBehaviorHttp = "metadataServiceBehaviorHttp";

        private const string _metaDataServiceBehaviorHttps = "metadataServiceBehaviorHttps";

        /// <summary>
        /// Behavior name kept separate from defaultServiceBehavior, so the service manager can be
        /// given its own behavior instead of the default one.
        /// </summary>
        private const string _serviceBehaviorServiceManager = "serviceBehaviorServiceManager";

        /// <summary>
        /// The value is the name of WCF's standard basicHttpBinding, although the field is called
        /// _fahBinding. It is exposed as FahBinding.
        /// </summary>
        private const string _fahBinding = "basicHttpBinding";



        #endregion

        #endregion

        #region internal fields

        /// <summary>
        /// SuppressMessage silences code-analysis rule CA1811 for this accessor. It has no effect
        /// at run time, and the getter simply returns the constant.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemAddress
        {
            get { return _itemAddress; }
        }

        /// <summary>
        /// One of the few accessors with no CA1811 suppression attribute. Its behavior is the same
        /// as the others: it returns the constant unchanged.
        /// </summary>
        internal static string ItemClientConfiguration
        {
            get { return _itemClientConfiguration; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemDeploymentGroup
        {
            get { return _itemDeploymentGroup; }
        }

        /// <summary>
        /// Qualifying the field with ConstClass. here makes no difference. It reads the same
        /// private constant an unqualified name would.
        /// </summary>
        internal static string ItemDeploymentGroups
        {
            get { return ConstClass._itemDeploymentGroups; }
        }

        internal static string ItemServerConfiguration
        {
            get { return ConstClass._itemServerConfiguration; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemConsumeGroup
        {
            get { return _itemConsumeGroup; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemBaseParameter
        {
            get { return _itemBaseParameter; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemParameters
        {
            get { return _itemParameters; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemServiceGroup
        {
            get { return _itemServiceGroup; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemServiceGroups
        {
            get { return ConstClass._itemServiceGroups; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemContract
        {
            get { return _itemContract; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemBindings
        {
            get { return ConstClass._itemBindings; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemBehaviors
        {
            get { return ConstClass._itemBehaviors; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemSecurity
        {
            get { return ConstClass._itemSecurity; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemParameter
        {
            get { return _itemParameter; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemEndPointBehaviors
        {
            get { return _itemEndPointBehaviors; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemServiceBehaviors
        {
            get { return ConstClass._itemServiceBehaviors; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemBinding
        {
            get { return ConstClass._itemBinding; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemBehavior
        {
            get { return ConstClass._itemBehavior; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemClient
        {
            get { return ConstClass._itemClient; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemEndpoint
        {
            get { return _itemEndpoint; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemServices
        {
            get { return ConstClass._itemServices; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemService
        {
            get { return ConstClass._itemService; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemTransport
        {
            get { return ConstClass._itemTransport; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemMessage
        {
            get { return _itemMessage; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemWcfConfiguration
        {
            get { return ConstClass._itemWcfConfiguration; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemBindingConfiguration
        {
            get { return _itemBindingConfiguration; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemConfiguration
        {
            get { return _itemConfiguration; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemAdd
        {
            get { return ConstClass._itemAdd; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemHost
        {
            get { return ConstClass._itemHost; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ItemBaseAddresses
        {
            get { return ConstClass._itemBaseAddresses; }
        }

        /// <summary>
        /// Unlike the other element accessors, this name drops the Item prefix. It returns the
        /// element text, and AttributeDefaultParameters returns the same string from the attribute
        /// field.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string DefaultParameters
        {
            get { return _itemDefaultParameters; }
        }

        /// <summary>
        /// Returns address, the same text ItemAddress returns. Because the fields are separate, one
        /// can be changed without changing the other.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeAddress
        {
            get { return _attributeAddress; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeBaseAddress
        {
            get { return ConstClass._attributeBaseAddress; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeRef
        {
            get { return ConstClass._attributeRef; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeSpecificAddress
        {
            get { return _attributeSpecificAddress; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeMachineAddress
        {
            get { return _attributeMachineAddress; }
        }

        /// <summary>
        /// Returns defaultMachineAddress. Like AttributeConfigurationType below, this accessor has
        /// no CA1811 suppression attribute.
        /// </summary>
        internal static string AttributeDefaultMachineAddress
        {
            get { return _attributeDefaultMachineAddress; }
        }

        internal static string AttributeConfigurationType
        {
            get { return _attributeConfigurationType; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeName
        {
            get { return _attributeName; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeMode
        {
            get { return ConstClass._attributeMode; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeParameter
        {
            get { return _attributeParameter; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeBaseParameter
        {
            get { return _attributeBaseParameter; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeXmlns
        {
            get { return _attributeXmlns; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeContract
        {
            get { return _attributeContract; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeBinding
        {
            get { return _attributeBinding; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeBindingConfiguration
        {
            get { return ConstClass._attributeBindingConfiguration; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeBehaviorConfiguration
        {
            get { return ConstClass._attributeBehaviorConfiguration; }
        }

        /// <summary>
        /// Returns serviceBehavior, the text of the field despite the longer accessor name.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeServiceBehaviorConfiguration
        {
            get { return _attributeServiceBehaviorConfiguration; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeApplication
        {
            get { return ConstClass._attributeApplication; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeImplementationType
        {
            get { return ConstClass._attributeImplementationType; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeAlgorithmSuite
        {
            get { return _attributeAlgorithmSuite; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeClientCredentialType
        {
            get { return _attributeClientCredentialType; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeProxyCredentialType
        {
            get { return _attributeProxyCredentialType; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeProtectionLevel
        {
            get { return _attributeProtectionLevel; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeMetaData
        {
            get { return ConstClass._attributeMetaData; }
        }

        /// <summary>
        /// Returns compressionType. Callers must use the accessor name with the spelling shown.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeConpressionType
        {
            get { return _attributeConpressionType; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string AttributeDefaultParameters
        {
            get { return _attributeDefaultParameters; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string FileBindings
        {
            get { return _fileBindings; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string FileBehaviors
        {
            get { return _fileBehaviors; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string FileClient
        {
            get { return _fileClient; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string FileConsume
        {
            get { return _fileConsume; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string FileService
        {
            get { return _fileService; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string FileConfigurationConfig
        {
            get { return _fileConfigurationConfig; }
        }

        /// <summary>
        /// Returns a suffix beginning with a dot rather than a complete file name, as do
        /// ApplicationConfigurationFile and SetupConfigurationFile.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string FrameWorkConfigurationFile
        {
            get { return ConstClass._frameWorkConfigurationFile; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ApplicationConfigurationFile
        {
            get { return _applicationConfigurationFile; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string SetupConfigurationFile
        {
            get { return _setupConfigurationFile; }
        }

        /// <summary>
        /// Returns the client key file name. FileServiceHashKeys returns the separate service-side
        /// name.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string FileClientHashKeys
        {
            get { return ConstClass._fileClientHashKeys; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string FileServiceHashKeys
        {
            get { return ConstClass._fileServiceHashKeys; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string FileApplicationConfig
        {
            get { return ConstClass._fileApplicationConfig; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string FileHostConfig
        {
            get { return ConstClass._fileHostConfig; }
        }

        #region messages

        /// <summary>
        /// Returns the specific-address text, which has no placeholder and needs no formatting.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string MessageSpecificAddressNotAvailable
        {
            get { return _messageSpecificAddressNotAvailable; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string MessageSpecificParameterNotAvailableException
        {
            get { return ConstClass._messageSpecificParameterNotAvailableException; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string MessageConfigurationConsistencyException
        {
            get { return ConstClass._messageConfigurationConsistencyException; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string MessageBindingNotExistException
        {
            get { return _messageBindingNotExistException; }
        }

        /// <summary>
        /// Returns a format string with {0} for the contract type, so the caller must format it
        /// before use.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string MessageContractNotExistException
        {
            get { return ConstClass._messageContractNotExistException; }
        }

        /// <summary>
        /// Returns a format string with {0} for the address.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string MessageServiceManagerNotFoundException
        {
            get { return ConstClass._messageServiceManagerNotFoundException; }
        }

        /// <summary>
        /// The accessor name begins with a doubled M. It returns the file-not-found format string
        /// with {0} for the file name.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string MmessageWcfApplicationFileNotFound
        {
            get { return ConstClass._messageWcfApplicationFileNotFound; }
        }

        /// <summary>
        /// Returns a format string with {0} for the service name.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string MessageMetaDataAtivation
        {
            get { return _messageMetaDataAtivation; }
        }
        #endregion

        #region protocole

        /// <summary>
        /// Each returned prefix ends in :// and needs only host, port and path appended.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ProtocoleNetNamedPipe
        {
            get { return _protocoleNetNamedPipe; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ProtocoleNetTcp
        {
            get { return _protocoleNetTcp; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ProtocoleHttp
        {
            get { return _protocoleHttp; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ProtocoleHttps
        {
            get { return _protocoleHttps; }
        }
        #endregion
        #region Constant services and behaviors

        /// <summary>
        /// Returns the type name computed during static initialization rather than a literal. It is
        /// the only accessor here whose value depends on another type being loadable.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ServiceManagerContract
        {
            get { return ConstClass._serviceManagerContract; }
        }

        /// <summary>
        /// Returns the static field, which nothing in this class sets, so the result is null.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ServiceManagerImplementation
        {
            get { return _serviceManagerImplementation; }
        }

        /// <summary>
        /// Returns null for the same reason: the backing field is never assigned after its
        /// initializer.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ServiceManagerImplementationIis
        {
            get { return _serviceManagerImplementationIis; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ServiceManager
        {
            get { return _serviceManager; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string DefaultServiceBehavior
        {
            get { return ConstClass._defaultServiceBehavior; }
        }

        /// <summary>
        /// Returns metadataServiceBehaviorHttp. MetaDataServiceBehaviorHttps returns the HTTPS
        /// counterpart, and nothing here chooses between them.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string MetaDataServiceBehaviorHttp
        {
            get { return _metaDataServiceBehaviorHttp; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string MetaDataServiceBehaviorHttps
        {
            get { return ConstClass._metaDataServiceBehaviorHttps; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string ServiceBehaviorServiceManager
        {
            get { return ConstClass._serviceBehaviorServiceManager; }
        }

        /// <summary>
        /// Returns basicHttpBinding, the WCF binding name behind the FAH exposure that
        /// MessageMetaDataAtivation refers to.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal static string FahBinding
        {
            get { return _fahBinding; }
        }

        #endregion

        #endregion
    }
}
