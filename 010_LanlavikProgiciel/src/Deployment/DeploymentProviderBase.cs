/*
 * Finds, downloads and starts client updates for the running application.
 * CheckAndPrepareAvailableUpdates builds a DeploymentProviderInfos from the auto-install file in
 * ParamsFolder, the refreshed service configuration and the local manifests. It then asks the
 * deployment service, following at most three redirections, for the most relevant update and
 * merges the answer into the shared _acquiredPackageDescription. GetSetupRunContext downloads and
 * unpacks either one setup or a list of patch packages, filling ExecutablePath and Options, and
 * LaunchSetupIfExist starts the resulting process. SetLastAuthenticationInformations separately
 * writes updater settings back to the updater service. CancelSetup empties the acquired
 * description, and the _isUpdateContextReady flag records whether the download step has run for
 * it.
 */
namespace Lanlavik.Progiciel.Deployment
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.ServiceModel;
    using System.Threading;
    using Lanlavik.Configuration;
    using Lanlavik.Data;
    using Lanlavik.Data.Deployment;
    using Lanlavik.Data.Package;
    using Lanlavik.Deployment;
    using Lanlavik.Progiciel.Deployment.Patch;
    using Lanlavik.IO;
    using Lanlavik.Progiciel.Data.Domain;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Configuration;

    public class DeploymentProviderBase : IDeploymentProvider
    {
        /// <summary>
        /// Shared state of the whole update cycle. The reference never changes; its fields are
        /// overwritten and its PackagesDescriptions list is appended to by
        /// PreparePackageDescriptionForUpdate, and the list is emptied only by ClearPackageInfos.
        /// </summary>
        private readonly SetupDescriptionInfo _acquiredPackageDescription = new SetupDescriptionInfo();
        /// <summary>
        /// Set by GetSetupRunContext in a finally block, so it is true even after a failed
        /// download. CheckAndPrepareAvailableUpdates resets it. LaunchSetupIfExist reads it so the
        /// download runs only once per check.
        /// </summary>
        private bool _isUpdateContextReady;
        /// <summary>
        /// Every lookup of the auto-install file, and the patch destination folder, is resolved
        /// under this path. Its default comes from SetupParameters, and internal callers may
        /// replace it.
        /// </summary>
        private string _paramsFolder = SetupParameters.Default.Client.ApplicationParamsDirectoryPath;
        /// <summary>
        /// Counts GetUpdates calls within one CheckUpdates chain. CheckUpdates resets it to 0, and
        /// GetUpdates throws once it exceeds 4.
        /// </summary>
        private int _redirectionNumber;

        public SetupDescriptionInfo AcquiredPackageDescription
        {
            get
            {
                return this._acquiredPackageDescription;
            }
        }

        /// <summary>
        /// Read by GetSetupFile. When true, GetSetupOptions adds the restart argument built from
        /// CommandLineHelper.ExeName to the setup command line.
        /// </summary>
        protected bool Restart { get; set; }

        internal string ParamsFolder
        {
            get
            {
                return this._paramsFolder;
            }
            set
            {
                this._paramsFolder = value;
            }
        }

        /// <summary>
        /// Returns true only when the service call succeeded and produced a non-null Description.
        /// Service violations are copied into br even when the call succeeded. When no auto-install
        /// file exists, GetDeploymentProviderInfos returns null, and the method returns false with
        /// an empty br. Exceptions from CheckUpdates, such as the redirection limit, still
        /// propagate, but only after the finally block has run.
        /// </summary>
        public virtual bool CheckAndPrepareAvailableUpdates(ApplicationDescription applicationInfos, UpdateKindFiltersV1 filter, out BusinessResult br)
        {
            // A new check invalidates any previously prepared download, so the next
            // LaunchSetupIfExist prepares the context again.
            this._isUpdateContextReady = false;
            br = new BusinessResult();
            DeploymentProviderInfos deploymentInfos = this.GetDeploymentProviderInfos(applicationInfos);
            bool result = false;

            if (deploymentInfos != null)
            {
                try
                {
                    // Violations and success are tested separately because a successful result may
                    // still carry warnings worth tracing and returning.
                    BusinessResult<SetupDescriptionInfo> packageDescription = this.CheckUpdates(deploymentInfos, filter);
                    if (packageDescription.HasViolations())
                    {
                        Trace.WriteLine(packageDescription.GetAllViolationMessages());
                        br.Merge(packageDescription);
                    }

                    if (packageDescription.IsSuccess)
                    {
                        SetupDescriptionInfo setupInfo = packageDescription.Value;
                        // The answer is merged into the shared description even when its
                        // Description is null; in that case the method returns false.
                        this.PreparePackageDescriptionForUpdate(setupInfo);
                        result = setupInfo.Description != null;
                    }
                }
                finally
                {
                    // The connection-test file is created for each call with a fresh GUID name in
                    // GetDeploymentProviderInfos. It is removed here whether the check succeeded
                    // or threw.
                    if (File.Exists(deploymentInfos.SetupInfos.LocalConnectionTest))
                    {
                        File.Delete(deploymentInfos.SetupInfos.LocalConnectionTest);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The base implementation ignores its arguments and returns an empty result. It is virtual
        /// so a subclass can supply parameter updates.
        /// </summary>
        public virtual BusinessResult LaunchParamUpdates(ApplicationDescription applicationInfos, Guid? specificUpdate)
        {
            return new BusinessResult();
        }

        /// <summary>
        /// Overwrites Description and FileLocationInfo, and appends the packages to the shared
        /// description. It then deletes the temporary extract folder under
        /// PackageRetrievalHelper.GetExtractFolder(), which is the same folder GetSetupFile later
        /// extracts into.
        /// </summary>
        public void PreparePackageDescriptionForUpdate(SetupDescriptionInfo packageDescription)
        {
            Requires.NotNull(packageDescription, "packageDescription");
            this._acquiredPackageDescription.Description = packageDescription.Description;
            this._acquiredPackageDescription.FileLocationInfo = packageDescription.FileLocationInfo;
            if (packageDescription.PackagesDescriptions.Any())
            {
                this._acquiredPackageDescription.PackagesDescriptions.AddRange(packageDescription.PackagesDescriptions);
            }

            CleanLastSetupFolder();
        }

        /// <summary>
        /// When nothing has been acquired yet, runs a check filtered to patches and returns true if
        /// the result is a patch carrier. Otherwise it returns true only when br holds error-level
        /// violations. For example, if a Description was already acquired, br stays the fresh empty
        /// result and the method returns false.
        /// </summary>
        public virtual bool CheckAndPreparePatchUpdates(ApplicationDescription applicationInfos, out BusinessResult br)
        {
            br = new BusinessResult();
            if (this._acquiredPackageDescription.Description == null)
            {
                this.CheckAndPrepareAvailableUpdates(applicationInfos, UpdateKindFiltersV1.Patch, out br);
                if (this._acquiredPackageDescription.IsPatchCarrier)
                {
                    return true;
                }
            }

            return (br != null) && br.HasViolations(BusinessViolationLevel.Error);
        }

        /// <summary>
        /// Prepares the download context lazily and then starts either the patch launcher or the
        /// single setup. isForcedUpdate and isQuietUpdate affect only the patch launcher.
        /// </summary>
        public virtual void LaunchSetupIfExist(bool isForcedUpdate = false, bool isQuietUpdate = false)
        {
            // Prepares the context only when it is not yet ready and something was acquired.
            // Because the flag is set even when preparation fails, a failed download is not
            // retried here.
            if (!this._isUpdateContextReady && (this._acquiredPackageDescription.Description != null))
            {
                this.GetSetupRunContext();
            }

            if (this._acquiredPackageDescription.IsPatchCarrier)
            {
                List<SetupDescriptionInfo> packagesDescriptions = this._acquiredPackageDescription.PackagesDescriptions;

                // The first package's executable becomes the launcher, and the other packages
                // become its arguments. Nothing starts if the list is empty or the first package
                // has no executable path, for example because its download failed.
                if (packagesDescriptions.Any() && (!string.IsNullOrEmpty(packagesDescriptions[0].ExecutablePath)))
                {
                    Process sender = GetProcessToLaunchPatches(packagesDescriptions, isForcedUpdate, isQuietUpdate);
                    sender.Start();
                }
            }
            else
            {
                // ExecutablePath is set by GetSetupFile. It is null when GetCorrectSetupExecutable
                // found no setup, and empty after PrepareSetupContext rolled back.
                if (!string.IsNullOrEmpty(this._acquiredPackageDescription.ExecutablePath))
                {
                    var process = new Process();
                    ProcessStartInfo info = process.StartInfo;
                    info.FileName = this._acquiredPackageDescription.ExecutablePath;
                        info.Arguments = this._acquiredPackageDescription.Options;
                    info.UseShellExecute = true;
                    // With UseShellExecute, the "runas" verb asks Windows to start the setup with
                    // elevated rights.
                    info.Verb = "runas";
                    process.Start();
                }
                else
                {
                    // An announced update without an executable is treated as an error. When
                    // nothing was acquired, the method simply returns.
                    if (this._acquiredPackageDescription.Description != null)
                    {
                        throw new FileNotFoundException("Update available, but file setup.exe was not found. Error while downloading or decompressing setup.");
                    }
                }
            }
        }

        /// <summary>
        /// Only Description and the package list are cleared. ExecutablePath, Options,
        /// FileLocationInfo and the ready flag keep their values until the next check.
        /// </summary>
        public void CancelSetup()
        {
            this.ClearPackageInfos();
        }

        /// <summary>
        /// Chooses patch or setup preparation for the acquired description. Exceptions reach the
        /// caller, but the finally block still marks the context ready.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void GetSetupRunContext()
        {
            // If the setup prepared wa snot deleted before we fix it
            if (this._acquiredPackageDescription.Description != null)
            {
                try
                {
                    // In case of patch carrier : we create json file for the patch in specific folder and download patch files
                    if (this._acquiredPackageDescription.IsPatchCarrier)
                    {
                        // Patch packages are downloaded into a subfolder of ParamsFolder, not into
                        // the setup extract folder.
                        this.PreparePatchesContext(this.ParamsFolder);
                    }
                        
                    // In case of setup available : Download the executable setup, and setup the arguments for the setup process
                    else
                    {
                        this.PrepareSetupContext();
                    }
                }
                finally
                {
                    // Runs even when preparation threw, so LaunchSetupIfExist does not prepare
                    // again for the same description.
                    this._isUpdateContextReady = true;
                }
            }
        }

        /// <summary>
        /// Does work only with a non-empty modelId. It reads the updater settings, or creates
        /// defaults when none are stored, and refreshes the client-specific fields. It adds
        /// clientId and modelId if they are absent, then writes the settings back. Any exception is
        /// swallowed only when NotificationMode is "None"; without a modelId it only traces.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public virtual void SetLastAuthenticationInformations(string applicationName, string applicationPath, string clientId, Version currentVersion, IdentificationKind identificationKind, string modelId, int clientLayerRevision, int serviceRevision)
        {
            if (!string.IsNullOrEmpty(modelId))
            {
                try
                {
                    // Both calls sit inside the try, so their exceptions, including failures to
                    // refresh the service configuration, reach the catch below. The provider infos
                    // may be null when no auto-install file exists.
                    BusinessResult<ApplicationUpdaterSettingsV1> updaterSettings = UpdaterServiceProxy.GetUpdaterSettings(applicationName, applicationPath);
                    DeploymentProviderInfos deploymentProviderInfos = GetDeploymentProviderInfos(ConfigDeployment.ApplicationInformations);

                    if (updaterSettings.IsSuccess)
                    {
                        // On utilise ou crée les settings
                        ApplicationUpdaterSettingsV1 appSettings = updaterSettings.Value;

                        if (appSettings == null)
                        {
                            // These defaults apply only to a newly created settings object; stored
                            // settings keep their planning values.
                            appSettings = new ApplicationUpdaterSettingsV1(applicationName, applicationPath);
                            appSettings.PlanningSettings.DelayBeforeFirstUpdates = 10 * 60;
                            appSettings.PlanningSettings.DownloadScheduledTime = 22 * 60;
                            appSettings.PlanningSettings.ParamUpdateScheduledTime = 3 * 60;
                            appSettings.PlanningSettings.PatchUpdateScheduledTime = 3 * 60;
                            appSettings.RecommendedUpdates = true;
                            // The comparison ignores case, so "server" and "SERVER" both select
                            // the shorter periodicity.
                            if (string.Equals(SetupParameters.Default.Client.NotificationMode, "Server", StringComparison.OrdinalIgnoreCase))
                            {
                                // One hour by default
                                appSettings.PlanningSettings.UpdatePeriodicity = 3600;    
                            }
                            else
                            {
                                // Twenty three hours and thirty minutes by default
                                appSettings.PlanningSettings.UpdatePeriodicity = 84600;
                            }
                        }

                        // Gestion du binaire
                        appSettings.BinaryName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().CodeBase);

                        // A null DownloadEnabled counts as enabled here, so only an explicit false
                        // disables downloads. At the trace check further down, GetValueOrDefault
                        // treats the same null as false.
                        appSettings.DownloadEnabled = SetupParameters.Default.Client.DownloadEnabled == null || SetupParameters.Default.Client.DownloadEnabled.Value;
                        appSettings.IdentificationKind = (int)identificationKind;

                        appSettings.CurrentVersion = currentVersion;
                        appSettings.DownloadServer = SetupParameters.Default.Client.DownloadServer;
                        appSettings.ClientLayerRevision = clientLayerRevision;
                        // A serviceRevision of -1 tells this method to read the revision from the
                        // local Services manifest through GetLocalServiceRevision.
                        appSettings.ServiceLayerRevision = (serviceRevision != -1) ? serviceRevision : GetLocalServiceRevision();
                        // Derived from the same DownloadServer string stored just above; the
                        // case-insensitive match means "centralized" also counts.
                        appSettings.IsUsingCentralizedServer = string.Equals(SetupParameters.Default.Client.DownloadServer, "Centralized", StringComparison.OrdinalIgnoreCase);
                        if (deploymentProviderInfos != null)
                        {
                            // IsHosted was set by GetDeploymentProviderInfos from the hosting
                            // type. When the infos are null, the stored IsFah value is kept.
                            appSettings.IsFah = deploymentProviderInfos.ApplicationInfos.IsHosted;
                        }

                        // Récupere la version du Framework pour l'envoyer au DeploymentService
                        try
                        {
                            // The executing assembly's version is sent as the framework version.
                            // If reading it fails, the failure is only traced and FrameworkVersion
                            // keeps its previous value.
                            Assembly myAssembly = Assembly.GetExecutingAssembly();
                            AssemblyName myAssemblyName = myAssembly.GetName();
                            Version myVersion = myAssemblyName.Version;
                            appSettings.FrameworkVersion = myVersion;
                        }
                        catch (Exception)
                        {
                            Trace.WriteLine("Impossible d'acquirir la version du FrameWork");
                        }

                        // Write the new settings
                        if (!appSettings.ClientIds.Any(id => String.Equals(id, clientId, StringComparison.OrdinalIgnoreCase)))
                        {
                            // Ids are compared without regard to case, so "Abc" and "ABC" count as
                            // one entry. Each new client adds to the stored list.
                            appSettings.ClientIds.Add(clientId);
                        }

                        if (!appSettings.ModelIds.Any(id => String.Equals(id, modelId, StringComparison.OrdinalIgnoreCase)))
                        {
                            appSettings.ModelIds.Add(modelId);
                        }

                        // Settings are written back only when the read succeeded. A failed read
                        // writes nothing and raises no error.
                        UpdaterServiceProxy.SetUpdaterSettings(appSettings);
                    }
                }

                // The DeploymentService is not accessible or deactivated => the client works in classic mode (client/server), we throw the information up
                catch (Exception)
                {
                    // In any notification mode other than "None", the original exception is
                    // rethrown with its stack trace.
                    if (!string.Equals(SetupParameters.Default.Client.NotificationMode, "None", StringComparison.OrdinalIgnoreCase))
                    {
                        throw;
                    }
                }
            }

            // Something went wrong while acquiring the model, so we do not allow the update.
            else
            {
                // A null DownloadEnabled counts as false here, so no trace is written.
                if (SetupParameters.Default.Client.DownloadEnabled.GetValueOrDefault())
                {
                    Lanlavik.Diagnostics.Trace.WriteLine("Impossible de déterminer le modelId (fichier autoinst.ini non trouvé)", Lanlavik.Diagnostics.TraceLevel.Info);
                }
            }
        }

        /// <summary>
        /// Requires exactly one auto-install file directly in ParamsFolder; zero or several matches
        /// return null. The model value read from its model section is returned as found, and may
        /// be empty. GetSetupOptions relies on this method to pick among several model files.
        /// </summary>
        public string GetModelKey()
        {
            string[] filesPaths = Directory.GetFiles(this.ParamsFolder, DeploymentConst.AutoInst, SearchOption.TopDirectoryOnly);
            var autoInstFilePath = string.Empty;
            if (filesPaths.Length == 1)
            {
                autoInstFilePath = PathUtils.GetPhysicalPath(filesPaths.First());
            }
            else
            {
                return null;
            }

            var autoInst = new IniDocument(autoInstFilePath);
            string model = autoInst.Sections[DeploymentConst.AutoInstModelSection].GetValue(DeploymentConst.AutoInstModelKey);
            return model;
        }

        /// <summary>
        /// Returns false only in "Server" mode when the local settings could be read and contain no
        /// notification address. If the settings cannot be read, GetLocalDeploymentSettings returns
        /// null and this method returns true.
        /// </summary>
        public virtual bool CheckAndInformAboutLackingNotificationMeans(string applicationName, string applicationPath)
        {
            if (string.Equals(SetupParameters.Default.Client.NotificationMode, "Server", StringComparison.OrdinalIgnoreCase))
            {
                ApplicationUpdaterSettingsV1 localDeploymentSettings = this.GetLocalDeploymentSettings(applicationName, applicationPath);
                if (localDeploymentSettings != null && !localDeploymentSettings.NotifyAddresses.Any())
                {
                    Lanlavik.Diagnostics.Trace.WriteLine("No means of notification has been established to inform the user of updates. You should set a mail address using the update parameters windows in your application.", Lanlavik.Diagnostics.TraceLevel.Info);
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Used by CancelSetup. Leaves FileLocationInfo, ExecutablePath and Options untouched.
        /// </summary>
        protected void ClearPackageInfos()
        {
            this._acquiredPackageDescription.Description = null;
            this._acquiredPackageDescription.PackagesDescriptions.Clear();
        }

        /// <summary>
        /// Only writes the formatted resource message to the trace; it is virtual so a subclass can
        /// notify in another way.
        /// </summary>
        public virtual void NotifyNewSetup(string newSetupLink)
        {
            Trace.Write(string.Format(CultureInfo.CurrentCulture, FrameworkResources.Instance.GetString("Setup.Errors.NewClientSetupAvailable"), newSetupLink));
        }

        /// <summary>
        /// Returns null when ParamsFolder has no auto-install file; when there are several, the
        /// first is used. The service configuration is refreshed first. An
        /// EndpointNotFoundException anywhere in the exception chain is treated as an unreachable
        /// server, and every other exception is rethrown. Layer flags from the file, local
        /// revisions, the model id, the OS info and a fresh temp connection-test file are then
        /// packed into SetupInfos.
        /// </summary>
        public virtual DeploymentProviderInfos GetDeploymentProviderInfos(ApplicationDescription applicationInfos)
        {
            var deploymentInfos = new DeploymentProviderInfos { ApplicationInfos = applicationInfos };
            SetupInfos setupInfos = null;

            // Fichier autoinst.ini
            string[] filesPaths = Directory.GetFiles(this.ParamsFolder, DeploymentConst.AutoInst, SearchOption.TopDirectoryOnly);

            if (filesPaths.Length == 0)
            {
                return null;
            }

            string autoInstFilePath = PathUtils.GetPhysicalPath(filesPaths.First());
            var autoInst = new IniDocument(autoInstFilePath);

            // Refresh des infos liées au service
            bool isUsingRemoteServices;
            HostingType hostingType;
            int serviceRevision;
            int breakingServiceRevision;
            try
            {
                ServiceApplicationConfigurationHelper.RefreshConfiguration();

                isUsingRemoteServices = ServiceApplicationConfigurationHelper.IsUsingRemoteServices;
                hostingType = ServiceApplicationConfigurationHelper.HostingType;
                serviceRevision = ServiceApplicationConfigurationHelper.ServiceLayerRevision;
                breakingServiceRevision = ServiceApplicationConfigurationHelper.BreakingServiceLayerRevision;
            }
            catch (Exception ex)
            {
                var isAddressNotFound = false;
                Exception innerException = ex;
                // Walks the InnerException chain until it finds an EndpointNotFoundException,
                // ending the loop early by setting the variable to null, or until the chain ends.
                // For example, a wrapper exception whose inner exception is
                // EndpointNotFoundException is treated as offline.
                do
                {
                    if (innerException is EndpointNotFoundException)
                    {
                        isAddressNotFound = true;
                        innerException = null;
                    }
                    else
                    {
                        innerException = innerException.InnerException;
                    }
                } while (innerException != null);

                // Offline fallback: no remote services, no hosting, and both service revisions set
                // to 0, so the check can still proceed.
                if (isAddressNotFound)
                {
                    // Serveur non accessible
                    isUsingRemoteServices = false;
                    hostingType = HostingType.None;
                    serviceRevision = 0;
                    breakingServiceRevision = 0;
                }
                else
                {
                    throw;
                }
            }

            // IsHosted is written through ApplicationInfos, which holds the argument passed in;
            // hosting type None means not hosted.
            deploymentInfos.ApplicationInfos.IsHosted = (hostingType != HostingType.None);

            // Lecture du autoinst
            IniSection layerSection = autoInst.Sections[DeploymentConst.AutoInstLayerSection];
            string clientLayerString = layerSection.GetValue(DeploymentConst.AutoInstClientLayerKey);
            string dataBaseLayerString = layerSection.GetValue(DeploymentConst.AutoInstDatabaseLayerKey);
            string serviceLayerString = layerSection.GetValue(DeploymentConst.AutoInstServicesLayerKey);
            // Exact, case-sensitive comparison with the present-marker value; any other value
            // marks the layer as absent.
            bool isClientLayer = clientLayerString.Equals(DeploymentConst.AutoInstLayerPresentValue);
            bool isServiceLayer = serviceLayerString.Equals(DeploymentConst.AutoInstLayerPresentValue);
            bool isDatabaseLayer = dataBaseLayerString.Equals(DeploymentConst.AutoInstLayerPresentValue);

            // Revision du client
            int localClientRevision = LayerDescription.RevisionNumberForCurrentLayer;

            // Revision de compatibilité du client
            int clientlastCompatibilityBreakingRevision = LayerDescription.GetLastCompatibilityBreakingServicesRevisionForCurrentLayer();

            // Revision de services en local
            int localServiceRevision = GetLocalServiceRevision();

            int localServiceLastCompatibilityBreakingRevision = GetLocalServiceLastCompatibilityBreakingServicesRevision();

            Guid modelId = LayerDescription.GetModeleIdForCurrentLayer();

            // Création du fichier de test de connexion local
            var localConnectionTest = new FileInfo(Path.Combine(Path.GetTempPath(), "IS-" + Guid.NewGuid()));
            // The GUID name makes a clash unlikely, but an existing file is deleted anyway. The
            // temp directory is created if missing, and the file receives the current time.
            // CheckAndPrepareAvailableUpdates deletes this file through
            // SetupInfos.LocalConnectionTest after the service call.
            if (localConnectionTest.Exists)
            {
                localConnectionTest.Delete();
            }

            if (!localConnectionTest.Directory.Exists)
            {
                localConnectionTest.Directory.Create();
            }

            using (StreamWriter stream = localConnectionTest.CreateText())
            {
                stream.Write(DateTime.Now);
            }

            // The SetupInfos constructor is positional, so the order of the revision arguments
            // must match it exactly.
            setupInfos = new SetupInfos(isClientLayer, isServiceLayer, isDatabaseLayer, localClientRevision, localServiceRevision, clientlastCompatibilityBreakingRevision, localServiceLastCompatibilityBreakingRevision, serviceRevision, breakingServiceRevision, modelId, ExtendedOSHelper.CurrentOSInfo, localConnectionTest.FullName, isUsingRemoteServices);

            deploymentInfos.SetupInfos = setupInfos;
            return deploymentInfos;
        }

        /// <summary>
        /// Resets the redirection counter before starting the chain at the download-server
        /// deployment service.
        /// </summary>
        private BusinessResult<SetupDescriptionInfo> CheckUpdates(DeploymentProviderInfos setupProviderInfos, UpdateKindFiltersV1 filter)
        {
            this._redirectionNumber = 0;
            BusinessResult<SetupDescriptionInfo> packageDescription = this.GetUpdates(setupProviderInfos, UpdaterServiceProxy.DownloadServerDeploymentService, filter);
            return packageDescription;
        }

        /// <summary>
        /// Returns the locally stored updater settings, or null when the call fails or throws; both
        /// failure cases are logged at Info level.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Si")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        private ApplicationUpdaterSettingsV1 GetLocalDeploymentSettings(string applicationName, string applicationPath)
        {
            try
            {
                SimpleBusinessResult<ApplicationUpdaterSettingsV1> updaterSettingsResult = UpdaterServiceProxy.LocalDeploymentService.GetUpdaterSettings(applicationName, applicationPath);
                if (updaterSettingsResult.IsSuccess)
                {
                    return updaterSettingsResult.Value;
                }
                
                Lanlavik.Diagnostics.Trace.WriteLine(updaterSettingsResult.ErrorMessage, Lanlavik.Diagnostics.TraceLevel.Info);
            }
            catch (Exception ex)
            {
                Lanlavik.Diagnostics.Trace.WriteLine(ex.Message, Lanlavik.Diagnostics.TraceLevel.Info);
            }

            return null;
        }

        /// <summary>
        /// Removes the temporary extract folder under the setup extract folder. A failure is logged
        /// and not thrown, so cleanup never blocks preparing a new description.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void CleanLastSetupFolder()
        {
            // Suppression du dossier de décompression d'un eventuel setup.
            string extractFolder = PackageRetrievalHelper.GetExtractFolder();
            string tempFolder = Path.Combine(extractFolder, DeploymentConst.TempExtractDirectory);
            try
            {
                if (Directory.Exists(tempFolder))
                {
                    DirectoryHelper.Delete(tempFolder, true);
                }
            }
            catch (Exception ex)
            {
                Lanlavik.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Erreur lors de la suppression des fichiers de déploiement temporaire : {0}", ex.Message), Lanlavik.Diagnostics.TraceLevel.Info);
            }
        }
        
        /// <summary>
        /// Each call, including every redirection, increments the counter. Call 1 is the initial
        /// request and calls 2 to 4 are redirections; a fourth redirection makes call 5 and throws
        /// NotSupportedException. At most three redirections are followed.
        /// </summary>
        private BusinessResult<SetupDescriptionInfo> GetUpdates(DeploymentProviderInfos deploymentInfos, IDeploymentServiceV2 service, UpdateKindFiltersV1 updateKindFilter)
        {
            this._redirectionNumber++;
            if (this._redirectionNumber > 4)
            {
                Trace.WriteLine("Nombre de redirection au service de déploiement dépassé");
                throw new NotSupportedException("number redirection service deployment exceeded");
            }

            var result = new BusinessResult<SetupDescriptionInfo>();

            // Récupération des MAJ
            if (service == null)
            {
                // A null service, either the proxy or a redirected one, yields an error result
                // without any remote call.
                string errorMessage = FrameworkResources.Instance.GetString("Setup.Errors.UnableToContactUpdater");
                Trace.WriteLine(errorMessage);
                result.AddError(0, errorMessage);
                return result;
            }

            SimpleBusinessResult<SetupDescriptionV1> packageDescriptionBr = service.GetMostRelevantUpdateDescription(DeploymentConverterHelper.GetExternalDeploymentProviderInfos(deploymentInfos), updateKindFilter);

            // We have to merge because the treatment hereunder is based on BusinessResult
            DeploymentConverterHelper.MergeSimpleBusinessResult(result, packageDescriptionBr);
            // Without a description, only the merged messages are returned and Value stays null.
            if (packageDescriptionBr.Value == null)
            {
                return result;
            }

            // When we use a BusinessResult<> we do not merge information. And the treatment hereunder is based on BusinessResult<> and not SimpleBusinessResult<>
            result.Value = DeploymentConverterHelper.GetSetupDescriptionInfo(packageDescriptionBr.Value);

            // result is passed by reference so that a redirection can replace it entirely with the
            // redirected answer; the redirection's own messages are merged afterwards.
            result.Merge(this.RedirectIfNecessary(deploymentInfos, ref result, updateKindFilter));

            return result;
        }

        /// <summary>
        /// Redirects only when the answer has no Description and its protocol is Redirect; its
        /// Address becomes the endpoint for a recursive GetUpdates call. On success,
        /// packageDescription is replaced, and FTP locations without an address receive the
        /// redirection address. On failure, the original answer is kept and its messages are
        /// returned.
        /// </summary>
        private BusinessResult RedirectIfNecessary(DeploymentProviderInfos deploymentInfo, ref BusinessResult<SetupDescriptionInfo> packageDescription, UpdateKindFiltersV1 filter)
        {
            var result = new BusinessResult();

            // Si pas d'info mise a jour (Description == null) ET que le canal de DL=Redirect
            SetupFileLocation redirectionLocation = packageDescription.Value.FileLocationInfo;
            if (packageDescription.Value.Description == null && redirectionLocation.Protocol == FileTransferProtocol.Redirect)
            {
                Trace.WriteLine("Redirection " + this._redirectionNumber + " : " + redirectionLocation.Protocol + ":" + redirectionLocation.Address);

                // ON appel la deuxime (Redirection.Address)
                IDeploymentServiceV2 service = GetRedirectedService(redirectionLocation.Address);

                BusinessResult<SetupDescriptionInfo> deploymentServiceUpdates = this.GetUpdates(deploymentInfo, service, filter);

                result.Merge(deploymentServiceUpdates);

                if (result.IsSuccess)
                {
                    packageDescription = deploymentServiceUpdates;

                    // Correction FileLocation car les package n'ont pas leur FileLocation
                    if (packageDescription.Value.IsPatchCarrier
                        && packageDescription.Value.PackagesDescriptions.Any(P => P.FileLocationInfo.Protocol == FileTransferProtocol.Ftp))
                    {
                        // If any package uses FTP, every package, including those with another
                        // protocol, is set to FTP at the redirection address.
                        foreach (SetupDescriptionInfo package in packageDescription.Value.PackagesDescriptions)
                        {
                            package.FileLocationInfo = new SetupFileLocation { Protocol = FileTransferProtocol.Ftp, Address = redirectionLocation.Address };
                        }
                    }
                    else
                    {
                        // For a single setup, the redirection address is used only when the FTP
                        // address is empty.
                        if (packageDescription.Value.FileLocationInfo.Protocol == FileTransferProtocol.Ftp && string.IsNullOrEmpty(packageDescription.Value.FileLocationInfo.Address))
                        {
                            packageDescription.Value.FileLocationInfo = new SetupFileLocation { Protocol = FileTransferProtocol.Ftp, Address = redirectionLocation.Address };
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Overloads the contract address registered under IDeploymentServiceV2's type name, which
        /// points a service provider at another endpoint.
        /// </summary>
        private class OverloadAddressDeploymentService : OverloadContractAddress
        {
            public OverloadAddressDeploymentService(string address) : base(typeof(IDeploymentServiceV2).ToString(), address)
            {
            }
        }

        /// <summary>
        /// Builds a new ServiceProvider from the current client configuration, type and context,
        /// without reusing the shared instance. The address overload is registered before the
        /// default configuration is loaded and the proxy is requested.
        /// </summary>
        private static IDeploymentServiceV2 GetRedirectedService(string serviceAddress)
        {
            IServiceProviderManagementEvents serviceManagement = new OverloadAddressDeploymentService(serviceAddress);

            // On pourrait récupérer un ServiceProvider qui a déjà son proxy, mais ce n'est pas sémantiquement correct
            var serviceProvider = new ServiceProvider(ServiceProvider.Instance.CurrentClientConfiguration, ServiceProvider.Instance.CurrentConfigurationType, ServiceProvider.Instance.ClientContext, false);
            serviceProvider.RegisterManagementEvents(serviceManagement);
            serviceProvider.LoadDefaultConfig();
            IDeploymentServiceV2 service = serviceProvider.GetService<IDeploymentServiceV2>();
            return service;
        }

        /// <summary>
        /// Prepares one setup: the current extract folder is moved to a backup, the setup is
        /// downloaded into a fresh folder, and the backup is then deleted. On any failure, the
        /// partial folder is deleted, the backup is moved back, ExecutablePath is emptied and the
        /// exception is rethrown.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void PrepareSetupContext()
        {
            string folderToExtractSetup = PackageRetrievalHelper.GetExtractFolder();
            string folderBackup = PackageRetrievalHelper.GetBackupExtractFolder();
            try
            {
                // backup le répertoire actuel du setup
                if (Directory.Exists(folderToExtractSetup))
                {
                    // Directory.Move fails when the destination exists, so any older backup is
                    // deleted first.
                    DirectoryHelper.Delete(folderBackup, true);

                    // => Move
                    Directory.Move(folderToExtractSetup, folderBackup);
                }

                // Create if it doesn't exist
                if (!Directory.Exists(folderToExtractSetup))
                {
                    Directory.CreateDirectory(folderToExtractSetup);
                }

                // Downloading setup and acquire the path of the execute
                this.GetSetupFile(folderToExtractSetup, this._acquiredPackageDescription);
                
                // On supprime le backup
                try
                {
                    // Deleting the backup is best effort. Its failure is only traced, so it cannot
                    // trigger the rollback below and discard the new download.
                    DirectoryHelper.Delete(folderBackup, true);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Erreur lors de la supression du backup de setup : " + ex);
                }
            }
            catch (Exception)
            {
                // On supprime le répertoire incomplet et incorrect
                DirectoryHelper.Delete(folderToExtractSetup, true);
                // The backup exists only if an extract folder existed before; otherwise the
                // previous state was no folder at all.
                if (Directory.Exists(folderBackup))
                {
                    // on remet l'ancien
                    Directory.Move(folderBackup, folderToExtractSetup);
                }

                // With an empty path, a later LaunchSetupIfExist throws FileNotFoundException
                // while a Description is still present.
                this._acquiredPackageDescription.ExecutablePath = string.Empty;

                // on relance l'erreur
                throw;
            }
        }
        
        /// <summary>
        /// The wait status is enabled around the download and always disabled. When AcquireUpdate
        /// fails, nothing is set and no error is raised. Otherwise the archive is unpacked into the
        /// temporary extract subfolder, which is the same folder CleanLastSetupFolder deletes, and
        /// the executable and its options are read from there.
        /// </summary>
        private void GetSetupFile(string outDirectoryPath, SetupDescriptionInfo acquiredSetupDescription)
        {
            Wait.EnableWaitStatus();
            try
            {
                BusinessResult<string> localArchivePathBr = UpdaterServiceProxy.AcquireUpdate(acquiredSetupDescription, outDirectoryPath);
                if (localArchivePathBr.IsSuccess)
                { 
                    // Fichier de téléchargement local extrait, les MAJ ne sont pas packagées sur le CDN.
                    string tempExtractFolder = Path.Combine(outDirectoryPath, DeploymentConst.TempExtractDirectory);

                    Unpack(localArchivePathBr.Value, tempExtractFolder);

                    var extractFolder = Path.Combine(outDirectoryPath, DeploymentConst.TempExtractDirectory);
                    // May be null when no usable setup executable is found.
                    acquiredSetupDescription.ExecutablePath = GetCorrectSetupExecutable(extractFolder);
                    acquiredSetupDescription.Options = this.GetSetupOptions(extractFolder, this.Restart);
                }
            }
            finally
            {
                Wait.DisableWaitStatus();
            }
        }

        /// <summary>
        /// Searches the whole tree, preferring the dual setup launcher. Otherwise, Single requires
        /// exactly one setup file. Zero or several setup files, for example one in each of two
        /// subfolders, throw; the exception is caught and traced, and the method returns null.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static string GetCorrectSetupExecutable(string extractFolder)
        {
            if (!string.IsNullOrEmpty(extractFolder))
            {
                var directoryInfo = new DirectoryInfo(extractFolder);
                if (directoryInfo.Exists)
                {
                    try
                    {
                        FileInfo dualSetupLauncher = directoryInfo.GetFiles(DeploymentConst.DualSetupLauncher, SearchOption.AllDirectories).FirstOrDefault();
                        if (dualSetupLauncher != null)
                        {
                            return dualSetupLauncher.FullName;
                        }

                        return directoryInfo.GetFiles(DeploymentConst.SetupName, SearchOption.AllDirectories).Single().FullName;
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("Une erreur non-bloquante s'est produite pendant la récupération de l’exécutable de la mise à jour: " + ex.Message);
                    }
                }
            }
            
            return null;
        }

        /// <summary>
        /// Joins five parts with single spaces: waiting, model, restart, auto-install file and
        /// quit-without-confirm; parts left empty produce doubled spaces. With one model file, that
        /// file is used. With several, the one whose model key matches GetModelKey is used, and
        /// NoModelKey means no model argument at all. A missing file or key throws
        /// PackageException.
        /// </summary>
        private string GetSetupOptions(string setupFolder, bool restart)
        {
            string filePathModel = String.Empty, argumentAutoInst = String.Empty, argumentRestart = String.Empty, argumentWaitingEnd = String.Empty;

            // Model files are searched in all subfolders of the extract folder.
            string[] setupModels = Directory.GetFiles(setupFolder, "*" + DeploymentConst.SetupModeleExtention, SearchOption.AllDirectories);

            string[] filesPaths = Directory.GetFiles(this.ParamsFolder, DeploymentConst.AutoInst, SearchOption.TopDirectoryOnly);

            var autoInstFilePath = String.Empty;
            // The auto-install argument is added only when exactly one auto-install file exists.
            if (filesPaths.Length == 1)
            {
                autoInstFilePath = PathUtils.GetPhysicalPath(filesPaths.First());
                argumentAutoInst = String.Format(CultureInfo.CurrentCulture, DeploymentConst.SetupOptionsAutoInst, autoInstFilePath);
            }

            if (setupModels.Length > 0)
            {
                if (setupModels.Length == 1)
                {
                    filePathModel += String.Format(CultureInfo.CurrentCulture, DeploymentConst.SetupOptionsWithModel, setupModels.First());
                }
                else
                {
                    // Cas 3 models dans le lot du patch
                    if (filesPaths.Length != 1)
                    {
                        // Choosing among several model files needs the key from a single
                        // auto-install file.
                        throw new PackageException("Autoinst.ini not found");
                    }

                    string modelId = this.GetModelKey();
                    if (!String.IsNullOrEmpty(modelId))
                    {
                        // NoModelKey selects no model and raises no error, so filePathModel stays
                        // empty.
                        if (modelId != DeploymentConst.NoModelKey)
                        {
                            string modelPath = String.Empty;
                            foreach (string modelFilePath in setupModels)
                            {
                                var modeleFile = new IniDocument(modelFilePath, IniFileType.FileWriter);
                                string fileModeleId = modeleFile.Sections[DeploymentConst.ModelKeySection].GetValue(DeploymentConst.ModelKey);
                                // The keys are compared ordinally, and the first matching model
                                // file wins.
                                if (fileModeleId == modelId)
                                {
                                    modelPath = modelFilePath;
                                    break;
                                }
                            }

                            if (!String.IsNullOrEmpty(modelPath))
                            {
                                filePathModel = String.Format(CultureInfo.CurrentCulture, DeploymentConst.SetupOptionsWithModel, modelPath);
                            }
                            else
                            {
                                throw new PackageException("Model file not found");
                            }
                        }
                    }
                    else
                    {
                        throw new PackageException("No model key in autoinst.inf");
                    }
                }
            }

            if (restart)
            {
                argumentRestart = String.Format(CultureInfo.CurrentCulture, DeploymentConst.SetupOptionsWithRestart, CommandLineHelper.ExeName);
            }

            argumentWaitingEnd = DeploymentConst.SetupOptionsWithWaiting;
            const string argumentsTemplate = "{0} {1} {2} {3} {4}";

            // For example, with restart false, no auto-install file and one model, the result is
            // the waiting argument, the model argument, two spaces where the empty parts are, and
            // the quit argument.
            return string.Format(CultureInfo.CurrentCulture, argumentsTemplate, argumentWaitingEnd, filePathModel, argumentRestart, argumentAutoInst, DeploymentConst.SetupOptionsQuitWithoutConfirm);
        }

        private static void Unpack(string tempPackageName, string extractFolder)
        {
            SetupPackageHelper.ExtractPackage(tempPackageName, extractFolder);
        }

        /// <summary>
        /// Deletes and recreates the patch destination folder, then downloads each package in list
        /// order. That order matters because LaunchSetupIfExist runs the first package and passes
        /// the others as arguments.
        /// </summary>
        private void PreparePatchesContext(string paramsFolder)
        {
            var outDirectory = new DirectoryInfo(Path.Combine(paramsFolder, DeploymentConst.PatchDestinationFolder));

            if (outDirectory.Exists)
            {
                DirectoryHelper.Delete(outDirectory.FullName, true);
            }

            // Old Delete code may need a few milliseconds before to actually delete.
            Thread.Sleep(10); 

            // DirectoryInfo caches its state, so Refresh is needed for Exists to reflect the
            // deletion.
            outDirectory.Refresh();
            if (!outDirectory.Exists)
            {
                outDirectory.Create();
            }

            foreach (SetupDescriptionInfo description in this._acquiredPackageDescription.PackagesDescriptions)
            {
                GetPatchFile(outDirectory, description);
            }
        }

        /// <summary>
        /// Fills ExecutablePath only when the download succeeded and the archive file exists;
        /// otherwise the package keeps its previous path and no error is raised.
        /// </summary>
        private static void GetPatchFile(DirectoryInfo outDirectory, SetupDescriptionInfo acquiredPackageDescription)
        {
            Wait.EnableWaitStatus();
            try
            {
                BusinessResult<string> localArchivePath = UpdaterServiceProxy.AcquireUpdate(acquiredPackageDescription, outDirectory.FullName);
                if (localArchivePath.IsSuccess && File.Exists(localArchivePath.Value))
                {
                    acquiredPackageDescription.ExecutablePath = UnpackPackageAndGetExecutablePath(localArchivePath.Value);
                }
            }
            finally
            {
                Wait.DisableWaitStatus();
            }
        }

        /// <summary>
        /// Builds the launcher process without starting it. The first package's executable runs
        /// from its own folder, and each further package is added as a quoted full path followed by
        /// a space. For packages A, B and C, A is run, and the arguments end with "B" "C". -App is
        /// the current process's first command-line argument; -Q and -F are appended on request.
        /// </summary>
        private static Process GetProcessToLaunchPatches(List<SetupDescriptionInfo> packagesDescriptions, bool isForcedUpdate, bool isQuietUpdate)
        {
            var process = new Process();
            ProcessStartInfo startInfo = process.StartInfo;
            string exePath = packagesDescriptions.First().ExecutablePath;
            string parentFolder = new FileInfo(exePath).DirectoryName;
            startInfo.FileName = exePath;
            startInfo.WorkingDirectory = new FileInfo(exePath).DirectoryName;
            string patchesPathToApply = string.Empty;
            for (int i = 1; i < packagesDescriptions.Count(); i++)
            {
                patchesPathToApply += "\"" + new FileInfo(packagesDescriptions[i].ExecutablePath).FullName + "\" ";
            }

            string applicationPath = Environment.GetCommandLineArgs()[0];
            startInfo.Arguments = @"-App=""" + applicationPath + @""" -Dir=""" + parentFolder + @"""  -CultureInfo=" + CultureInfo.CurrentUICulture + " " + patchesPathToApply;

            if (isQuietUpdate)
            {
                startInfo.Arguments += " -Q";
            }

            if (isForcedUpdate)
            {
                startInfo.Arguments += " -F";
            }

            startInfo.UseShellExecute = true;

            return process;
        }

        /// <summary>
        /// Starts from 0 and returns whatever the Services manifest lookup leaves in the value. The
        /// success flag is ignored.
        /// </summary>
        private static int GetLocalServiceRevision()
        {
            int serviceRevision = 0;
            TryGetLocalServiceAttributeValue(LayerDescription.RevisionAttribute, ref serviceRevision, AttributeRequirement.Mandatory);
            return serviceRevision;
        }

        private static int GetLocalServiceLastCompatibilityBreakingServicesRevision()
        {
            var serviceLastCompatibilityBreakingRevision = 0;
            TryGetLocalServiceAttributeValue(LayerDescription.LastCompatibilityBreakingServicesRevisionAttribute, ref serviceLastCompatibilityBreakingRevision, AttributeRequirement.Mandatory);
            return serviceLastCompatibilityBreakingRevision;
        }

        /// <summary>
        /// The manifest is looked up in the sibling Services folder: the current assembly path
        /// joined with ..\Services\ and the manifest name. A failure is traced and reported through
        /// the returned bool.
        /// </summary>
        private static bool TryGetLocalServiceAttributeValue<TType>(string attributeName, ref TType value, AttributeRequirement attributeRequirement)
        {
            var path = PathUtils.GetCurrentAssemblyPath();
            string versionFile = Path.Combine(path, "..\\Services\\", LayerDescription.PatchManifestName);
            bool isSuccessful = LayerDescriptionHelper.TryGetValueInManisfest(versionFile, attributeName, ref value, attributeRequirement);

            if (!isSuccessful)
            {
                Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "An error occurred while acquiring local service {0}", attributeName));
            }
            return isSuccessful;
        }

        /// <summary>
        /// Décompresse les packages et retourne le chemin vers l'exécutable
        /// </summary>
        /// <param name="localArchivePath"> Package à décompresser </param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Peux claquer pour nombre de cas ici, l'erreur n'est pas à hors log.")]
        private static string UnpackPackageAndGetExecutablePath(string localArchivePath)
        {
            // The package is extracted beside its archive. A stub file's setup command may name
            // the executable; when that fails or the file is missing, the default setup name is
            // returned, even if no such file exists.
            var localFile = new FileInfo(localArchivePath);

            // Nom du dossier = nom du package sans ".exe"
            string packageFolderName = Path.Combine(localFile.Directory.FullName, localFile.Name.Replace(".exe", string.Empty));

            // For example, an archive D:\p\Patch1.exe is extracted into D:\p\Patch1. Replace
            // removes every case-sensitive ".exe" from the name.
            SetupPackageHelper.ExtractPackage(localFile.FullName, packageFolderName);

            //Look for custom defined setup
            string stubFilePath = Path.Combine(packageFolderName, DeploymentConst.NativeStubFile);

            var executablePackage = string.Empty;
            if (File.Exists(stubFilePath))
            {
                try
                {
                    var stub = new IniDocument(stubFilePath);
                    // Any failure to read the stub's command, including a missing section, is
                    // caught below and leads to the default executable.
                    string command = stub.Sections["setup"].GetValue("command");
                    string relativePath = GetPathFromExecutionString(command, packageFolderName);
                    string executablePath = Path.Combine(packageFolderName, relativePath);
                    if (File.Exists(executablePath))
                    {
                        executablePackage = executablePath;
                    }
                }
                catch (Exception ex)
                {
                    Lanlavik.Diagnostics.Trace.WriteLine("Error while reading package : " + ex.Message, Lanlavik.Diagnostics.TraceLevel.Info);
                }
            }

            // The fallback path is returned without checking that the file exists.
            if (string.IsNullOrEmpty(executablePackage))
            {
                executablePackage = Path.Combine(packageFolderName, DeploymentConst.SetupName);
            }

            return executablePackage;
        }

        /// <summary>
        /// Extracts a relative executable path from a command line. For a command containing a
        /// quote, it takes the text between the first two quotes; otherwise it takes the first
        /// token before a space. If that file does not exist and the command does not start with a
        /// quote, it tries each prefix ending in ".exe" in turn. For example, My Setup.exe /q first
        /// tries "My", then finds "My Setup.exe".
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Peux claquer pour nombre de cas ici, l'erreur n'est pas à hors log.")]
        private static string GetPathFromExecutionString(string command, string directoryPath)
        {
            var executablePath = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(command))
                {
                    return string.Empty;
                }

                if (command.Contains('"'))
                {
                    executablePath = command.Split('"')[1];
                }
                else
                {
                    executablePath = command.Split(' ')[0];
                }

                if (!File.Exists(Path.Combine(directoryPath, executablePath))
                    && !command.StartsWith("\"", StringComparison.OrdinalIgnoreCase))
                {
                    executablePath = string.Empty;
                    int endPathIndex = command.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
                    // The shortest existing prefix wins. If no prefix exists, the path stays
                    // empty, and the caller falls back to the default setup name.
                    while (endPathIndex != -1)
                    {
                        string commandPart = command.Substring(0, endPathIndex + 4);

                        if (File.Exists(Path.Combine(directoryPath, commandPart)))
                        {
                            executablePath = commandPart;
                            break;
                        }

                        endPathIndex = command.IndexOf(".exe", endPathIndex + 4, StringComparison.OrdinalIgnoreCase);
                    }
                }
            }
            catch
            {
                // Any exception is logged with the command, and whatever path had been found so
                // far is returned.
                Lanlavik.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Error while unpacking patch, no file found for command : \"{0}\"", command), Lanlavik.Diagnostics.TraceLevel.Info);
                return executablePath;
            }

            return executablePath;
        }
    }
}
