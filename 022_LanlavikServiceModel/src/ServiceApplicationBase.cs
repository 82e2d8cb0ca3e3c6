/*
 * Forms the base of a service-hosting application: a lazily created singleton, whose concrete type
 * is named at runtime, prepares tracing, resources, service parameters and an optional client
 * configuration on Start. It then sorts the configured endpoints and registers the host with an
 * application directory service. Tracing is wired at construction, when the shared trace object
 * gets a callback that builds, for each logged entry, a context holding OS, SQL Server and project
 * data. Debug state comes from the command line and a DebugSetting flag, read once in the static
 * constructor, and from the service settings. Virtual members with empty or constant bodies let
 * derived applications supply parameters, provider types, log details, compatibility checks and
 * configuration loading, and the object-provider members forward to an ObjectContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.Internal.ServiceModel;
using Lanlavik.Data.SqlClient;
using Lanlavik.Diagnostics;
using Lanlavik.Diagnostics.Tracing;
using Lanlavik.IO;
using Lanlavik.Platform;
using Lanlavik.ServiceModel.Activation.Configuration;
using Lanlavik.ServiceModel.ApplicationDirectory;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.ServiceModel.Configuration.Internal;
using static Lanlavik.ServiceModel.Configuration.Internal.ClientConfiguration;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Entity=Lanlavik.Runtime;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Globalization;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Classe de base décrivant une application de services.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServiceApplicationBase : IObjectProviderOwner, IObjectProvider
    {
        /// <summary>
        /// Singleton backing field, filled on first read of Instance and never reset afterwards.
        /// </summary>
        private static ServiceApplicationBase _instanceServiceApplicationBase;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate")]        
        private static readonly bool _isDebugDevMode = false;

        /// <summary>
        /// Per-thread flag; the static constructor sets it only on the thread that runs that
        /// constructor.
        /// </summary>
        [ThreadStatic] internal static bool IsInTestMode;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate")]        
        private static bool _isDebugWebMode = false;
        /// <summary>
        /// Endpoints whose contract name ends in an interface-and-version pattern, collected by
        /// InternalLoadConfigurations; stays null until the first match.
        /// </summary>
        private List<ServiceEndPoint> _externalServiceEndPoints;
        /// <summary>
        /// Static lock object guarding the lazy creation of the service-manager endpoint list.
        /// </summary>
        private static readonly object _externalServiceManagerEndPointsLock;

        /// <summary>
        /// Endpoints exposing IExternalServiceManagerV1; their addresses are published as the
        /// host's access points when it registers and unregisters.
        /// </summary>
        private List<ServiceEndPoint> _externalServiceManagerEndPoints;
        private string _applicationDirectoryConfigurationName;
        private string _applicationDirectoryConfigurationType;
        /// <summary>
        /// Cached directory-service proxy, created on first read of
        /// LocalApplicationDirectoryService; it stays null while the directory name or type setting
        /// is empty.
        /// </summary>
        private IApplicationDirectoryServiceV1 _localApplicationDirectoryService;

        /// <summary>
        /// Représente le nom complet (namespace + nom de la classe) de la classe de base de l'application de service.
        /// Cette valeur doit être définie par le projet dans le constructeur statique de ses classes.
        /// </summary>
        internal static string ServiceApplicationBaseAlmostFullName
        {
            // Read by Instance, which passes it to Type.GetType and Activator.CreateInstance;
            // while it is null, Instance logs an error and returns null.
            get; 
            set;
        }
        
        /// <summary>
        /// Indique si le service a été lancé en mode debug DEV
        /// </summary>
        public bool IsDebugDevMode
        {
            get
            {
                return _isDebugDevMode;
            }
        }
        
        /// <summary>
        /// Fichier de test de la connexion des clients.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal string LocalTestFile
        {
            // Reuses the stored path while that file still exists; otherwise it creates a new file
            // under the temp folder and stores its path. On any error, the failure is traced and
            // the previous value, possibly an empty string, is returned.
            get
            {
                try
                {
                    if (String.IsNullOrEmpty(_localConnectionTestFile) || !File.Exists(_localConnectionTestFile))
                    {
                        // The name is "IS-" plus a new GUID, and the loop below draws another GUID
                        // if that name is already taken.
                        FileInfo testFile = new FileInfo(Path.Combine(Path.GetTempPath(), "IS-" + Guid.NewGuid().ToString()));

                        while (testFile.Exists)
                        {
                            testFile = new FileInfo(Path.Combine(Path.GetTempPath(), "IS-" + Guid.NewGuid().ToString()));
                        }

                        if (!testFile.Directory.Exists)
                        {
                            testFile.Directory.Create();
                        }

                        // The file holds the current local time, so the test file is never empty.
                        using (StreamWriter writer = testFile.CreateText())
                        {
                            writer.Write(DateTime.Now);
                        }

                        FileSecurity fileSecurity = testFile.GetAccessControl();
                        FileSystemAccessRule accessRule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, AccessControlType.Allow);
                        fileSecurity.AddAccessRule(accessRule);
                        testFile.SetAccessControl(fileSecurity);

                        _localConnectionTestFile = testFile.FullName;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Erreur lors de la création du fichier de test de connexion : " + ex.ToString() + "\n StackTrace : \n" + ex.StackTrace, TraceLevel.Error);
                }

                return _localConnectionTestFile;
            }
        }

        /// <summary>
        /// Indique si le service a été lancé en mode debug WEB
        /// </summary>
        public bool IsDebugWebMode
        {
            get
            {
                return _isDebugWebMode;
            }
            internal set
            {
                _isDebugWebMode = value;
            }
        }

        internal List<ServiceEndPoint> ExternalServiceEndPoints
        {
            get
            {
                return _externalServiceEndPoints;
            }
            
            set
            {
                _externalServiceEndPoints = value;
            }
        }

        /// <summary>
        /// Runs once, before any instance exists. It sets the defaults first, then overwrites them
        /// with the command-line and DebugSetting values, so those values win for the whole
        /// process.
        /// </summary>
        static ServiceApplicationBase()
        {
            _instanceServiceApplicationBase = null;

            _isDebugDevMode = false;
            IsInTestMode = false;
            _isDebugWebMode = false;
            _externalServiceManagerEndPointsLock = new object();
            
            _isActiveDebugModeRegistry = DebugSetting.IsActiveDebugModeRegistry;

            _isDebugDevMode = CommandLineHelper.IsDebugDevMode();
            _isDebugWebMode = CommandLineHelper.IsDebugWebMode();

            // Support TLS12 for all (Visual Studio use whatever default value retrieve by .Net Framework ex : Tls10 in .Net Framework 4.5.2)
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Cache for LocalTestFile; empty until the getter first creates a file.
        /// </summary>
        private string _localConnectionTestFile = string.Empty;		
		
        /// <summary>
        /// Instancie une nouvelle classe de base d'application de services.
        /// </summary>		
        public ServiceApplicationBase()
        {
            // Tracing is set up before the object context is built, so anything logged from then
            // on already carries the application trace context.
            InitializeApplicationTrace();
            
            // The context owns objects at application and context scope; the IObjectProvider
            // members below forward to it.
            _context = new ObjectContext(this, new ObjectScope[] { ObjectScope.Application, ObjectScope.Context });
        }

        private void InitializeApplicationTrace()
        {
            // From here on, the shared trace object calls back into this instance to build the
            // context for each entry.
            Trace.Instance.GetCurrentTraceContextFunction = GetCurrentApplicationTraceContext;

            // override trace level with command line
            TraceLevel? commandLineTraceLevel = TraceLevelHelper.GetCommandLineTraceLevelValue();
            // A command-line level is applied first; the service setting below can only raise it
            // further.
            if (commandLineTraceLevel != null)
            {
                Trace.CurrentTraceLevel = commandLineTraceLevel.Value;
            }

            SetupParameters service = SetupParameters.Default;
            // With no service settings, both logs use bare file names with no directory, and the
            // level and log options below are skipped.
            if (service == null || service.Service == null)
            {               
                Trace.InitializePlainTextLogNotifications("ErrLogService.bellatro", null, false, false);
                Trace.InitializeSerilogTraceListener(SerilogTraceListener.FileNameService);
                return;
            }

            if (service.Service.TraceLevel != null)
            {
                TraceLevel applicationLevel;

                // The setting is converted to text and parsed case-insensitively; a value that
                // names no TraceLevel member is ignored.
                if (Enum.TryParse(service.Service.TraceLevel.ToString(), true, out applicationLevel))
                {
                    // Only raises the current level, never lowers it. A command-line level that is
                    // already higher is therefore kept.
                    if (applicationLevel > Trace.CurrentTraceLevel)
                    {
                        Trace.CurrentTraceLevel = applicationLevel;
                    }
                }
            }

            var logPath = Path.Combine(service.Service.ServicesParamsDirectoryPath, "ErrLogService.bellatro");

            // The service parameters carry no trace encoding setting: null lets the logger pick its default.
            System.Text.Encoding logEncoding = null;
            // Comparing with true maps a null setting to false, so a missing option disables that
            // log feature.
            var enableApplicationInformationsForTextLog = service.Service.EnableApplicationInformationsForTextLog == true;
            var enableRollingLog = service.Service.EnableRollingLog == true;

            Trace.InitializePlainTextLogNotifications(logPath, logEncoding, enableApplicationInformationsForTextLog, enableRollingLog);
                        
            // The structured log goes to a second file in the same parameters directory as the
            // plain-text log.
            Trace.InitializeSerilogTraceListener(
                Path.Combine(service.Service.ServicesParamsDirectoryPath, "ErrlogSeriService.bellatro"));

        }

        /// <summary>
        /// Indique si la configuration de l'hébergeur comporte au moins une ressource de type 'SqlServer'.
        /// </summary>
        protected internal virtual bool HasAnyLinkedSqlInstance
        {
            get
            {
                // The base class always reports a linked SQL instance, so
                // CommonApplicationInformationsForLog always probes SQL Server unless a subclass
                // overrides this.
                return true;
            }
        }

        /// <summary>
        /// Méthode utilisée pour renseigner les informations applicatives dans le journal des erreurs (ServiceTraceListener)
        /// </summary>
        internal TraceContext GetCurrentApplicationTraceContext()
        {
            // Each call builds a new context, so the OS and SQL probes run again for every entry
            // that asks for it.
            var commonTraceContext = CommonApplicationInformationsForLog;

            // Subclasses add key/value pairs straight into the context's extended properties; the
            // base hook adds nothing.
            GetProjectInformationsForLog(commonTraceContext.ExtendedProperties);

            commonTraceContext.SpecificApplicationInformationsForLog = ProjectInformationsForLog;

            return commonTraceContext;
        }

        /// <summary>
        /// Méthode utilisée pour récupérer les informations applicatives spécifiques renseignées au niveau du projet (pour être renseignées dans le journal des erreurs (ServiceTraceListener))
        /// </summary>
        public virtual String ExceptionLogInformation
        {
            get
            {
                // The base returns an empty string, which ProjectInformationsForLog treats as
                // having no project details.
                return String.Empty;
            }            
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private String ProjectInformationsForLog
        {
            get
            {
                var trace = String.Empty;
                
                // An exception thrown by the overridden getter ends up in the log text instead of
                // breaking the logging call.
                try
                {
                    if (!String.IsNullOrEmpty(ExceptionLogInformation))
                    {
                        trace = ExceptionLogInformation;                
                    }
                }
                catch (Exception ex)
                {
                    trace = String.Format(CultureInfo.CurrentCulture, "Erreur lors de la récupération des informations sur le contexte applicatif renseignées côté projet");
                    
                    // The exception message and stack trace are added only at Verbose level; at
                    // any other level only the fixed sentence is kept.
                    if (Trace.CurrentTraceLevel == (TraceLevel.Verbose))
                        trace += String.Format(CultureInfo.CurrentCulture, " ({0}) :\r\n{1}", ex.Message, ex.StackTrace);
                }
                
                return trace;
            }          
        }

        /// <summary>
        /// Empty hook, called for every trace context; the dictionary passed in is the context's
        /// ExtendedProperties.
        /// </summary>
        protected virtual void GetProjectInformationsForLog(IDictionary<string, string> extendedInformations)
        {
        }

        /// <summary>
        /// Méthode utilisée pour renseigner les informations applicatives communes de base uniquement (serveur SQL, OS, IIS, ...) 
        /// pour être renseignées dans le journal des erreurs (ServiceTraceListener) en fonction du niveau de trace renseigné
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        protected virtual TraceContext CommonApplicationInformationsForLog
        {
            get
            {
                var result = new TraceContext();

                // Each probe has its own try block, so a failed OS lookup still leaves the SQL
                // fields to be filled, and the reverse.
                try
                {
                    result.OSVersion = OSHelper.OSVersion;
                }
                catch (Exception ex)
                {
                    result.OSVersion = String.Format(CultureInfo.CurrentCulture, "Erreur lors de la récupération du numéro de version de l'OS");
                    
                    if (Trace.CurrentTraceLevel == (TraceLevel.Verbose))
                        result.OSVersion += String.Format(CultureInfo.CurrentCulture, " ({0}) :\r\n{1}", ex.Message, ex.StackTrace);
                }

                if (HasAnyLinkedSqlInstance)
                {
                    try
                    {
                        SqlHelper sqlHelper = new SqlHelper();

                        // An empty data source leaves both SQL fields unset; no error text is
                        // written for that case.
                        if (!String.IsNullOrEmpty(sqlHelper.DataSource))
                        {
                            result.SqlDataSource = sqlHelper.DataSource;

                            // A data source ending in a backslash, such as "SERVER\", is recorded
                            // without querying the server version.
                            if (!sqlHelper.DataSource.EndsWith("\\", StringComparison.OrdinalIgnoreCase))
                            {
                                result.SqlVersion = sqlHelper.SqlServerVersion.ToString();
                            }                            
                        }                       
                    }
                    catch (Exception ex)
                    {
                        result.SqlVersion = String.Format(CultureInfo.CurrentCulture, "Erreur lors de la récupération du numéro de version du serveur SQL");
                        
                        if (Trace.CurrentTraceLevel == (TraceLevel.Verbose))
                            result.SqlVersion += String.Format(CultureInfo.CurrentCulture, " ({0}) :\r\n{1}", ex.Message, ex.StackTrace);
                    }
                }
                // Side effect: when a service call context exists, its Application Insights key
                // and session id are copied into static fields of the listener each time a trace
                // context is built.
                if (ServiceContextBase.Current != null)
                {
                    AppInsightsTraceListener.AppInsightsInstrumentationKey = ServiceContextBase.Current.AppInsightsInstrumentationKey;
                    AppInsightsTraceListener.AppInsightsSessionId = ServiceContextBase.Current.AppInsightsSessionId;
                }

                return result;
            }            
        }

        /// <summary>
        /// Méthode à surcharger pour initialiser les paramètres usuels des services.
        /// En général la surchage est faite dans le projet 'App' pour faciliter l'accès aux paramètres du projet.
        /// </summary>
        protected virtual void InitializeServiceParameters()
        {
            // Registers server-side parameters built from the current debug state and the
            // contract-free library list, which the base class returns as null.
            ServiceProvider.Initialize(new ServiceParametersBase (Side.Server)
            {
                IsDebugMode = IsDebugMode,
                LibrariesWithoutContracts = LibrariesWithoutContracts,
            });
            
        }

        /// <summary>
        /// Retourne l'instance de l'application de service en cours d'utilisation.
        /// </summary>
        internal static ServiceApplicationBase Instance
        {
            get
            {
                // Lazy creation without locking; the first read creates the configured type and
                // calls RegisterProviderTypes on it, so that hook runs once per created instance.
                if (_instanceServiceApplicationBase == null)
                {
                    if (ServiceApplicationBaseAlmostFullName == null)
                    {
                        Trace.WriteLine("ServiceApplicationBase.instance : Aucun type de classe ServiceApplication n'a été défini ou résolu. Impossible d'instancier la classe d'application de services.", TraceLevel.Error);
                        return null;
                    }

                    _instanceServiceApplicationBase = Activator.CreateInstance(Type.GetType(ServiceApplicationBaseAlmostFullName)) as ServiceApplicationBase;                    

                    _instanceServiceApplicationBase.RegisterProviderTypes();
                }

                return _instanceServiceApplicationBase;
            }
        }

        internal void Start(TypeHost typeHost)
        {
            if (IsDebugMode)
            {
                Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "ServiceApplicationBase.Start(TypeHost={0})", typeHost), TraceLevel.Error);
            }

            // These lambdas read the service context at call time, so a thread without a current
            // context falls back to the current UI culture or to an empty string.
            OperationContextFunc.GetCurrentLanguage = () => 
            ServiceContextBase.Current != null ? ServiceContextBase.Current.Language : CultureInfo.CurrentUICulture;

            OperationContextFunc.GetValueCurrentContext = (key) =>
            ServiceContextBase.Current != null ? ServiceContextBase.Current.GetValueProperties(key) : string.Empty;

            // Order matters here: the entity initializers and resource assemblies come before the
            // service parameters, and ServiceProvider is initialized before the optional client
            // singleton and the virtual Start().
            Entity.InitializerManager.Initialize();

            RegisterResourceAssemblies();
            
            InitializeServiceParameters();

            //initialiser le Consume s'il est éxistant dans le service.
            if (!string.IsNullOrEmpty(SetupParameters.Default.Service.DefaultConsumeConfigurationName))
            {
                ServiceProvider.CreateSingletonInstance(new ClientContextBase());

                ServiceProvider.Instance.LoadDefaultConfig();
            }
            
            Start();
        }

        protected virtual void Start()
        {
            if (IsDebugMode)
            {
                Trace.WriteLine("ServiceApplicationBase.Start()", TraceLevel.Error);
            }
            
            // The framework's resource assemblies are registered here because
            // RegisterResourceAssemblies skips file names with this prefix.
            FrameworkResources.Instance.RegisterAssembly(@"ZALNETRO.Res.Unlocalized.Dll"
                , "Lanlavik.Res.Unlocalized");
            FrameworkResources.Instance.RegisterAssembly(@"ZALNETRO.Res.Localized.Dll"
                , "Lanlavik.Res.Localized");
        }

        internal List<ServiceEndPoint> ExternalServiceManagerEndPoints
        {
            get
            {
                // Only the creation of the list is locked; callers then add to the returned list
                // without holding the lock.
                lock (_externalServiceManagerEndPointsLock)
                {
                    if (_externalServiceManagerEndPoints == null)
                    {
                        _externalServiceManagerEndPoints = new List<ServiceEndPoint>();
                    }
                }

                return _externalServiceManagerEndPoints;
            }
        }

        internal virtual void Stop(TypeHost typeHost)
        {
            if (IsDebugMode)
            {
                Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "ServiceApplicationBase.Stop(TypeHost={0})", typeHost), TraceLevel.Error);
            }

            // Under IIS hosting the host is not unregistered from the directory; any other host
            // type unregisters.
            if (typeHost != TypeHost.ServicesHostIIS)
            {
                UnregisterHost();
            }
        }

        protected virtual void RegisterProviderTypes() 
        {
        }

        /// <summary>
        /// Adds every endpoint to the list passed to the overridable loader. Endpoints go into the
        /// manager or external lists only when a directory service is available, and repeated calls
        /// append to those lists without clearing them.
        /// </summary>
        internal void InternalLoadConfigurations(IList<ServiceParameter> services)
        {
            var endPointServices = new List<ServiceEndPoint>();

            foreach (var service in services)
            {
                foreach (var endPointService in service.ServiceEndPointCollection.Values)
                {
                    endPointServices.Add(endPointService);

                    if (LocalApplicationDirectoryService != null)
                    {
                        // The manager contract is tested first because its full name also fits the
                        // versioned-interface pattern below.
                        if (String.Equals(endPointService.Contract, typeof(IExternalServiceManagerV1).FullName, StringComparison.Ordinal))
                        {
                            ExternalServiceManagerEndPoints.Add(endPointService);
                        }
                        else if (Regex.IsMatch(endPointService.Contract, @"[.]I.+V\d+$", RegexOptions.IgnoreCase))
                        {
                            if (_externalServiceEndPoints == null)
                            {
                                _externalServiceEndPoints = new List<ServiceEndPoint>();
                            }

                            _externalServiceEndPoints.Add(endPointService);

                            if (IsDebugMode)
                            {
                                Trace.WriteLine("Contrat Externe trouvé :" + endPointService.Contract, TraceLevel.Verbose);
                            }
                        }
                    }
                }
            }

            // A failing override is logged and does not stop the registration thread from being
            // launched next.
            TryLoadConfigurations(endPointServices);

            // The getter never returns null, so registration depends only on the directory service
            // being available, even when no manager endpoint was found.
            LaunchRegisterMethod(ExternalServiceManagerEndPoints);
        }

        internal virtual void LaunchRegisterMethod(IEnumerable<Lanlavik.ServiceModel.Activation.Configuration.ServiceEndPoint> endPointsServiceManager)
        {
            ParameterizedThreadStart registerApplicationHostThread = null;
            object registerApplicationHostThreadParameter = null;

            // The host information is built here, on the calling thread, before the background
            // thread starts.
            if (endPointsServiceManager != null
                && LocalApplicationDirectoryService != null)
            {
                //  Lancer la référence de l'hébergeur dans un thread indépant pour ne pas bloquer le démarrage des services importants pour l'hébergeur.
                registerApplicationHostThread = new ParameterizedThreadStart(RegisterApplicationHost);
                registerApplicationHostThreadParameter = CreateServiceHostApplicationInfosV1FromThis();
            }

            if (registerApplicationHostThread != null)
            {
                // A background thread, so a slow or retrying registration never keeps the process
                // alive at shutdown.
                new Thread(registerApplicationHostThread)
                {
                    IsBackground = true
                }.Start(registerApplicationHostThreadParameter);
            }
        }

        /// <summary>
        /// Packs the deployed application name and version with one access point per
        /// service-manager endpoint, giving each its public address and the config type derived
        /// from its own address. It is used for both registration and unregistration.
        /// </summary>
        protected ServiceHostApplicationInfosV1 CreateServiceHostApplicationInfosV1FromThis()
        {
            var result = new ServiceHostApplicationInfosV1();
            result.ApplicationName = ConfigDeployment.ApplicationInformations.ApplicationName;
            result.ApplicationVersion = ConfigDeployment.ApplicationInformations.Version;

            foreach (var endPointsServiceManager in ExternalServiceManagerEndPoints)
            {
                var accessPoint = new AccessPointV1();
                accessPoint.Address = endPointsServiceManager.GetPublicAddressForExternalClients();
                accessPoint.ConfigType = ConfigHelper.ConvertAddressToConfigType(endPointsServiceManager.Address);

                result.PointsOfAccess.Add(accessPoint);
            }

            return result;
        }

        internal string ApplicationDirectoryConfigurationName
        {
            get
            {
                // An empty string counts as unset, so the service setting is read again on each
                // access until a non-empty value exists; a value set through the setter is kept.
                if (String.IsNullOrEmpty(_applicationDirectoryConfigurationName))
                {
                    _applicationDirectoryConfigurationName = SetupParameters.Default.Service.ApplicationDirectoryConfigurationName;
                }

                return _applicationDirectoryConfigurationName;
            }

            set
            {
                _applicationDirectoryConfigurationName = value;
            }
        }

        internal string ApplicationDirectoryConfigurationType
        {
            get
            {
                // Same lazy pattern as the name: an empty value falls back to the service setting,
                // which is read again while it stays empty.
                if (String.IsNullOrEmpty(_applicationDirectoryConfigurationType))
                {
                    _applicationDirectoryConfigurationType = SetupParameters.Default.Service.ApplicationDirectoryConfigurationType;
                }

                return _applicationDirectoryConfigurationType;
            }

            set
            {
                _applicationDirectoryConfigurationType = value;
            }
        }

        internal IApplicationDirectoryServiceV1 LocalApplicationDirectoryService
        {
            get
            {
                // Passing null gives a directory proxy built from the default configuration, with
                // no address override.
                if (_localApplicationDirectoryService == null)
                {
                    _localApplicationDirectoryService = GetApplicationDirectoryServiceFromAddress<IApplicationDirectoryServiceV1>(null);
                }

                return _localApplicationDirectoryService;
            }
        }

        /// <summary>
        /// Returns the type's default value unless both the directory name and type settings are
        /// non-empty. The type text is parsed case-insensitively into ConfigurationType, and an
        /// unknown name makes Enum.Parse throw.
        /// </summary>
        internal static TService GetApplicationDirectoryServiceFromAddress<TService>(string applicationDirectoryEndPointAddress) where TService : IApplicationDirectoryService
        {
            TService result = default(TService);

            if (!String.IsNullOrEmpty(Instance.ApplicationDirectoryConfigurationName)
                && !String.IsNullOrEmpty(Instance.ApplicationDirectoryConfigurationType))
            {
                var serviceProvider = new ServiceProvider(Instance.ApplicationDirectoryConfigurationName, (ConfigurationType) Enum.Parse(typeof (ConfigurationType), Instance.ApplicationDirectoryConfigurationType, true), new ClientContextBase());

                // Only an explicit address installs the overriding management events and reloads
                // the default configuration; with null, the provider keeps its own endpoint.
                if (applicationDirectoryEndPointAddress != null)
                {
                    IServiceProviderManagementEvents externalServiceManagerOverload = new ExternalServiceManagerOverloadAddress(applicationDirectoryEndPointAddress);

                    serviceProvider.RegisterManagementEvents(externalServiceManagerOverload);

                    serviceProvider.LoadDefaultConfig();
                }

                result = serviceProvider.GetService<TService>();
            }

            return result;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void RegisterApplicationHost(object infos)
        {
            Trace.WriteLine("Référencement de cet hébergeur auprès de son ApplicationDirectory.", TraceLevel.Verbose);

            // Parsed once, outside the loop; the type decides the retry count below.
            ConfigurationType configurationType = (ConfigurationType)Enum.Parse(typeof(ConfigurationType), Instance.ApplicationDirectoryConfigurationType, true);

            // Don't use ServiceProvider.Default, this will trigger ApplicationDirectoryService to get informations about Applicationdirectory service connection.
            using (var serviceProvider = new ServiceProvider(Instance.ApplicationDirectoryConfigurationName, configurationType, new ClientContextBase()))
            {
                var applicationDirectoryService = serviceProvider.GetService<IApplicationDirectoryServiceV1>();
                ProxyBase<IApplicationDirectoryServiceV1> ApplicationDirectoryServiceProxyMock = applicationDirectoryService as ProxyBase<IApplicationDirectoryServiceV1>;

                if (ApplicationDirectoryServiceProxyMock != null)
                {
                    // Logging of proxy exceptions is turned off so that expected failures during
                    // retries stay out of the log.
                    ApplicationDirectoryServiceProxyMock.IsLogOnExceptionDisabled = true;
                }

                // Internet (FAH) directory configurations get 30 attempts, every other type gets one;
                // with the 10 s sleep after each failure, an Internet host keeps retrying for
                // about five minutes before giving up.
                int triesCount = ((configurationType == ConfigurationType.FAH)) ? 30 : 1;

                for (var i = 1; i <= triesCount; i++)
                {
                    // Logging is turned back on for the last attempt only. With 30 attempts that
                    // is attempt 30; with one attempt it is the very first.
                    if (i == triesCount && ApplicationDirectoryServiceProxyMock != null)
                    {
                        ApplicationDirectoryServiceProxyMock.IsLogOnExceptionDisabled = false;
                    }

                    try
                    {
                        SimpleBusinessResult businessResult = applicationDirectoryService.RegisterServiceHostApplication((ServiceHostApplicationInfosV1)infos);

                        if (!businessResult.IsSuccess)
                        {
                            Trace.Write(String.Format(CultureInfo.InvariantCulture, "RegisterApplicationHost error : Le référencement à échoué : Le service 'IApplicationDirectoryServiceV1.RegisterServiceHostApplication' a retourné un BusinessResult en erreur : '{0}' - '{1}'", businessResult.ErrorMessage, businessResult.ErrorId), TraceLevel.Error);
                        }

                        // Any answer from the service, even a business error, ends the loop; only
                        // thrown exceptions lead to another attempt.
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (i >= triesCount)
                        {
                            Trace.Write(ex, String.Format(CultureInfo.InvariantCulture, "RegisterApplicationHost error : Le référencement à échoué après {0} tentative(s). Vérifiez que le service de référencement est installé et démarré. Vérifiez que votre service se référence auprès de la bonne adresse.", triesCount), TraceLevel.Error);
                        }

                        // The 10-second wait runs after every failed attempt, including the last
                        // one.
                        Thread.Sleep(10000);
                    }
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        protected virtual void UnregisterHost()
        {
            // Reading this property may create the directory proxy; when no directory is
            // configured, nothing is unregistered.
            if (LocalApplicationDirectoryService != null)
            {
                Trace.WriteLine("Déréférencement de cet hébergeur auprès de son ApplicationDirectory.", TraceLevel.Verbose);

                try
                {
                    // The host information is rebuilt from the current endpoint list, so it
                    // matches what registration sent only if that list has not changed.
                    var result = LocalApplicationDirectoryService.UnregisterServiceHostApplication(CreateServiceHostApplicationInfosV1FromThis());

                    if (!result.IsSuccess)
                    {
                        Trace.Write("UnregisterApplicationHost error :", TraceLevel.Error);
                        Trace.Write(result.ErrorMessage + " (" + result.ErrorId.ToString(CultureInfo.InvariantCulture) + ")", TraceLevel.Error);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("UnregisterApplicationHost error :", TraceLevel.Error);
                    Trace.Write(ex, TraceLevel.Error);
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void TryLoadConfigurations(IEnumerable<ServiceEndPoint> endPointServices)
        {
            // Keeps an exception from an overridden loader out of InternalLoadConfigurations and
            // sends it to the error log instead.
            try
            {
                LoadConfigurations(endPointServices);
            }
            catch (Exception ex)
            {
                string message = @"Erreur sur l'appel à ServiceApplicationBase.LoadConfigurations. Vérifiez la surcharge de cette méthode.";

                Trace.Write(ex, message, TraceLevel.Error);
            }
        }

        /// <summary>
        /// Empty hook that receives every configured endpoint, not only the external ones.
        /// </summary>
        protected virtual void LoadConfigurations(IEnumerable<ServiceEndPoint> endPointServices)
        {
        }

        protected virtual System.Collections.ObjectModel.Collection<string> LibrariesWithoutContracts
        {
            get
            {
                // The base has no such libraries; the null is passed on as is in the service
                // parameters.
                return null;
            }
        }

        private static void RegisterResourceAssemblies()
        {
            // Scans the folder of the current assembly; unlocalized resource assemblies are
            // registered before localized ones.
            string assemblyPath = PathUtils.GetCurrentAssemblyPath();

            string[] resLocalizedfileList = Directory.GetFiles(assemblyPath, "*.Res.Localized.dll");
            string[] resUnlocalizedfileList = Directory.GetFiles(assemblyPath, "*.Res.Unlocalized.dll");

            List<string> resources = new List<string>();
            resources.AddRange(resUnlocalizedfileList);
            resources.AddRange(resLocalizedfileList);

            foreach (var resourceFile in resources)
            {
                // Files starting with either prefix are skipped, compared without regard to case.
                if (!Path.GetFileName(resourceFile).StartsWith("ZALNETRO.", StringComparison.OrdinalIgnoreCase) &&
                    !Path.GetFileName(resourceFile).StartsWith("IP.", StringComparison.OrdinalIgnoreCase))
                {
                    // The resource name is the file name without ".dll"; for example
                    // "App.Res.Localized.dll" gives "App.Res.Localized".
                    ApplicationResources.Instance.RegisterAssembly(resourceFile,
                        Path.GetFileName(resourceFile).Replace(".dll", String.Empty));
                }
            }
        }

        /// <summary>
        /// Captured once by the static constructor; a later change to the setting is not seen by
        /// this process.
        /// </summary>
        private readonly static bool _isActiveDebugModeRegistry;

        internal static bool IsDebugModeActivate()
        {
            // An active DebugSetting flag turns debug mode on whatever the service setting says; a
            // missing setting means false.
            if (_isActiveDebugModeRegistry)
                return true;

            if (SetupParameters.Default.Service.Debug.HasValue)
            {
                return SetupParameters.Default.Service.Debug.Value;
            }
            
            return false;
        }


        /// <summary>
        /// La valeur est VRAI si le Setting 'Debug' du service est à vrai
        /// Note : En mode debug, les contrats ne sont ni magnégés ni passés dans l'XmlSerializer.
        /// </summary>
        public bool IsDebugMode
        {
            get
            {
                // Evaluated on each read, so a change in the service setting shows up at once
                // unless the static flag already forces true.
                return IsDebugModeActivate();
            }
        }

        internal virtual List<string> GetCacheConnectionStrings()
        {
            // The base class has no cache connections and returns a new empty list on each call.
            return new List<string>();
        }

        /// <summary>
        /// Méthode permettant de surcharger le traitement de vérification du contexte externe
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool CheckContext(Lanlavik.Progiciel.ServiceModel.ExternalContextV1 externalContext)
        {
            // The base accepts every external context; subclasses override this to reject one.
            return true;
        }

        /// <summary>
        /// Méthode permettant de vérifier la compatibilité de base
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool IsBaseCompatible(string versionBase)
        {
            // Both strings are parsed with System.Version, so a text that is not a version makes
            // the constructor throw; the supported value is the deployment's VersionBaseMax.
            var deniedBase = new Version(versionBase);
            var supportedBase = new Version(ConfigDeployment.ApplicationInformations.VersionBaseMax);

            return deniedBase.IsEquals(supportedBase);
        }

        /// <summary>
        /// Méthode permettant de vérifier la compatibilité de la base des tâches.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool IsBaseTaskCompatible(string versionBase)
        {
            // Task databases follow the same rule as the main database unless a subclass overrides
            // this.
            return IsBaseCompatible(versionBase);
        }

        /// <summary>
        /// Construit une régle de connexion, si le service est dans en contexte
        /// fonctionnant en Multi-Base pour rechercher la base emplacement par
        /// rapport à l'identifiant de la base présent dans le contexte.
        /// Retourne la régle de connexion standard si le service ne fonctionne pas
        /// en multi-base.
        /// </summary>
        /// <returns>ConnectionRule</returns>
        public virtual ConnectionStringRuleBase BuildTemporaryLocateDataSourceByBaseNameConnectionStringRule()
        {
            // A current context with a database name gets a rule that looks up that database and
            // falls back on the standard rule; otherwise the standard rule is returned unchanged.
            if (ServiceContextBase.Current != null &&
                !ServiceContextBase.Current.DataBaseName.IsNullOrEmpty())
            {
                return new TryLocateDatabaseConnectionStringRule(ServiceContextBase.Current.DataBaseName, ConnectBase.ConnectionStringRule);
            }

            return ConnectBase.ConnectionStringRule;
        }

        #region IObjectProvider Membres

        /// <summary>
        /// Set once in the constructor; all IObjectProvider members forward to it.
        /// </summary>
        private ObjectContext _context;
        
        public TDescriptableObject InstanceFor<TDescriptableObject>(IObjectDescription<TDescriptableObject> description) where TDescriptableObject : class
        {
            // Resolution is done by the context created in the constructor, which holds the
            // application and context scopes.
            return _context.InstanceFor<TDescriptableObject>(description);
        }

        public void TranslateFor(IObjectDescription refDescription, IObjectDescription bindedDescription)
        {
            // Forwarded to the context, which maps the reference description to the bound
            // description.
            _context.TranslateFor(refDescription, bindedDescription);
        }

        /// <summary>
        /// Retourne le contexte applicatif
        /// </summary>
        public ObjectContext Context
        {
            get { return _context; }
        }

        #endregion
    }
}
