/*
 * Sends connection parameters for queued farms to two local receivers, one farm at a time.
 * SendConnectionParameter queues a farm id and, when no worker exists, builds a
 * ConnectionParameter on the calling thread from the client context, the service configuration and
 * the cached production units, then runs it on a BackgroundWorker. The worker pushes each
 * production unit to a COM server, re-creating the server for every unit, and also starts an
 * executable once per unit when a path was found at construction. On completion the outcome is
 * logged and the next queued farm is started; when the queue is empty the worker is torn down. The
 * executable path is found once, in the constructor, from the highest-versioned matching Windows
 * service read through WMI, and the port is looked up once and then reused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Mobility;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Windows;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
using Trace = Lanlavik.Diagnostics.Trace;
using TraceLevel = Lanlavik.Diagnostics.TraceLevel;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
    /// <summary>
    /// Queues farms and sends their connection parameters, one farm at a time on a background
    /// worker. Each production unit goes to the EdiPorc COM server, then to the BellatroPorc executable.
    /// </summary>
    public class ExportToGrowFinishManager : IDisposable
    {
        #region Attributs

        /// <summary>
        /// Instance unique de l' <see cref="ExportToGrowFinishManager"/>
        /// </summary>
        private static ExportToGrowFinishManager _instance;

        /// <summary>
        /// Worker chargé de lancer l'envoi des paramètres
        /// </summary>
        private BackgroundWorker _backgroundWorker;

        /// <summary>
        /// Chemin d'execution d'BellatroPorc
        /// </summary>
        public string _bellatroPorcExePath;

        /// <summary>
        /// Port pour l'appel au service GTE
        /// </summary>
        private int? _port;

        /// <summary>
        /// File des exploitations à traiter
        /// </summary>
        private Queue<Guid> _farmQueue = new Queue<Guid>();
        #endregion

        #region Constructeur

        /// <summary>
        /// Runs the service scan straight away, so every instance, including the one Instance
        /// returns, carries its executable path, or null, from construction onward; the scan is not
        /// repeated later.
        /// </summary>
        public ExportToGrowFinishManager()
        {
            InitBellatroPorc();
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Obtient l'instance <see cref="ExportToGrowFinishManager"/>
        /// </summary>
        public static ExportToGrowFinishManager Instance
        {
            get
            {
                // Created on first access and kept for the process lifetime; later calls return
                // the same object, with the same queue and cached port.
                if (_instance == null)
                {
                    _instance = new ExportToGrowFinishManager();
                }

                return _instance;
            }
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Picks the highest-versioned "IS-GT-" service. Any failure leaves the BellatroPorc path null,
        /// which turns off BellatroPorc sending.
        /// </summary>
        private void InitBellatroPorc()
        {
            try
            {
                // Starts from no version so the first matching service is taken, then replaces it
                // only when a strictly higher version appears; with 18.14.53 and 18.2.0 present,
                // 18.14.53 wins because Version compares 14 against 2 numerically.
                Version serviceVersion = null;
                string serviceName = string.Empty;

                foreach (ServiceController sc in ServiceController.GetServices())
                {
                    if (sc.ServiceName.StartsWith("IS-GT-", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The version is the text after the last dash, e.g. "IS-GT-18.14.53" gives
                        // 18.14.53. Text Version cannot parse throws and ends the search, leaving
                        // no BellatroPorc path.
                        Version currentVersion = new Version(sc.ServiceName.Substring(sc.ServiceName.LastIndexOf('-') + 1)); //"IS-GT-18.14.53"
                        if (serviceVersion == null
                            || currentVersion > serviceVersion)
                        {
                            serviceVersion = currentVersion;
                            serviceName = sc.ServiceName;
                        }
                    }
                }

                // No matching service leaves serviceName empty and the path null, so the worker
                // skips the executable step for every farm.
                if (!string.IsNullOrEmpty(serviceName))
                {
                    string path = GetProcessPathNameServiceName(serviceName);
                    if (!string.IsNullOrEmpty(path))
                    {
                        // The WMI PathName may carry quotes and arguments, so it is reduced to the
                        // bare executable before any directory arithmetic.
                        path = ExtractExecutablePath(path);
                        // Goes one level above the service's folder: for C:\A\B\svc.exe the
                        // directory is C:\A\B, its parent is C:\A, giving C:\A\synchromobile.exe.
                        string configPath = Path.Combine(Directory.GetParent(Path.GetDirectoryName(path)).FullName, "synchromobile.exe");

                        // The field is set only when that file exists; otherwise it stays null.
                        if (File.Exists(configPath))
                        {
                            _bellatroPorcExePath = configPath;
                            Lanlavik.Diagnostics.Trace.WriteLine(string.Format("ExportToGrowFinishManager : chemin BellatroPorc : {0}", this._bellatroPorcExePath), TraceLevel.Info);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from service enumeration, WMI or path handling all end here, and the
                // path is forced to null so no partial result survives.
                Lanlavik.Diagnostics.Trace.WriteLine("ExportToGrowFinishManager : Exception lors de l'initialisation du contexte BellatroPorc", TraceLevel.Error);
                Lanlavik.Diagnostics.Trace.WriteLine(ex.Message, TraceLevel.Error);
                this._bellatroPorcExePath = null;
            }
        }

        /// <summary>
        /// Reduces a service command line to its executable. A leading quote returns the text up to
        /// the next quote, e.g. "C:\x\svc.exe" -run gives C:\x\svc.exe, or everything after the
        /// quote when none closes it. Otherwise it cuts just after the first .exe in any case, e.g.
        /// C:\x\svc.EXE /run gives C:\x\svc.EXE, and text with no .exe comes back trimmed but
        /// whole.
        /// </summary>
        private static string ExtractExecutablePath(string pathName)
        {
            string text = pathName.Trim();
            if (text.StartsWith("\"", StringComparison.Ordinal))
            {
                int end = text.IndexOf('"', 1);
                return end > 0 ? text.Substring(1, end - 1) : text.Substring(1);
            }

            int exeIndex = text.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            return exeIndex >= 0 ? text.Substring(0, exeIndex + 4) : text;
        }

        /// <summary>
        /// Runs a WQL query on Win32_Service and returns the PathName of the matching entry, or an
        /// empty string when nothing matches; if several rows came back, the last one read would
        /// win.
        /// </summary>
        private static string GetProcessPathNameServiceName(string serviceName)
        {
            string path = string.Empty;
            // Backslashes are doubled first and single quotes escaped after, so the name stays
            // inside the single-quoted WQL literal; the other order would double the backslash
            // added before each quote.
            string escapedServiceName = serviceName.Replace("\\", "\\\\").Replace("'", "\\'");
            ManagementObjectSearcher wmiSearcher = new ManagementObjectSearcher("SELECT PathName FROM WIN32_SERVICE WHERE NAME = '" + escapedServiceName + "'");
            foreach (ManagementBaseObject obj in wmiSearcher.Get())
            {
                ManagementObject mObj = (ManagementObject)obj;
                path = (string)mObj["PathName"];
            }
            return path;
        }

        #endregion

        #region Méthodes publiques

        /// <summary>
        /// A farm already waiting is not queued twice, but one already dequeued for sending can be
        /// queued again. A non-null worker means a send is in progress and its completion handler
        /// drains the queue, so only an idle manager starts work here.
        /// </summary>
        public void SendConnectionParameter(Guid farmId)
        {
            if (!_farmQueue.Contains(farmId))
            {
                _farmQueue.Enqueue(farmId);
            }

            if (_backgroundWorker == null)
            {
                CreateBackGroundWorker();
                LaunchTreatment();
            }
        }

        /// <summary>
        /// Progress and cancellation are off, so a send runs to its end once started; both handlers
        /// are detached again in LaunchTreatment before the worker is disposed.
        /// </summary>
        private void CreateBackGroundWorker()
        {
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerReportsProgress = false;
            _backgroundWorker.WorkerSupportsCancellation = false;
            _backgroundWorker.DoWork += SendConnectionParameterAsync;
            _backgroundWorker.RunWorkerCompleted += SendCompleted;
        }

        /// <summary>
        /// Starts at most one farm per call. Farms whose parameters cannot be built are logged and
        /// dropped; as soon as one builds, the worker is started and the loop exits because
        /// connectionParameter is no longer null. E.g. with queue A, B, C and A failing: A is
        /// dropped, B starts, and C waits for the completion handler.
        /// </summary>
        private void LaunchTreatment()
        {
            ConnectionParameter connectionParameter = null;

            while (_farmQueue.Count > 0 && connectionParameter == null)
            {
                Guid farmId = _farmQueue.Dequeue();

                connectionParameter = CreateConnectionParameter(farmId);

                if (connectionParameter == null)
                {
                    Lanlavik.Diagnostics.Trace.WriteLine(string.Format("ExportToGrowFinishManager : Impossible de créer les paramètres pour l'exploitation - {0}", farmId), TraceLevel.Error);
                }
                else
                {
                    _backgroundWorker.RunWorkerAsync(connectionParameter);
                }
            }

            // Nothing was started and nothing is left, so the worker is released and set to null,
            // which is the idle signal SendConnectionParameter checks before creating a new one.
            if (this._farmQueue.Count == 0 && connectionParameter == null)
            {
                _backgroundWorker.DoWork -= SendConnectionParameterAsync;
                _backgroundWorker.RunWorkerCompleted -= SendCompleted;
                _backgroundWorker.Dispose();
                _backgroundWorker = null;
            }
        }

        /// <summary>
        /// Releases the worker if one exists; the queue and the cached path and port are left as
        /// they are.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Factorisation de la méthode IDisposable
        /// </summary>
        /// <param name="disposing">booléen indiquant si les objets disposables peuvent être libérés</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this._backgroundWorker != null)
                {
                    _backgroundWorker.Dispose();
                }
            }
        }
        #endregion

        #region Evénements

        /// <summary>
        /// Méthode appelée lorsque l'envoi des paramètres est fini
        /// </summary>
        private void SendCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Worker exceptions arrive in e.Error; otherwise e.Result holds the BusinessResult
            // merged in SendConnectionParameterAsync, and only its violations are logged.
            if (e.Error != null)
            {
                Trace.WriteLine(e.Error.Message, TraceLevel.Error);
            }
            else if (e.Result != null)
            {
                var result = e.Result as BusinessResult;
                if (!result.IsSuccess)
                {
                    Trace.WriteLine(result.GetAllViolationMessages(), TraceLevel.Error);
                }
            }

            // Called whatever the outcome, so a failed farm never stops the queue; the worker is
            // idle at this point, which lets LaunchTreatment start it again.
            LaunchTreatment();
        }
        #endregion

        #region Méthodes statiques privées

        /// <summary>
        /// Builds everything one farm needs for both receivers, or returns null on any failure,
        /// which LaunchTreatment treats as a farm to skip.
        /// </summary>
        private ConnectionParameter CreateConnectionParameter(Guid farmId)
        {
            ConnectionParameter connectionParameter = new ConnectionParameter();
            try
            {
                connectionParameter.BellatroPorcExePath = this._bellatroPorcExePath;
                connectionParameter.ServiceConfigurationType = (int)ServiceProvider.Instance.CurrentConfigurationType;

                // Récupération de l'adresse de l'application server
                connectionParameter.Url = Application<POApplicationBase>.Current.ServiceLocationAddress;

                // Récupération du port
                if (this._port == null)
                {
                    // The port is looked up only for the first farm and then cached in _port for
                    // the manager's lifetime; Local and FAH configurations ask the mobility
                    // service, and every other type uses 0.
                    if (ServiceProvider.Instance.CurrentConfigurationType == ConfigurationType.Local
                        || ServiceProvider.Instance.CurrentConfigurationType == ConfigurationType.FAH)
                    {
                        MobileConnectionParameter mobileConnectionParameter = ServiceProviderHelper<Lanlavik.Porc.Core.Mobility.IMobileConnectionParameterService>.Instance.GetComputerNameAndMobilityPort();

                        _port = mobileConnectionParameter.Port;
                    }
                    else
                    {
                        _port = 0;
                    }
                }

                connectionParameter.Port = _port.Value;

                // Récupération de la version de l'application cliente
                connectionParameter.ApplicationVersion = Application.Current.ApplicationInfo.Version;

                // Récupération des ids du client courant
                connectionParameter.ClientId = ClientContext.Current.ClientId;
                connectionParameter.DomainId = ClientContext.Current.DomainId;
                connectionParameter.DatasetLabel = ClientContext.Current.DataSetLabel;
                connectionParameter.Logon = ClientContext.Current.AuthenticatedUser.Login;

                // The stored password is converted to text and sent as Base64 of its UTF-8 bytes,
                // e.g. abc becomes YWJj.
                if (ClientContext.Current.AuthenticatedUser.ClientPassword != null)
                {
                    connectionParameter.Password = Convert.ToBase64String(Encoding.UTF8.GetBytes(Lanlavik.Security.SecureStringHelper.ConvertToString(ClientContext.Current.AuthenticatedUser.ClientPassword)));
                }

                // An empty password is sent as null. BellatroPorc then receives the literal word null
                // on its command line.
                if (string.IsNullOrEmpty(connectionParameter.Password))
                {
                    connectionParameter.Password = null;
                }

                // Production units come from the farm cache through a fresh ObjectContext; each
                // becomes an id to site-number entry that both senders iterate.
                BusinessResult<List<Lanlavik.Porc.Core.Company.ProductionUnit>> result = ((IObjectProvider)new ObjectContext(null)).
                    InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnitsFromCache(farmId);

                if ((result as BusinessResult).IsSuccess)
                {
                    // Récupération du dictionnaire ProductionUnit - SiteNumber
                    foreach (var productionUnit in result.Value)
                    {
                        connectionParameter.ProductionUnits.Add(productionUnit.Id, productionUnit.SiteNumber);
                    }
                }
                else
                {
                    // A failed load makes the whole farm unusable, even though the other fields
                    // were already filled.
                    Trace.WriteLine((result as BusinessResult).GetAllViolationMessages(), TraceLevel.Error);
                    connectionParameter = null;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message, TraceLevel.Error);
                connectionParameter = null;
            }

            return connectionParameter;
        }

        /// <summary>
        /// Runs on the worker thread with the parameter given to RunWorkerAsync. The COM result
        /// comes first and the executable result is merged after it, so SendCompleted sees the
        /// violations of both in one BusinessResult.
        /// </summary>
        private void SendConnectionParameterAsync(object sender, DoWorkEventArgs e)
        {
            ConnectionParameter connectionParameter = e.Argument as ConnectionParameter;

            BusinessResult businessResult = new BusinessResult();
            businessResult.Merge(SendConnectionParameterEdiPorc(connectionParameter));

            // BellatroPorc is called only when synchromobile.exe was found at start-up. EdiPorc is
            // always tried.
            if (!string.IsNullOrEmpty(connectionParameter.BellatroPorcExePath))
            {
                businessResult.Merge(SendConnectionParameterBellatroPorc(connectionParameter));
            }

            // Handed to SendCompleted through e.Result; an exception thrown in this method reaches
            // it as e.Error instead.
            e.Result = businessResult;
        }

        /// <summary>
        /// Talks to a COM server bound late through dynamic, so member names are resolved only at
        /// run time. The version range is checked once on the first instance; each production unit
        /// then gets its own call, after which the server is terminated and destroyed, and a new
        /// instance is made for the next unit.
        /// </summary>
        private static BusinessResult SendConnectionParameterEdiPorc(ConnectionParameter parameter)
        {
            BusinessResult result = new BusinessResult();

            dynamic serviceControl = null;

            try
            {
                // Passing true makes an unregistered ProgID throw, which the catch turns into a
                // single technical error for the whole farm.
                Type serviceType = Type.GetTypeFromProgID("ediporcsvr2.EdiPorcWComServer", true);
                serviceControl = Activator.CreateInstance(serviceType);

                BusinessResult<bool> boolResultVersion = CheckVersion(serviceControl.ComSynchroPigUpGetVersionsRange());
                result.Merge(boolResultVersion);

                // A range read without error but covering neither supported version adds
                // VersionInvalid; a range that failed to parse has already made result
                // unsuccessful, so only that error stands.
                if (result.IsSuccess && !boolResultVersion.Value)
                {
                    result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.VersionInvalid, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.VersionInvalid");
                }

                if (result.IsSuccess)
                {
                    // Errors from one unit are added and the loop goes on, so a farm with three
                    // units can report several errors.
                    foreach (Guid productionUnitId in parameter.ProductionUnits.Keys)
                    {
                        Lanlavik.Diagnostics.Trace.WriteLine(string.Format("ExportToGrowFinishManager : Envoi à Ediporc des infos de connexion pour la liaison GTE - {0}", parameter.ProductionUnits[productionUnitId]), TraceLevel.Info);

                        // Relance du sevice en cas de problème pour contourner la limitation à une utilisation
                        if (serviceControl == null)
                        {
                            serviceControl = Activator.CreateInstance(serviceType);
                        }

                        // Arguments are positional in this order; the id goes as an upper-case
                        // hyphenated GUID, e.g. 3F2504E0-4F89-11D3-9A0C-0305E82C3301.
                        string res = serviceControl.ComSynchroPigUpSetConnectionParams(
                            parameter.ProductionUnits[productionUnitId],
                            parameter.ServiceConfigurationType,
                            parameter.Url,
                            parameter.Port,
                            parameter.ApplicationVersion,
                            parameter.ClientId,
                            parameter.DomainId,
                            parameter.DatasetLabel,
                            parameter.Logon,
                            parameter.Password,
                            productionUnitId.ToString("D", System.Globalization.CultureInfo.InvariantCulture).ToUpperInvariant());

                        // An empty reply means success; the three known codes map to their own
                        // error kinds, the internal one taking the server's message, and any other
                        // text is ignored.
                        if (!string.IsNullOrEmpty(res))
                        {
                            if (res.Equals("SiteNumberMandatory", StringComparison.InvariantCultureIgnoreCase))
                            {
                                result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.SiteNumberMandatory, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.SiteNumberMandatory");
                            }
                            else if (res.Equals("SiteNumberNotFound", StringComparison.InvariantCultureIgnoreCase))
                            {
                                result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.SiteNumberNotFound, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.SiteNumberNotFound");
                            }
                            else if (res.Equals("InternalError", StringComparison.InvariantCultureIgnoreCase))
                            {
                                result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.InternalError, serviceControl.ServerMessage());
                            }
                        }

                        // Arrêt du service pour éviter la limitation à une utilisation
                        serviceControl.TerminateServer();
                        serviceControl.Destroy();
                        // Null tells the next iteration to create a fresh instance and tells
                        // finally there is nothing left to stop.
                        serviceControl = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Lanlavik.Diagnostics.Trace.WriteLine(ex.Message, TraceLevel.Error);
                result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.InternalError, "ExportToGrowFinishManager: Technical error");
            }
            finally
            {
                // Reached with a live instance when the version check failed or an exception
                // interrupted a unit, so the server is still stopped.
                if (serviceControl != null)
                {
                    // Arrêt du service pour éviter la limitation à une utilisation
                    serviceControl.TerminateServer();
                    serviceControl.Destroy();
                }
            }

            return result;
        }

        /// <summary>
        /// Starts the executable once per production unit with all values on its command line and
        /// waits for it; success here means only that it started and exited within the time limit,
        /// since the exit code is not read.
        /// </summary>
        public static BusinessResult SendConnectionParameterBellatroPorc(ConnectionParameter parameter)
        {
            BusinessResult result = new BusinessResult();

            foreach (Guid productionUnitId in parameter.ProductionUnits.Keys)
            {
                Lanlavik.Diagnostics.Trace.WriteLine(string.Format("ExportToGrowFinishManager : Envoi à Isaporc des infos de connexion pour la liaison GTE - {0}", parameter.ProductionUnits[productionUnitId]), TraceLevel.Info);

                using (Process p = new Process())
                {
                    try
                    {
                        p.StartInfo.FileName = parameter.BellatroPorcExePath;
                        // Free-text values go through QuoteArgument, while ids, configuration
                        // type, port and version are inserted as they format.
                        p.StartInfo.Arguments = string.Format(@"-c GetPigUPDataGTE -cid {0} -did {1} -dsl {2} -lgn {3} -pwd {4} -sik {5} -loc {6} -url {7} -port {8} -ver {9}",
                            parameter.ClientId,
                            parameter.DomainId,
                            string.IsNullOrEmpty(parameter.DatasetLabel) ? "null" : QuoteArgument(parameter.DatasetLabel),
                            QuoteArgument(parameter.Logon),
                            string.IsNullOrEmpty(parameter.Password) ? "null" : QuoteArgument(parameter.Password),
                            QuoteArgument(parameter.ProductionUnits[productionUnitId]),
                            parameter.ServiceConfigurationType,
                            QuoteArgument(parameter.Url),
                            parameter.Port,
                            parameter.ApplicationVersion);

                        bool started = p.Start();
                        if (!started)
                        {
                            result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.ProcessError, "ExportToGrowFinishManager : Erreur de création du process BellatroPorc");
                        }

                        if (started)
                        {
                            // 60000 ms is a one-minute limit per unit; on timeout the process is
                            // killed and a ProcessError is recorded.
                            if (!p.WaitForExit(60000))
                            {
                                p.Kill();
                                result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.ProcessError, "ExportToGrowFinishManager : Délai BellatroPorc dépassé");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Lanlavik.Diagnostics.Trace.WriteLine(ex.Message, TraceLevel.Error);
                        result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.InternalError, "ExportToGrowFinishManager: Technical error");
                    }
                    finally
                    {
                        // Kills a process left running after an exception. If Start itself threw,
                        // no process is attached and HasExited throws, so this inner catch logs it
                        // and adds a second technical error.
                        try
                        {
                            if (!p.HasExited)
                            {
                                p.Kill();
                            }
                        }
                        catch (Exception ex)
                        {
                            Lanlavik.Diagnostics.Trace.WriteLine(ex.Message, TraceLevel.Error);
                            result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.InternalError, "ExportToGrowFinishManager: Technical error");
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Produces one command-line token that Windows argument parsing reads back as the original
        /// text. Non-empty text without space, tab, newline, vertical tab or quote is returned as
        /// is; anything else, including the empty string, which becomes two quote characters, is
        /// wrapped in quotes.
        /// </summary>
        internal static string QuoteArgument(object value)
        {
            string text = Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture) ?? string.Empty;
            if (text.Length > 0 && text.IndexOfAny(new[] { ' ', '\t', '\n', '\v', '"' }) < 0)
            {
                return text;
            }

            // Backslashes are counted instead of copied: before a quote they are doubled and one
            // more is added to escape the quote, before any other character they are written
            // unchanged. E.g. say "hi" becomes "say \"hi\"".
            StringBuilder builder = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in text)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                builder.Append('\\', c == '"' ? (backslashes * 2) + 1 : backslashes);
                builder.Append(c);
                backslashes = 0;
            }

            // Trailing backslashes are doubled so they do not escape the closing quote: a b\
            // becomes "a b\\".
            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }

        /// <summary>
        /// Expects text like 18.0-19.5 and sets Value true when either the minimum or the current
        /// supported version lies in that range, bounds included. E.g. with a minimum of 18.2 and a
        /// current of 20.0, the range 18.0-19.5 gives true through the minimum.
        /// </summary>
        private static BusinessResult<bool> CheckVersion(string versionRange)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            result.Value = false;

            try
            {
                // Text without a dash leaves Value false with no error; only the first two
                // dash-separated parts are read.
                if (!EnumerableHelper.IsNullOrEmpty(versionRange) && versionRange.Contains('-'))
                {
                    string[] versionRanges = versionRange.Split('-');

                    Version fromVersion = new Version(versionRanges[0]);
                    Version toVersion = new Version(versionRanges[1]);

                    if (fromVersion != null && toVersion != null)
                    {
                        result.Value = (Constants.BreedingExportToGrowFinishMinSynchroVersion >= fromVersion && Constants.BreedingExportToGrowFinishMinSynchroVersion <= toVersion)
                            || (Constants.BreedingExportToGrowFinishCurrentSynchroVersion >= fromVersion && Constants.BreedingExportToGrowFinishCurrentSynchroVersion <= toVersion);
                    }
                }
            }
            catch (Exception ex)
            {
                Lanlavik.Diagnostics.Trace.WriteLine(ex.Message, TraceLevel.Error);
                // An unparsable bound becomes an error instead of false, so the caller reports
                // this error rather than VersionInvalid.
                result.AddError(BusinessErrorKindsCore.ErrorExportToGrowFinish.InternalError, "Core.Breeding.ExportToGrowFinish.ExportToGrowFinish.VersionRangeException");
            }

            return result;
        }

        #endregion
    }
}
