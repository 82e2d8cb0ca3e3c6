/*
 * Provides a WPF application base whose constructor sets up process-wide services in a fixed
 * order: a configuration hook, trace and log setup, exception qualification, an optional
 * single-instance check, resource and theme registration, theme loading, a class handler for every
 * Window's Loaded event, and presenter, validation and menu initialization. InternalMainBase is
 * the entry path. It builds the derived application, asks BeforeWindowInitialize whether to run
 * silently, and then either points StartupUri at Main.xaml and runs the dispatcher or shuts down
 * with the current exit code. Debug flags are computed once in the static constructor and shared
 * by all instances. Derived classes customize behaviour through virtual hooks. Native address
 * space can be reserved and released by flag, and disposal flushes the telemetry trace listener.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Lanlavik.Configuration;
using Lanlavik.Deployment;
using Lanlavik.Diagnostics;
using Lanlavik.Diagnostics.Tracing;
using Lanlavik.Exceptions;
using Lanlavik.IO;
using Lanlavik.Platform;
using Lanlavik.Runtime;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Themes;

namespace Lanlavik.Windows
{
    public class ApplicationBase : Application, IDisposable
    {
        internal delegate void DispatcherUnhandledExceptionHandler(
            object source,
            DispatcherUnhandledExceptionEventArgs e
        );

        private delegate void Activate();

        /// <summary>
        /// Raised only through TriggerDispatcherUnhandledExceptionLaunched, which does nothing when
        /// no handler is attached.
        /// </summary>
        internal event DispatcherUnhandledExceptionHandler DispatcherUnhandledExceptionLaunched;

        protected void TriggerDispatcherUnhandledExceptionLaunched(DispatcherUnhandledExceptionEventArgs e)
        {
            if (this.DispatcherUnhandledExceptionLaunched != null)
                this.DispatcherUnhandledExceptionLaunched(this, e);
        }

        private static bool _nativeTerminateStarted;
        /// <summary>
        /// Static flag that is only stored and returned here; no shown member of this class reads
        /// it.
        /// </summary>
        public static bool NativeTerminateStarted { 
            get
            {
                return _nativeTerminateStarted;
            }
            set
            {
                _nativeTerminateStarted = value;
            }
        }

        public void InitializeComponentBase()
        {
            // Set only on the non-silent path of InternalMainBase, before Run, so the dispatcher
            // loads this relative XAML page as the first window.
            this.StartupUri = new Uri("Main.xaml", UriKind.Relative);
        }

        #region Exceptions
        /// <summary>
        /// Specific Binding exception qualifier
        /// </summary>
        public ExceptionQualifier ExceptionQualifierBinding
        {
            get
            {
                return BindingHelper.ExceptionQualifier;
            }
        }

        /// <summary>
        /// Main exceptions qualifier
        /// </summary>
        public ExceptionQualifier ExceptionQualifierMain
        {
            get
            {
                return ExceptionHelper.ExceptionQualifier;
            }
        }

        /// <summary>
        /// Defaults to true. This class only stores the value.
        /// </summary>
        private bool _quitOnException = true;
        /// <summary>
        /// Determine if the application stop or not in case of unhandled exception
        /// </summary>
        public bool QuitOnException
        {
            set
            {
                _quitOnException = value;
            }
            get
            {
                return _quitOnException;
            }
        }
        #endregion

        public virtual bool IsVisualApplication
        {
            // Reads the "novisual" command-line flag on each access, with a default of false. The
            // constructor uses it to skip theme setup.
            get { return !CommandLineHelper.GetBooleanFlag("novisual", false); } 
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        protected static void InternalMainBase<TApplication>()
            where TApplication : ApplicationBase, new()
        {
            // Constructing the application runs the whole constructor chain (tracing,
            // single-instance check, themes) before BeforeWindowInitialize is asked about silent
            // mode.
            TApplication app = new TApplication();
            bool silentMode = false;

            app.BeforeWindowInitialize(out silentMode);
            if (!silentMode)
            {
                app.InitializeComponentBase();
                app.Run();
            }
            else
            {
                // In silent mode the dispatcher never runs and no window is created. The exit code
                // is whatever Environment.ExitCode holds at this point.
                app.Shutdown(Environment.ExitCode);
            }
        }

        protected virtual void BeforeWindowInitialize(out bool silentMode)
        {
            // By default the application is never silent.
            silentMode = false;
        }

        #region Qualify Exceptions

        /// <summary>
        /// Called from the base constructor after tracing is set up, so an override runs before the
        /// derived constructor body.
        /// </summary>
        protected virtual void QualifyExceptions()
        {
            // do nothing
        }
        #endregion

        /// <summary>
        /// Is Remoting 
        /// </summary>
        public static bool IsRemoting
        {
            get
            {
                return _isRemoting;
            }
            internal set
            {
                _isRemoting = value;
            }
        }

        /// <summary>
        /// The Identification Kind
        /// </summary>
        public static IdentificationKind IdentificationKind
        {
            get
            {
                return _identificationKind;
            }
            internal set
            {
                _identificationKind = value;
            }
        }

        /// <summary>
        /// Static ctor
        /// </summary>
        static ApplicationBase()
        {
            //Enable tooltips on disabled controls
            ToolTipService.ShowOnDisabledProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

            //Default tooltip display duration : 20 sec
            ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(20000, FrameworkPropertyMetadataOptions.Inherits));

            // Debug mode is on if any source enables it: the -Debug flag, the registry setting, or
            // IW_DEBUG_MODE equal to "True" in any letter case. No source can turn it back off.
            _isDebugMode = CommandLineHelper.GetBooleanFlag("Debug", false) || DebugSetting.IsActiveDebugModeRegistry;
            string env = Environment.GetEnvironmentVariable("IW_DEBUG_MODE");
            // The user-level variable is read only when the process-level one is absent. Example:
            // process value "false" with user value "true" leaves debug mode as set on the line
            // above.
            if (env == null)
            {
                env = Environment.GetEnvironmentVariable("IW_DEBUG_MODE", EnvironmentVariableTarget.User);
            }
            if (env != null)
            {
                if (env.Equals(Boolean.TrueString, StringComparison.OrdinalIgnoreCase))
                {
                    _isDebugMode = true;
                }
            }
            // Computed once here. Like _isDebugMode, it is readonly afterwards, so later
            // command-line or environment changes have no effect.
            _isDebugDevMode = CommandLineHelper.IsDebugDevMode();

            // Enable safer security protocols, use maximum protocol
            ServicePointManager.SecurityProtocol = (ServicePointManager.SecurityProtocol |
                                                            SecurityProtocolType.Tls11 |
                                                            SecurityProtocolType.Tls12) &
                                                            ~SecurityProtocolType.Ssl3;
        }

        #region Native memory allocation management

        /// <summary>
        /// A flags enum, so several areas can be requested together. DocumentViewer is the only
        /// area defined.
        /// </summary>
        [Flags]
        public enum ReservedAreas
        {
            None = 0,
            DocumentViewer = 1
        }

        internal void InternalReserveMemory()
        {
            // The virtual ReserveMemory decides which areas to take. The document viewer area is
            // 125000 KB.
            ReservedAreas areas = ReserveMemory();
            if (areas.HasFlag(ReservedAreas.DocumentViewer))
            {
                ReserveAnArea(ReservedAreas.DocumentViewer, 125000u);
            }
        }

        private void ReserveAnArea(ReservedAreas kind, uint sizeToReserve)
        {
            // The size in KB is multiplied as ulong: 125000 × 1024 = 128,000,000 bytes. Reserve
            // with TopDown sets aside address space near the top without committing pages. A zero
            // return records nothing, so a later free of that area does nothing.
            UIntPtr size = new UIntPtr(sizeToReserve * 1024UL);
            IntPtr lpBuffer = UnsafeNativeMethods.VirtualAlloc(IntPtr.Zero, size, UnsafeNativeMethods.AllocationType.Reserve | UnsafeNativeMethods.AllocationType.TopDown, UnsafeNativeMethods.MemoryProtection.ReadOnly);
            if (lpBuffer != IntPtr.Zero)
            {
                // An area has to be freed before it is reserved again, because Dictionary.Add
                // throws on a key already present.
                this.reservedAreas.Add(kind, lpBuffer);
            }
        }

        internal void FreeReservedMemory(ReservedAreas areasToFree)
        {
            if (areasToFree.HasFlag(ReservedAreas.DocumentViewer))
            {
                InternalFreeReservedMemory(ReservedAreas.DocumentViewer);
            }
        }

        private void InternalFreeReservedMemory(ReservedAreas areaToFree)
        {
            if (this.reservedAreas.ContainsKey(areaToFree))
            {
                // With FreeType.Release, Win32 requires a size of zero and releases the whole
                // reservation made by the matching VirtualAlloc. Removing the entry turns a second
                // free into a no-op.
                UnsafeNativeMethods.VirtualFree(this.reservedAreas[areaToFree], UIntPtr.Zero, UnsafeNativeMethods.FreeType.Release);
                this.reservedAreas.Remove(areaToFree);
            }
        }

        public virtual ReservedAreas ReserveMemory()
        {
            // By default nothing is reserved.
            return ReservedAreas.None;
        }

        /// <summary>
        /// Holds reserved memory areas
        /// </summary>
        private Dictionary<ReservedAreas, IntPtr> reservedAreas = new Dictionary<ReservedAreas, IntPtr>();

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ApplicationBase()
            : base()
        {
            // The order matters. The configuration hook comes first. Trace setup then reads
            // SetupParameters.Default and can throw from the constructor. Exception qualification
            // follows, then the single-instance check, which may end the process before any
            // resources or themes are registered.
            _disposed = false;
            InitializeFileConfigurationContext();
            InitializeApplicationTrace();
            QualifyExceptions();
            CheckMultiProcess();
            // Resource and theme assemblies must be registered before ThemeHelper.Load loads the
            // theme below.
            DoRegister();
            if (IsVisualApplication)
            {
                // ThemeMode and DefaultTheme are virtual, so the derived class's overrides are
                // read during base construction. A null DefaultTheme leaves ThemeHelper's own
                // default in place.
                ThemeHelper.ThemeMode = this.ThemeMode;
                if (this.DefaultTheme.HasValue)
                {
                    ThemeHelper.DefaultTheme = this.DefaultTheme.Value;
                }
                // The theme's resources (the controls' default styles among them) are in the application's from the start.
                ThemeHelper.Load(ThemeHelper.Theme);
            }

            // A class handler fires for the Loaded event of every Window in the application,
            // including windows created later. It applies the render mode and, in debug mode, adds
            // the garbage-collection key binding.
            EventManager.RegisterClassHandler(typeof(Window), FrameworkElement.LoadedEvent, new RoutedEventHandler(window_LoadEvent));

            UIManager.DefaultPresenter = new UIBasicPresenter();

            DisplayDataModesAvailablesBase.Initialize();

            ValidationManager.Initialize();

            MenuHelper.Initialize();
        }

        protected virtual void InitializeFileConfigurationContext()
        {
            // do nothing
        }

        private void InitializeApplicationTrace()
        {
            // Trace calls back into this instance to build a fresh context for each entry it
            // writes.
            Trace.Instance.GetCurrentTraceContextFunction = GetCurrentApplicationTraceContext;

            TraceLevel? commandLineTraceLevel = TraceLevelHelper.GetCommandLineTraceLevelValue();
            // A trace level given on the command line replaces whatever level Trace had before.
            if (commandLineTraceLevel.HasValue)
            {
                Trace.CurrentTraceLevel = commandLineTraceLevel.Value;
            }

            // Without setup parameters, only the text log is initialized
            if (SetupParameters.Default == null || SetupParameters.Default.Client == null)
            {
                // Only the bare file name is passed, with application information and rolling logs
                // turned off.
                Trace.InitializePlainTextLogNotifications("ErrLog.bellatro", null, false, false);
            }
            else
            {
                // Settings left unset in the Client section count as false.
                bool enableApplicationInformationsForTextLog = SetupParameters.Default.Client.EnableApplicationInformationsForTextLog ?? false;
                bool enableRollingLog = SetupParameters.Default.Client.EnableRollingLog ?? false;
                var paramsDirectoryPath = SetupParameters.Default.Client.ApplicationParamsDirectoryPath;
                // When setup parameters exist, a missing params directory is fatal: the exception
                // escapes the constructor and the application is never built.
                if (paramsDirectoryPath == null)
                {
                    throw new SetupParameterConfigNotFoundException("The configuration file Parameter.Setup.config is missing or it does not contain the parameter key ApplicationParamsDirectoryPath in the Client section");
                }
                string textLogFullFilePath = Path.Combine(paramsDirectoryPath, "ErrLog.bellatro");
                
                Trace.InitializePlainTextLogNotifications(textLogFullFilePath, null, enableApplicationInformationsForTextLog, enableRollingLog);
                // The telemetry hook runs only on this branch, that is, only when setup parameters
                // with a Client section are present.
                InitializeAppInsightsLogNotifications();
            }
        }

        protected virtual void InitializeAppInsightsLogNotifications()
        {
            // do nothing
        }

        private TraceContext GetCurrentApplicationTraceContext()
        {
            // The context is built as follows: common fields first, then project-specific extended
            // properties filled in by the override, then the project text from
            // ExceptionLogInformation.
            TraceContext applicationInformations = this.CommonApplicationInformationsForLog;
            // Get the custom properties informations defined in the project
            GetProjectInformationsForLog(applicationInformations.ExtendedProperties);
            applicationInformations.SpecificApplicationInformationsForLog = this.ProjectInformationsForLog;
            return applicationInformations;
        }

        public virtual string ExceptionLogInformation
        {
            get
            {
                return string.Empty;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        string ProjectInformationsForLog
        {
            get
            {
                string result = string.Empty;
                try
                {
                    // Any exception from the overridden property is caught, so building log
                    // context never fails. Exception details are added only at Debug trace level.
                    if (!string.IsNullOrEmpty(this.ExceptionLogInformation))
                    {
                        result = this.ExceptionLogInformation;
                    }
                }
                catch (Exception ex)
                {
                    result = string.Format(CultureInfo.CurrentCulture, "Erreur lors de la récupération des informations sur le contexte applicatif renseignées côté projet");
                    if (Trace.CurrentTraceLevel == TraceLevel.Debug)
                    {
                        result += string.Format(CultureInfo.CurrentCulture, " ({0}) :\r\n{1}", ex.Message, ex.StackTrace);
                    }
                }

                return result;
            }
        }

        protected virtual void GetProjectInformationsForLog(IDictionary<string, string> extendedInformations)
        {
            // do nothing
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        protected virtual TraceContext CommonApplicationInformationsForLog
        {
            get
            {
                // Each field is gathered in its own try block so one failure does not lose the
                // others. A failing field holds a fixed French message, followed by the exception
                // message and stack trace when the trace level is Debug.
                TraceContext commonApplicationInformation = new TraceContext();

                try
                {
                    commonApplicationInformation.OSVersion = OSHelper.OSVersion;
                }
                catch (Exception ex)
                {
                    commonApplicationInformation.OSVersion = string.Format(CultureInfo.CurrentCulture, "Erreur lors de la récupération du numéro de version de l'OS");
                    if (Trace.CurrentTraceLevel == TraceLevel.Debug)
                    {
                        commonApplicationInformation.OSVersion += string.Format(CultureInfo.CurrentCulture, " ({0}) :\r\n{1}", ex.Message, ex.StackTrace);
                    }
                }
                
                try
                {
                    commonApplicationInformation.ServiceProviderInstanceConfigurationName = ServiceProvider.Instance.CurrentClientConfiguration;
                    commonApplicationInformation.ServiceProviderInstanceConfigurationType = string.Format(CultureInfo.CurrentCulture, " ({0})", ServiceProvider.Instance.CurrentConfigurationType);
                }
                catch (InitializeServiceProviderException ex)
                {
                    commonApplicationInformation.ServiceProviderInstanceConfigurationName = "Erreur lors de la récupération de la configuration du ServiceProvider de l'application";
                    if (Trace.CurrentTraceLevel == TraceLevel.Debug)
                    {
                        commonApplicationInformation.ServiceProviderInstanceConfigurationType = string.Format(CultureInfo.CurrentCulture, " ({0}) :\r\n{1}", ex.Message, ex.StackTrace);
                    }
                    else
                    {
                        commonApplicationInformation.ServiceProviderInstanceConfigurationType = string.Empty;
                    }
                }

                try
                {
                    // CurrentForm stays unset when there is no UI manager or no current form.
                    if (UIManager.Instance != null
                    && UIManager.Instance.CurrentForm != null)
                    {
                        commonApplicationInformation.CurrentForm = UIManager.Instance.CurrentForm.GetType().FullName;
                    }
                }
                catch (Exception ex)
                {
                    commonApplicationInformation.CurrentForm = string.Format(CultureInfo.CurrentCulture, "Erreur lors de la récupération du nom de la fenêtre courante");
                    if (Trace.CurrentTraceLevel == TraceLevel.Debug)
                    {
                        commonApplicationInformation.CurrentForm += string.Format(CultureInfo.CurrentCulture, " ({0}) :\r\n{1}", ex.Message, ex.StackTrace);
                    }
                }

                return commonApplicationInformation;
            }
        }

        /// <summary>
        /// On Loaded
        /// </summary>
        public virtual void OnLoaded()
        {
        }

        /// <summary>
        /// On Closed
        /// </summary>
        public virtual void OnClosed()
        {
        }

        #region RenderOption management

        private void window_LoadEvent(object sender, RoutedEventArgs e)
        {
            Visual visual = e.OriginalSource as Visual;
            if (visual != null)
            {
                // Applies the application's current RenderMode, which is computed lazily on first
                // use, to the visual that raised Loaded.
                RenderOptionsHelper.ModifyRenderMode(visual, this.RenderMode);
            }

            // Debug mode setup
            if (IsDebugMode)
            {
                // In debug mode, every Window Loaded event adds a key binding to whichever window
                // is active at that moment.
                SetupGarbageCollectorKeyBinding();
            }
        }

        /// <summary>
        /// adding gc key binding in debug mode
        /// </summary>
        private void SetupGarbageCollectorKeyBinding()
        {
            // SingleOrDefault throws if more than one window reports IsActive. When no window is
            // active, no binding is added.
            Window foregroundWindow = Application.Current.Windows.Cast<Window>().SingleOrDefault(x => x.IsActive);
            if (foregroundWindow != null)
            {
                // The gesture is Ctrl+Alt+Shift+G. It runs OnGarbageCommandExecute through the
                // shared GarbageCommand.
                KeyGesture garbageKeyGesture = new KeyGesture(Key.G, ModifierKeys.Control | ModifierKeys.Alt | ModifierKeys.Shift, "Garbage collection");
                KeyBinding garbageKeyBinding = new KeyBinding(this.GarbageCommand, garbageKeyGesture);
                foregroundWindow.InputBindings.Add(garbageKeyBinding);
            }
        }

        private DelegateCommand GarbageCommand
        {
            get
            {
                // Created on first use and reused for every binding.
                if (_garbageCommand == null)
                {
                    _garbageCommand = new DelegateCommand(this.OnGarbageCommandExecute);
                }
                return _garbageCommand;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.GC.Collect")]
        public void OnGarbageCommandExecute(object parameter)
        {
            // gc call : do not remove
            GC.Collect();
            // Collect, wait for finalizers, then collect again. Objects that stayed alive only
            // until their finalizers ran are reclaimed by the second pass.
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        public ApplicationRenderMode RenderMode
        {
            get
            {
                // The first read takes the value from the virtual GetDefaultRenderMode and caches
                // it behind _renderModeInitialized.
                if (!this._renderModeInitialized)
                {
                    this._renderMode = this.GetDefaultRenderMode();
                    this._renderModeInitialized = true;
                }

                return this._renderMode;
            }
            set
            {
                // Applied immediately to MainWindow only. Other windows receive a render mode when
                // they raise Loaded.
                this._renderMode = value;
                Visual visual = this.MainWindow;
                if (visual != null)
                {
                    RenderOptionsHelper.ModifyRenderMode(visual, this._renderMode);
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        protected virtual ApplicationRenderMode GetDefaultRenderMode()
        {
            return ApplicationRenderMode.Default;
        }
        #endregion

        /// <summary>
        /// Close the application
        /// </summary>
        public virtual void Close()
        {
            // MainWindow must be set, or this call throws.
            this.MainWindow.Close();
        }

        protected virtual void Start()
        {
        }

        private DelegateCommand _garbageCommand;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected bool _initialized = false;

        private ApplicationRenderMode _renderMode;
        private bool _renderModeInitialized;
        private bool _disposed;

        protected virtual void DoRegister()
        {
            // Each resource assembly is registered under its name together with a namespace. This
            // runs from the constructor before the theme is loaded.
            FrameworkResources.Instance.RegisterAssembly("IW.Res.Unlocalized.Dll", "Lanlavik.Res.Unlocalized");
            FrameworkResources.Instance.RegisterAssembly("IW.Res.Localized.Dll", "Lanlavik.Res.Localized");
            ThemeHelper.RegisterAssembly("IW.Windows.Themes");
            ThemeHelper.RegisterAssembly("IW.Windows.Telerik.Themes");
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadFrom")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public virtual void Initialize()
        {
            _initialized = true;
        }

        public static ApplicationBase Current
        {
            get
            {
                // Null when no application exists or when the current application does not derive
                // from ApplicationBase.
                return Application.Current as ApplicationBase;
            }
        }

        public static bool IsUseAutomationPeer
        {
            get
            {
                // Returns false when there is no current application or when its main window does
                // not implement IMainWindowApplication.
                if (Current != null)
                {
                    var mainWindowApplication = Current.MainWindow as IMainWindowApplication;
                    if (mainWindowApplication != null)
                    {
                        return mainWindowApplication.IsUseAutomationPeer;
                    }
                }
                return false;
            }
        }

        public Version ApplicationVersion
        {
            get
            {
                // Version of the process's entry assembly. ToolsVersion, by contrast, reports the
                // version of the assembly holding this class.
                return Assembly.GetEntryAssembly().GetName().Version;
            }
        }

        public virtual string ApplicationProductName
        {
            get 
            {
                return string.Empty; 
            }
        }

        public virtual string SetupCulture
        {
            get
            {
                return CultureInfo.CurrentCulture.ToString();
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]    
        public Version ToolsVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        /// <summary>
        /// Retourne le chemin de l'exécutable du client Windows LanlaVik
        /// </summary>
        public string ApplicationPath
        {
            get
            {
                // The first command-line element is the executable path. Its directory is
                // returned, or an empty string when that element is empty.
                string[] arrCmdLine = Environment.GetCommandLineArgs();
                if (arrCmdLine[0] != String.Empty) // 1st arg is path to .exe
                    return Path.GetDirectoryName(arrCmdLine[0]);
                else // No directory specified in .exe path
                    return "";
            }
        }

        /// <summary>
        /// Retourne le chemin du répertoire de l'application LanlaVik
        /// </summary>
        public string ProgramPath
        {
            get
            {
                // The parent of the executable's folder. Example: an executable at
                // \Root\bin\App.exe gives ApplicationPath \Root\bin and ProgramPath \Root.
                return Path.GetDirectoryName(this.ApplicationPath);
            }
        }

        /// <summary>
        /// Retourne le chemin du Répertoire temporaire associé à l'utilisateur
        /// </summary>
        public string TempPath
        {
            get
            {
                return Path.GetTempPath();
            }
        }

        /// <summary>
        /// Retourne le chemin du Répertoire des paramètres de l'application LanlaVik
        /// </summary>
        public string ParamsPath
        {
            get
            {
                string paramsPath = string.Empty;
                string settingParamsPath = SetupParameters.Default.Client.ApplicationParamsDirectoryPath;
                // A rooted setting is used as it is. A relative, non-empty setting is combined
                // with the current assembly path. A null or empty setting gives an empty string.
                if (Path.IsPathRooted(settingParamsPath))
                {
                    paramsPath = settingParamsPath;
                }
                else if (!string.IsNullOrEmpty(settingParamsPath))
                {
                    paramsPath = Path.Combine(PathUtils.GetCurrentAssemblyPath(), settingParamsPath);
                }

                return paramsPath;
            }
        }

        public static bool IsRemoteSession
        {
            get
            {
                return SystemParameters.IsRemoteSession;
            }
        }

        public SplashScreen WelcomeScreen 
        {
            get;
            set;
        }

        /// <summary>
        /// Multiple process started with the same session is not allowed if property return false
        /// </summary>
        public virtual bool MultiProcess 
        {
            get 
            {
                return true;
            }
        }

        /// <summary>
        /// The debug mode is activated by the registry debug setting, by running the application with -Debug
        /// or by setting the environment variable IW_DEBUG_MODE to true
        /// </summary>
        public bool IsDebugMode
        {
            get
            {
                return _isDebugMode;
            }
        }

        /// <summary>
        /// Activer le mode IsDebugDevMode si vous effectuez des co-développements avec Lanlavik sur votre produit 
        /// Les informations de développement seront affichées avec un fond de couleur 
        /// 
        /// mode : [Server Version] base de données ou monitor 
        /// </summary>
        public bool IsDebugDevMode
        {
            get
            {
                return _isDebugDevMode;
            }
        }

        public virtual string ProcessUniqueId
        {
            get
            {
                // Takes the InternalName from the module's file version information. It falls back
                // to the module name when that is empty or cannot be read.
                string result = "";
                try
                {
                    System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(this.GetType().Module.FullyQualifiedName);
                    if (versionInfo != null)
                    {
                        result = versionInfo.InternalName;
                    }
                }
                catch (Exception)
                {
                }

                if (string.IsNullOrEmpty(result))
                {
                    result = this.GetType().Module.Name;
                }

                return result;
            }
        }

        protected virtual void CheckMultiProcess()
        {
            // Single-instance enforcement applies only when MultiProcess is overridden to false.
            if (this.MultiProcess)
            {
                return;
            }


            // Try to open existing event.
            EventWaitHandle eventWaitHandle = null;
            // The "Local\" prefix scopes the named event to the current session, so instances in
            // other sessions do not collide.
            string syncModuleName = "Local\\" + this.ProcessUniqueId;
            bool createdNew = false;
            using (eventWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset, syncModuleName, out createdNew))
            {
                if (createdNew)
                {
                    // The event did not previously exist.
                    ThreadPool.RegisterWaitForSingleObject(eventWaitHandle, new WaitOrTimerCallback(ApplicationBase.WaitHandleCallback), this, Timeout.Infinite, false);
                }
                else
                {
                    // The event existed already.
                    // This process is a duplicate instance.
                    // Signal the event and exit the process.
                    eventWaitHandle.Set();
                    // Invoke at Background priority blocks until the dispatcher reaches that
                    // priority, so queued higher-priority work runs before the process exits with
                    // code 0.
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, (System.Action)delegate { });
                    Environment.Exit(0);
                }
            }
        }

        private static void WaitHandleCallback(object state, bool timedOut)
        {
            Application application = (Application)state;
            // The callback runs on a thread-pool thread, so window activation is marshalled to the
            // UI dispatcher at ApplicationIdle priority.
            application.Dispatcher.BeginInvoke((Activate)delegate
            {
                ActivateTopWindowHelper.ActivateTopWindow(application.MainWindow);
            }, DispatcherPriority.ApplicationIdle, null);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate")]
        private static readonly bool _isDebugMode;
        private static readonly bool _isDebugDevMode;
        private static bool _isRemoting = false;
        private static IdentificationKind _identificationKind;

        #region Events
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        internal void OnStartupInternal()
        {
            InitializerManager.Initialize();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // base.OnStartup raises the Startup event before InitializerManager runs.
            base.OnStartup(e);
            this.OnStartupInternal();
        }
        #endregion

        private DateTime? _releaseDate = null;
        public DateTime ReleaseDate
        {
            get
            {
                // The parse happens once and the result is cached. Until it succeeds, every read
                // retries the parse and throws.
                if (!this._releaseDate.HasValue)
                {
                    string productVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion;
                    char[] separator = new char[] { '(', ')' };
                    // A product version of the form "x.y.z.w (dd/MM/yyyy HH:mm:ss)" splits into
                    // three parts: the version, the date text and the empty text after ')'. Any
                    // other number of parts leaves the date unset. ParseExact throws
                    // FormatException when the middle part does not match the format.
                    string[] productVersionInfo = productVersion.Split(separator);
                    if (productVersionInfo.Length == 3)
                    {
                        var releaseDateInProductVersion = productVersionInfo[1];
                        if (!string.IsNullOrEmpty(releaseDateInProductVersion))
                        {
                            this._releaseDate = DateTime.ParseExact(productVersionInfo[1], "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                        }
                    }

                    if (!this._releaseDate.HasValue)
                    {
                        throw new NotSupportedException("Vous devez définir l'attribut AssemblyInformationalVersion sur l'exe principale de votre application avec le format format 'Major.Minor.Release.Build (JJ/MM/AAAA HH:mm:nn)'.");
                    }
                }
                return this._releaseDate.Value;
            }
        }

        public virtual Version ActivationMinVersion
        {
            get
            {
                // Throws unless a derived class overrides it.
                throw new NotSupportedException("Vous devez définir une version minimum d'activation (ActivationMinVersion) au niveau de votre objet Application");
            }
        }

        public virtual void BeforeFirstInteropCall()
        {
            // do nothing
        }

        protected virtual void DisposeManagedResources()
        {
            // no Manages ressource to free at this stage
        }

        protected virtual void DisposeUnmanagedResources()
        {
            FlushAppInsightsData();
        }

        internal static void FlushAppInsightsData()
        {
            if (Lanlavik.Diagnostics.Trace.Instance.AppInsightsTraceListener != null)
            {
                Lanlavik.Diagnostics.Trace.Instance.AppInsightsTraceListener.Flush();
            }
        }

        /// <summary>
        /// Dispose this instance
        /// </summary>
        /// <param name="disposing">true, free unmanaged and managed ressources, otherwise false</param>
        protected virtual void Dispose(bool disposing)
        {
            // disposing is true only from Dispose() and false from the finalizer. Managed cleanup
            // runs only on the first path, while the telemetry flush runs on both. The flag makes
            // any later call do nothing.
            if (!this._disposed)
            {
                if (disposing)
                {
                    this.DisposeManagedResources();
                }

                this.DisposeUnmanagedResources();
            }

            this._disposed = true;
        }

        ~ApplicationBase()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Called to dispose this instance
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);

            // Stops the finalizer from running Dispose(false) and flushing a second time.
            GC.SuppressFinalize(this);
        }

        internal virtual void CallNextSwapperModeCommand()
        {
        }
        internal virtual void SwapSelectorCommandExecute(Selector currentSelector)
        {
        }

        protected internal virtual void LoadTheme(ThemeIds oldTheme, ThemeIds newTheme)
        {
            // do nothing by default	
        }

        public virtual ThemeMode ThemeMode
        {
            // Multiple by default. The constructor hands this value to ThemeHelper.
            get { return ThemeMode.Multiple; }
        }

        public virtual Nullable<ThemeIds> DefaultTheme
        {
            get { return null; }
        }

        #region Internal

        internal virtual string ApplicationTargetedCountry
        {
            get
            {
                // Defaults to "fr" unless overridden.
                return "fr";
            }
        }
        #endregion
    }
}
