/*
 * Resolves deployment services and uses them to look up, download and report on application and
 * parameter updates. Two lazily cached service handles back the work: a download-server service
 * chosen from the DownloadServer setup value, and a local updater service taken from a separate
 * provider built on the ConfigClientUpdater configuration. Both caches stay null after a failed
 * attempt, so the next access retries. Update lookups and package streams go through the download
 * server, while settings, registered updates and parameter-update logs go through the local
 * updater. GetAvailableParamsUpdateInfos chains a parameter lookup, the local list of registered
 * updates and FilterCompatibleParamUpdates into one list of per-package states; some methods
 * return failures as BusinessResult violations, while GetRegisteredUpdates, LogParamUpdateState
 * and GetStreamResponse let exceptions reach the caller.
 */
namespace Lanlavik.Progiciel.Deployment
{
    #region using directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Configuration;
    using Lanlavik.Data;
    using Lanlavik.Data.Deployment;
    using Lanlavik.Data.Package;
    using Lanlavik.Diagnostics;
    using Lanlavik.Deployment;
    using Lanlavik.ServiceModel.Configuration.Internal;
    using Startup;

    #endregion using directives

    /// <summary>
    /// Proxy for accessing the deprecated DeploymentService
    /// </summary>
    public static class UpdaterServiceProxy
    {
        #region Private classes

        /// <summary>
        /// overload the adress of the service
        /// </summary>
        private class OverloadAddressDeploymentService : OverloadContractAddress
        {
            /// <summary>
            /// Initializes a new instance of the OverloadAddressDeploymentService class	
            /// </summary>
            /// <param name="address">The address. Format is XXXX://XXXXXXXXXX</param>
            public OverloadAddressDeploymentService(string address)
                : base(typeof(IDeploymentServiceV2).ToString(), address) { }
        }

        #endregion

        #region Deployment Services

        /// <summary>
        /// The updater service
        /// </summary>
        private static IDeploymentServiceV2 _downloadServerUpdaterService;

        /// <summary>
        /// The updater service
        /// </summary>
        private static IDeploymentServiceV2 _localUpdaterService;

        /// <summary>
        /// Gets the updater deployment service.
        /// </summary>
        /// <value>
        /// The updater deployment service.
        /// </value>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static IDeploymentServiceV2 DownloadServerDeploymentService
        {
            // Resolves the service on first successful access and caches it in
            // _downloadServerUpdaterService; when the DownloadServer setting is unrecognised or
            // resolution throws, the field stays null, an error is traced, and the next access
            // tries again, so callers must handle a null return.
            get
            {
                if (_downloadServerUpdaterService == null)
                {
                    try
                    {
                        // The setting is compared without regard to case, so "dynamic", "Dynamic"
                        // and "DYNAMIC" all select the application-wide ServiceProvider.Instance.
                        if (string.Equals(
                                global::Lanlavik.Configuration.SetupParameters.Default.Client.DownloadServer,
                                "Dynamic",
                                StringComparison.OrdinalIgnoreCase))
                        {
                            _downloadServerUpdaterService =
                                ServiceProvider.Instance.GetService<IDeploymentServiceV2>();
                        }
                        else if (string.Equals(
                                 global::Lanlavik.Configuration.SetupParameters.Default.Client.DownloadServer,
                                 "centralized",
                                 StringComparison.OrdinalIgnoreCase))
                        {
                            // Both the centralized and the local setting take the service from the
                            // ConfigClientUpdater provider, the same source LocalDeploymentService
                            // uses.
                            _downloadServerUpdaterService = LocalClientServiceProviderInstance.GetService<IDeploymentServiceV2>();
                        }
                        else if(string.Equals(
                                 global::Lanlavik.Configuration.SetupParameters.Default.Client.DownloadServer,
                                 "local",
                                 StringComparison.OrdinalIgnoreCase))
                        {
                            _downloadServerUpdaterService = LocalClientServiceProviderInstance.GetService<IDeploymentServiceV2>();
                        }
                        else
                        {
                            // Any other value, including an empty string, lands here; nothing is
                            // assigned, so the property returns null.
                            Trace.WriteLine("Erreur lors de l'acquisition des paquets : le paramétrage de déploiement utilisé : DownloadServer = \"" +
                                            global::Lanlavik.Configuration.SetupParameters.Default.Client.DownloadServer +
                                            "\"n'est pas supporté par le système de déploiement actuel.",
                                            TraceLevel.Error);
                        }
                    }
                    catch (Exception e)
                    {
                        // Exceptions from GetService are traced with the configured value and the
                        // full exception, then swallowed, leaving the cache null.
                        Trace.WriteLine("Erreur lors de l'acquisition des paquets : le paramétrage de déploiement utilisé : DownloadServer = \"" +
                                        global::Lanlavik.Configuration.SetupParameters.Default.Client.DownloadServer +
                                        "\".",
                            TraceLevel.Error);
                        Trace.WriteLine(e.ToString(), TraceLevel.Error);
                    }
                }

                return _downloadServerUpdaterService;
            }
        }

