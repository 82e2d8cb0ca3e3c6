using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.About;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Progiciel.Windows.About;
using Lanlavik.Progiciel.Windows.Configuration;
using Lanlavik.Progiciel.Windows.Controls;
using Lanlavik.Progiciel.Windows.Deployment;
using Lanlavik.Progiciel.Windows.Host;
using Lanlavik.Progiciel.Windows.Startup;
using Lanlavik.Progiciel.Windows.Task;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.Windows;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;

namespace Lanlavik.Progiciel.Windows
{
    /// <summary>
    /// Application class of the IP clients (Porc, IM): the main window with its
    /// <see cref="ApplicationControl"/>, the application description sent to the services and the
    /// information read from the application's master file.
    /// </summary>
    public abstract class Application : ApplicationBase
    {
        private ApplicationDescription _applicationInfo;
        private NativeMasterInformations _masterInformations;

        /// <summary>
        /// The running IP application, or null when the running application is not one.
        /// </summary>
        public static new Application Current
        {
            get { return System.Windows.Application.Current as Application; }
        }

        /// <summary>
        /// Radical of the application (its code in the licences and the domains).
        /// </summary>
        public abstract RadicalApplication RadicalApplication { get; }

        /// <summary>
        /// Product code of the application.
        /// </summary>
        public abstract int ProductCode { get; }

        /// <summary>
        /// Type of the main menu, null when the application has none.
        /// </summary>
        public virtual Type GetMainMenuType()
        {
            return null;
        }

        /// <summary>
        /// Type of the settings menu, null when the application has none.
        /// </summary>
        public virtual Type GetSettingsMenuType()
        {
            return null;
        }

        /// <summary>
        /// Type of the main toolbar, null when the application has none.
        /// </summary>
        public virtual Type GetToolBarType()
        {
            return null;
        }

        /// <summary>
        /// Whether the version of the setup program is checked.
        /// </summary>
        protected virtual bool IsBellatroSetupVesionCheckEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Whether a check-point database is used.
        /// </summary>
        protected virtual bool IsCheckPointDataBaseEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Resource key of the icon of the application button.
        /// </summary>
        public string ApplicationButtonIcon { get; set; }

        /// <summary>
        /// Path of the native interop library of the application; empty when it has none.
        /// </summary>
        public virtual string InteropDllPath
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Whether the layout of the main window is saved at closing.
        /// </summary>
        public virtual bool IsVisualParametersSaved
        {
            get { return true; }
        }

        /// <summary>
        /// Whether the quick access toolbar is offered.
        /// </summary>
        public virtual bool IsQuickAccessToolBarEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// The shell control shown in the main window, once the application has started.
        /// </summary>
        public ApplicationControl ApplicationControl { get; private set; }

        /// <summary>
        /// Version and release date shown in the task bar.
        /// </summary>
        public string ReleaseInformation
        {
            get { return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} ({1:d})", ApplicationVersion, ReleaseDate); }
        }

        /// <summary>
        /// Title of the main window.
        /// </summary>
        public string MainWindowTitle
        {
            get { return MainWindow != null ? MainWindow.Title : null; }
            set
            {
                if (MainWindow != null)
                {
                    MainWindow.Title = value;
                }
            }
        }

        /// <summary>
        /// Description of the application as the services know it.
        /// </summary>
        public ApplicationDescription ApplicationInfo
        {
            get
            {
                if (_applicationInfo == null)
                {
                    _applicationInfo = new ApplicationDescription(RadicalApplication.ToString(), ApplicationPath)
                    {
                        ApplicationName = ApplicationProductName,
                        Version = ApplicationVersion.ToString(),
                        SetupCulture = SetupCulture,
                    };
                }
                return _applicationInfo;
            }
        }

        /// <summary>
        /// Millesime (vintage) of the application, read from its master file.
        /// </summary>
        public int Millesime
        {
            get { return MasterInformations.Millesime; }
        }

        /// <summary>
        /// Version within the millesime, read from the master file.
        /// </summary>
        public int MillesimeVersion
        {
            get { return MasterInformations.MillesimeVersion; }
        }

        private NativeMasterInformations MasterInformations
        {
            get
            {
                // The master file lies beside the interop library and is named after the radical.
                if (_masterInformations == null)
                {
                    _masterInformations = new NativeMasterInformations(InteropDllPath, RadicalApplication);
                }
                return _masterInformations;
            }
        }

        /// <summary>
        /// Fills the information shown by the About form.
        /// </summary>
        public virtual void GetApplicationInformation(AboutInformation information)
        {
            if (information == null)
            {
                throw new ArgumentNullException("information");
            }
            information.ApplicationShortTitle = ApplicationProductName;
            information.ApplicationVersion = ApplicationVersion.ToString();
            information.ApplicationRevision = ApplicationVersion.Revision;
        }

        /// <summary>
        /// Text shown for a domain in the domain lists.
        /// </summary>
        public virtual string GetDomainTextDescription(DomainContextInformation domainContext)
        {
            if (domainContext == null)
            {
                throw new ArgumentNullException("domainContext");
            }
            return domainContext.DomainLocation != null ? domainContext.DomainLocation.Name : string.Empty;
        }

