/*
 * Hands out WCF client service proxies and brackets every service call with notifications to
 * registered handlers. The static Initialize must run first: it reads the service parameters,
 * picks the client or host WCF config file, sets the default configuration name and type, and
 * loads binding settings. CreateSingletonInstance then builds the principal provider, and Instance
 * lazily builds one provider per thread that shares the principal's event lists. GetService loads
 * the default configuration on first use, finds the contract for the requested type and asks it
 * for a proxy, retrying once when a management handler has taken charge of the failure.
 * OnBeforeCall and OnAfterCall pass one CallDescription per call to the calling-event handlers
 * under a reader/writer lock, and the helper classes send lookups to a test provider when one is
 * set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IdentityModel.Claims;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization.Json;
using System.Security.Claims;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;
using System.Web;
using Lanlavik.Collections;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.IO;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.ServiceModel.Configuration.Internal;
using Lanlavik.ServiceModel.Description;
using Lanlavik.ServiceModel.Runtime;
using Trace = Lanlavik.Diagnostics.Trace;
using TraceLevel = Lanlavik.Diagnostics.TraceLevel;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Fournisseur de service WCF
    /// </summary>
    public class ServiceProvider : IDisposable, IServiceProvider
    {
        //Nom du champ qui va gérer le path des dlls qui contiennent les contrats
        private const string ContractsPath = "ContractsPath";
        /// <summary>
        /// Shared by every instance on every thread. OnBeforeCall increments it with Interlocked,
        /// so GlobalCallCounter counts calls made through any provider since the process started.
        /// </summary>
        private static int _globalCallCounter = 0;
        /// <summary>
        /// Per-instance sequence that is pre-incremented into CallDescription.NumCall only when
        /// calling events exist, so the first described call gets 1. Calls made while no handler
        /// was registered are not numbered.
        /// </summary>
        private int _numCall = 0;
        /// <summary>
        /// Always overwritten by the constructor with the creating thread's managed id.
        /// IsCurrentThreadOwner compares the calling thread against it.
        /// </summary>
        private readonly int _idCurrentThreadOwner = -1;
        /// <summary>
        /// Passed to every ClientConfiguration that ChangeConfig builds. The two shorter
        /// constructors always pass true.
        /// </summary>
        private readonly bool _useEndPointCache = true;
        /// <summary>
        /// Kept unchanged from construction so LoadDefaultConfig can return to this type even after
        /// ChangeConfig has altered CurrentConfigurationType.
        /// </summary>
        private readonly ConfigurationType _defaultConfigurationType;

        #region -------- Private/Internal Constants and Readonly

        /// <summary>
        /// IW-2011/07/08 WCF - Dev perf
        /// Tag recherché dans le app.exe.config d'un service WCF.
        /// Indique si l'appelant à ce service doit utiliser le SpeedLimiter ou pas.
        /// </summary>
        private const string _keySpeedLimiter = "SpeedLimiter";
        /// <summary>
        /// The call in progress on this instance. OnBeforeCall creates it only when calling events
        /// are registered, and OnAfterCall reads it and clears it in its finally block, so the
        /// instance holds at most one call at a time.
        /// </summary>
        private CallDescription _pendingCallDescription;
        /// <summary>
        /// Recomputed at every OnBeforeCall from whether the calling-event list exists. It is
        /// internal, so other code in the assembly can read it.
        /// </summary>
        internal bool _existCallingEvents;
        /// <summary>
        /// Null means no handler is registered: registration creates the list and the last
        /// unregistration sets it back to null. A per-thread provider may hold the very same list
        /// object as the principal.
        /// </summary>
        private List<IServiceProviderCallEvents> _listCallingEvents;
        private List<IServiceProviderManagementEvents> _listManagementEvents;
        /// <summary>
        /// Read only by LoadDefaultConfig, which passes it back to ChangeConfig.
        /// </summary>
        private readonly string _defaultClientConfiguration = string.Empty;
        private string _currentClientConfiguration = string.Empty;
        private ConfigurationType _currentConfigurationType;
        /// <summary>
        /// Stays null until ChangeConfig builds it, either directly or through LoadDefaultConfig on
        /// the first GetStandardService. UnLoadCurrentConfig resets it to null.
        /// </summary>
        private ClientConfiguration _clientConfiguration;
        internal ClientContextBase _clientContext;
        /// <summary>
        /// Milliseconds that OnBeforeCall sleeps on every call. The constructor fills it from the
        /// LatencyTime app setting.
        /// </summary>
        private int _latencyTime;
        /// <summary>
        /// Assigned elsewhere in the assembly and exposed read-only through SizeRequest, as is
        /// _sizeResponse through SizeResponse.
        /// </summary>
        internal long _sizeRequest;
        internal long _sizeResponse;
        private int _callCounter;
        /// <summary>
        /// Allows the same thread to take this lock again, whereas _listManagementEventsLock does
        /// not. RegisterCallingEvents calls OnRegister while holding the write lock, so a handler
        /// that re-enters the provider on that thread can still acquire it.
        /// </summary>
        private ReaderWriterLockSlim _listCallingEventsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        private ReaderWriterLockSlim _listManagementEventsLock = new ReaderWriterLockSlim();
        /// <summary>
        /// Computed once per instance at construction and passed as the first argument to each
        /// ClientConfiguration created in ChangeConfig.
        /// </summary>
        private readonly string _clientContractsPath = PathUtils.GetCurrentAssemblyPath();
        /// <summary>
        /// Stays empty until Initialize picks the client or host config file.
        /// CreateSingletonInstance treats an empty value as proof that Initialize has not run.
        /// </summary>
        private static string _wcfApplicationFileConfig = string.Empty;
        /// <summary>
        /// Built by Initialize from the user's names followed by the built-in masks. The same
        /// collection object is handed to every ClientConfiguration.
        /// </summary>
        private static Collection<string> _librariesWithoutContracts = null;
        /// <summary>
        /// Serializes CreateSingletonInstance so that two threads cannot both pass the null check
        /// and create two principals.
        /// </summary>
        private static readonly object _padlock = new object();
        /// <summary>
        /// Each thread sees its own value, which starts as null, so Instance builds one provider
        /// per thread. The thread that calls CreateSingletonInstance gets the principal itself.
        /// </summary>
        [ThreadStatic]
        private static ServiceProvider _singletonServiceProvider = null;
        /// <summary>
        /// Not thread-static: a single principal for the whole process. It supplies the context,
        /// the configuration and the event lists for the per-thread providers.
        /// </summary>
        private static ServiceProvider _singletonServiceProviderPrincipal = null;
        /// <summary>
        /// Set by Initialize from WcfConfiguration.LoadWcfConfigurationParam for the client or host
        /// side.
        /// </summary>
        internal static Dictionary<string, BindingConfiguration> BindingConfigurationCollection { get; private set; }

        /// <summary>
        /// Remains empty until Initialize assigns it from client keys, server keys or a
        /// command-line override.
        /// </summary>
        private static string _defaultClientConfigurationName = string.Empty;

        /// <summary>
        /// Verrou utilisé pour la méthode LoadConfig
        /// </summary>
        private static readonly object _loadConfigLock = new object();

        #endregion -------- Private/Internal Constants and Readonly

        #region -------- Public/Internal Properties

        #region General Trace
        /// <summary>
        /// Donne le numéro d'appel Global pour l'ensemble des service provideurs
        /// </summary>
        public static int GlobalCallCounter
        {
            // Counts calls across all providers, including the per-thread ones built by Instance.
            get { return _globalCallCounter; }
        }
        #endregion General Trace

        #region LimiterProperties
        /// <summary>
        /// Indique si le service provider est renseigné
        /// </summary>
        internal static bool IsInitialized { get; private set; }

        /// <summary>
        /// IW-2011/07/08 WCF - Dev perf
        /// Récupère ou affecte à mettre en place le SpeedLimiter
        /// </summary>
        internal static bool EnableLimiter { get; set; }

        /// <summary>
        /// Récupère ou affecte la limit maximum pour le téléchargement des fichiers passant par les services
        /// </summary>
        internal static double DownloadLimiter { get; set; }

        /// <summary>
        /// Récupère ou affecte la limit maximum pour l'upload des fichiers passant par les services
        /// </summary>
        internal static double UploadLimiter { get; set; }

        #endregion

        /// <summary>
        /// Récupère le type de configuration nom associé de la configuration par défaut
        /// </summary>
        public static ConfigurationType DefaultClientConfigurationType { get; private set; }

        /// <summary>
        /// Assigned only during Initialize. The one-argument constructor uses it as the
        /// configuration name, so a provider built before Initialize gets an empty name.
        /// </summary>
        public static string DefaultClientConfigurationName { get => _defaultClientConfigurationName; private set => _defaultClientConfigurationName = value; }

        /// <summary>
        /// Récupère l'instance du service provideur WCF
        /// </summary>
        public static ServiceProvider Instance
        {
            //IMPORTANT / ATTENTION / CAUTION.
            //NE PAS POSER DE VERROU SUR LE GET

            //Si le singleton n'est pas crée, on le crée
            get
            {
                // No lock is needed because the field is thread-static: a thread can only find its
                // own provider missing and can only create its own. For example, two worker
                // threads each calling Instance for the first time end up with two distinct
                // providers.
                if (_singletonServiceProvider == null)
                {
                    // When a test provider is registered, a plain provider on a fresh
                    // ClientContextBase is built, and CreateSingletonInstance is not required.
                    if (ServiceProviderHelperBase.TestServiceProvider == null)
                    {
                        if (_singletonServiceProviderPrincipal == null)
                        {
                            // Without a test provider, Instance cannot be used before
                            // CreateSingletonInstance.
                            throw new InitializeServiceProviderException("You must first call the method ServiceProvider.CreateSingletonInstance");
                        }
                        // Built with the static default name and type through the one-argument
                        // constructor, not with the principal's current configuration as
                        // CreateServiceProviderForCurrentThread does. The shared context already
                        // points to the principal, so the constructor leaves that link as it is.
                        _singletonServiceProvider = new ServiceProvider(_singletonServiceProviderPrincipal.ClientContext);
                        // Sharing the list objects makes handlers registered on the principal
                        // visible to this thread's provider. If either side later unregisters the
                        // last handler, that side's field becomes null and the lists stop being
                        // shared.
                        _singletonServiceProvider._listManagementEvents = _singletonServiceProviderPrincipal._listManagementEvents;
                        _singletonServiceProvider._listCallingEvents = _singletonServiceProviderPrincipal._listCallingEvents;
                    }
                    else
                    {
                        // This provider uses the static defaults and has no event lists until
                        // something registers on it.
                        _singletonServiceProvider = new ServiceProvider(new ClientContextBase());
                    }
                }

                // Returns this thread's provider, which stays cached for the thread's lifetime
                // unless replaced.
                return _singletonServiceProvider;

            }
        }

        /// <summary>
        /// Retourne la valeur indiquant si le thread courant est propriétaire du ServiceProvider
        /// </summary>
        public bool IsCurrentThreadOwner
        {
            // True only on the thread that ran the constructor.
            get { return _idCurrentThreadOwner == Thread.CurrentThread.ManagedThreadId; }
        }

        /// <summary>
        /// Constantes indiquant la configuration courante du client : Bridge (passant pas les bridges) ou Direct (directement vers les services).
        /// </summary>
        public string CurrentClientConfiguration
        {
            get { return _currentClientConfiguration; }
            private set { _currentClientConfiguration = value; }
        }

        /// <summary>
        /// Indique le type de configuration courant, cad Local, Reseau ou Internet
        /// </summary>
        public ConfigurationType CurrentConfigurationType
        {
            get { return _currentConfigurationType; }
            private set { _currentConfigurationType = value; }
        }

        /// <summary>
        /// Obtient la configuration du client
        /// Note it is a loop reference, to clean it, you must call 'UnLoadCurrentConfig'
        /// </summary>
        internal ClientConfiguration ClientConfiguration
        {
            get { return _clientConfiguration; }
            private set { _clientConfiguration = value; }
        }


        /// <summary>
        /// Ensemble d'informations pouvant être transmises de client à serveur.
        /// </summary>
        public ClientContextBase ClientContext
        {
            get { return _clientContext; }
            private set { _clientContext = value; }
        }

        /// <summary>
        /// Retard en milli-seconde du temps de réponse genere (pour test uniquement)
        /// </summary>
        public int LatencyTime { get => _latencyTime; internal set => _latencyTime = value; }

        /// <summary>
        /// Retourne la taille de la requete - Pour test uniquement.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public long SizeRequest
        {
            get { return _sizeRequest; }
        }

        /// <summary>
        /// Retourne la taille de la response - Pour test uniquement.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public long SizeResponse
        {
            get { return _sizeResponse; }
        }

        /// <summary>
        /// Retounre le nombre d'appel pour ce service provider.
        /// </summary>
        public int CallCounter
        {
            get { return _callCounter; }
        }

        #endregion -------- Public/Internal Properties

        #region -------- Constructurs

        /// <summary>
        /// Depends on the static defaults that Initialize sets. Before Initialize they are an empty
        /// name and the enum's default value.
        /// </summary>
        public ServiceProvider(ClientContextBase clientContext)
            : this(DefaultClientConfigurationName, DefaultClientConfigurationType, clientContext)
        {
        }

        /// <summary>
        /// Always enables the endpoint cache.
        /// </summary>
        public ServiceProvider(string currentClientConfiguration, ConfigurationType currentConfigurationType, ClientContextBase clientContext)
            : this(currentClientConfiguration, currentConfigurationType, clientContext, true)
        {
        }

        /// <summary>
        /// Constructeur qui prend en paramétre la configuration et le type de configuration voulu pour le fournisseur de service
        /// </summary>
        /// <param name="currentClientConfiguration"></param>
        /// <param name="currentConfigurationType"></param>
        /// <param name="clientContext"></param>
        /// <param name="useEndPointCache"></param>
        public ServiceProvider(string currentClientConfiguration, ConfigurationType currentConfigurationType, ClientContextBase clientContext, bool useEndPointCache)
        {
            _useEndPointCache = useEndPointCache;
            // Records the owning thread for IsCurrentThreadOwner.
            _idCurrentThreadOwner = Thread.CurrentThread.ManagedThreadId;
            ClientContext = clientContext;

            // The context keeps the first provider built on it. Later providers sharing the same
            // context, such as the per-thread ones made from the principal's context, leave that
            // link unchanged.
            if (ClientContext._serviceProvider == null)
            {
                ClientContext._serviceProvider = this;
            }

            // The value is parsed with the invariant culture. A non-numeric value makes int.Parse
            // throw FormatException out of the constructor.
            string channelConnectTimeout = ConfigurationManager.AppSettings.Get("LatencyTime");
            if (!string.IsNullOrEmpty(channelConnectTimeout))
            {
                LatencyTime = int.Parse(channelConnectTimeout, CultureInfo.InvariantCulture);
            }

            // Name and type are stored twice: the default copies never change, and the current
            // copies follow ChangeConfig. No configuration is loaded here; loading waits for
            // ChangeConfig or the first GetStandardService.
            _defaultClientConfiguration = currentClientConfiguration;
            _defaultConfigurationType = currentConfigurationType;

            CurrentClientConfiguration = currentClientConfiguration;
            CurrentConfigurationType = currentConfigurationType;
        }
        #endregion -------- Constructurs

        #region -------- Internal Methods

        /// <summary>
        /// A sparated Frameworks (ISG or IW) should call once this method , before any usage of the ServiceProvider, it should be used for a singleton who represent the principal service provider
        /// </summary>
        /// <param name="clientContext"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void CreateSingletonInstance(ClientContextBase clientContext)
        {
            // The checks and the creation run under one lock so that the order rule and the
            // single-creation rule hold across threads.
            lock (_padlock)
            {
                // Enforces the order: Initialize first, then CreateSingletonInstance.
                if (string.IsNullOrEmpty(_wcfApplicationFileConfig))
                {
                    throw new InitializeServiceProviderException("You must first call the method ServiceProvider.Initialize");
                }
                // A second call always throws, even with a different context.
                if (_singletonServiceProviderPrincipal != null)
                {
                    throw new InitializeServiceProviderException("You can instantiate the singleton once the serviceProvider by call the method CreateSingletonInstance");
                }
                // Uses the one-argument constructor, so the principal starts with the default name
                // and type from Initialize.
                _singletonServiceProviderPrincipal = new ServiceProvider(clientContext);
                // Makes the calling thread's Instance return the principal itself instead of
                // building a copy.
                _singletonServiceProvider = _singletonServiceProviderPrincipal;
            }
        }

        /// <summary>
        /// Crée le ServiceProvider du thread courant à partir de la configuration et des évènements du singleton principal
        /// </summary>
        /// <param name="clientContext"></param>
        internal static void CreateServiceProviderForCurrentThread(ClientContextBase clientContext)
        {

            // Requires CreateSingletonInstance to have run, since the principal is dereferenced
            // without a check. Unlike the lazy path in Instance, this copies the principal's
            // current configuration name and type and uses the caller's context.
            _singletonServiceProvider = new ServiceProvider(_singletonServiceProviderPrincipal.CurrentClientConfiguration, _singletonServiceProviderPrincipal.CurrentConfigurationType, clientContext);

            // The event lists are shared by reference, as in Instance.
            _singletonServiceProvider._listManagementEvents = _singletonServiceProviderPrincipal._listManagementEvents;
            _singletonServiceProvider._listCallingEvents = _singletonServiceProviderPrincipal._listCallingEvents;
        }

        /// <summary>
        /// Méthode d'initialisation du service provider.
        /// </summary>
        /// <param name="serviceParameters"></param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void Initialize(ServiceParametersBase serviceParameters)
        {
            //Initialized once
            if (IsInitialized)
            {
                // Initialize succeeds at most once per process.
                throw new InitializeServiceProviderException("ServiceProvider.Initialize has already been initialized.");
            }

            // Set before any other step, so if a later step throws, later calls still report
            // "already initialized" instead of retrying.
            IsInitialized = true;

            // Publishes the parameters globally before the side-specific branches run.
            ServiceParametersBase.Parameters = serviceParameters;

            //Collection of libraries excluded from automatic references processing for contracts and data structures with bound properties. 
            _librariesWithoutContracts = new System.Collections.ObjectModel.Collection<string>();

            //Get libraries names defined by the user
            if (serviceParameters.LibrariesWithoutContracts != null)
            {
                // User-supplied names come first, then the built-in masks are appended after them.
                foreach (string librariesWithoutContract in serviceParameters.LibrariesWithoutContracts)
                {
                    _librariesWithoutContracts.Add(librariesWithoutContract);
                }
            }

            //Get libraries names defined by Lanlavik.Net
            AddLanlavikNetLibrariesWithoutContracts(_librariesWithoutContracts);

            //We must reinit ClientConfiguration just after to have newly WCF config loaded from the WCF config file.
            if (serviceParameters.Side == Side.Client)
            {
                // Client side: the application config file in the WCF client parameters directory.
                _wcfApplicationFileConfig = Path.Combine(ConfigDeployment.WcfClientParamsDirectory, ConstClass.FileApplicationConfig);

                // Both keys are read from client settings, and the type is parsed without regard
                // to case, so "local" and "Local" both match.
                DefaultClientConfigurationName = ParamsServicesHelper.GetClientKey("ClientConfigurationDefault");
                DefaultClientConfigurationType = (ConfigurationType)Enum.Parse(typeof(ConfigurationType), ParamsServicesHelper.GetClientKey("ConfigurationTypeDefault"), true);

                //Si besoin d'ecraser les clés 'ClientConfigurationDefault' ou 'ConfigurationTypeDefault' alors
                //: Il faut impérativement utiliser les singleton SetupParameters, sinon le travaille se perd au redémarage de l'application (IW ou ISG)
                if (CommandLineParametersBase.Default != null && CommandLineParametersBase.Default.OverrideClient != null)
                {
                    // An override applies only when it is non-empty, and each applied override is
                    // traced with its old and new value.
                    if (!string.IsNullOrEmpty(CommandLineParametersBase.Default.OverrideClient.ClientConfigurationDefault))
                    {
                        Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Surcharge de la clé de configuration 'ClientConfigurationDefault' depuis la ligne de commande : '{0}' devient '{1}'."
                            , DefaultClientConfigurationName, CommandLineParametersBase.Default.OverrideClient.ClientConfigurationDefault), TraceLevel.Verbose);
                        DefaultClientConfigurationName = CommandLineParametersBase.Default.OverrideClient.ClientConfigurationDefault;
                    }

                    if (!string.IsNullOrEmpty(CommandLineParametersBase.Default.OverrideClient.ConfigurationTypeDefault))
                    {
                        Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Surcharge de la clé de configuration 'ConfigurationTypeDefault' depuis la ligne de commande : '{0}' devient '{1}'."
                            , DefaultClientConfigurationType, CommandLineParametersBase.Default.OverrideClient.ConfigurationTypeDefault), TraceLevel.Verbose);
                        // This parse has no ignoreCase argument, so the override must match the
                        // enum member's case exactly, unlike the key read above.
                        DefaultClientConfigurationType = (ConfigurationType)Enum.Parse(typeof(ConfigurationType), CommandLineParametersBase.Default.OverrideClient.ConfigurationTypeDefault);
                    }
                }

                // Expected format is "download/upload". For example, "200/50" gives
                // DownloadLimiter 200 and UploadLimiter 50, each parsed as an int and stored as a
                // double. A value without '/' makes GetValue(1) throw IndexOutOfRangeException.
                String limiter = ConfigurationManager.AppSettings.Get(_keySpeedLimiter);
                if (!String.IsNullOrEmpty(limiter))
                {
                    EnableLimiter = true;
                    limiter = ConfigurationManager.AppSettings.Get(_keySpeedLimiter);

                    DownloadLimiter = int.Parse(limiter.Split('/').GetValue(0).ToString(), CultureInfo.InvariantCulture);
                    UploadLimiter = int.Parse(limiter.Split('/').GetValue(1).ToString(), CultureInfo.InvariantCulture);
                }
            }
            else
            {
                // Host side: the host config file in the WCF service parameters directory.
                _wcfApplicationFileConfig = Path.Combine(ConfigDeployment.WcfServiceParamsDirectory, ConstClass.FileHostConfig);

                // The server defaults are set only when the setup parameter is non-empty.
                // Otherwise they keep their prior values, an empty name and the default enum
                // value.
                if (!string.IsNullOrEmpty(SetupParameters.Default.Service.DefaultConsumeConfigurationName))
                {
                    DefaultClientConfigurationName = ParamsServicesHelper.GetServerKey("DefaultConsumeConfigurationName");
                    DefaultClientConfigurationType = (ConfigurationType)Enum.Parse(typeof(ConfigurationType), ParamsServicesHelper.GetServerKey("DefaultConsumeConfigurationType"), true);
                }
            }

            bool useTestCertificate = false;
            // Only a value the helper reads as true enables the callback below. Otherwise
            // useTestCertificate stays false.
            EnvironmentVariableHelper.TryGetBoolean("IP_ServiceModel_UseTestCertificate", out useTestCertificate);
            if (useTestCertificate)
            {
                // Adds a process-wide callback on ServicePointManager that accepts a server
                // certificate whose only problem is its chain. Name mismatches or a missing
                // certificate are still rejected.
                System.Net.ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, sslPolicyErrors) =>
                    sslPolicyErrors == SslPolicyErrors.None || sslPolicyErrors == SslPolicyErrors.RemoteCertificateChainErrors;
            }

            // This check runs after the static state has been set, so a missing file leaves
            // IsInitialized true and the paths already assigned.
            if (!File.Exists(_wcfApplicationFileConfig))
            {
                throw new WcfApplicationConfigFileNotFoundException(string.Format(CultureInfo.InvariantCulture, ConstClass.MessageWcfApplicationFileNotFound, _wcfApplicationFileConfig));
            }

            // Loads the binding settings last, once the config file is known to exist.
            BindingConfigurationCollection = WcfConfiguration.LoadWcfConfigurationParam(serviceParameters.Side);

        }

        /// <summary>
        /// Appends fixed file names and patterns containing '*' to the given collection. Duplicates
        /// are not checked, so a user entry equal to a built-in name appears twice.
        /// </summary>
        private static void AddLanlavikNetLibrariesWithoutContracts(System.Collections.ObjectModel.Collection<string> fileMasks)
        {
            // Ajout des contrats fixes --------------------------------------------------------------------------------------

            fileMasks.Add("Application.EnvDev.dll");

            // DLLs Base
            fileMasks.Add("IW.dll");
            fileMasks.Add("IW.Base.dll");
            fileMasks.Add("IP.dll");

            // DLLs Data Base
            fileMasks.Add("IW.Data.dll");
            fileMasks.Add("IP.Data.dll");

            // DLLs Windows
            fileMasks.Add("IW.Windows*.dll");
            // Entries with '*' match a family of files; the entries without it name exactly one
            // file.
            fileMasks.Add("IP.Windows*.dll");

            // DLLs Client
            fileMasks.Add("IP.Client.dll");
            fileMasks.Add("IW.Client.dll");

            // DLLs WCF
            fileMasks.Add("IP.ServiceModel.dll");
            fileMasks.Add("IW.Services.dll");
            fileMasks.Add("IP.Services.dll");
            fileMasks.Add("IP.Replication.dll");

            // DLLs Windows
            fileMasks.Add("IW.Windows.Themes.dll");
            fileMasks.Add("IP.Windows.Themes.dll");

            // DLLs Mono
            fileMasks.Add("IW.Runtime.InteropServices.dll");
            fileMasks.Add("IW.Runtime.InteropServices.XmlSerializers.dll");
            fileMasks.Add("IW.SystemWindowsBase.dll");
            fileMasks.Add("IW.WPFToolkit.dll");

            fileMasks.Add("ScriptSQL.dll");

            // Filtres génériques
            fileMasks.Add("*.Res.*.dll");
            // These patterns match by middle segment, so they apply whatever the file's prefix is.
            fileMasks.Add("*.QualityTools.*.dll");
            fileMasks.Add("*.Themes.*.dll");

            // DLLs Utiliaires techniques
            fileMasks.Add("iwuti*.dll");

            // DLLs de bibliotheque tiers éditeur
            fileMasks.Add("GdPicture.*.dll");
            fileMasks.Add("IW.GOLDEngine.dll");
            fileMasks.Add("IW.AvalonEdit.dll");
            fileMasks.Add("IW.Mail.dll");
            fileMasks.Add("IW.WPFVisifire.Charts.dll");
            fileMasks.Add("IW.WPFVisifire.Gauges.dll");

            // DLLs de bibliotheque tiers, non webservice, non contrat
            fileMasks.Add("Microsoft.*.dll");
            fileMasks.Add("Telerik.*.dll");
            fileMasks.Add("System.*.dll");
            fileMasks.Add("office.dll"); // Interne Microsoft, inclus par Microsoft.mshtml.dll
            fileMasks.Add("NativeReport.DLL"); // doublons des Interop, format majuscule/mineusucule à fixer a terme
            fileMasks.Add("RibbonControlsLibrary.dll");
            fileMasks.Add("Xceed.Wpf.Toolkit.dll");
            fileMasks.Add("Newtonsoft.Json.dll");
            fileMasks.Add("HtmlAgilityPack.dll");
            fileMasks.Add("Owin.dll");
        }
        #endregion -------- Internal Methods

        #region -------- Public Methods
        /// <summary>
        /// Charger la configuration par défaut.
        /// </summary>
        public void LoadDefaultConfig()
        {
            // Returns to the name and type given at construction, not to the static defaults as
            // they stand now.
            ChangeConfig(_defaultClientConfiguration, _defaultConfigurationType);
        }

        /// <summary>
        /// Change la configuration en fonction de la configuration client spécifiée.
        /// </summary>
        /// <param name="currentClientConfiguration"></param>
        /// <param name="currentConfigurationType"></param>
        public void ChangeConfig(string currentClientConfiguration, Configuration.ConfigurationType currentConfigurationType)
        {
            //Lock associated to WCF coupling static classes ClientContractsServiceResolver and ClientXmlObjectSerializer
            //Blocage au niveau de l'InternalAppDomain
            lock (ClientConfiguration.LoadConfigLockAppDir)
            {
                //Lock associated to WCF couplingObjects of the current ServiceProvider
                //Blocage au niveau du ServiceProvider
                lock (_loadConfigLock)
                {
                    //Unload current config if exists
                    UnLoadCurrentConfig();

                    //Set current configuration
                    CurrentClientConfiguration = currentClientConfiguration;
                    // Name and type are updated before the new configuration loads. If LoadConfig
                    // throws, they already show the new values while ClientConfiguration holds the
                    // instance that failed to load.
                    CurrentConfigurationType = currentConfigurationType;

                    // Both locks are held through unload and reload. The outer one comes from
                    // ClientConfiguration and the inner _loadConfigLock is static, so each is
                    // shared by all providers. Other code taking both must take them in this same
                    // order to avoid deadlock.
                    Trace.WriteLine("Chargement de la config WCF : " + currentClientConfiguration + " - " + currentConfigurationType.ToString(), TraceLevel.Verbose);

                    //Load config file
                    ClientConfiguration = new ClientConfiguration(_clientContractsPath, _wcfApplicationFileConfig, this, _librariesWithoutContracts, _listManagementEvents, _useEndPointCache);

                    // The configuration gets the management-event list as it stands now. If that
                    // field is null here, a list created later by RegisterManagementEvents is a
                    // different object that this configuration never sees.
                    ClientConfiguration.LoadConfig(CurrentClientConfiguration, CurrentConfigurationType);
                }
            }
        }

        /// <summary>
        /// A SubSingleton ServiceProvider should call this method when the principal Singleton ServiceProvider container 
        /// </summary>
        public void ChangeConfigWithCurrentConfigOfMainSingleton()
        {
            // Requires CreateSingletonInstance, as Instance does.
            if (_singletonServiceProviderPrincipal == null)
            {
                throw new InitializeServiceProviderException("You must first call the method ServiceProvider.CreateSingletonInstance");
            }

            //Durant l'acceptance de la fonction changement d'agence, il y a eu une exception du sponsor proxy qui n'a pas pu trouver le contrat en cours (contrat EAI au moment de l'appel du changement d'agence)
            //Donc on s'est rendu compte que la methode ChangeConfig fait par execution d'un lock ouvert et fermé (sur les classes du resolver) qui permet par moment à un autre thread de faire un appel et une fois ce thread restitué le ServiceProvider pourrait ne pas être le bon
            string savedClientConfiguration;
            ConfigurationType savedConfigurationType;
            // The principal's name and type are read together under _loadConfigLock. The
            // principal's ChangeConfig sets both inside that same lock, so a half-updated pair
            // (new name, old type) cannot be seen here.
            lock (_loadConfigLock)
            {

                savedClientConfiguration = _singletonServiceProviderPrincipal.CurrentClientConfiguration;
                savedConfigurationType = _singletonServiceProviderPrincipal.CurrentConfigurationType;
            }
            // The lock is released before ChangeConfig, which takes both locks again in the
            // required order.
            ChangeConfig(savedClientConfiguration, savedConfigurationType);
        }

        /// <summary>
        /// Decharge la configuration courante
        /// </summary>
        public void UnLoadCurrentConfig()
        {
            // Does nothing when no configuration is loaded. Otherwise it closes services before
            // unloading, then drops the reference.
            if (ClientConfiguration != null)
            {
                // CloseAllServices dereferences ClientConfiguration, so it is only called here
                // once that reference is known to be non-null.
                CloseAllServices();
                ClientConfiguration.UnLoadCurrentConfig();
                ClientConfiguration = null;
            }
        }

        /// <summary>
        /// Enregistre des évènements d'appel
        /// </summary>
        /// <param name="serviceProviderCallEvents"></param>
        public void RegisterCallingEvents(IServiceProviderCallEvents serviceProviderCallEvents)
        {
            // The write lock keeps registration apart from the read-locked enumeration in
            // OnBeforeCall, OnAfterCall and OnCreateChannel.
            _listCallingEventsLock.EnterWriteLock();
            try
            {
                // The list is created lazily and is null again after the last unregistration.
                if (_listCallingEvents == null)
                {
                    _listCallingEvents = new List<IServiceProviderCallEvents>();
                }

                // The same handler may be added twice, and each unregistration removes only one
                // occurrence.
                _listCallingEvents.Add(serviceProviderCallEvents);

                // Called while the write lock is held. If OnRegister throws, the handler stays in
                // the list and the exception propagates.
                serviceProviderCallEvents.OnRegister(this);
            }
            finally
            {
                _listCallingEventsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Désengerigstre des évènements d'appel
        /// </summary>
        /// <param name="serviceProviderCallEvents"></param>
        public void UnRegisterCallingEvents(IServiceProviderCallEvents serviceProviderCallEvents)
        {
            _listCallingEventsLock.EnterWriteLock();
            try
            {
                // Throws when the handler is not registered.
                InternalUnRegisterCallingEvents(serviceProviderCallEvents);
            }
            finally
            {
                _listCallingEventsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Enregistrer un gestionnaire d'évènement qui échangera uniquement avec l'appelant sur la gestion de la connexion, par exemple les UnhandledServiceExceptionEventHandler
        /// </summary>
        /// <param name="serviceProviderManagementEvents"></param>
        public void RegisterManagementEvents(IServiceProviderManagementEvents serviceProviderManagementEvents)
        {
            // Management handlers are not notified on registration, unlike calling handlers.
            _listManagementEventsLock.EnterWriteLock();
            try
            {
                if (_listManagementEvents == null)
                {
                    _listManagementEvents = new List<IServiceProviderManagementEvents>();
                }

                // Duplicates are allowed here too.
                _listManagementEvents.Add(serviceProviderManagementEvents);
                // pas de on registrer pour les canaux de gestion
            }
            finally
            {
                _listManagementEventsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Désenregistrer un gestionnaire d'évènement qui échangera uniquement avec l'appelant sur la gestion de la connexion, par exemple les UnhandledServiceExceptionEventHandler
        /// </summary>
        /// <param name="serviceProviderManagementEvents"></param>
        public void UnRegisterManagementEvents(IServiceProviderManagementEvents serviceProviderManagementEvents)
        {
            _listManagementEventsLock.EnterWriteLock();
            try
            {
                // Throws when the handler is not registered.
                InternalUnRegisterManagementEvents(serviceProviderManagementEvents);
            }
            finally
            {
                _listManagementEventsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Désenregistrer tous les events d'appel et de management.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void UnRegisterAllEvents()
        {
            //Pour les évènements d'appel
            _listCallingEventsLock.EnterWriteLock();
            try
            {
                // Always removes the first entry. InternalUnRegisterCallingEvents sets the list to
                // null after the last removal, which ends the loop through the null check. If a
                // handler's OnUnRegister throws, the remaining handlers stay registered.
                while (_listCallingEvents != null && _listCallingEvents.Count > 0)
                {
                    InternalUnRegisterCallingEvents(_listCallingEvents[0]);
                }
            }
            finally
            {
                _listCallingEventsLock.ExitWriteLock();
            }

            //Pour les évènements de management
            _listManagementEventsLock.EnterWriteLock();
            try
            {
                // Same pattern as above, without any per-handler notification.
                while (_listManagementEvents != null && _listManagementEvents.Count > 0)
                {
                    InternalUnRegisterManagementEvents(_listManagementEvents[0]);
                }
            }
            finally
            {
                _listManagementEventsLock.ExitWriteLock();
            }
        }
        #endregion -------- Public Methods

        #region -------- Internal Methods

        /// <summary>
        /// Méthode appelée avant l'appel de la méthode du service
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="methodName"></param>
        internal void OnBeforeCall(string serviceName, string methodName, ServiceEndpoint serviceEndpoint)
        {
            // Both counters are incremented on every call, whether or not handlers are registered.
            Interlocked.Increment(ref _globalCallCounter);
            
            Interlocked.Increment(ref _callCounter);

            //on récupère les appels courants, en effet pour des appels au printer renvois un faux callback (voir méthode ChangeConfig)
            _listCallingEventsLock.EnterReadLock();
            try
            {
                // Re-evaluated on each call, so handlers registered between calls take effect on
                // the next one.
                _existCallingEvents = (_listCallingEvents != null);

                if (_existCallingEvents)
                {
                    // BeforeCallTime is local wall-clock time. NumCall comes from this instance's
                    // own sequence, not from the global counter.
                    _pendingCallDescription = new CallDescription() { ServiceName = serviceName, MethodName = methodName, EndPoint = serviceEndpoint, NumCall = ++_numCall, BeforeCallTime = DateTime.Now };

                    foreach (IServiceProviderCallEvents serviceProviderCallEvents in _listCallingEvents)
                    {
                        // Every BeforeCall handler runs before the stopwatch starts, so their time
                        // is excluded from Watch.
                        serviceProviderCallEvents.BeforeCall(_pendingCallDescription);
                    }
                    // The stopwatch starts last. Because the latency sleep below happens
                    // afterwards, any configured LatencyTime is included in the measured duration.
                    _pendingCallDescription.Watch = Stopwatch.StartNew();
                }
            }
            finally
            {
                _listCallingEventsLock.ExitReadLock();
            }

            //Introduceddelay to execution
            if (LatencyTime > 0)
            {
                // Sleeps outside the lock, after the stopwatch has started, blocking the calling
                // thread for LatencyTime milliseconds.
                Thread.Sleep(LatencyTime);
            }
        }

        /// <summary>
        /// Méthode appelée après l'appel de la méthode du service
        /// </summary>
        internal void OnAfterCall(Dictionary<string, object> scope)
        {
            // Pairs with OnBeforeCall on the same instance and reads the description that call
            // created.
            _listCallingEventsLock.EnterReadLock();
            try
            {
                // Nothing is reported when OnBeforeCall created no description, for example
                // because no handler was registered at that time.
                if ((_listCallingEvents != null) && (_pendingCallDescription != null))
                {
                    // Guards against a description whose stopwatch never started, such as when a
                    // BeforeCall handler threw.
                    if (_pendingCallDescription.Watch != null)
                    {
                        _pendingCallDescription.Watch.Stop();
                    }
                    foreach (IServiceProviderCallEvents serviceProviderCallEvents in _listCallingEvents)
                    {
                        // Checked once per handler, but each pass assigns the same values. The
                        // scope must not be null while handlers exist.
                        if (scope.ContainsKey(ContextNamesBase.SqlTraces) == true)
                        {
                            _pendingCallDescription.SqlTraces = (Collection<SqlTrace>)scope[ContextNamesBase.SqlTraces];
                        }

                        if (scope.ContainsKey(ContextNamesBase.SqlQueries) == true)
                        {
                            _pendingCallDescription.SqlQueries = (Collection<SqlQuery>)scope[ContextNamesBase.SqlQueries];
                        }

                        // Every handler receives the same description object, so State set in
                        // BeforeCall is visible here.
                        serviceProviderCallEvents.AfterCall(_pendingCallDescription);
                    }
                }
            }
            finally
            {
                // Cleared in finally even when a handler throws, so a stale description never
                // feeds the next call.
                _pendingCallDescription = null;
                _listCallingEventsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Méthode appelée lors de la création du Channel
        /// </summary>
        /// <param name="channelFactory"></param>
        internal void OnCreateChannel(ChannelFactory channelFactory)
        {
            _listCallingEventsLock.EnterReadLock();
            try
            {
                // Passes the new factory to every calling handler.
                if (_listCallingEvents != null)
                {
                    foreach (IServiceProviderCallEvents serviceProviderCallEvents in _listCallingEvents)
                    {
                        serviceProviderCallEvents.OnCreateChannel(channelFactory);
                    }
                }
            }
            finally
            {
                _listCallingEventsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns true when at least one management handler also implements
        /// IServiceProviderManagementInternalEvents. Each such handler receives the exception, and
        /// GetStandardService then retries once.
        /// </summary>
        internal bool OnExceptionCall(Exception ex)
        {
            bool systemErrorIsProductOffice = false;
            //Return true si le type d'exception est géré

            if (_listManagementEvents != null && _listManagementEvents.Count > 0)
            {
                foreach (IServiceProviderManagementEvents serviceProviderManagementEvents in _listManagementEvents)
                {
                    // Plain management handlers are skipped here; only the internal interface
                    // receives the exception.
                    IServiceProviderManagementInternalEvents serviceProviderManagementInternalEvents = serviceProviderManagementEvents as IServiceProviderManagementInternalEvents;

                    if (serviceProviderManagementInternalEvents != null)
                    {
                        serviceProviderManagementInternalEvents.OnExceptionCall(ex);
                        // Any matching handler makes the result true, whatever that handler did
                        // with the exception.
                        systemErrorIsProductOffice = true;
                    }
                }
            }
            // False when there is no list, the list is empty, or no handler implements the
            // internal interface.
            return systemErrorIsProductOffice;
        }

        /// <summary>
        /// Forwards the exception to every management handler in registration order.
        /// </summary>
        internal void DoUnhandledServiceException(UnhandledServiceException unhandledServiceException)
        {
            if (_listManagementEvents != null)
            {
                foreach (IServiceProviderManagementEvents serviceProviderManagementEvents in _listManagementEvents)
                {
                    serviceProviderManagementEvents.UnhandledServiceException(unhandledServiceException);
                }
            }
        }

        #endregion -------- Internal Methods 

        #region -------- Public Methods
        /// <summary>
        /// Ferme le contrat courant. Force la libération des services si la mise en cache a été réalisée.
        /// </summary>
        public void CloseService(Type typeContractName)
        {
            // Requires a loaded configuration, because ClientConfiguration is dereferenced
            // directly.
            ContractBase currentContract = ClientConfiguration.FindContract(typeContractName);

            if (currentContract != null)
            {
                // Passes true, whereas CloseAllServices passes false for each contract.
                currentContract.CloseService(true);
            }
            else
            {
                // Thrown when the type has no contract in the configuration currently loaded. The
                // message includes the current name and type.
                throw new ContractNotExistException(string.Format(CultureInfo.InvariantCulture, ConstClass.MessageContractNotExistException, typeContractName, CurrentClientConfiguration, CurrentConfigurationType));
            }
        }

        /// <summary>
        /// Ferme tous les contrats
        /// </summary>
        public void CloseAllServices()
        {
            // Requires a loaded configuration. Clearing after the loop avoids changing the
            // dictionary while it is being enumerated.
            foreach (ContractBase contract in ClientConfiguration.ContractCollection.Values)
            {
                contract.CloseService(false);
            }

            // Removes all contracts from the loaded configuration, leaving ContractCollection
            // empty.
            ClientConfiguration.ContractCollection.Clear();
        }

        /// <summary>
        /// Obtient le service souhaité à partir du nom du service demandé.
        /// </summary>
        /// <typeparam name="TService">Classe de description du service</typeparam>
        /// <returns>Retour la classe de contrôle du service souhaité</returns>
        public TService GetService<TService>()
        {
            // standard IServiceProvider default case
            if (ServiceProviderHelperBase.TestServiceProvider != null)
            {
                // With a test provider set, no configuration is loaded and the real contracts are
                // never consulted.
                return ServiceProviderHelperBase.TestServiceProvider.GetService<TService>();
            }

            // The path without a test provider.
            return GetStandardService<TService>();
        }

        /// <summary>
        /// Standard case without the test provider, which ServiceProviderHelper falls back to.
        /// </summary>
        internal TService GetStandardService<TService>()
        {
            // The first request on a provider with no configuration loads the construction-time
            // defaults.
            if (ClientConfiguration == null)
            {
                LoadDefaultConfig();
            }

            // Lookup by the requested interface type. Null means the loaded configuration has no
            // matching contract.
            ContractBase currentContract = ClientConfiguration.FindContract(typeof(TService));
            if (currentContract != null)
            {
                try
                {
                    // The contract builds the proxy with this provider's context and a reference
                    // back to this provider.
                    return currentContract.GetService<TService>(ClientContext, this);
                }
                catch (Exception ex)
                {
                    //from there chicken and egg : we need an object serializer to potentially send the exception and displays it
                    //easier to do that in windows client project
                    if (OnExceptionCall(ex) == true)
                    {
                        //Relance l'appel après fin du chargement de la librairie produitOffice.dll
                        return currentContract.GetService<TService>(ClientContext, this);
                    }

                    // Rethrows with the original stack when no internal management handler took
                    // the exception. An exception from the retry above is not caught here.
                    throw;
                }
            }
            else
            {
                // Same exception type and message format as CloseService, built with the type's
                // full name.
                throw new ContractNotExistException(string.Format(CultureInfo.InvariantCulture, ConstClass.MessageContractNotExistException, typeof(TService).ToString(), CurrentClientConfiguration, CurrentConfigurationType));
            }
        }
        #endregion

        /// <summary>
        /// Fonction pour désallouer les objets
        /// </summary>
        #region -------- IDisposable Members

        public void Dispose()
        {
            // Public entry point of the standard dispose pattern.
            Dispose(true);   // Dispose of the managed and unmanaged resources
            // Safe to call without a finalizer; it only prevents finalization work from being
            // queued.
            GC.SuppressFinalize(this);  // Tell the garbage collector to not call the object's finalize method
        }

        /// <summary>
        /// Only the managed branch does work, and it must run only once, because the second
        /// UnRegisterAllEvents would use disposed locks.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Closes services and drops the configuration before the event lists are touched.
                UnLoadCurrentConfig();

                //Suppression des évènements (les listes partagées avec le singleton principal restent à ce dernier)
                if (_singletonServiceProviderPrincipal != null && !ReferenceEquals(this, _singletonServiceProviderPrincipal))
                {
                    // A per-thread provider drops any list it still shares with the principal, so
                    // UnRegisterAllEvents below does not unregister the principal's handlers.
                    if (ReferenceEquals(_listCallingEvents, _singletonServiceProviderPrincipal._listCallingEvents))
                    {
                        _listCallingEvents = null;
                    }
                    if (ReferenceEquals(_listManagementEvents, _singletonServiceProviderPrincipal._listManagementEvents))
                    {
                        _listManagementEvents = null;
                    }
                }
                // Unregisters only what this instance still owns. Each calling handler gets
                // OnUnRegister.
                UnRegisterAllEvents();
                // After this, any call on this instance that takes either lock throws
                // ObjectDisposedException.
                _listCallingEventsLock.Dispose();
                _listManagementEventsLock.Dispose();
            }
        }

        #endregion -------- IDisposable Members

        #region -------- Private Methods

        /// <summary>
        /// The caller must hold the calling-events write lock.
        /// </summary>
        private void InternalUnRegisterCallingEvents(IServiceProviderCallEvents serviceProviderCallEvents)
        {
            if (_listCallingEvents == null || _listCallingEvents.Contains(serviceProviderCallEvents) == false)
            {
                // An unknown handler or an empty list throws a plain Exception naming the handler.
                throw new Exception("UnRegisterCallingEvents fail : " + serviceProviderCallEvents.ToString() + " not found");
            }

            // The handler is notified before it is removed, so OnUnRegister still sees itself
            // registered.
            serviceProviderCallEvents.OnUnRegister();
            _listCallingEvents.Remove(serviceProviderCallEvents);

            // Restores the null-means-empty rule that the rest of the class checks.
            if (_listCallingEvents.Count == 0)
            {
                _listCallingEvents = null;
            }
        }

        /// <summary>
        /// The caller must hold the management-events write lock.
        /// </summary>
        private void InternalUnRegisterManagementEvents(IServiceProviderManagementEvents serviceProviderManagementEvents)
        {
            if (_listManagementEvents == null || _listManagementEvents.Contains(serviceProviderManagementEvents) == false)
            {
                // An unknown handler or an empty list throws a plain Exception naming the handler.
                throw new Exception("UnRegisterManagementEvents fail : " + serviceProviderManagementEvents.ToString() + " not found");
            }

            // pas de on registrer pour les canaux de gestion

            _listManagementEvents.Remove(serviceProviderManagementEvents);

            // Restores the null-means-empty rule, as for calling events.
            if (_listManagementEvents.Count == 0)
            {
                _listManagementEvents = null;
            }
        }

        #endregion -------- Private Methods 
    }

    #region Métier

    /// <summary>
    /// Information temporaire sur l'appel, sera détruit après l'appel
    /// </summary>
    public class CallDescription
    {
        /// <summary>
        /// The endpoint given to OnBeforeCall. Outside this assembly the call details are
        /// read-only.
        /// </summary>
        public ServiceEndpoint EndPoint { get; internal set; }

        public string ServiceName { get; internal set; }

        public string MethodName { get; internal set; }

        /// <summary>
        /// This provider's sequence number for the call, starting at 1.
        /// </summary>
        public int NumCall { get; internal set; }

        /// <summary>
        /// Set in OnBeforeCall from local time just before the BeforeCall handlers run.
        /// </summary>
        public DateTime BeforeCallTime { get; set; }

        /// <summary>
        /// Started after the BeforeCall handlers and stopped before the AfterCall handlers.
        /// </summary>
        public Stopwatch Watch { get; set; }

        /// <summary>
        /// Free slot for handlers. BeforeCall and AfterCall receive the same object, so data stored
        /// here carries from one to the other.
        /// </summary>
        public object State { get; set; }

        /// <summary>
        /// Filled in OnAfterCall only when the call scope holds SQL traces; otherwise it stays
        /// null.
        /// </summary>
        public Collection<SqlTrace> SqlTraces { get; internal set; }

        /// <summary>
        /// Filled in OnAfterCall only when the call scope holds SQL queries; otherwise it stays
        /// null.
        /// </summary>
        public Collection<SqlQuery> SqlQueries { get; internal set; }
    }

    /// <summary>
    /// Management handler that, when configuration loads, points every deployment group holding the
    /// given contract to one fixed address.
    /// </summary>
    public class OverloadContractAddress : IServiceProviderManagementEvents
    {
        private readonly string _contractName;
        private readonly string _address;

        public OverloadContractAddress(string contractName, string address)
        {
            _contractName = contractName;
            _address = address;
        }

        #region IServiceProviderManagementEvents Members

        /// <summary>
        /// Called with the deployment groups during configuration loading. A null sequence is
        /// ignored.
        /// </summary>
        public void ClientConfigurationConfigLoading(IEnumerable<DeploymentGroupConfig> deploymentGroupConfiguration)
        {
            if (deploymentGroupConfiguration == null)
            {
                return;
            }

            foreach (DeploymentGroupConfig deploymentGroupConfig in deploymentGroupConfiguration)
            {
                foreach (string contract in deploymentGroupConfig.Contracts)
                {
                    // The comparison is exact and case-sensitive.
                    if (String.Equals(contract, _contractName, StringComparison.Ordinal))
                    {
                        // Every matching group gets the address, and the loop keeps scanning even
                        // after a match.
                        deploymentGroupConfig.SpecificAddress = _address;
                    }
                }
            }
        }

        /// <summary>
        /// Has nothing to do on unhandled exceptions.
        /// </summary>
        public void UnhandledServiceException(UnhandledServiceException ex)
        {
            // Rien a faire
        }

        #endregion
    }
    #endregion  Métier

    #region IServiceProvider Helpers

    /// <summary>
    /// Static access to a service that prefers the test provider and falls back to this thread's
    /// provider.
    /// </summary>
    public class ServiceProviderHelper<TService> : ServiceProviderHelperBase
    {
        public static TService Instance
        {
            get
            {
                // A test provider that lacks an implementation throws
                // ImplementationNotExistException, which is traced and triggers the fallback.
                if (TestServiceProvider != null)
                {
                    try
                    {
                        return TestServiceProvider.GetService<TService>();
                    }
                    catch (ImplementationNotExistException exception)
                    {
                        // Traced at verbose level and not rethrown.
                        Trace.Write(exception, TraceLevel.Verbose);
                        // continue to standard IServiceProvider by default
                        return ServiceProvider.Instance.GetStandardService<TService>();
                    }
                }
                // The fallback calls GetStandardService, not GetService, because GetService would
                // send the request back to the test provider.
                return ServiceProvider.Instance.GetService<TService>();
            }
        }
    }

    /// <summary>
    /// Lorsqu'on utilise en intensif un Service classique via le principe en ServiceProviderHelper
    /// </summary>
    /// <typeparam name="TService"></typeparam>
    public class SharedServiceProviderHelper<TService> where TService : class
    {
        /// <summary>
        /// Each closed generic type has its own description, for example one per TService.
        /// </summary>
        private static Lanlavik.ComponentModel.RefObjectDescriptionEx<TService> _description;

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static TService Instance
        {
            // Resolves through the shared context using this type's description.
            get { return InstanceFor(Description); }
        }

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static Lanlavik.ComponentModel.RefObjectDescriptionEx<TService> Description
        {
            get
            {
                // The description is created lazily on first access and reused afterwards.
                if (_description == null)
                {
                    _description = new Lanlavik.ComponentModel.RefObjectDescriptionEx<TService>();
                }

                return _description;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static TDescriptableObject InstanceFor<TDescriptableObject>(Lanlavik.ComponentModel.IObjectDescription<TDescriptableObject> description)
            where TDescriptableObject : class
        {
            try
            {
                // A NullReferenceException from the lookup is reported as an ArgumentException
                // asking the caller to register a service type on the description first.
                return ServiceProviderHelper.Context.InstanceFor<TDescriptableObject>(description);
            }
            catch (System.NullReferenceException)
            {
                throw new ArgumentException("Before using a SharedServiceProviderHelper Description to get a shared Service, you must first register at least on Service Type on the Description !");
            }
        }
    }

    /// <summary>
    /// Lorsqu'on travaille en ServiceProviderHelper directement , on a pas accés à la description en native
    /// </summary>
    /// <typeparam name="TService"></typeparam>
    internal class ServiceDescription<TService> : Lanlavik.ComponentModel.Internal.ObjectDescriptionBase<TService>
        where TService : class
    {
        /// <summary>
        /// The scope is passed unchanged to the base description.
        /// </summary>
        public ServiceDescription(Lanlavik.ComponentModel.ObjectScope scope)
            : base(scope)
        {
        }

        /// <summary>
        /// Ignores the given source and always asks this thread's provider through GetService, so a
        /// test provider is honoured.
        /// </summary>
        protected override TService CreateInstance(Lanlavik.ComponentModel.IObjectProvider source)
        {
            return ServiceProvider.Instance.GetService<TService>();
        }

        protected override TService CreateInstance()
        {
            // Creation without a source is not supported.
            throw new NotSupportedException();
        }
    }

    #endregion
}