        /// <summary>
        /// Gets the updater deployment service.
        /// </summary>
        /// <value>
        /// The updater deployment service.
        /// </value>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static IDeploymentServiceV2 LocalDeploymentService
        {
            // Same lazy pattern as DownloadServerDeploymentService, but it always uses the
            // ConfigClientUpdater provider whatever the DownloadServer setting says; the traced
            // message still quotes that setting.
            get
            {
                if (_localUpdaterService == null)
                {
                    try
                    {
                        _localUpdaterService = LocalClientServiceProviderInstance.GetService<IDeploymentServiceV2>();
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine("Erreur lors de l'acquisition des paquets : le paramétrage de déploiement utilisé : DownloadServer = \"" +
                                        global::Lanlavik.Configuration.SetupParameters.Default.Client.DownloadServer +
                                        "\".",
                            TraceLevel.Error);
                        Trace.WriteLine(e.ToString(), TraceLevel.Error);
                    }
                }

                return _localUpdaterService;
            }
        }

        /// <summary>
        /// The updater client service provider
        /// </summary>
        private static ServiceProvider _clientLocalUpdaterProvider;

        /// <summary>
        /// Gets the client service provider instance.
        /// </summary>
        internal static ServiceProvider LocalClientServiceProviderInstance
        {
            // Builds the provider on first access and reuses it afterwards; it reads the
            // ConfigClientUpdater configuration in Local mode while sharing the client context of
            // ServiceProvider.Instance.
            get
            {
                if (_clientLocalUpdaterProvider == null)
                {
                    _clientLocalUpdaterProvider = new ServiceProvider("ConfigClientUpdater", ConfigurationType.Local, ServiceProvider.Instance.ClientContext);
                }

                return _clientLocalUpdaterProvider;
            }
        }

        /// <summary>
        /// Gets the current deployment provider.
        /// </summary>
        /// <value>
        /// The current deployment provider.
        /// </value>
        private static IDeploymentProvider CurrentDeploymentProvider
        {
            get
            {
                // No caching: every read creates a fresh ObjectContext and asks it for the
                // provider described by StartupManager.SetupProviderDescription, so two reads may
                // yield different instances depending on that description's scope.
                return
                    new ComponentModel.ObjectContext(null).InstanceFor<IDeploymentProvider>(
                        StartupManager.SetupProviderDescription);
            }
        }

