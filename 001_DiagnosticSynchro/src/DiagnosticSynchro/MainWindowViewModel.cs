/*
 * Backs the diagnostic window. Load reads DiagnosticSynchroConfig.xml and the files it points to.
 * From them it fills the folder, log, ping and HTTP lists, plus the service name, version, port
 * and addresses that the checks need. Each of the three test methods clears and refills its own
 * CheckControlViewModel collection from ChecksManager calls, stops at the first exception and
 * names the failing step. The nested command classes call back into this view model and re-raise
 * CanExecuteChanged when it or LogFiles changes. ServiceProcess is the shared state that switches
 * between running the service executable directly and running the installed Windows service. Load
 * has to run before the commands are used, since they read only what it sets.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using DiagnosticSynchro.Entities;
using DiagnosticSynchro.Managers;
using Microsoft.Win32;
using Ionic.Zip;
using System.Net.NetworkInformation;
using DiagnosticSynchro.Properties;

namespace DiagnosticSynchro
{
    public class MainWindowViewModel : Tools.ViewModelBase
    {
        #region Members

        /// <summary>
        /// Shown in MainTitle, where it fills the DiagnosticSynchroUtility resource format string.
        /// </summary>
        private const string _utilityVersionNumber = "V1.03";

        private List<string> _foldersToCheck;

        private ObservableCollection<string> _logFiles;

        /// <summary>
        /// Nullable so that three states exist: Load sets it to null, and PingIPAddress later sets
        /// true or false from the ping result.
        /// </summary>
        private bool? _isPinged = false;

        /// <summary>
        /// Uses the same three states as _isPinged: null after Load, then true or false from
        /// ZipLogFiles.
        /// </summary>
        private bool? _isZipped = false;

        private List<string> _addressesToPing;

        private List<string> _httpAddresses;

        /// <summary>
        /// Process started by RunVisualServiceMode; while it is non-null the visual mode command is
        /// disabled and the no-visual mode command is enabled.
        /// </summary>
        private Process _serviceProcess;

        private string _applicationVersion;

        private ObservableCollection<CheckControlViewModel> _checkControlViewModelsGeneral;

        private ObservableCollection<CheckControlViewModel> _checkControlViewModelsLocal;

        private ObservableCollection<CheckControlViewModel> _checkControlViewModelsFAH;

        private string _iPAddress;

        private string _domainId;

        private string _dataSetLabel;

        private string _clientId;

        /// <summary>
        /// Culture passed to ChecksManager.CheckIsContextSupported in RunFAHTest unless Language is
        /// changed.
        /// </summary>
        private string _language = "fr-FR";

        private bool _isFAHEnabled;

        private Tools.RelayCommand _runTestGeneralCommand;

        private Tools.RelayCommand _runTestLocalCommand;

        private Tools.RelayCommand _runTestFAHCommand;

        private PingCommand _pingTestCommand;

        private ZipLogFilesCommand _zipLogFilesCommand;

        private ServiceVisualModeCommand _visualModeCommand;

        private ServiceNoVisualModeCommand _noVisualModeCommand;
        #endregion

        #region Properties

        /// <summary>
        /// Created on first read; Load appends the ApplicationFolders entries, and RunGeneralTest
        /// skips the rights check while it is empty.
        /// </summary>
        public List<string> FoldersToCheck
        {
            get
            {
                if (_foldersToCheck == null)
                    _foldersToCheck = new List<string>();
                return _foldersToCheck;
            }
        }

        /// <summary>
        /// Paths of files or directories to archive. ZipLogFilesCommand listens to its
        /// CollectionChanged, so the zip command becomes available as soon as Load adds an entry.
        /// </summary>
        public ObservableCollection<string> LogFiles
        {
            get
            {
                if (_logFiles == null)
                    _logFiles = new ObservableCollection<string>();
                return _logFiles;
            }
        }

        /// <summary>
        /// Filled by Load from AddressesToPing; when it is empty, RunGeneralTest leaves out the
        /// ping check.
        /// </summary>
        public List<string> AddressesToPing
        {
            get
            {
                if (_addressesToPing == null)
                    _addressesToPing = new List<string>();
                return _addressesToPing;
            }
        }

        /// <summary>
        /// Filled by Load from HttpAddresses; when it is empty, RunGeneralTest leaves out the HTTP
        /// request check.
        /// </summary>
        public List<string> HttpAddresses
        {
            get
            {
                if (_httpAddresses == null)
                    _httpAddresses = new List<string>();
                return _httpAddresses;
            }
        }

        /// <summary>
        /// Read from the name attribute of the application config root. It also forms the first
        /// part of ApplicationServiceName: prefix "Svc" with version "2.1" gives "Svc-2.1".
        /// </summary>
        public string ApplicationServicePrefix { get; set; }

        /// <summary>
        /// Windows service name that both service mode methods look up among the installed services
        /// and that CheckApplicationService receives.
        /// </summary>
        public string ApplicationServiceName { get; set; }

        /// <summary>
        /// Executable started in visual mode. It is empty when the config has no
        /// ApplicationServicePath element, and then VisualMode stays disabled.
        /// </summary>
        public string ApplicationServicePath { get; set; }

        /// <summary>
        /// Port taken from the synchro server address in the setup config; 80 when that address has
        /// no colon part.
        /// </summary>
        public int PortNumber { get; set; }

        /// <summary>
        /// RunLocalTest prefixes this with a slash, so an empty value is sent as "/".
        /// </summary>
        public string SynchroTestMethod { get; set; }

        /// <summary>
        /// Private, but the setter raises PropertyChanged, which makes both service mode commands
        /// re-query CanExecute whenever a process is set or cleared.
        /// </summary>
        private Process ServiceProcess
        {
            get
            {
                return _serviceProcess;
            }
            set
            {
                _serviceProcess = value;
                OnPropertyChanged("ServiceProcess");
            }
        }

        public string ApplicationVersion
        {
            get
            {
                return _applicationVersion;
            }
            set
            {
                if (_applicationVersion != value)
                {
                    _applicationVersion = value;
                    OnPropertyChanged("ApplicationVersion");
                }
            }
        }

        /// <summary>
        /// Set from the CheckSQLServerService config element. It gates both the SQL Server check in
        /// RunLocalTest and the context-support check in RunFAHTest.
        /// </summary>
        public bool CheckSQLServerService { get; set; }

        /// <summary>
        /// The setter raises no change notification. The test methods clear and refill the existing
        /// collection, so bindings see updates through the collection's own events.
        /// </summary>
        public ObservableCollection<CheckControlViewModel> CheckControlViewModelsGeneral
        {
            get
            {
                if (_checkControlViewModelsGeneral == null)
                    _checkControlViewModelsGeneral = new ObservableCollection<CheckControlViewModel>();
                return _checkControlViewModelsGeneral;
            }
            set
            {
                if (_checkControlViewModelsGeneral != value)
                {
                    _checkControlViewModelsGeneral = value;
                }
            }
        }

        public ObservableCollection<CheckControlViewModel> CheckControlViewModelsLocal
        {
            get
            {
                if (_checkControlViewModelsLocal == null)
                    _checkControlViewModelsLocal = new ObservableCollection<CheckControlViewModel>();
                return _checkControlViewModelsLocal;
            }
            set
            {
                if (_checkControlViewModelsLocal != value)
                {
                    _checkControlViewModelsLocal = value;
                }
            }
        }

        public ObservableCollection<CheckControlViewModel> CheckControlViewModelsFAH
        {
            get
            {
                if (_checkControlViewModelsFAH == null)
                    _checkControlViewModelsFAH = new ObservableCollection<CheckControlViewModel>();
                return _checkControlViewModelsFAH;
            }
            set
            {
                if (_checkControlViewModelsFAH != value)
                {
                    _checkControlViewModelsFAH = value;
                }
            }
        }

        /// <summary>
        /// Built on each read by filling the resource format string with _utilityVersionNumber.
        /// </summary>
        public string MainTitle
        {
            get
            {
                return string.Format(Resources.DiagnosticSynchroUtility, _utilityVersionNumber);
            }
        }

        public string IPAddress
        {
            get
            {
                return _iPAddress;
            }
            set
            {
                if (_iPAddress != value)
                {
                    _iPAddress = value;
                    OnPropertyChanged("IPAddress");
                }
            }
        }

        public bool? IsPinged
        {
            get
            {
                return _isPinged;
            }
            set
            {
                if (_isPinged != value)
                {
                    _isPinged = value;
                    OnPropertyChanged("IsPinged");
                }
            }
        }

        public bool? IsZipped
        {
            get
            {
                return _isZipped;
            }
            set
            {
                if (_isZipped != value)
                {
                    _isZipped = value;
                    OnPropertyChanged("IsZipped");
                }
            }
        }

        /// <summary>
        /// Computed on each read from ApplicationServicePath; no PropertyChanged is raised for it,
        /// so a binding keeps whatever value it read last.
        /// </summary>
        public Visibility RunVisualButtonsVisibility
        {
            get
            {
                return string.IsNullOrEmpty(ApplicationServicePath) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public string DomainId
        {
            get
            {
                return _domainId;
            }
            set
            {
                if (_domainId != value)
                {
                    _domainId = value;
                    OnPropertyChanged("DomainId");
                }
            }
        }

        public string DataSetLabel
        {
            get
            {
                return _dataSetLabel;
            }
            set
            {
                if (_dataSetLabel != value)
                {
                    _dataSetLabel = value;
                    OnPropertyChanged("DataSetLabel");
                }
            }
        }

        public string ClientId
        {
            get
            {
                return _clientId;
            }
            set
            {
                if (_clientId != value)
                {
                    _clientId = value;
                    OnPropertyChanged("ClientId");
                }
            }
        }

        public string Language
        {
            get
            {
                return _language;
            }
            set
            {
                if (_language != value)
                {
                    _language = value;
                    OnPropertyChanged("Language");
                }
            }
        }

        /// <summary>
        /// Recomputed by Load from the setup parameter file. When it is true, Load also reads
        /// ApplicationDirectoryServiceAddress and FahServiceAddress.
        /// </summary>
        public bool IsFAHEnabled
        {
            get
            {
                return _isFAHEnabled;
            }
            set
            {
                if (_isFAHEnabled != value)
                {
                    _isFAHEnabled = value;
                    OnPropertyChanged("IsFAHEnabled");
                }
            }
        }

        /// <summary>
        /// The defaultMachineAddress value found by GetFAHServiceAddress, taken as is and possibly
        /// including a port; empty when not found, and set only when IsFAHEnabled.
        /// </summary>
        public string FahServiceAddress { get; set; }

        /// <summary>
        /// Read from the main config only when IsFAHEnabled, then passed to GetAppDirServices in
        /// RunFAHTest.
        /// </summary>
        public string ApplicationDirectoryServiceAddress { get; set; }

        /// <summary>
        /// Filled by RunFAHTest from the out parameter of GetAppDirServices and reused by the
        /// version range and context checks that follow it.
        /// </summary>
        public List<string> SyncServices { get; set; }

        #region Commands

        /// <summary>
        /// Each command is created on its first read and reused afterwards.
        /// </summary>
        public Tools.RelayCommand RunTestsGeneral
        {
            get
            {
                if (_runTestGeneralCommand == null)
                    _runTestGeneralCommand = new Tools.RelayCommand(RunGeneralTest);
                return _runTestGeneralCommand;
            }
        }

        public Tools.RelayCommand RunTestsLocal
        {
            get
            {
                if (_runTestLocalCommand == null)
                    _runTestLocalCommand = new Tools.RelayCommand(RunLocalTest);
                return _runTestLocalCommand;
            }
        }

        public Tools.RelayCommand RunTestsFAH
        {
            get
            {
                if (_runTestFAHCommand == null)
                    _runTestFAHCommand = new Tools.RelayCommand(RunFAHTest);
                return _runTestFAHCommand;
            }
        }

        public PingCommand PingTest
        {
            get
            {
                if (_pingTestCommand == null)
                    _pingTestCommand = new PingCommand(this);
                return _pingTestCommand;
            }
        }

        public ZipLogFilesCommand ZipFilesComm
        {
            get
            {
                if (_zipLogFilesCommand == null)
                    _zipLogFilesCommand = new ZipLogFilesCommand(this);
                return _zipLogFilesCommand;
            }
        }

        public ServiceVisualModeCommand VisualMode
        {
            get
            {
                if (_visualModeCommand == null)
                    _visualModeCommand = new ServiceVisualModeCommand(this);
                return _visualModeCommand;
            }
        }

        public ServiceNoVisualModeCommand NoVisualMode
        {
            get
            {
                if (_noVisualModeCommand == null)
                    _noVisualModeCommand = new ServiceNoVisualModeCommand(this);
                return _noVisualModeCommand;
            }
        }

        /// <summary>
        /// Runs RunGeneralTest; CanExecute returns true in every case, and CanExecuteChanged is
        /// never raised.
        /// </summary>
        public class RunTestsCommand : ICommand
        {
            private MainWindowViewModel mainView;
            public RunTestsCommand(MainWindowViewModel mainView)
            {
                this.mainView = mainView;
            }
            public void Execute(object parameter)
            {
                if (mainView != null)
                {
                    mainView.RunGeneralTest();
                }
            }

            public event EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter)
            {
                return true;
            }
        }

        /// <summary>
        /// Enabled only while ApplicationServicePath is set and no process has been started. Any
        /// PropertyChanged from the view model, whatever the property, makes it re-raise
        /// CanExecuteChanged.
        /// </summary>
        public class ServiceVisualModeCommand : ICommand
        {
            private MainWindowViewModel mainView;
            public ServiceVisualModeCommand(MainWindowViewModel mainView)
            {
                this.mainView = mainView;
                // This subscription is what lets a change of ServiceProcess refresh the button
                // state.
                this.mainView.PropertyChanged += mainView_PropertyChanged;
            }
            private void mainView_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (CanExecuteChanged != null)
                {
                    CanExecuteChanged(this, EventArgs.Empty);
                }
            }
            public void Execute(object parameter)
            {
                if (mainView != null)
                {
                    mainView.RunVisualServiceMode();
                }
            }

            public event EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter)
            {
                return !string.IsNullOrEmpty(mainView.ApplicationServicePath) && mainView.ServiceProcess == null;
            }
        }

        /// <summary>
        /// Mirrors the visual mode command: enabled only while ServiceProcess is set, and refreshed
        /// on every PropertyChanged of the view model.
        /// </summary>
        public class ServiceNoVisualModeCommand : ICommand
        {
            private MainWindowViewModel mainView;
            public ServiceNoVisualModeCommand(MainWindowViewModel mainView)
            {
                this.mainView = mainView;
                this.mainView.PropertyChanged += mainView_PropertyChanged;
            }
            private void mainView_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (CanExecuteChanged != null)
                {
                    CanExecuteChanged(this, EventArgs.Empty);
                }
            }
            public void Execute(object parameter)
            {
                if (mainView != null)
                {
                    mainView.RunNotVisualServiceMode();
                }
            }

            public event EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter)
            {
                return mainView.ServiceProcess != null;
            }
        }

        /// <summary>
        /// Runs PingIPAddress on the current IPAddress; it is enabled in every state.
        /// </summary>
        public class PingCommand : ICommand
        {
            private MainWindowViewModel mainView;
            public PingCommand(MainWindowViewModel mainView)
            {
                this.mainView = mainView;
            }
            public void Execute(object parameter)
            {
                if (mainView != null)
                {
                    mainView.PingIPAddress();
                }
            }

            public event EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter)
            {
                return true;
            }
        }

        /// <summary>
        /// Enabled only while LogFiles holds at least one entry, and re-raises CanExecuteChanged on
        /// every change to that collection.
        /// </summary>
        public class ZipLogFilesCommand : ICommand
        {
            private MainWindowViewModel mainView;
            public ZipLogFilesCommand(MainWindowViewModel mainView)
            {
                this.mainView = mainView;
                this.mainView.LogFiles.CollectionChanged += LogFiles_CollectionChanged;
            }
            private void LogFiles_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                if (CanExecuteChanged != null)
                {
                    CanExecuteChanged(this, EventArgs.Empty);
                }
            }

            public void Execute(object parameter)
            {
                if (mainView != null)
                {
                    mainView.ZipLogFiles();
                }
            }

            public event EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter)
            {
                return mainView.LogFiles.Any();
            }
        }
        #endregion
        #endregion

        #region Methods

        #region Private

        /// <summary>
        /// Walks every interface that is up and is neither loopback nor of unknown type,
        /// overwriting the result with each one's first IPv4 unicast address. The returned value
        /// therefore comes from the last qualifying interface in enumeration order. It is
        /// string.Empty when no qualifying interface has an IPv4 address.
        /// </summary>
        private string GetFirstLocalIPAddress()
        {
            string IPAddress = string.Empty;
            foreach (var networkInterface in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.OperationalStatus == OperationalStatus.Up &&
                    networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                    networkInterface.NetworkInterfaceType != NetworkInterfaceType.Unknown)
                {
                    System.Net.NetworkInformation.UnicastIPAddressInformation ip = networkInterface.GetIPProperties().UnicastAddresses.FirstOrDefault(x => x.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                    if (ip != null)
                        IPAddress = ip.Address.ToString();
                }
            }
            return IPAddress;
        }

        /// <summary>
        /// Runs the general checks in a fixed order, adding one result row for each check that
        /// runs.
        /// </summary>
        public void RunGeneralTest()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            this.CheckControlViewModelsGeneral.Clear();
            // step holds the name of the check in progress so the error box can name it. After an
            // exception the remaining checks are skipped, but rows already added stay in the list.
            string step = "";
            try
            {
                step = "CheckConnection";
                this.CheckControlViewModelsGeneral.Add(ChecksManager.CheckConnection());
                step = "CheckNetworkCategory";
                // Applies to Windows NT version 6.0 and later; on older systems the network
                // category and UAC checks are left out.
                if (Environment.OSVersion.Version >= new Version("6.0"))
                    this.CheckControlViewModelsGeneral.Add(ChecksManager.CheckNetworkCategory());
                step = "GetLocalIPAdresses";
                this.CheckControlViewModelsGeneral.Add(ChecksManager.GetLocalIpAddresses());
                step = "AddressesToPing";
                if (AddressesToPing.Any())
                    this.CheckControlViewModelsGeneral.Add(ChecksManager.PingAddresses(AddressesToPing));
                step = "RequestHttpAddresses";
                if (HttpAddresses.Any())
                    this.CheckControlViewModelsGeneral.Add(ChecksManager.RequestHttpAddresses(HttpAddresses));
                step = "CheckProxy";
                this.CheckControlViewModelsGeneral.Add(ChecksManager.CheckProxy());
                step = "CheckUAC";
                if (Environment.OSVersion.Version >= new Version("6.0"))
                    this.CheckControlViewModelsGeneral.Add(ChecksManager.CheckUAC());
                step = "CheckDirectoriesRights";
                if (FoldersToCheck.Any())
                    this.CheckControlViewModelsGeneral.Add(ChecksManager.CheckDirectoriesRights(FoldersToCheck));
            }
            catch (Exception ex)
            {
                MessageBox.Show(step + " : " + ex.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // Also reached after the catch, so the wait cursor is reset whether or not a check
            // threw.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Runs the local checks in order: service presence, the SQL Server service when enabled,
        /// the application service by name and version, then a call to the synchro test method at
        /// this machine's address and PortNumber.
        /// </summary>
        public void RunLocalTest()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            this.CheckControlViewModelsLocal.Clear();
            string step = "";
            try
            {
                step = "CheckBonjourService";
                this.CheckControlViewModelsLocal.Add(ChecksManager.CheckBonjourService());
                step = "CheckSQLServerService";
                if (CheckSQLServerService)
                    this.CheckControlViewModelsLocal.Add(ChecksManager.CheckSQLServerService());
                step = "CheckApplicationService";
                this.CheckControlViewModelsLocal.Add(ChecksManager.CheckApplicationService(ApplicationServiceName, ApplicationVersion, ApplicationServicePrefix));
                step = "CheckSynchroPort";
                // GetFirstLocalIPAddress is read again here rather than IPAddress, so an address
                // edited in the window does not change this check.
                this.CheckControlViewModelsLocal.Add(ChecksManager.CheckSynchroWithPort(GetFirstLocalIPAddress(), PortNumber, ApplicationServicePrefix, ApplicationVersion, "/" + SynchroTestMethod));
            }
            catch (Exception ex)
            {
                MessageBox.Show(step + " : " + ex.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Runs the server-side checks, each step feeding the next: the directory service lists the
        /// sync services, then their version range is checked, then each one is asked whether it
        /// supports the configured context.
        /// </summary>
        public void RunFAHTest()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            this.CheckControlViewModelsFAH.Clear();
            string step = "";
            try
            {
                step = "GetAppDirServices";
                List<string> outSyncServices;
                // GetAppDirServices returns its own result row and also hands back the service
                // list through the out parameter; the next two steps depend on that list.
                this.CheckControlViewModelsFAH.Add(ChecksManager.GetAppDirServices(ApplicationDirectoryServiceAddress, ApplicationServicePrefix, out outSyncServices));
                SyncServices = outSyncServices;
                step = "CheckServerSynchroVersionsRange";
                this.CheckControlViewModelsFAH.Add(ChecksManager.CheckServerSynchroVersionsRange(SyncServices, FahServiceAddress, SynchroTestMethod));
                step = "CheckIsContextSupported";
                if (CheckSQLServerService)
                {
                    // One combined row collects a detail line per service instead of one row per
                    // service.
                    CheckControlViewModel ctrl = new CheckControlViewModel();
                    ctrl.CheckLabel = Resources.ServicesWorkingWithContext;
                    bool isApproved = false;

                    // Only one service may report the context as supported. The first approved
                    // detail stays approved, and every later approved one is turned into a failure
                    // with the multiple-service message. Example: with services A, B and C where A
                    // and C approve, A stays approved and C is marked not approved.
                    foreach (var item in SyncServices)
                    {
                        CheckControlDetailWithInfo detail = ChecksManager.CheckIsContextSupported(DomainId, DataSetLabel, ClientId, Language, FahServiceAddress, item, ApplicationServicePrefix);
                        if (detail.IsApproved)
                        {
                            if (isApproved)
                            {
                                detail.ResultText = Resources.ErrorInfraDomainMultipleService;
                                detail.IsApproved = false;
                            }
                            isApproved = true;
                        }
                        ctrl.DetailListWithInfo.Add(detail);
                    }

                    this.CheckControlViewModelsFAH.Add(ctrl);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(step + " : " + ex.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Resets the result flags and the local address, then reads the main config and the files
        /// it names.
        /// </summary>
        internal void Load()
        {
            // null marks the ping and zip results as not yet run.
            this.IsPinged = null;
            this.IsZipped = null;
            this.IPAddress = GetFirstLocalIPAddress();
            this.IsFAHEnabled = false;
            // Relative path, resolved against the process's current working directory.
            var xDoc = XDocument.Load("DiagnosticSynchroConfig.xml");
            // Optional elements follow this pattern, so a missing element yields string.Empty.
            string applicationConfigFilePath = xDoc.Root.Element("ApplicationConfigFilePath") != null ? xDoc.Root.Element("ApplicationConfigFilePath").Value : string.Empty;
            string setupConfigFilePath = xDoc.Root.Element("SetupConfigFilePath").Value;
            ApplicationServicePath = xDoc.Root.Element("ApplicationServicePath") != null ? xDoc.Root.Element("ApplicationServicePath").Value : string.Empty;
            string setupParameterFilePath = xDoc.Root.Element("SetupParameterFilePath") != null ? xDoc.Root.Element("SetupParameterFilePath").Value : string.Empty;
            // Each list is appended to rather than replaced, so calling Load a second time would
            // add the same entries again.
            if (xDoc.Root.Element("ApplicationFolders") != null)
            {
                foreach (var item in xDoc.Root.Element("ApplicationFolders").Elements("ApplicationFolder"))
                {
                    string folderPath = (string)item;
                    this.FoldersToCheck.Add(folderPath);
                }
            }
            if (xDoc.Root.Element("LogFilePaths") != null)
            {
                foreach (var item in xDoc.Root.Element("LogFilePaths").Elements("LogFilePath"))
                {
                    string folderPath = (string)item;
                    this.LogFiles.Add(folderPath);
                }
            }
            if (xDoc.Root.Element("AddressesToPing") != null)
            {
                foreach (var item in xDoc.Root.Element("AddressesToPing").Elements("AddressToPing"))
                {
                    string address = (string)item;
                    this.AddressesToPing.Add(address);
                }
            }
            if (xDoc.Root.Element("HttpAddresses") != null)
            {
                foreach (var item in xDoc.Root.Element("HttpAddresses").Elements("HttpAddress"))
                {
                    string address = (string)item;
                    this.HttpAddresses.Add(address);
                }
            }
            // The element holds an integer, and a missing element counts as 0. Convert.ToBoolean
            // maps 0 to false and any other value to true, while int.Parse throws on non-numeric
            // text.
            var sqlServerServiceValue = xDoc.Root.Element("CheckSQLServerService") != null ? int.Parse(xDoc.Root.Element("CheckSQLServerService").Value) : 0;
            this.CheckSQLServerService = Convert.ToBoolean(sqlServerServiceValue);
            this.SynchroTestMethod = xDoc.Root.Element("SynchroTestMethod") != null ? xDoc.Root.Element("SynchroTestMethod").Value : string.Empty;
            if (!string.IsNullOrEmpty(applicationConfigFilePath))
            {
                try
                {
                    // The root's name and version attributes supply the prefix and version. Any
                    // failure here only shows the IncorrectFilePath message with the file name and
                    // leaves these properties unset.
                    XDocument xservice = XDocument.Load(applicationConfigFilePath);
                    this.ApplicationServicePrefix = xservice.Root.Attribute("name").Value;
                    string version = xservice.Root.Attribute("version").Value;
                    this.ApplicationVersion = version;
                    this.ApplicationServiceName = this.ApplicationServicePrefix + "-" + version;
                }
                catch (Exception)
                {
                    MessageBox.Show(String.Format(Resources.IncorrectFilePath, Path.GetFileName(applicationConfigFilePath)), Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            // Must run before the two IsFAHEnabled branches below, because they read addresses
            // only in that mode.
            this.IsFAHEnabled = GetFAHEnabledValueFromParameterSetupConfigFile(setupParameterFilePath);
            if (this.IsFAHEnabled)
            {
                this.ApplicationDirectoryServiceAddress = xDoc.Root.Element("ApplicationDirectoryServiceAddress").Value;
            }

            if (!string.IsNullOrEmpty(setupConfigFilePath))
            {
                try
                {
                    XDocument xService = XDocument.Load(setupConfigFilePath);
                    if (this.IsFAHEnabled)
                    {
                        this.FahServiceAddress = this.GetFAHServiceAddress(xService, setupConfigFilePath);
                    }

                    // Selects the serverConfiguration whose ref attribute is ConfigServeurSynchro,
                    // matching on local name so namespaces do not matter. More than one match, or
                    // a candidate without a ref attribute, throws and ends in the catch below.
                    var serverConfig = xService.Root.Descendants().Where(x => x.Name.LocalName == "serverConfiguration").SingleOrDefault(x => x.Attribute("ref").Value == "ConfigServeurSynchro");
                    if (serverConfig != null)
                    {
                        XElement deploymentGroup = serverConfig.Descendants().FirstOrDefault(x => x.Name.LocalName == "deploymentGroups");
                        if (deploymentGroup != null)
                        {
                            string serverAddress = deploymentGroup.Attribute("defaultMachineAddress").Value;
                            // Example: "srv01:8080" splits into "srv01" and "8080", giving 8080.
                            // "srv01" alone gives 80. "srv01:abc" fails TryParse and leaves
                            // PortNumber unchanged.
                            string[] splittedServerAddress = serverAddress.Split(':');
                            if (splittedServerAddress.Length > 1)
                            {
                                int port = 0;
                                if (int.TryParse(splittedServerAddress[1], out port))
                                    this.PortNumber = port;
                            }
                            else
                            {
                                PortNumber = 80;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(string.Format(Resources.IncorrectFilePath, Path.GetFileName(setupConfigFilePath)), Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Returns true only when the file exists and its first element whose first attribute has
        /// the value ConfigurationTypeDefault holds exactly the text "FAH", compared
        /// case-sensitively. A missing or empty path returns false with no message; a file that
        /// fails to load shows an error, then returns false.
        /// </summary>
        private bool GetFAHEnabledValueFromParameterSetupConfigFile(string setupParameterFilePath)
        {
            if (!string.IsNullOrEmpty(setupParameterFilePath) && File.Exists(setupParameterFilePath))
            {
                try
                {
                    XDocument xParamater = XDocument.Load(setupParameterFilePath);
                    var values = xParamater.Descendants();
                    var valueNode = xParamater.Descendants().FirstOrDefault(i => i.FirstAttribute != null && i.FirstAttribute.Value.Equals("ConfigurationTypeDefault"));
                    if (valueNode != null)
                    {
                        if (valueNode.Value.Equals("FAH"))
                        {
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(string.Format(Resources.IncorrectFilePath, Path.GetFileName(setupParameterFilePath)), Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            return false;
        }

        /// <summary>
        /// Searches the already-loaded setup config for the first element whose first attribute is
        /// ConfigClienteStandard and whose last attribute is FAH. It returns the
        /// defaultMachineAddress attribute of that element's first deploymentGroups descendant. It
        /// gives string.Empty when anything is missing, and setupConfigPath is used only for the
        /// error message.
        /// </summary>
        private string GetFAHServiceAddress(XDocument docXML, string setupConfigPath)
        {
            try
            {
                XDocument doc = docXML;
                var standardValue = doc.Descendants().FirstOrDefault(i => i.FirstAttribute != null && i.FirstAttribute.Value.Equals("ConfigClienteStandard") && i.LastAttribute != null && i.LastAttribute.Value.Equals("FAH"));
                if (standardValue != null)
                {
                    var attributesValues = standardValue.Descendants().FirstOrDefault(i => i.Name.LocalName.Equals("deploymentGroups"));
                    if (attributesValues != null)
                    {
                        var adressValue = attributesValues.Attributes().FirstOrDefault(i => i.Name.LocalName.Equals("defaultMachineAddress"));
                        if (adressValue != null)
                        {
                            return adressValue.Value;
                        }
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(string.Format(Resources.IncorrectFilePath, Path.GetFileName(setupConfigPath)), Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return string.Empty;
        }

        /// <summary>
        /// IsPinged becomes true only for IPStatus.Success; every other status gives false.
        /// </summary>
        private void PingIPAddress()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            this.IsPinged = ChecksManager.PingAdress(this.IPAddress).Status == IPStatus.Success;
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Builds LogFiles.zip on the desktop from LogFiles and records the outcome in IsZipped.
        /// </summary>
        private void ZipLogFiles()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    foreach (var item in LogFiles)
                    {
                        // Files go to the archive root. Each directory goes under a folder named
                        // after its last path segment, so C:\Logs\App becomes App/. An entry that
                        // is neither an existing file nor an existing directory is skipped without
                        // notice.
                        if (File.Exists(item))
                        {
                            zip.AddFile(item, "");
                        }
                        else if (Directory.Exists(item))
                        {
                            zip.AddDirectory(item, Path.GetFileName(item));
                        }
                    }
                    zip.Save(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\LogFiles.zip");
                    // Reached only after Save succeeds; any exception while adding or saving sets
                    // IsZipped to false instead.
                    this.IsZipped = true;
                }
            }
            catch (Exception)
            {
                this.IsZipped = false;
            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Switches to running the service executable in the foreground. It stops the installed
        /// service named ApplicationServiceName if that service can be stopped, then starts
        /// ApplicationServicePath and keeps the process in ServiceProcess, which swaps the enabled
        /// state of the two mode commands.
        /// </summary>
        private void RunVisualServiceMode()
        {
            System.ServiceProcess.ServiceController[] svcControllers = System.ServiceProcess.ServiceController.GetServices();
            System.ServiceProcess.ServiceController svcCtrl = svcControllers.FirstOrDefault(s => s.ServiceName == this.ApplicationServiceName);
            if (!string.IsNullOrEmpty(ApplicationServicePath) && svcCtrl != null && svcCtrl.CanStop)
            {
                try
                {
                    svcCtrl.Stop();
                }
                catch (Exception ex)
                {
                    // A failed stop only shows its message; the executable is still started
                    // afterwards.
                    MessageBox.Show(ex.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            if (!string.IsNullOrEmpty(ApplicationServicePath) && File.Exists(ApplicationServicePath))
            {
                try
                {
                    // Assigning through the property raises PropertyChanged, which disables
                    // VisualMode and enables NoVisualMode.
                    this.ServiceProcess = System.Diagnostics.Process.Start(this.ApplicationServicePath);
                }
                catch (Exception)
                {
                    MessageBox.Show(Resources.StartVisualModeError, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                MessageBox.Show(String.Format(Resources.IncorrectFilePath, Path.GetFileName(this.ApplicationServicePath)), Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Undoes visual mode. It kills the started process if it is still running, clears
        /// ServiceProcess so the commands swap back, then starts the installed service.
        /// </summary>
        private void RunNotVisualServiceMode()
        {
            if (this.ServiceProcess != null)
            {
                if (!this.ServiceProcess.HasExited)
                    this.ServiceProcess.Kill();
                // Cleared even when the process had already exited, so the visual mode command
                // becomes available again.
                this.ServiceProcess = null;
            }
            System.ServiceProcess.ServiceController[] svcControllers = System.ServiceProcess.ServiceController.GetServices();
            System.ServiceProcess.ServiceController svcCtrl = svcControllers.FirstOrDefault(s => s.ServiceName == this.ApplicationServiceName);
            // The service is started only from the Stopped status; in any other status it is left
            // as it is.
            if (svcCtrl != null && svcCtrl.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
            {
                try
                {
                    svcCtrl.Start();
                }
                catch (Exception)
                {
                    MessageBox.Show(String.Format(Resources.StartServiceError, svcCtrl.ServiceName), Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        #endregion
        #endregion
    }
}