        /// <summary>
        /// Whether the login form offers the limited access (Ctrl+Return).
        /// </summary>
        public virtual bool SupportUserAccessWithLimitedAuthentication()
        {
            return false;
        }

        /// <summary>
        /// Starts the application: the client's WCF configuration and the service provider with the IP client context
        /// (domain, user, licence of the session), through which the start sequence calls the services.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            string configFilePrefix = Lanlavik.Configuration.SetupParameters.Default.Client.RadicalApplication;
            if (string.IsNullOrEmpty(configFilePrefix))
            {
                configFilePrefix = Lanlavik.Configuration.SetupParameters.Default.Service.ConfigFilePrefix;
            }
            ConfigDeployment.DeployClientConfiguration(configFilePrefix);
            ServiceProvider.Initialize(new ServiceParameters(Side.Client) { LibrariesWithoutContracts = new System.Collections.ObjectModel.Collection<string>() });
            ServiceProvider.CreateSingletonInstance(new ClientContext());
        }

        /// <summary>
        /// Starts the application: its own start, the user's session (login and licence check), then the main window
        /// with the shell control. Without a session the application stops.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The start's dialogs (login, domain creation, farm selection) are windows of their own: closing the last of
            // them would end the application before its main window is built, as RemotingApplicationBase avoids.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;
            Start();
            if (!OpenSession() || !SessionOpened())
            {
                Shutdown();
                return;
            }

            ApplicationControlHost host = new ApplicationControlHost();
            MainWindow = host;
            host.Closing += MainWindow_Closing;
            // Alt+F1 and the About action of the help button show the About form.
            host.CommandBindings.Add(new CommandBinding(RoutedCommands.AboutCommand, (sender, args) => new AboutForm().ShowDialog()));
            // The application's menus and toolbar (the types it gives) are the sources of the shell control.
            if (GetMainMenuType() != null)
            {
                UIManager.Instance.MenuSource = (Lanlavik.Windows.Input.Action)Activator.CreateInstance(GetMainMenuType());
            }
            if (GetSettingsMenuType() != null)
            {
                UIManager.Instance.SettingsSource = (Lanlavik.Windows.Input.Action)Activator.CreateInstance(GetSettingsMenuType());
            }
            if (GetToolBarType() != null)
            {
                UIManager.Instance.ToolBarSource = (Lanlavik.Windows.Input.ToolBarRootAction)Activator.CreateInstance(GetToolBarType());
            }
            ApplicationControl = new ApplicationControl();
            host.Content = ApplicationControl;
            // From now on the application ends with its main window.
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            host.Show();
            OnLoaded();
            Started();
        }

        /// <summary>
        /// The start sequence of the session (010's <see cref="Lanlavik.Progiciel.Startup.StartupManager"/>): server
        /// configuration, domain creation or restoration, update check, login and licence check.
        /// </summary>
        public StartupManager StartupManager { get; private set; }

        /// <summary>
        /// Builds the start sequence with the application's providers: the domains and database providers and the
        /// licence check of 010, the login, domain initialisation, licence input, backup and deployment of the client.
        /// </summary>
        protected virtual StartupManager CreateStartupManager()
        {
            return new StartupManager(MockServicesLocationProvider.Description, DomainsProvider.Description, LicenceProvider.Description,
                UIDeploymentProvider.Description, UIBackupProvider.Description, UIInitializationInputProvider.Description,
                UIAuthenticationInputProvider.Description, ApplicationInfoProvider.Description, DataBaseProvider.Description,
                UILicenceInputProvider.Description, IsDebugMode);
        }

        /// <summary>
        /// Opens the user's session through the <see cref="StartupManager"/>: authentication, domain and licence
        /// check. False when the sequence was cancelled or refused.
        /// </summary>
        private bool OpenSession()
        {
            StartupManager = CreateStartupManager();
            BusinessResult startupBr;
            UserDirectoryInfo userDirectoryInfo;
            StartedResult result = StartupManager.Startup(out startupBr, out userDirectoryInfo, ForcingMode.None);
            if (startupBr != null && startupBr.HasViolations())
            {
                UIBusinessResultHelper.ShowViolations(startupBr, false);
            }
            return result == StartedResult.Ok || result == StartedResult.ApplicationAlreadyInitialized;
        }

        /// <summary>
        /// Called once the session is open, before the main window is shown; false stops the application.
        /// </summary>
        protected virtual bool SessionOpened()
        {
            return true;
        }

        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            // A refused closing keeps the application open.
            if (!Closing())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Called once the main window is shown.
        /// </summary>
        public virtual void Started()
        {
        }

        /// <summary>
        /// Closes the session: every open form is closed. False when a form refused to close.
        /// </summary>
        public virtual bool LogOff()
        {
            return UIManager.CloseAll();
        }

        /// <summary>
        /// Called when the main window is closing; false keeps it open.
        /// </summary>
        protected virtual bool Closing()
        {
            return UIManager.CloseAll();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _masterInformations != null)
            {
                _masterInformations.Dispose();
                _masterInformations = null;
            }
            base.Dispose(disposing);
        }
    }
}