        /// <summary>
        /// Gets the currentl provider infos.
        /// </summary>
        /// <value>
        /// The currentl provider infos.
        /// </value>
        internal static DeploymentProviderInfos CurrentProviderInfos
        {
            // Recomputed on every read by querying the current provider for the application
            // described in ConfigDeployment.
            get { return CurrentDeploymentProvider.GetDeploymentProviderInfos(ConfigDeployment.ApplicationInformations); }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Gets the most relevant update description.
        /// </summary>
        /// <param name="infos">The context.</param>
        /// <returns>An instance of the <see cref="SetupDescriptionInfo"/> class.</returns>
        internal static BusinessResult<SetupDescriptionInfo> GetMostRelevantUpdateDescription(DeploymentProviderInfos infos, UpdateKindFiltersV1 filter)
        {
            // A null infos is rejected before any service is touched.
            Requires.NotNull(infos, "infos");

            BusinessResult<SetupDescriptionInfo> result = new BusinessResult<SetupDescriptionInfo>();

            // A null download service is reported as a violation rather than thrown; Value then
            // stays at its default.
            if (DownloadServerDeploymentService == null)
            {
                result.AddError(0, "Impossible d'acquérir les informations concernant le serveur de téléchargement.");
            }
            else
            {
                // The provider infos are converted to their external form for the call, and the V1
                // description returned is converted back with GetSetupDescriptionInfo.
                SimpleBusinessResult<SetupDescriptionV1> res =
                    DownloadServerDeploymentService.GetMostRelevantUpdateDescription(
                        infos.GetExternalDeploymentProviderInfos(),
                        filter);

                // Violations are merged before the value is read; a null res.Value leaves Value
                // null.
                result.MergeSimpleBusinessResult(res);
                result.Value = res.Value == null ? null : res.Value.GetSetupDescriptionInfo();
            }

            return result;
        }

        /// <summary>
        /// Acquires the update.
        /// </summary>
        /// <param name="udpate">The update.</param>
        /// <param name="outDir">The out dir.</param>
        /// <returns>An instance of the <see cref="BusinessResult<string>"/> class.</returns>
        public static BusinessResult<string> AcquireUpdate(SetupDescriptionInfo udpate, string outDir)
        {
            // Both arguments are checked up front; outDir must be non-empty as well as non-null.
            Requires.NotNullOrEmpty(outDir, "outDir");
            Requires.NotNull(udpate, "paramUpdate");

            BusinessResult<string> result = new BusinessResult<string>();
            // This check gates every protocol branch, so even a Local file location is refused
            // when no download service can be resolved.
            if (DownloadServerDeploymentService == null)
            {
                result.AddError(0, "Erreur lors de l'acquisition des paquets : La determinisation du service updater à échoué : DownloadServer = \"" +
                                        global::Lanlavik.Configuration.SetupParameters.Default.Client.DownloadServer + "\".");

                Trace.WriteLine("Erreur lors de l'acquisition des paquets : La determinisation du service updater à échoué : DownloadServer = \"" +
                                global::Lanlavik.Configuration.SetupParameters.Default.Client.DownloadServer +
                                "\".", TraceLevel.Error);
            }
            else
            {
                // The protocol recorded in the description's file location picks the retrieval
                // helper, and that helper's return value becomes Value.
                switch (udpate.FileLocationInfo.Protocol)
                {
                    case FileTransferProtocol.Local:
                        {
                            result.Value = PackageRetrievalHelper.GetPackageFileLocal(udpate, outDir);
                        }
                        break;

                    // Ini locations are not fetched: an error is added and Value stays null.
                    case FileTransferProtocol.Ini:
                        {
                            result.AddError(0, "Erreur lors de l'acquisition d'un paquet : Une demande d'acquisition à été réalisé sur une réponse du système de redirection par INI.");
                        }
                        break;

                    case FileTransferProtocol.WcfStream:
                        {
                            result.Value = PackageRetrievalHelper.GetPackageByStream(udpate, outDir);
                        }
                        break;

                    case FileTransferProtocol.Http:
                        {
                            result.Value = PackageRetrievalHelper.GetPackageFileByHttp(udpate, outDir);
                        }
                        break;

                    // Protocol values outside the four handled ones are reported with the value's
                    // name in the message, and Value stays null.
                    default:
                        result.AddError(0, "Erreur lors de l'acquisition d'un paquet : Protocol inconnu :" + udpate.FileLocationInfo.Protocol.ToString());
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the updater settings.
        /// </summary>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="applicationPath">The application path.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static BusinessResult<ApplicationUpdaterSettingsV1> GetUpdaterSettings(string applicationName, string applicationPath)
        {
            // Both names must be non-null and non-empty before any service access.
            Requires.NotNullOrEmpty(applicationPath, "applicationPath");
            Requires.NotNullOrEmpty(applicationName, "applicationName");

            BusinessResult<ApplicationUpdaterSettingsV1> result = new BusinessResult<ApplicationUpdaterSettingsV1>();

            try
            {
                // This runs inside the try, so the configuration exception thrown for a missing
                // service is caught by the general handler below and turned into a violation
                // instead of reaching the caller.
                var service = LocalDeploymentService;

                if (service == null)
                {
                    throw new UpdateDeploymentConfigurationException(
                        FrameworkResources.Instance.GetString("Setup.Errors.UnableToLocateLocalUpdaterConfig"));
                }

                // Violations from the service result are merged first; its Value is copied only
                // when the merged result reports success, otherwise the violations are traced.
                var brBis = service.GetUpdaterSettings(applicationName, applicationPath);
                result.MergeSimpleBusinessResult(brBis);

                if (result.IsSuccess)
                {
                    result.Value = brBis.Value;
                }
                else
                {
                    Trace.WriteLine("Error while accessing local Updater : " + result.GetAllViolationMessages(), TraceLevel.Error);
                }
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                // Rethrow this exception, Updater has never been installed on running computer
                throw;
            }
            catch (Exception e)
            {
                // The full exception text, stack trace included, becomes the violation message.
                result.AddError(0, e.ToString());
                Trace.WriteLine("Error while accessing local Updater : " + result.GetAllViolationMessages(), TraceLevel.Error);
            }

            return result;
        }

        /// <summary>
        /// Saves the updater settings.
        /// </summary>
        /// <param name="settings">An instance of <see cref=" ApplicationUpdaterSettingsV1"/> to use to update local Updater.</param>
        /// <exception cref="UpdateDeploymentConfigurationException">Local Updater access configuration has not been identified.</exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal static void SetUpdaterSettings(ApplicationUpdaterSettingsV1 settings)
        {
            // Every exception, including the UpdateDeploymentConfigurationException thrown below
            // for a missing service, is caught by the handler at the end and only traced; the
            // caller receives no status.
            try
            {
                var service = LocalDeploymentService;

                if (service == null)
                {
                    throw new UpdateDeploymentConfigurationException(
                        FrameworkResources.Instance.GetString("Setup.Errors.UnableToLocateLocalUpdaterConfig"));
                }

                // A failed save is only traced; nothing is returned to the caller.
                var result = service.SetUpdaterSettings(settings);

                if (!result.IsSuccess)
                {
                    Trace.WriteLine("Error while updating local Updater : " + result.ErrorMessage, TraceLevel.Error);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error while updating local Updater info. " + e.ToString(), TraceLevel.Error);
            }
        }

        /// <summary>
        /// Gets the registered updates.
        /// </summary>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="applicationPath">The application path.</param>
        /// <returns>A collection of the updates known to the updater.</returns>
        internal static BusinessResult<List<ControllableUpdateDescriptionV1>> GetRegisteredUpdates(string applicationName, string applicationPath)
        {
            // There is no try here: a missing local service raises
            // UpdateDeploymentConfigurationException to the caller, and exceptions from the
            // service call propagate too.
            var result = new BusinessResult<List<ControllableUpdateDescriptionV1>>();

            var service = LocalDeploymentService;

            if (service == null)
            {
                throw new UpdateDeploymentConfigurationException(FrameworkResources.Instance.GetString("Setup.Errors.UnableToLocateLocalUpdaterConfig"));
            }

            var brBis = service.GetRegisteredUpdates(applicationName, applicationPath);
            result.MergeSimpleBusinessResult(brBis);
            // Value is copied whether or not the merged result succeeded, so callers should check
            // IsSuccess before using it.
            result.Value = brBis.Value;

            return result;
        }

        /// <summary>
        /// Gets the stream response.
        /// </summary>
        /// <param name="fileLocationInfo">The file location info.</param>
        /// <param name="description">The description.</param>
        /// <returns></returns>
        internal static SetupStreamResponse GetStreamResponse(SetupFileLocation fileLocationInfo, SetupDescription description)
        {
            SetupStreamResponse response;

            // A null or empty address means the package is streamed from the default download
            // service.
            if (string.IsNullOrEmpty(fileLocationInfo.Address))
            {
                response = GetUpdatePackageByStream(
                                new GetSetupParameters { Infos = description }
                                );
            }
            else
            {
                // Otherwise a dedicated provider is built for this one call, with an overloader
                // for the IDeploymentServiceV2 contract carrying the given address; the overloader
                // is registered before LoadDefaultConfig.
                IServiceProviderManagementEvents overloader = new OverloadAddressDeploymentService(fileLocationInfo.Address);
                // The current configuration type is reused, except that Local is replaced by
                // Centralized for this provider.
                ConfigurationType configType = ServiceProvider.Instance.CurrentConfigurationType;

                if (ServiceProvider.Instance.CurrentConfigurationType == ConfigurationType.Local)
                {
                    configType = ConfigurationType.Centralized;
                }

                var serviceProviderOverloader = new ServiceProvider(ServiceProvider.Instance.CurrentClientConfiguration, configType, ServiceProvider.Instance.ClientContext);
                serviceProviderOverloader.RegisterManagementEvents(overloader);
                serviceProviderOverloader.LoadDefaultConfig();

                IDeploymentServiceV2 overloadedService;

                if (string.Equals(fileLocationInfo.Address.Split(':')[0], "HTTP", StringComparison.OrdinalIgnoreCase))
                {
                    IEnumerable<KeyValuePair<string, CustomChannelEndpointElement>> ends = serviceProviderOverloader.ClientConfiguration.EndPointCollection.Where(endPoint => endPoint.Key.Contains("IDeploymentServiceV2"));
                    foreach (var ep in ends)
                    {
                        ep.Value.EndpointElement.BindingConfiguration += "_NoSecure";
                    }
                }
                
                {
                    // The service comes from the overloaded provider and is passed explicitly, so
                    // GetUpdatePackageByStream does not fall back to the download server.
                    overloadedService = serviceProviderOverloader.GetService<IDeploymentServiceV2>();

                    response = GetUpdatePackageByStream(
                        new GetSetupParameters { Infos = description }
                        , overloadedService
                        );
                }
            }

            return response;
        }

        /// <summary>
        /// Updates the updater parameters.
        /// </summary>
        /// <param name="clientId">The client id. If null, application guesses client id from current application context's licence</param>
        /// <returns>The result of the operation</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal static BusinessResult UpdateUpdaterParameters(string clientId = null)
        {
            var result = new BusinessResult();

            try
            {
                // Parsing the configured version string throws on a malformed value; the handler
                // below catches that and reports it as a violation.
                var currentVersion = new Version(ConfigDeployment.ApplicationInformations.Version);

                // CurrentDeploymentProvider is read twice, once for the model key and once for the
                // instance that receives the information, and each read builds a new
                // ObjectContext.
                var modelKey = CurrentDeploymentProvider.GetModelKey();

                var currentDeploymentProvider = CurrentDeploymentProvider;

                var applicationName = ConfigDeployment.ApplicationInformations.ApplicationName;
                var applicationPath = ConfigDeployment.ApplicationInformations.ApplicationPath;

                string clientIdBis = clientId;

                // Only a null clientId triggers the lookup; an explicit empty string is passed
                // through unchanged. With no installed licence, or a licence whose ClientId is
                // null, the empty string is sent.
                if (clientId == null)
                {
                    if (Lanlavik.Progiciel.ServiceModel.ClientContext.Current.InstalledLicence != null)
                    {
                        clientIdBis = Lanlavik.Progiciel.ServiceModel.ClientContext.Current.InstalledLicence.ClientId ?? string.Empty;
                    }
                    else
                    { // No licence for service login
                        clientIdBis = string.Empty;
                    }
                }

                // Arguments follow the order of SetLastAuthenticationInformations:
                // IdentificationKind.Device, then the current layer revision as
                // clientLayerRevision, and -1 as serviceRevision.
                currentDeploymentProvider.SetLastAuthenticationInformations(
                    applicationName,
                    applicationPath,
                    clientIdBis,
                    currentVersion,
                    IdentificationKind.Device,
                    modelKey,
                    Lanlavik.Progiciel.Deployment.Patch.LayerDescription.RevisionNumberForCurrentLayer,
                    -1);
            }
            catch (Exception e)
            {
                // Failures are traced and returned as a violation, both carrying the full
                // exception text.
                Trace.WriteLine("Impossible de mettre à jour les informations de l'application pour l'udpater :" + e.ToString(), TraceLevel.Error);
                result.AddError(0, "Impossible de mettre à jour les informations de l'application pour l'udpater :" + e.ToString());
            }

            return result;
        }

        #region parameterUpdate
        /// <summary>
        /// Gets the available param update infos.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public static BusinessResult<List<ParamUpdateState>> GetAvailableParamsUpdateInfos()
        {
            BusinessResult<List<ParamUpdateState>> result = new BusinessResult<List<ParamUpdateState>>();
            try
            {
                // CurrentProviderInfos is evaluated once here, and its external form is reused for
                // the lookup and later for the application name and path.
                var infos = CurrentProviderInfos.GetExternalDeploymentProviderInfos();

                var acquisitionResult = new SimpleBusinessResult<SetupDescriptionV1>();
                // The download service is not null-checked; if it is null the call throws and the
                // handler below turns that into a violation. This result replaces the one created
                // on the line above.
                acquisitionResult = DownloadServerDeploymentService.GetMostRelevantUpdateDescription(
                           infos,
                           UpdateKindFiltersV1.Param);

                result.MergeSimpleBusinessResult(acquisitionResult);

                // Lookup violations are merged before this check; a successful lookup that yields
                // no value, no package descriptions or no carrier packages leaves Value null.
                if (acquisitionResult.IsSuccess &&
                   !ReferenceEquals(null, acquisitionResult.Value))
                {
                    if (acquisitionResult.Value.PackagesDescriptions.IsNotNullOrEmpty())
                    {
                        // Maps each package id to its file location string so the internal
                        // descriptions below can find their download location; duplicate ids make
                        // ToDictionary throw, which the handler below reports.
                        var locations = acquisitionResult.Value.PackagesDescriptions.ToDictionary(
                            update => update.Id,
                            update => update.FileLocationServiceDeployment);

                        var paramPackages = acquisitionResult.Value.GetInternalSetupDescription();

                        if (paramPackages.IsCarrier())
                        {
                            // Select is lazy, so these ParamUpdateState objects are built only
                            // when FilterCompatibleParamUpdates enumerates them. Each description
                            // must be a ContainerRootDescription with a non-null Id present in
                            // locations; a failed cast, a null Id or a missing key throws at that
                            // point, still inside the try.
                            var availableUpdates =
                                paramPackages.PackagesDescriptions.Select(
                                    update => new ParamUpdateState
                                        {
                                            ParamPackageDescription = new SetupDescriptionInfo
                                                {
                                                    Description = update,
                                                    FileLocationInfo = locations[((ContainerRootDescription)update).Id.Value].GetFileLocationFromString()
                                                }
                                        });

                            // The registered updates come from the local updater; a missing local
                            // service throws here and is caught below.
                            var appliedUpdates = GetRegisteredUpdates(infos.ApplicationInfos.ApplicationName,
                                                                          infos.ApplicationInfos.ApplicationPath);

                            result.Merge(appliedUpdates);

                            // Value is assigned only when registered updates were read; otherwise
                            // it stays null and a trace line is written alongside any violations
                            // merged above.
                            if (appliedUpdates.IsSuccess &&
                                !ReferenceEquals(null, appliedUpdates.Value))
                            {
                                // on vérifie pour toutes les packagedescriptions du carrier si le paramupdate est bien effectué
                                List<ParamUpdateState> filteredUpdates = FilterCompatibleParamUpdates(availableUpdates, appliedUpdates.Value);

                                result.Value = filteredUpdates;
                            }
                            else
                            {
                                Trace.WriteLine("Error while acquiring available package list" + (acquisitionResult.ErrorMessage ?? "[null]"), TraceLevel.Error);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The trace keeps the full exception, while the violation carries only its
                // Message.
                Trace.WriteLine("Error while acquiring available package list : " + e.ToString(), TraceLevel.Error);
                result.AddError(0, "Error while acquiring available package list : " + e.Message);
            }

            return result;
        }

        /// <summary>
        /// Logs the param update state.
        /// </summary>
        /// <param name="paramId">The param id.</param>
        /// <param name="isSuccess">if set to <c>true</c> [is success].</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        public static BusinessResult LogParamUpdateState(Guid paramId, bool isSuccess, string errorMessage = "")
        {
            BusinessResult result = new BusinessResult();

            // The local service is used without a null check, and CurrentProviderInfos is queried
            // twice, once for the name and once for the path.
            var cli = LocalDeploymentService;

            var logRes = cli.LogParameterUpdateState(
                CurrentProviderInfos.ApplicationInfos.ApplicationName, CurrentProviderInfos.ApplicationInfos.ApplicationPath,
                paramId,
                isSuccess, errorMessage);

            // Only the logging call's violations are carried over; the result has no value.
            result.MergeSimpleBusinessResult(logRes);

            return result;
        }

        /// <summary>
        /// Filters the invalidation updates.
        /// </summary>
        /// <param name="availableUpdates">The available updates.</param>
        /// <param name="appliedUpdates">The applied updates.</param>
        /// <returns></returns>
        static List<ParamUpdateState> FilterCompatibleParamUpdates(
            IEnumerable<ParamUpdateState> availableUpdates,
            List<ControllableUpdateDescriptionV1> registeredUpdates)
        {
            var res = new List<ParamUpdateState>();

            // Every available update is added, so the output keeps the input's count and order,
            // and the ParamUpdateState objects are modified in place. Example: with available
            // packages A and B and a registered entry for A in the Error state, A leaves with
            // InstallState Error and LastError set, while B has no entry and leaves with
            // DownloadAccepted.
            foreach (var availableUpdate in availableUpdates)
            {
                // The first registered entry whose inner package description id matches the
                // available container's id, by GuidHelper.IsEqual, is taken.
                var appliedUpdate = registeredUpdates
                                   .FirstOrDefault(update => GuidHelper.IsEqual(update.PackageDescription.PackageDescription.Id, ((ContainerRootDescription)availableUpdate.ParamPackageDescription.Description).Id));

                if (appliedUpdate != null)
                {
                    // The registered state is converted by an enum cast, which maps by underlying
                    // numeric value, so the two enums' values must line up.
                    availableUpdate.InstallState = (ControllableUpdateState)appliedUpdate.UpdateState;

                    // Only an Error state copies the error message; other states leave LastError
                    // as it was.
                    if (availableUpdate.InstallState == ControllableUpdateState.Error)
                    {
                        availableUpdate.LastError = appliedUpdate.ErrorMessage;
                    }
                }
                else
                {
                    availableUpdate.InstallState = ControllableUpdateState.DownloadAccepted;
                }

                res.Add(availableUpdate);
            }

            return res;
        }

        #region paramAcquisition

        /// <summary>
        /// Gets the update package by stream.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <param name="service">The service.</param>
        /// <returns>
        /// An instance of <see cref="SetupStreamResponse"/>
        /// </returns>
        private static SetupStreamResponse GetUpdatePackageByStream(GetSetupParameters param, IDeploymentServiceV2 service = null)
        {
            Requires.NotNull(param, "param");

            // Without an explicit service the download-server service is used; if that resolves to
            // null, the call below throws.
            if (service == null)
            {
                service = DownloadServerDeploymentService;
            }

            SetupStreamResponseV1 response = null;

            // The internal parameters are converted to the V1 contract form for the call.
            response = service.GetUpdatePackageByStream(new GetSetupParametersV1 { Infos = param.Infos.GetSetupDescription() });

            // The stream is handed over unread; nothing here reads or disposes it, so that is left
            // to whoever receives the response.
            return new SetupStreamResponse
            {
                Stream = response.Stream,
                Checksum = response.Checksum,
                Size = response.Size
            };
        }
        #endregion parameterAcquisition

        #endregion parameterUpdate
        #endregion

        #region helpers

        /// <summary>
        /// Determines whether [is carrier] [the specified setup description].
        /// </summary>
        /// <param name="setupDescription">The setup description.</param>
        /// <returns></returns>
        internal static bool IsCarrier(this SetupDescription setupDescription)
        {
            // This is an extension on SetupDescription; the description itself must not be null,
            // because its property is read before any check.
            var packageDecriptionCollection = setupDescription.PackagesDescriptions;

            // Returns true only for a non-null collection with at least one element, so an empty
            // list counts as not a carrier.
            return (packageDecriptionCollection != null) && (packageDecriptionCollection.Any());
        }

        #endregion helpers
    }
}
