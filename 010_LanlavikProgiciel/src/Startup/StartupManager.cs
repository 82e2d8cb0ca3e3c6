/*
 * Runs application startup as a retry loop. Each pass reads the startup configuration from the
 * domains provider. When needed, it creates, converts or restores a domain and checks for
 * mandatory client updates. It then authenticates a user and checks the licence. Providers are
 * resolved through static object descriptions that the constructor maps onto caller-supplied
 * descriptions, so every instance reads the same ones. Each step reports through a BusinessResult
 * out value, and the loop starts again when a forced creation or restoration is abandoned or when
 * authentication returns a restart mode. Authenticate records the current domain in the
 * application context and resets it to -1 on failure or restart.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.ServiceModel;

using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.Deployment;
using Lanlavik.Data.Internal;
using Lanlavik.Deployment;
using Lanlavik.Diagnostics;
using Lanlavik.Diagnostics.Tracing;
using Lanlavik.IO;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Authentication;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Deployment.Patch;
using Lanlavik.Progiciel.Domain;
using CheckValidity = Lanlavik.Progiciel.Data.Licence.CheckValidity;
using Lanlavik.Progiciel.Licence.InternalProtection;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.Startup;

using Microsoft.Win32;

namespace Lanlavik.Progiciel.Startup {
    /// <summary>
    /// Startup is the entry point; CreateDomain and Authenticate are the steps it calls.
    /// Authenticate is public and virtual, so it can also be called on its own, and it only needs
    /// the providers and its own arguments.
    /// </summary>
    public class StartupManager : StartupManagerBase {
        /// <summary>
        /// Set only while Startup is inside Authenticate, and reset in a finally block. If Startup
        /// is entered again during that call, it skips authentication, leaves the loop as if
        /// authentication were disabled and returns the result reached so far.
        /// </summary>
        private bool _isAuthenticationPending;
        /// <summary>
        /// Set to true by the constructor. When false, Startup never authenticates: it returns Nok,
        /// or Ok if a domain was just created or converted, unless the final new-client-setup check
        /// turns that into CancelStartup.
        /// </summary>
        public bool IsAuthenticationActivated { get; set; }

        #region Descriptions des objets externes

        /// <summary>
        /// These descriptions are static, so all StartupManager instances share them. Each
        /// constructor call passes them to TranslateFor together with the caller's descriptions,
        /// and the properties below resolve instances through them.
        /// </summary>
        public static RefObjectDescription<ILicenceProvider> ProtectionProviderDescription = new RefObjectDescription<ILicenceProvider>();
        public static RefObjectDescription<ILicenceInputProvider> ProtectionInputProviderDescription = new RefObjectDescription<ILicenceInputProvider>();
        public static RefObjectDescription<IDeploymentProvider> SetupProviderDescription = new RefObjectDescription<IDeploymentProvider>();
        public static RefObjectDescription<IBackupProvider> SavingProviderDescription = new RefObjectDescription<IBackupProvider>();
        public static RefObjectDescription<IInitializationInputProvider> InitializationInputProviderDescription = new RefObjectDescription<IInitializationInputProvider>();
        public static RefObjectDescription<IAuthenticationInputProvider> AuthenticationInputProviderDescription = new RefObjectDescription<IAuthenticationInputProvider>();
        public static RefObjectDescription<IApplicationInfoProvider> ApplicationInfoProviderDescription = new RefObjectDescription<IApplicationInfoProvider>();
        public static RefObjectDescription<IDataBaseProvider> DataBaseProviderDescription = new RefObjectDescription<IDataBaseProvider>();

        #endregion

        #region Interfaces d'accès aux objets et providers externes

        /// <summary>
        /// Each property calls InstanceFor on every access and does not cache the result in this
        /// class, so two reads within one method may go through the provider lookup twice.
        /// </summary>
        public IDomainsProvider DomainsProvider { get { return this.InstanceFor(IProvidersHelper.IDomainsProviderDescription); } }
        protected ILicenceProvider ProtectionProvider { get { return this.InstanceFor(ProtectionProviderDescription); } }
        public ILicenceInputProvider LicenceInputProvider { get { return this.InstanceFor(ProtectionInputProviderDescription); } }
        public IDeploymentProvider SetupProvider { get { return this.InstanceFor(SetupProviderDescription); } }
        protected IBackupProvider SavingProvider { get { return this.InstanceFor(SavingProviderDescription); } }
        protected IInitializationInputProvider InitializationInputProvider { get { return this.InstanceFor(InitializationInputProviderDescription); } }
        protected IAuthenticationInputProvider AuthenticationInputProvider { get { return this.InstanceFor(AuthenticationInputProviderDescription); } }
        public IApplicationInfoProvider ApplicationInfoProvider { get { return this.InstanceFor(ApplicationInfoProviderDescription); } }
        public IDataBaseProvider DataBaseProvider { get { return this.InstanceFor(DataBaseProviderDescription); } }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Sets IsDebugMode first, because the domains provider wrapping just below depends on it.
        /// The domains provider description is translated through DecoratorDescriptionHelper, with
        /// a tracing decorator in debug mode only. The remaining descriptions are translated one by
        /// one, in the same order as the parameters, except that the setup description uses its own
        /// TranslateFor rather than the manager's.
        /// </summary>
        public StartupManager(IObjectDescription serviceProviderDescription, IObjectDescription domainsProviderDescription, IObjectDescription licenceProviderDescription, IObjectDescription updateProviderDescription, IObjectDescription savingProviderDescription, IObjectDescription initializaionInputProviderDeescription, IObjectDescription authenticationInputDescription, IObjectDescription applicationInfoProviderDescription, IObjectDescription databaseProviderDescription, IObjectDescription licenceInputProvider, bool isDebugMode) : base(serviceProviderDescription) {
            base.IsDebugMode = isDebugMode;
            this.IsAuthenticationActivated = true;
            // La description de IDomainsProvider est enrichie en enveloppant le fournisseur dans un contrôle de
            // l'activité afin de pouvoir détecter les délais de réponse qui changent.
            if (base.IsDebugMode) {
                DecoratorDescriptionHelper.TranslateFor<IDomainsProvider, TracingDomainsProviderDecorator>(IProvidersHelper.IDomainsProviderDescription, domainsProviderDescription);
            } else {
                DecoratorDescriptionHelper.TranslateFor<IDomainsProvider>(IProvidersHelper.IDomainsProviderDescription, domainsProviderDescription);
            }

            this.TranslateFor(ProtectionProviderDescription, licenceProviderDescription);
            // Unlike its neighbours, this description is translated through its own method rather
            // than the manager's TranslateFor.
            SetupProviderDescription.TranslateFor(updateProviderDescription);
            this.TranslateFor(SavingProviderDescription, savingProviderDescription);
            this.TranslateFor(InitializationInputProviderDescription, initializaionInputProviderDeescription);
            this.TranslateFor(ApplicationInfoProviderDescription, applicationInfoProviderDescription);
            this.TranslateFor(AuthenticationInputProviderDescription, authenticationInputDescription);
            this.TranslateFor(DataBaseProviderDescription, databaseProviderDescription);
            this.TranslateFor(ProtectionInputProviderDescription, licenceInputProvider);
        }

        #endregion

        public override void Closing() {
        }

        /// <summary>
        /// Returns ApplicationAlreadyInitialized when the context already holds a user or when
        /// authentication reports an initialized domain. Returns CancelStartup when setup is
        /// cancelled, an update is prepared or a new client setup is available. Returns Nok on
        /// failing violations and Ok otherwise. startupBr carries the violations of the last step
        /// that wrote it. userDirectoryInfo is null if startup stops before the configuration is
        /// read. forcingMode is a local copy that the loop overwrites on restarts.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Br")]
        public StartedResult Startup(out BusinessResult startupBr, out UserDirectoryInfo userDirectoryInfo, ForcingMode forcingMode) {
            // The metric is recorded once per process, guarded by a static flag, even though
            // Startup may be called again or may loop.
            MeasureStartupTime();

            StartedResult result;
            bool autologin;
            ClientAuthenticationInfo authenticationInfo;
            StartupGeneralConfiguration applicationConfig;
            ApplicationDescription applicationInfo;
            var isApplicationDomainInitialized = false;
            var isAuthenticationSkipped = false;

            // Every pass ends in a return, a break or a continue. A pass continues when a
            // restoration imports nothing or a creation is cancelled under a forcing mode, after
            // first resetting forcingMode to None. It also continues when authentication returns a
            // restart mode, which becomes the next forcingMode. It breaks after successful
            // authentication or when authentication is skipped.
            while (true) {
                // Initialiser l'état n'est pas anodin, car on peut boucler sur le 'restart application'
                ApplicationInfoProvider.IdentificationKind = IdentificationKind.Code;
                // Result defaults to Nok; only a successful domain creation or conversion in this
                // pass raises it to Ok before authentication.
                result = StartedResult.Nok;
                autologin = false;
                authenticationInfo = null;
                userDirectoryInfo = null;
                startupBr = new BusinessResult(); // dés le début, tant que non renseigné, pas de violation de règles métier.

                #region Initialisation par une application existante

                // On vérifie si l'application a déjà été initialisée par l'appelant
                if (this.ApplicationInfoProvider.GetCurrentUserFromContext() != null) {
                    return StartedResult.ApplicationAlreadyInitialized;
                }
                applicationConfig = null;
                // The application description is read once per pass and reused for every provider
                // call below, including the version update after the loop.
                applicationInfo = this.ApplicationInfoProvider.ApplicationInfo;

                // La liste des digest est renseignée par l'ApplicationInfo, or si l'ApplicationInfoProvider évolue, les digests ne seront pas mis à jour
                this.ApplicationInfoProvider.SendParametersToNative();

                #endregion

                #region Récupération de la configuration ServerConfiguration

                try {
                    // Both the services location setup and the configuration request sit inside
                    // the try, so an exception from either goes to the catch below.
                    this.InitializeServicesLocation();
                    applicationConfig = this.DomainsProvider.GetStartupGeneralConfiguration(applicationInfo, out startupBr);
                    if (applicationConfig != null && applicationConfig.ApplicationDomainsList != null) {
                        // Selects the domains whose database is offline-available so that their
                        // names can be listed in a single warning; startup continues after the
                        // warning is shown.
                        var automaticaly_closed_databaseList = applicationConfig.ApplicationDomainsList.Where(domain => domain.DomainLocation.DataBaseState == DataBaseState.OfflineAvailable);
                        if (automaticaly_closed_databaseList.Any()) {
                            var databaseNameListString = string.Empty;
                            foreach (var automaticaly_closed_database in automaticaly_closed_databaseList) {
                                // Builds one "- name" line per database. For example, two domains
                                // on database A and one on database B give "- A\n- B\n", because
                                // the second A is already contained in the text.
                                if (databaseNameListString.Contains(automaticaly_closed_database.DomainLocation.DataBaseName) == false) {
                                    databaseNameListString += "- " + automaticaly_closed_database.DomainLocation.DataBaseName + "\n";
                                }
                            }

                            // Shown as a warning through the authentication input provider; no
                            // violation is added, so the check just below does not stop startup
                            // for this.
                            this.AuthenticationInputProvider.OnWarning(FrameworkResources.Instance.GetString("Startup.Errors.AutoCloseDatabaseError", databaseNameListString.ToString()));
                        }
                    }
                } catch (Exception exception) {
                    // Si le service est indisponible et que l'on a un client auto installé, on doit être en mesure d'installer une mise à jour
                    if (ServiceProvider.Instance.CurrentConfigurationType == ConfigurationType.ClientAutoInstallation && exception.InnerException != null && (exception.InnerException is EndpointNotFoundException)) {
                        var availableUpdatesVerificationBr = new BusinessResult();
                        var mode = SetupParameters.Default.Client.NotificationMode;
                        // If the notification mode is "None", or the update check prepares
                        // nothing, the check result is merged. A Failure violation then ends
                        // startup: a compatibility-breaking services revision gives CancelStartup
                        // and anything else gives Nok. If the check did prepare an update, startup
                        // is cancelled so that it can be installed. In "None" mode, the fresh
                        // empty result created just above is what gets merged.
                        if (((string.Equals(mode, "None", StringComparison.OrdinalIgnoreCase))) || !SetupProvider.CheckAndPrepareAvailableUpdates(ApplicationInfoProvider.ApplicationInfo, (UpdateKindFiltersV1.MandatoryCategories | UpdateKindFiltersV1.CompatibilityBreaking), out availableUpdatesVerificationBr)) {
                            startupBr.Merge(availableUpdatesVerificationBr);
                            if (startupBr.HasViolations(BusinessViolationLevel.Failure)) {
                                if (startupBr.HasViolations(BusinessErrorKinds.DeploymentRef.CompatibilityBreakingServicesRevision)) {
                                    return StartedResult.CancelStartup;
                                }
                                return StartedResult.Nok;
                            }
                        } else {
                            return StartedResult.CancelStartup;
                        }

                        // dirinfo.bellatro sits next to the executable and names the application this
                        // client was installed from.
                        var directoryInfo = Directory.GetParent(CommandLineHelper.ExeName);
                        // Without this file, the origin check is skipped and the original
                        // exception is rethrown below.
                        var dirInformationsPath = Path.Combine(directoryInfo.FullName, "dirinfo.bellatro");
                        if (File.Exists(dirInformationsPath)) {
                            var dirInfo = new IniDocument(dirInformationsPath);
                            // The origin application is read from the Origin key of the Isasetup
                            // section.
                            var baseApplication = dirInfo.Sections["Isasetup"].GetValue("Origin");
                            // Applications are compared by their radical, ignoring case. If this
                            // client came from the current application, the original connection
                            // exception is rethrown, because no other application is involved.
                            var isOriginAppSameAsCurrent = string.Equals(LayerDescription.GetRadicalApp(baseApplication), LayerDescription.GetRadicalApp(ConfigDeployment.ApplicationInformations.ApplicationRadical), StringComparison.OrdinalIgnoreCase);
                            if (isOriginAppSameAsCurrent) {
                                throw;
                            }
                            // Looks up the origin application under the local-machine registry. A
                            // non-empty Description becomes part of a message asking the user to
                            // update that linked application. If the key or the description is
                            // missing, control falls through to rethrowing the original exception.
                            var acClicRegedKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Lanlavik\Applications\" + baseApplication);
                            if (acClicRegedKey != null) {
                                var applicationName = acClicRegedKey.GetValue("Description") as string;
                                if (!string.IsNullOrEmpty(applicationName)) {
                                    var message = FrameworkResources.Instance.GetString("Startup.Errors.MustUpdateLinkedApplication", applicationName);
                                    throw new InvalidOperationException(message);
                                }
                            }
                        }
                    }

                    throw;
                }

                // Violations of any level from the configuration request stop startup here, not
                // only failures.
                if (startupBr.HasViolations()) {
                    return StartedResult.Nok;
                }

                InitializeAppInsightsLogFromServerConfiguration(applicationConfig);
                userDirectoryInfo = applicationConfig.UserDirectoryInfo;
                // The server configuration and the embedded-security flag are stored in static
                // helpers. The flag is also copied to the static EncryptPassword switches of User
                // and AuthenticationInfo, so these all match the user directory before any domain
                // is created or any user is authenticated below.
                ServiceApplicationConfigurationHelper.ServerConfiguration = applicationConfig.ServerConfiguration;
                ServiceApplicationConfigurationHelper.UseEmbeddedSecurity = applicationConfig.UserDirectoryInfo.UseEmbeddedSecurity;
                User.EncryptPassword = ServiceApplicationConfigurationHelper.UseEmbeddedSecurity;
                AuthenticationInfo.EncryptPassword = ServiceApplicationConfigurationHelper.UseEmbeddedSecurity;

                // Called with the user directory from the configuration just read; a domain
                // created later in this pass replaces userDirectoryInfo but does not call this
                // again.
                InitializationInputProvider.ActivateFunctions(userDirectoryInfo);

                #endregion

                #region Mode application de domaine

                // Stays null unless a creation, conversion or single restored domain supplies a
                // label. Authenticate uses the label to match the domain list entry and to set the
                // context.
                string appDomainDataSetLabel = null; // reste à null tant que pas chargé depuis la base
                bool applicationDomainMode = false;
                // Domain mode means that the domains provider is a hosted app or that the
                // configuration lists at least one application domain. Outside domain mode, the
                // creation block below always runs.
                if (this.DomainsProvider.IsHostedApp() || ((applicationConfig.ApplicationDomainsList != null) && (applicationConfig.ApplicationDomainsList.Any()))) {
                    applicationDomainMode = true;
                }

                #endregion

                #region Gestion des versions successives des instances de SqlServer

                // Runs only outside domain mode and only when old SQL Server instances are listed.
                // After BeforeDomainInitialization, the configuration is read again and startupBr
                // is replaced by the new read's result. Domain mode is then recomputed with the
                // same rule, because domains may now be visible.
                if (!applicationDomainMode && (applicationConfig.OldSqlServerInstances != null) && (!EnumerableHelper.IsEmpty(applicationConfig.OldSqlServerInstances))) {
                    startupBr.Merge(ApplicationInfoProvider.BeforeDomainInitialization(applicationInfo, applicationConfig.OldSqlServerInstances, null));
                    if (startupBr.HasViolations(BusinessViolationLevel.Failure)) {
                        return StartedResult.Nok;
                    }
                    // On recharge les bases avec la (ou les) bonnes versions (sql) d'instances
                    applicationConfig = this.DomainsProvider.GetStartupGeneralConfiguration(applicationInfo, out startupBr);

                    if (this.DomainsProvider.IsHostedApp() || ((applicationConfig.ApplicationDomainsList != null) && (applicationConfig.ApplicationDomainsList.Count() != 0))) {
                        applicationDomainMode = true;
                    }
                }

                #endregion

                #region Création ou restauration d'un domaine

                // test domaine puis maintenance
                if (!applicationDomainMode || forcingMode == ForcingMode.DomainCreation || forcingMode == ForcingMode.DomainRestoration || forcingMode == ForcingMode.Conversion) {
                    // Entered when there is no application domain yet or when a forcing mode asks
                    // for creation, restoration or conversion. Any violation left from the
                    // configuration reads ends startup with Nok.
                    if (startupBr.HasViolations()) {
                        return StartedResult.Nok;
                    }
                    // Stays None for plain creation or restoration; UserManager marks a
                    // conversion, which makes CreateDomain convert instead of create and changes
                    // how the first user logs in.
                    var usersManagementMode = UsersManagementMode.None;

                    #region Source du mode d'utilisation des utilisateurs

                    DomainCreationResponse domainCreationMode;
                    // Forced creation and restoration skip the question to the user. Conversion
                    // and the default case ask the input provider for the mode. Only the default
                    // case checks the answer's violations here; for conversion, an unusable answer
                    // is handled by the next switch.
                    switch (forcingMode) {
                        case ForcingMode.Conversion:
                            usersManagementMode = UsersManagementMode.UserManager;
                            domainCreationMode = this.InitializationInputProvider.GetDomainCreationMode(out startupBr);
                            break;

                        case ForcingMode.DomainCreation:
                            domainCreationMode = DomainCreationResponse.CreateNew;
                            break;

                        case ForcingMode.DomainRestoration:
                            domainCreationMode = DomainCreationResponse.FromFile;
                            break;

                        default:
                            domainCreationMode = this.InitializationInputProvider.GetDomainCreationMode(out startupBr);
                            if (domainCreationMode == DomainCreationResponse.ConvertOldDomain) {
                                // Maintenance gérée par le frontal
                                usersManagementMode = UsersManagementMode.UserManager;
                            }
                            if (startupBr.HasViolations()) {
                                // A user cancellation is reported as the StartupCanceled
                                // violation. Setup is cancelled before returning, and any other
                                // violation gives Nok instead.
                                if (startupBr.HasViolations(FrameworkBusinessErrorKinds.DomainRef.StartupCanceled)) {
                                    // [FW-720] Annulation de la configuratione : il faut rester en XCopy et ne pas rétablir la configuration ClientManual
                                    SetupProvider.CancelSetup();
                                    return StartedResult.CancelStartup;
                                }
                                return StartedResult.Nok;
                            }
                            break;

                    }

                    #endregion

                    #region Traitements spécifique en fonction du mode d'accès

                    // Applies the chosen mode. Restoration and creation can send control back to
                    // the top of the loop: when the user abandons a forced operation, forcingMode
                    // is reset to None, so the next pass asks the normal question instead of
                    // forcing again.
                    switch (domainCreationMode) {
                        case DomainCreationResponse.FromFile:
                            var isNewDomainImported = this.SavingProvider.RestoreNewDomain(applicationInfo, out startupBr);

                            // Suppression du cache : la base a changé, autrement la connexion récupère le mauvais tag
                            this.DomainsProvider.InvalidateDomainsCache();

                            if (!startupBr.IsSuccess) {
                                return StartedResult.Nok;
                            }

                            // A successful call that imported nothing means that no file was
                            // chosen. Without a forcing mode, startup is cancelled; with one, the
                            // loop restarts without forcing.
                            if (startupBr.IsSuccess && !isNewDomainImported) {
                                if (forcingMode == ForcingMode.None) {
                                    // Importation et fichier non spécifié 
                                    // [FW-720] Annulation de la configuration : il faut rester en XCopy et ne pas rétablir la configuration ClientManual
                                    SetupProvider.CancelSetup();
                                    return StartedResult.CancelStartup;
                                }
                                forcingMode = ForcingMode.None;
                                continue;
                            }

                            break;

                        case DomainCreationResponse.CreateNew:
                        case DomainCreationResponse.ConvertOldDomain:
                            // CreateDomain sets authenticationInfo and autologin for the
                            // authentication step. The returned location supplies the data set
                            // label whenever it is not null, even if violations follow.
                            var domainSelected = this.CreateDomain(applicationInfo, out authenticationInfo, out autologin, usersManagementMode, domainCreationMode, out startupBr);
                            if (domainSelected != null) {
                                appDomainDataSetLabel = domainSelected.DataSetLabel;
                            }
                            if (startupBr.HasViolations()) {
                                if (startupBr.HasViolations(FrameworkBusinessErrorKinds.DomainRef.StartupCanceled)) {
                                    if (forcingMode == ForcingMode.None) {
                                        // Création de domaine : il faut rester en Xcopy et ne pas rétablir la configuration ClientManual
                                        SetupProvider.CancelSetup();
                                        return StartedResult.CancelStartup;
                                    }
                                    forcingMode = ForcingMode.None;
                                    continue;
                                }
                                return StartedResult.Nok;
                            }
                            // Ok is only provisional: if authentication runs, the result is
                            // recomputed after the loop; if authentication is skipped, this value
                            // is what Startup returns.
                            result = StartedResult.Ok;
                            // Goes through InstanceFor directly, which resolves the same
                            // description that the DomainsProvider property uses.
                            this.InstanceFor(IProvidersHelper.IDomainsProviderDescription).InvalidateDomainsCache();
                            break;

                        case DomainCreationResponse.Cancel:
                            SetupProvider.CancelSetup();
                            return StartedResult.CancelStartup;

                        default:
                            return StartedResult.Nok;

                    }

                    #endregion

                    // After a restore, the configuration is read again and compared with the
                    // domain list from before the restore, using
                    // DomainContextInformationEqualityComparer. For example, {A, B} before and {A,
                    // B, C} after leaves only C, which is preselected by id and label. If zero or
                    // several domains differ, or if the list was empty before, nothing is
                    // preselected.
                    if (domainCreationMode == DomainCreationResponse.FromFile && (applicationConfig.ApplicationDomainsList != null) && (applicationConfig.ApplicationDomainsList.Any())) {
                        // On doit récupérer le domaine que l'on vient de restaurer
                        var launchDomainsList = applicationConfig.ApplicationDomainsList;

                        applicationConfig = this.DomainsProvider.GetStartupGeneralConfiguration(applicationInfo, out startupBr);

                        var restoreDomainsList = applicationConfig.ApplicationDomainsList.Except(launchDomainsList, new DomainContextInformationEqualityComparer()).ToList();
                        if (restoreDomainsList.Count == 1) {
                            var restoreDomain = restoreDomainsList[0];
                            authenticationInfo = new ClientAuthenticationInfo {
                                DomainId = restoreDomain.DomainId
                            };
                            appDomainDataSetLabel = restoreDomain.DataSetLabel;
                        }
                    } else {
                        // Creation, conversion and restoration into an empty list all re-read the
                        // configuration so that the new domain appears in it.
                        applicationConfig = this.DomainsProvider.GetStartupGeneralConfiguration(applicationInfo, out startupBr);
                    }
                    // Quoi qu'il arrive, on met à jour le tableau si on a ajouté des domaines.
                    userDirectoryInfo = applicationConfig.UserDirectoryInfo;
                }

                #endregion

                #region Vérification d'une maj du client natif

                // Only single-domain hosting checks for client updates here, and only when the
                // notification mode is neither "Server" nor "None". A prepared mandatory or
                // compatibility-breaking update cancels startup so that it can be installed.
                // Otherwise the check result is merged, and failures are handled as in the
                // connection-error path.
                if (this.DomainsProvider.HostingType == HostingType.SingleDomain) {
                    var availableUpdatesVerificationBr = new BusinessResult();
                    var mode = SetupParameters.Default.Client.NotificationMode;
                    if (((string.Equals(mode, "Server", StringComparison.OrdinalIgnoreCase)) || (string.Equals(mode, "None", StringComparison.OrdinalIgnoreCase)))) {
                        // rien à faire dans ce cas
                    } else if (SetupProvider.CheckAndPrepareAvailableUpdates(ApplicationInfoProvider.ApplicationInfo, (UpdateKindFiltersV1.MandatoryCategories | UpdateKindFiltersV1.CompatibilityBreaking), out availableUpdatesVerificationBr)) {
                        return StartedResult.CancelStartup;
                    }
                    startupBr.Merge(availableUpdatesVerificationBr);
                    if (startupBr.HasViolations(BusinessViolationLevel.Failure)) {
                        if (startupBr.HasViolations(BusinessErrorKinds.DeploymentRef.CompatibilityBreakingServicesRevision)) {
                            return StartedResult.CancelStartup;
                        }
                        return StartedResult.Nok;
                    }
                }

                #endregion

                #region Authentification de l'utilisateur

                // Authentication runs only when it is enabled and not already in progress.
                // isApplicationDomainInitialized is reset each pass, so only the last
                // authentication decides the final result.
                if (this.IsAuthenticationActivated && !this._isAuthenticationPending) {
                    isApplicationDomainInitialized = false;
                    var restartMode = ForcingMode.None;
                    InstalledLicence installedLicence = null; // à NULL if (restartMode != None) est très important (boucle infinie)
                    try {
                        // The flag is set inside the try so that the finally block clears it even
                        // if Authenticate throws.
                        this._isAuthenticationPending = true;
                        // The returned User is not used here; Startup relies only on the out
                        // values, and Authenticate itself stores the user and licence in the
                        // context.
                        this.Authenticate(authenticationInfo, false, out isApplicationDomainInitialized, autologin, out restartMode, applicationConfig.AuthenticationSpecificCasesInfo, appDomainDataSetLabel, out installedLicence, out startupBr);
                    } finally {
                        this._isAuthenticationPending = false;
                    }
                    // The login-duration metric starts after every authentication attempt, whether
                    // it succeeded or not.
                    MetricsHelper.Start("Tools", "LoginDuration", 0);

                    // Sent again because authentication has changed the context since the first
                    // call in this pass.
                    this.ApplicationInfoProvider.SendParametersToNative();

                    // An unsupported database version or an unknown domain is a hard failure,
                    // checked before the restart mode, so these violations give Nok even if a
                    // restart was requested.
                    if (startupBr.HasViolations(FrameworkBusinessErrorKinds.DomainRef.UnsupportedDomainDatabase) ||
                        startupBr.HasViolations(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound)) {
                        return StartedResult.Nok;
                    }

                    // With no restart, a missing licence or a licence with no validity means that
                    // authentication did not complete, including the case where the user closed
                    // the login. ClientIdNotFound gives Nok; every other case cancels setup and
                    // returns CancelStartup.
                    if (restartMode == ForcingMode.None) {
                        if ((installedLicence == null) || (installedLicence.Validity == CheckValidity.LicenceValidity.None)) {
                            if (startupBr.HasViolations(FrameworkBusinessErrorKinds.DomainRef.ClientIdNotFound)) {
                                // On retourne Nok pour ne pas renvoyer sur le client autoinstallé (violation gérée ou non)
                                return StartedResult.Nok;
                            }

                            // [FW-720] Annulation de l'accès invité : il faut rester en XCopy et ne pas rétablir la configuration ClientManual
                            SetupProvider.CancelSetup();
                            return StartedResult.CancelStartup;
                        }
                    }
                    // A restart mode becomes the forcing mode for the next pass, which then enters
                    // the domain creation or restoration block.
                    if (restartMode == ForcingMode.None) {
                        break; // L'intérieur du while true
                    }
                    forcingMode = restartMode;
                    continue; // On reprends le while true
                }

                #endregion

                // Reached only when authentication is disabled or already pending, so the final
                // violation checks and the result update below are skipped.
                isAuthenticationSkipped = true;
                break; // On sort de la boucle infinie, sans authentification
            }

            // After an authenticated pass, StartupCanceled cancels setup. Failure violations give
            // Nok, while warnings alone still allow Ok or ApplicationAlreadyInitialized.
            if (!isAuthenticationSkipped) {
                if (startupBr.HasViolations()) {
                    if (startupBr.HasViolations(FrameworkBusinessErrorKinds.DomainRef.StartupCanceled)) {
                        // [FW-720] Il faut rester en DépancageClient et ne pas rétablir la configuration ClientManual
                        this.SetupProvider.CancelSetup();
                        return StartedResult.CancelStartup;
                    }
                    if (startupBr.HasViolations(BusinessViolationLevel.Failure)) {
                        return StartedResult.Nok;
                    }
                }
                if (isApplicationDomainInitialized) {
                    result = StartedResult.ApplicationAlreadyInitialized;
                } else {
                    result = StartedResult.Ok;
                }
            }

            // CurrentBaseVersion is set by Authenticate from the matching domain entry. When
            // authentication was skipped, it keeps whatever value the static helper already had.
            applicationInfo.CurrentBaseVersion = ServiceApplicationConfigurationHelper.CurrentBaseVersion;
            // A pending new client setup takes priority over every result computed above. Its
            // violation is cleared from startupBr before setup is cancelled.
            if (startupBr.HasViolations(FrameworkBusinessErrorKinds.DeploiementRef.NewClientSetupAvailable)) {
                startupBr.Clear(FrameworkBusinessErrorKinds.DeploiementRef.NewClientSetupAvailable);
                this.SetupProvider.CancelSetup();
                return StartedResult.CancelStartup;
            }

            return result;
        }

        private static bool _startupTimeMeasured = false;
        /// <summary>
        /// The static flag limits the startup-time metric to the first Startup call in the process.
        /// </summary>
        private static void MeasureStartupTime() {
            if (!_startupTimeMeasured) {
                MetricsHelper.TimeSinceApplicationStart("Tools", "StartupTime");
                _startupTimeMeasured = true;
            }
        }

        /// <summary>
        /// With a non-empty instrumentation key, notifications are enabled, the key is saved in the
        /// diagnostics parameters and passed to the trace listener. With an empty key,
        /// notifications are disabled and the empty key is saved, but the trace listener's key is
        /// left as it was.
        /// </summary>
        private static void InitializeAppInsightsLogFromServerConfiguration(StartupGeneralConfiguration startupConfiguration) {
            if (!string.IsNullOrEmpty(startupConfiguration.ServerConfiguration.AppInsightsInstrumentationKey)) {
                DiagnosticsParameters.Default.LastAppInsightsServiceConfiguration.EnableNotifications = true;

                // Il faut enregistrer la configuration - ici, c'est ok car on ne stocke que la liste des clés disponibles.
                DiagnosticsParameters.Default.LastAppInsightsServiceConfiguration.InstrumentationKey = startupConfiguration.ServerConfiguration.AppInsightsInstrumentationKey;
                DiagnosticsParameters.Default.LastAppInsightsServiceConfiguration.Save();

                AppInsightsTraceListener.AppInsightsInstrumentationKey = startupConfiguration.ServerConfiguration.AppInsightsInstrumentationKey;
            } else {
                // Il faut enregistrer la configuration - ici, c'est ok car on ne stocke que la liste des clés disponibles.
                DiagnosticsParameters.Default.LastAppInsightsServiceConfiguration.EnableNotifications = false;
                DiagnosticsParameters.Default.LastAppInsightsServiceConfiguration.InstrumentationKey = startupConfiguration.ServerConfiguration.AppInsightsInstrumentationKey;
                DiagnosticsParameters.Default.LastAppInsightsServiceConfiguration.Save();
            }
        }

        /// <summary>
        /// Read from the command line on each access; true lets domain creation also list SQL
        /// Server instances of older versions.
        /// </summary>
        internal static bool InitDomainInOlderSqlVersion => CommandLineParameters.Default.DomainInitialization.InitDomainInOldVersion.Value;

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private DomainLocation CreateDomain(ApplicationDescription currentApplicationInfo, out ClientAuthenticationInfo firstUserAuthenticationInfo, out bool autoLogin, UsersManagementMode usersManagementMode, DomainCreationResponse domainCreationMode, out BusinessResult startupBr) {
            startupBr = new BusinessResult();
            firstUserAuthenticationInfo = null;
            autoLogin = false;

            // startupBr is replaced by this call's result; a null info or any violation stops
            // creation before anything is created.
            var domainInitializationInfo = this.InitializationInputProvider.GetDomainInitializationInfo(usersManagementMode, out startupBr);
            if ((domainInitializationInfo == null) || (startupBr.HasViolations())) {
                return null;
            }

            domainInitializationInfo.DomainCreationMode = domainCreationMode;
            // A licence without a domain, or with a negative domain id, gives DomainIdNotFound; an
            // id of 0 is accepted.
            if (domainInitializationInfo.LicenceInfo.Licence.Domain == null || domainInitializationInfo.LicenceInfo.Licence.Domain.Id < 0) {
                startupBr.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, BusinessViolationLevel.Failure);
                return null;
            }

            // Defaults to the DataSource given on the command line. A conversion keeps this value,
            // even when it is empty, because the instance query below is skipped.
            string instanceName = string.Empty;
            if (domainInitializationInfo.DataBaseInitializationInfo != null && !string.IsNullOrEmpty(domainInitializationInfo.DataBaseInitializationInfo.DataSource)) {
                instanceName = domainInitializationInfo.DataBaseInitializationInfo.DataSource;
            }

            if (domainCreationMode != DomainCreationResponse.ConvertOldDomain) {
                // Récupération des SqlServerInstances
                var listSqlServerInstances = ServiceProviderHelper<IApplicationInitializationService>
                    .Instance.GetSqlServerInstancesVersionFiltered(InitDomainInOlderSqlVersion);

                // An empty list is turned into SqlServerInstanceNotFound only when the query
                // itself succeeded; a failed query passes on its own violations instead.
                if (EnumerableHelper.IsEmpty(listSqlServerInstances.Value)) {
                    if (listSqlServerInstances.IsSuccess) {
                        startupBr.Violations.Add(
                            FrameworkBusinessErrorKinds.StartupRef.SqlServerInstanceNotFound,
                            BusinessViolationLevel.Failure);
                    } else {
                        startupBr.Merge(listSqlServerInstances);
                    }
                    return null;
                }

                #region Affectation de l'instance en entrée de la création du domaine

                // A single detected instance takes priority over a preset DataSource: for example,
                // one instance X and a preset Y give X. With several instances, the preset is
                // used, and only without one is the user asked to choose.
                if (listSqlServerInstances.Value.Count() == 1) {
                    // Une seule instance Sql Server détectée
                    instanceName = listSqlServerInstances.Value.First().Name;
                } else if (domainInitializationInfo.DataBaseInitializationInfo != null && !string.IsNullOrEmpty(domainInitializationInfo.DataBaseInitializationInfo.DataSource)) {
                    // Utilisation du serveur pre-renseigné via ligne de commande
                    instanceName = domainInitializationInfo.DataBaseInitializationInfo.DataSource;
                } else {
                    // Recherche de l'instance courante
                    instanceName = InitializationInputProvider.GetCurrentSqlServerInstance(listSqlServerInstances.Value, out startupBr);
                    if (startupBr.HasViolations()) {
                        return null;
                    }
                }

                #endregion
            }

            // The wait window is optional. If construction or Start throws ArgumentNullException,
            // creation goes on; if Start throws after construction, waitWindow is still set and
            // Stop runs in the finally block below.
            Wait waitWindow = null;
            try {
                waitWindow = new Wait();
                waitWindow.Start(WaitDialogMode.DisplayOnSeparateThread, WaitOptions.None, 1, FrameworkResources.Instance.GetString("Startup.StartupManager.DomainCreationWaitTitle"), FrameworkResources.Instance.GetString("Startup.StartupManager.DomainCreationWaitStatus")); // on passe le titre sinon il prend le titre de la MainForm
                waitWindow.Status = FrameworkResources.Instance.GetString("Startup.StartupManager.DomainCreationWaitStatus");
            } catch (ArgumentNullException) {
                // Cas non standard : pas de fenêtre de chargement
            }

            DomainLocation createdDomain;
            DomainInitializationResponse domainInitializationResponse;
            try {
                // The admin user is given the licence's domain before the database provider
                // creates or converts it.
                domainInitializationInfo.DomainAdmin.Domain = domainInitializationInfo.LicenceInfo.Licence.Domain;

                // UsersManagementMode None creates a new domain, and any other mode converts an
                // existing one. The domain cache is invalidated after either call, and the finally
                // block stops the wait window even when the call throws.
                if (usersManagementMode == UsersManagementMode.None) {
                    domainInitializationResponse = this.DataBaseProvider.CreateDomain(instanceName, currentApplicationInfo, domainInitializationInfo, out startupBr);
                    createdDomain = domainInitializationResponse.CreatedDomain;
                } else {
                    // ConvertToDomain
                    domainInitializationResponse = this.DataBaseProvider.ConvertToDomain(instanceName, currentApplicationInfo, domainInitializationInfo, out startupBr);
                    createdDomain = domainInitializationResponse.CreatedDomain;
                }

                this.DomainsProvider.InvalidateDomainsCache();
            } finally {
                if (waitWindow != null) {
                    waitWindow.Stop();
                }
            }
            if (startupBr.HasViolations()) {
                return null;
            }

            // A conversion that returns a first user with a login reuses that user and logs in
            // automatically. In every other case, login info is built from the licence domain id,
            // the admin login and the licence client id, with the admin's passwords. That info
            // logs in automatically only after a plain creation, so a conversion without a
            // returned user goes through the interactive login.
            if (domainInitializationResponse != null && domainInitializationResponse.FirstUserAuthenticationInfo != null && !string.IsNullOrEmpty(domainInitializationResponse.FirstUserAuthenticationInfo.UserLogin) && usersManagementMode == UsersManagementMode.UserManager) {
                // Cas de domaine vers gestion utilisateur, on se reconnecte sur le nouvel utilisateur créé
                firstUserAuthenticationInfo = domainInitializationResponse.FirstUserAuthenticationInfo;
                autoLogin = true;
            } else {
                firstUserAuthenticationInfo = new ClientAuthenticationInfo {
                    DomainId = domainInitializationInfo.LicenceInfo.Licence.Domain.Id,
                    UserLogin = domainInitializationInfo.DomainAdmin.Login,
                    ClientId = domainInitializationInfo.LicenceInfo.Licence.ClientId
                };

                // Password en clair et crypté
                FillPasswords(firstUserAuthenticationInfo, domainInitializationInfo.DomainAdmin);
                if (usersManagementMode == UsersManagementMode.None) {
                    autoLogin = true;
                }
            }

            // On met à jour le contexte avec parametre le plus important de ce contexte qui est l'id du Domaine
            this.ApplicationInfoProvider.SetCurrentDomainInContext(domainInitializationInfo.LicenceInfo.Licence.Domain.Id, createdDomain.DataSetLabel);

            return createdDomain;
        }

        /// <summary>
        /// Returns the authenticated user, or null with violations in authenticationBR. An optional
        /// automatic fill for a lone single-user domain comes first, then either interactive login
        /// or direct login with the given info. The client id is then resolved and the licence
        /// checked, demo and school conditions are confirmed, and finally the user and licence are
        /// stored in the context. forcingMode is not None only when the interactive login asks for
        /// a restart.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "8", Justification = "Le br est en out, et assigné au début de la méthode. Pas besoin de valider.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public virtual User Authenticate(ClientAuthenticationInfo preAuthenticationInfo, bool checkedAccess, out bool isApplicationDomainInitialized, bool autoLogin, out ForcingMode forcingMode, AuthenticationSpecificCases authenticationSpecificCases, string domainDataSetLabel, out InstalledLicence installedLicence, out BusinessResult authenticationBR) {
            Requires.NotNull(authenticationSpecificCases, "authenticationSpecificCases");

            isApplicationDomainInitialized = false;
            authenticationBR = new BusinessResult();
            var applicationInfo = this.ApplicationInfoProvider.ApplicationInfo;
            installedLicence = null;
            forcingMode = ForcingMode.None;
            User authenticatedUser = null;
            string selectedClientId = null;
            // authenticationBr receives each provider call's out result, which is then merged into
            // authenticationBR, the result handed back to the caller.
            var authenticationBr = new BusinessResult();

            #region Authentification auto domaine / utilisateur unique

            // Auto-filling applies when the app is not hosted, the domain users state is
            // single-user, exactly one unique user is listed, and no usable pre-authentication
            // info was given. The parameter is replaced by a new object, so the caller's instance
            // is left unchanged.
            if (!this.DomainsProvider.IsHostedApp() && (IsSingleUserDomain(authenticationSpecificCases)) && (IsSingleDomain(authenticationSpecificCases)) && (IsNotFilled(preAuthenticationInfo))) { //domaine
                // Préparation de l'authentification automatique

                // Il n'y a qu'un seul domaine configuré, et que le domaine ne contient pas d'utilisateurs
                var userLocation = authenticationSpecificCases.UniqueUsersList.First();
                preAuthenticationInfo = new ClientAuthenticationInfo {
                    DomainId = userLocation.LocatedUser.Domain.Id,
                    DomainName = userLocation.LocatedUser.Domain.Name,
                    UserLogin = userLocation.LocatedUser.Login
                };
                domainDataSetLabel = userLocation.DataSetLabel;

                // mot de passe : si pas d'utilisateurs enregistrés, on remplit un mot de passe vide, sinon récupération
                // dans le domaine
                if (authenticationSpecificCases.DomainUsersState == DomainUsersState.SingleUserOut) {
                    preAuthenticationInfo.UserPass = string.Empty;
                    autoLogin = true;
                } else {
                    FillPasswords(preAuthenticationInfo, userLocation.LocatedUser);
                }
            }

            #endregion

            // On met à jour le contexte avec parametre le plus important de ce contexte qui est l'id du Domaine
            if (preAuthenticationInfo != null) {
                this.ApplicationInfoProvider.SetCurrentDomainInContext(preAuthenticationInfo.DomainId, domainDataSetLabel);
            }

            #region Authentification de l'utilisateur

            // Without login info or without autoLogin, the input provider handles the login. It
            // may change domainDataSetLabel through ref and may return a restart mode, in which
            // case the domain context is cleared and null is returned so that Startup loops.
            if ((preAuthenticationInfo == null) || (!autoLogin)) {
                authenticatedUser = this.AuthenticationInputProvider.Authenticate(null, preAuthenticationInfo, out selectedClientId, out isApplicationDomainInitialized, ref domainDataSetLabel, out forcingMode, out authenticationBr);
                authenticationBR.Merge(authenticationBr);
                if (!authenticationBR.IsSuccess) {
                    return null;
                }

                if (forcingMode != ForcingMode.None) {
                    this.ClearDomainInContext(); //c'est un restart, on oublie le domaine en cours
                    return null;
                }
            } else {
                // The provider call runs when the query is built, so authenticationBr is filled
                // before the merge. Filtering by id and case-insensitive label happens only when
                // First is evaluated.
                var applicationDomainsList = from DomainContextInformation dci in this.DomainsProvider.GetApplicationDomainsList(null, applicationInfo, out authenticationBr)
                                             where dci.DataSetLabel.Equals(domainDataSetLabel, StringComparison.OrdinalIgnoreCase) && dci.DomainId == preAuthenticationInfo.DomainId
                                             select dci;

                authenticationBR.Merge(authenticationBr);
                // On renseigne la version de la base de données connue a partir du matching sur le label et l'id du domaine. 
                ServiceApplicationConfigurationHelper.CurrentBaseVersion = applicationDomainsList.First().DomainLocation.VersionBase;

                // Contrôle du statut de la base
                var status = DomainSqlHelper.GetDomainStatus(applicationInfo, ServiceApplicationConfigurationHelper.CurrentBaseVersion);
                // A database of a higher version is always rejected. A database of an older
                // version is rejected only when no new client setup URL is configured. The
                // violation carries the application version and the database version, with the
                // message keys chosen as written below.
                if (status == DatabaseStatus.UpperVersion || (status == DatabaseStatus.OlderVersion && string.IsNullOrEmpty(ServiceApplicationConfigurationHelper.NewClientSetupUrlBase))) {
                    string message = null;
                    if (status == DatabaseStatus.OlderVersion) {
                        message = "Startup.Authentication.OverDatabaseVersion";
                    } else if (status == DatabaseStatus.UpperVersion) {
                        message = "Startup.Authentication.UnderDatabaseVersion";
                    }
                    authenticationBR.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UnsupportedDomainDatabase, BusinessViolationLevel.Failure, ResourceTypes.Culture, message, applicationInfo.Version, ServiceApplicationConfigurationHelper.CurrentBaseVersion);
                    return null;
                }

                // Direct login with the prepared info; the client id comes from that same info and
                // may be null, in which case it is resolved from the domain list below.
                authenticatedUser = this.DomainsProvider.Authenticate(preAuthenticationInfo, checkedAccess, out isApplicationDomainInitialized, out authenticationBr);
                authenticationBR.Merge(authenticationBr);
                selectedClientId = preAuthenticationInfo.ClientId;
                if (authenticationBR.IsSuccess == false) {
                    return null;
                }
            }

            #endregion

            #region Mise à jour du contexte

            // A missing client password on the returned user is taken from the login info. A null
            // user is reported as a StartupCanceled warning, which Startup treats as a
            // cancellation.
            if (authenticatedUser != null) {
                if (authenticatedUser.ClientPassword == null) {
                    authenticatedUser.ClientPassword = preAuthenticationInfo?.ClientPassword;
                }

                //l'utilisateur est authentifié sur le bon domaine, on met a jour le contexte avec parametre le plus important de ce contexte qui est l'id du Domaine
                this.ApplicationInfoProvider.SetCurrentDomainInContext(authenticatedUser.Domain.Id, domainDataSetLabel);
            } else {
                this.ClearDomainInContext(); //on oublie le domaine en cours
                authenticationBR.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.StartupCanceled, BusinessViolationLevel.Warning);
                return null;
            }

            #endregion

            #region Contrôle de la licence

            // comme on sait sur quel domaine on s'est authentifié, on récupère son indentifiant client
            var listAuthenticatedDomains = new List<DomainContextInformation>(this.DomainsProvider.GetApplicationDomainsList(selectedClientId, applicationInfo, out authenticationBr));
            authenticationBR.Merge(authenticationBr);

            var matchingDomains = from DomainContextInformation dci in listAuthenticatedDomains
                                  where (authenticatedUser.Domain.Id == dci.DomainLocation.Id) &&
                                      (dci.DomainLocation.DataSetLabel.Equals(domainDataSetLabel, StringComparison.OrdinalIgnoreCase))
                                  select dci;

            if (matchingDomains.Any()) {
                ServiceApplicationConfigurationHelper.CurrentBaseVersion = matchingDomains.First().DomainLocation.VersionBase;

                // If login did not yield a client id, the first matching domain's client id is
                // used; if that is also empty, ClientIdNotFound is reported and no licence is
                // checked.
                if (string.IsNullOrEmpty(selectedClientId)) {
                    selectedClientId = matchingDomains.First().ClientId;
                }
                if (string.IsNullOrEmpty(selectedClientId)) {
                    authenticationBR.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.ClientIdNotFound, BusinessViolationLevel.Failure, ResourceTypes.Culture, "Startup.Errors.ClientIdNotFound");
                } else {
                    installedLicence = this.ProtectionProvider.CheckLicence(selectedClientId, authenticatedUser.Domain.Id, applicationInfo.ApplicationName, this.LicenceInputProvider, this.ApplicationInfoProvider, authenticatedUser, out authenticationBr);
                    authenticationBR.Merge(authenticationBr);
                }
            } else {
                authenticationBR.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, BusinessViolationLevel.Failure, ResourceTypes.Culture, "Startup.Errors.DomainIdNotFound");
            }

            #endregion

            // A missing licence counts as a failure even without violations, and the invalid
            // licence is signalled before returning null.
            if ((!authenticationBR.IsSuccess) || (installedLicence == null)) {
                this.ApplicationInfoProvider.NotifyInvalidLicence();
                return null;
            }

            #region Contrôle de la licence de démonstration
            // A demo licence needs explicit confirmation, except on a machine that
            // InternalLicenceProvider recognises as an employee machine. Refusing clears the
            // licence and returns null.
            if (installedLicence.IsDemo && !InternalLicenceProvider.IsEmployeeMachine(this.LicenceInputProvider.IsInteractiveSession(), out Guid computerId, out BusinessResult employeeMachineBr)) {
                if (this.LicenceInputProvider.AskConfirmation(FrameworkResources.Instance.GetString("Licence.Licence.DemoLicenceMessage") + "\n\n" + FrameworkResources.Instance.GetString("Licence.Licence.ConfirmSpecialUsageConditions"), FrameworkResources.Instance.GetString("Licence.Licence.DemoLicenceCaption")) == false) {
                    installedLicence = null;
                    return null;
                }
            }

            #endregion

            if (installedLicence is null)
                throw new ArgumentNullException("installedLicence");

            #region Contrôle de la licence scolaire

            // A school licence always needs confirmation; refusing clears the licence and returns
            // null.
            if (installedLicence.ClientKind == ClientKind.School && !this.LicenceInputProvider.AskConfirmation(FrameworkResources.Instance.GetString("Licence.Licence.SchoolLicenceMessage") + "\n\n" + FrameworkResources.Instance.GetString("Licence.Licence.ConfirmSpecialUsageConditions"), FrameworkResources.Instance.GetString("Licence.Licence.SchoolLicenceCaption"))) {
                installedLicence = null;
                return null;
            }

            #endregion

            // The user and licence are stored in the context only after every licence check has
            // passed.
            this.ApplicationInfoProvider.SetCurrentInfoInContext(authenticatedUser, installedLicence);

            // The login event and session-duration metric are recorded only on a fully successful
            // authentication.
            Trace.TrackEvent("Tools.Login", null);
            MetricsHelper.Start("Tools", "SessionDuration", 0);
            return authenticatedUser;
        }

        //pour fermer un domaine en cas d'échec
        private void ClearDomainInContext() {
            // A domain id of -1 with no data set label marks the context as having no current
            // domain, the same -1 that IsNotFilled treats as unfilled.
            this.ApplicationInfoProvider.SetCurrentDomainInContext(-1, null);
        }

        /// <summary>
        /// Copies the user's client password and its stored password, the latter into
        /// EncryptedUserPass; the plain UserPass is not set here.
        /// </summary>
        private static void FillPasswords(AuthenticationInfo authenticationInfo, User user) {
            authenticationInfo.ClientPassword = user.ClientPassword;
            authenticationInfo.EncryptedUserPass = user.Password;
        }

        /// <summary>
        /// True for null info or for DomainId -1, the value used to mean that no domain is chosen.
        /// </summary>
        private static bool IsNotFilled(ClientAuthenticationInfo preAuthenticationInfo) {
            return ((preAuthenticationInfo == null) || (preAuthenticationInfo.DomainId == -1));
        }

        /// <summary>
        /// True only when the unique users list exists and holds exactly one entry; a null list
        /// gives false.
        /// </summary>
        private static bool IsSingleDomain(AuthenticationSpecificCases authenticationSpecificCases) {
            return ((authenticationSpecificCases.UniqueUsersList != null) && (authenticationSpecificCases.UniqueUsersList.Count == 1));
        }

        /// <summary>
        /// Both single-user states qualify; Authenticate then distinguishes them when choosing
        /// between an empty password and the stored one.
        /// </summary>
        private static bool IsSingleUserDomain(AuthenticationSpecificCases authenticationSpecificCases) {
            return (authenticationSpecificCases.DomainUsersState == DomainUsersState.SingleUserOut
                || authenticationSpecificCases.DomainUsersState == DomainUsersState.SingleUserIn);
        }
    }
}
