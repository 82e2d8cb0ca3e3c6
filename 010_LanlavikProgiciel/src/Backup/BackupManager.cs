#define CODE_ANALYSIS
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Package;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Rights;

namespace Lanlavik.Progiciel.Backup
{
    /// <summary>
    /// Manager qui permet de gérer la fonction Backup/Sauvegarde et restauration des bases.
    /// </summary>
    public class BackupManager : DescriptableObjectContextOwnerBase
    {
        #region Properties

        /// <summary>
        /// Propriété indiquant le contexte de la sauvegarde à réaliser
        /// </summary>
        public BackupContext CurrentBackupContext { get; set; }

        /// <summary>
        /// Propriété indiquant le type de sauvegarde à réaliser
        /// </summary>
        public BackupTriggerType TriggerType { get; set; }

        /// <summary>
        /// Propriété indiquant le contenu de la sauvegarde à réaliser
        /// </summary>
        public BackupContentType ContentType { get; set; }

        /// <summary>
        /// Propriété indiquant si l'on restaure dans un nouveau domaine ou non
        /// </summary>
        public bool RestoreNewDomain { get; set; }

        #endregion

        #region Static fields

        /// <summary>
        /// Définition de l'instance du controller de l'IHM
        /// </summary>
        /// <remarks>Dans le cas de l'utilisation d'une IHM, cette description devrait être calculée dynamiquement, pour prendre en compte les différentes implémentations</remarks>
        public static RefObjectDescription<IBackupController> ControllerDescription = new RefObjectDescription<IBackupController>();

        /// <summary>
        /// Définition de l'instance du provider de backup chargé de la gestion des sauvegardes
        /// </summary>
        /// <remarks>Dans le cas de l'utilisation d'un fournisseur d'origines multiples, cette description devrait être calculée dynamiquement, pour prendre en compte les différentes implémentations</remarks>
        public static RefObjectDescription<IBackupDataProvider> BackupDataProviderDescription = new RefObjectDescription<IBackupDataProvider>();

        /// <summary>
        /// Définition de l'instance du provider Startup pour la récupération des infos instance/version
        /// </summary>
        public static RefObjectDescription<IApplicationInitializationDataProvider> ApplicationInitializationDataProviderDescription = new RefObjectDescription<IApplicationInitializationDataProvider>();

        #endregion

        #region Instances

        /// <summary>
        /// Référence du provider qui accède à la source de données de backup
        /// </summary>
        public IBackupDataProvider DataProvider
        {
            // The instance is resolved from the static description on every access, so
            // re-targeting the description changes what later calls get.
            get { return InstanceFor(BackupDataProviderDescription); }
        }

        /// <summary>
        /// Référence du controlleur spécifique à l'IHM utilisée (CommandLine ou UI)
        /// </summary>
        public IBackupController Controller
        {
            // Resolved on every access in the same way as DataProvider; null is possible when the
            // description does not resolve to an IBackupController.
            get { return InstanceFor(ControllerDescription); }
        }

        #endregion

        #region Backup methods

        /// <summary>
        /// Récupère les arguments de sauvegarde auprès de l'utilisateur et génère une sauvegarde
        /// </summary>
        public BusinessResult<bool> Generate()
        {
            IBackupController backupController = InstanceFor(ControllerDescription);
            // A PackageException here is caught by the static entry points and turned into a
            // failed result, whereas the BackupException thrown elsewhere is not.
            if (backupController == null)
            {
                // Le controller n'en est pas un
                throw new PackageException(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.InternalErrorBackup", CultureInfo.CurrentUICulture));
            }

            // Récup arguments de backup
            GenerateArgs genArgs = new GenerateArgs();
            genArgs.ContainerRootDescription = new BackupDescription(CurrentBackupContext.DomainFilter, TriggerType, ContentType);
            ArgsHelper.CreateDefaultDescription(genArgs);
            BusinessResult<bool> result = backupController.GenerateArgs(genArgs);
            if (result.IsSuccess && result.Value)
            {
                // The inner result's violations are merged into the outer one, and Value then
                // mirrors overall success. A controller that returned true is reported as false if
                // generation fails.
                result.Merge(Generate(genArgs));
                result.Value = result.IsSuccess;
            }

            return result;
        }


        /// <summary>
        /// Génère une sauvegarde en respectant les paramètres de sauvegarde passés en paramètre.
        /// </summary>
        /// <param name="genArgs">Définit les paramètres à utiliser pour préparer le contenu de la sauvegarde.</param>
        public BusinessResult Generate(GenerateArgs genArgs)
        {
            // === Tests des pré-requis ===
            if (genArgs == null)
            {
                // A BackupException is not a PackageException to the catch blocks of the callers,
                // so it propagates to whoever called the entry point.
                throw new BackupException(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.InternalErrorBackup", CultureInfo.CurrentUICulture));
            }

            IBackupController backupController = InstanceFor(ControllerDescription);
            if (backupController == null)
            {
                throw new BackupException(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.InternalErrorBackup", CultureInfo.CurrentUICulture));
            }

            Type controllerType = backupController.GetType();
            string fullNameType = null;
            if (controllerType != null)
            {
                fullNameType = controllerType.Name;
            }

            // Only the controller whose type name is exactly "UIBackupController" (compared
            // ignoring case) keeps the destination the user chose. Any other controller, such as
            // command line or API, has its destination forced to NoGestion. Renaming that class
            // moves it into the non-screen branch.
            if (fullNameType != null && !fullNameType.Equals("UIBackupController", StringComparison.InvariantCultureIgnoreCase))
            {
                // On n'est pas en IHM
                genArgs.UserDestination = BackupUserDestination.NoGestion;
            }

            if (genArgs == null || (genArgs.ContainerRootDescription as BackupDescription) == null || genArgs.LocationToStoreBackup == null)
            {
                throw new BackupException(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.InternalErrorBackup", CultureInfo.CurrentUICulture));
            }

            BusinessResult result = new BusinessResult();
            try
            {
                // Free space is checked on the description of what will be saved before anything
                // is written. If the check fails, the generation step is skipped and the check's
                // violations become the result.
                DataProvider.ControlFreeSpaceForWorking(genArgs.ContainerRootDescription, out result);

                if (result.IsSuccess)
                {
                    // This call replaces the result from the free-space check with the generation
                    // result, so a successful run keeps no warnings from the check.
                    DataProvider.Generate(genArgs, backupController.ProcessMonitor, out result);
                }
            }
            finally
            {
                // Si le contrôleur est une IHM, affichage des messages d'erreurs/warnings. Dans tous les cas, le résultat est envoyé à la méthode appelante
                backupController.ThrowBusinessResult(result);
                // This runs in the finally block, so the result reaches the controller and the
                // trace even when the provider throws. In that case it is the free-space result,
                // or the empty result created above.
                AddResultToLog(result);
            }

            return result;
        }

        /// <summary>
        /// Récupère les arguments de restauration auprès de l'utilisateur et effectue la restauration d'une sauvegarde
        /// </summary>
        public BusinessResult<bool> Restore()
        {
            IBackupController backupController = InstanceFor(ControllerDescription);
            if (backupController == null)
            {
                // Le controller n'en est pas un
                throw new BackupException(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.InternalErrorBackup", CultureInfo.CurrentUICulture));
            }

            BusinessResult<bool> result = new BusinessResult<bool>();
            RestoreArgs restoreArgs = new RestoreArgs(RestoreNewDomain);
            // Holds a null version until one of the two lookups below replaces it.
            BusinessResult<Version> versionResult = new BusinessResult<Version>() { Value = null };
            // For a new domain the highest version among all SQL Server instances is used.
            // Otherwise the version of the current instance is used.
            if (RestoreNewDomain)
            {
                versionResult = GetVersionMaxDataSource();
            }
            else
            {
                versionResult = GetVersionCurrentDataSource();
            }

            result.Merge(versionResult);

            if (versionResult.IsSuccess)
            {
                // DomainFilter is rebuilt rather than changed, because only its version is
                // replaced. Every other field is copied from the current filter. The provider's
                // filter is then pointed at this new instance so both use the same version.
                CurrentBackupContext.DomainFilter = new DomainFilter(CurrentBackupContext.DomainFilter.RadicalApplication, CurrentBackupContext.DomainFilter.VersionApplication, CurrentBackupContext.DomainFilter.ClientIdentity, CurrentBackupContext.DomainFilter.IdDomain, CurrentBackupContext.DomainFilter.DatasetLabel, versionResult.Value);
                BackupFilter filter = DataProvider.PackageFilter as BackupFilter;

                if (filter != null)
                {
                    filter.DomainFilter = CurrentBackupContext.DomainFilter;
                }
            }

            // Récup arguments de restauration
            BusinessResult<bool> backupResultArgs = backupController.RestoreArgs(restoreArgs);
            result.Merge(backupResultArgs);

            // Value starts from the controller's answer even when the version lookup failed. The
            // IsSuccess test on the next line still blocks the restore in that case.
            result.Value = backupResultArgs.Value;
            if (result.IsSuccess && result.Value)
            {
                result.Merge(Restore(restoreArgs));
                result.Value = result.IsSuccess;
            }

            return result;
        }

        /// <summary>
        /// Effectue la restauration d'une sauvegarde en respectant les paramètres de restauration passés en paramètre
        /// </summary>
        /// <param name="restArgs">Définit les paramètres à utiliser pour restaurer la sauvegarde</param>
        BusinessResult Restore(RestoreArgs restArgs)
        {
            // === Tests des pré-requis ===
            IBackupController backupController = InstanceFor(ControllerDescription);
            if (backupController == null)
            {
                throw new PackageException(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.InternalErrorBackup", CultureInfo.CurrentUICulture));
            }

            BusinessResult result = new BusinessResult();
            try
            {
                // The manager's flag overrides whatever the controller may have set on the
                // arguments while gathering them.
                restArgs.RestoreNewDomain = RestoreNewDomain;

                if (result.IsSuccess)
                {
                    DataProvider.Restore(restArgs, backupController.ProcessMonitor, out result);
                }
            }
            finally
            {
                // Si le contrôleur est une IHM, affichage des messages d'erreurs/warnings. Dans tous les cas, le résultat est envoyé à la méthode appelante
                backupController.ThrowBusinessResult(result);
                AddResultToLog(result);
            }
            return result;
        }

        BusinessResult<Version> GetVersionMaxDataSource()
        {
            BusinessResult<Version> result = new BusinessResult<Version>() { Value = null };
            IApplicationInitializationDataProvider provider = InstanceFor(ApplicationInitializationDataProviderDescription);
            // Without a provider the result stays successful with a null Version. The caller then
            // rebuilds the filter with a null version.
            if (provider != null)
            {
                BusinessResult<ReadOnlyCollection<SqlServerInstance>> serverResult = provider.GetSqlServerInstances();
                // Four failures are treated alike: a null result, a failed lookup, a null list and
                // an empty list.
                if (serverResult == null || !serverResult.IsSuccess || serverResult.Value == null || serverResult.Value.Count() == 0)
                {
                    if (serverResult == null)
                    {
                        serverResult = new BusinessResult<ReadOnlyCollection<SqlServerInstance>>();
                    }

                    // A warning is added only when the lookup itself reported success. Otherwise
                    // its own violations already explain the failure.
                    if (serverResult.IsSuccess)
                    {
                        serverResult.Violations.Add(BusinessErrorKinds.BackupServices.NoDataSourceToRestoreError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkResources, "Backup.Common.NoInstanceSqlToRestoreBaseError");
                    }

                    result.Merge(serverResult);
                }
                else
                {
                    SqlServerInstanceCollection instanceCollection = new SqlServerInstanceCollection(serverResult.Value);
                    // The version taken is the highest among all instances returned.
                    result.Value = instanceCollection.GetMaxVersion;
                }
            }

            return result;
        }

        BusinessResult<Version> GetVersionCurrentDataSource()
        {
            BusinessResult<Version> result = new BusinessResult<Version>() { Value = null };
            IApplicationInitializationDataProvider provider = InstanceFor(ApplicationInitializationDataProviderDescription);
            // Without a provider the result stays successful with a null Version, just as for the
            // highest version.
            if (provider != null)
            {
                BusinessResult<SqlServerInstance> serverResult = provider.GetCurrentSqlServerInstance();
                if (serverResult == null || !serverResult.IsSuccess || serverResult.Value == null)
                {
                    if (serverResult == null)
                    {
                        serverResult = new BusinessResult<SqlServerInstance>();
                    }

                    if (serverResult.IsSuccess)
                    {
                        serverResult.Violations.Add(BusinessErrorKinds.BackupServices.NoDataSourceToRestoreError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkResources, "Backup.Common.NoInstanceSqlToRestoreBaseError");
                    }

                    result.Merge(serverResult);
                }
                else
                {
                    // Only the instance version is kept; nothing else about the instance is used.
                    result.Value = serverResult.Value.Version;
                }
            }

            return result;
        }

        /// <summary>
        /// Appelle la méthode <see cref="IBackupController.ManageBackupSettings"/> pour permettre à l'utilisateur de modifier les paramètres de sauvegarde.
        /// </summary>
        public BusinessResult ManageBackupSettings(RightType rights)
        {
            BusinessResult resultController = null;
            IBackupController backupController = InstanceFor(ControllerDescription);
            if (backupController != null)
            {
                resultController = backupController.ManageBackupSettings(rights);

                // Affichage
                if (resultController != null && !resultController.IsSuccess)
                {
                    backupController.ThrowBusinessResult(resultController);
                }
            }
            else
            {
                // With no controller the outcome is a warning, not an error. It is returned to the
                // caller without being displayed.
                resultController = new BusinessResult();
                resultController.Violations.Add(BusinessErrorKinds.BackupServices.BackupGeneralErrorsBase, BusinessViolationLevel.Warning, ResourceTypes.FrameworkResources, "Backup.Common.InternalErrorBackup");
            }

            return resultController;
        }

        void AddResultToLog(BusinessResult br)
        {
            if (br != null && !br.IsSuccess)
            {
                // Successful results are not logged, so warnings attached to a success never reach
                // the trace.
                foreach (BusinessViolation violation in br.AllViolations())
                {
                    Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, "ViolationError : {0} => {1}", violation.ErrorKind, violation.Message), TraceLevel.Information);
                }
            }
        }

        /// <summary>
        /// Controle et permet de paramètrer le backup
        /// </summary>
        /// <typeparam name="T">Controller.</typeparam>
        /// <param name="backupControllerDescription">Implémentation du controller definie par le service appelant.</param>
        /// <param name="currentBackupContext">Contexte du dossier à sauvegarder.</param>
        /// <param name="rights">Droits pour connaître les actions autorisées/interdites.</param>
        /// <returns>Résultat de l'opération</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public static BusinessResult ManageBackupSettings<T>(IObjectDescription<T> backupControllerDescription, BackupContext currentBackupContext, RightType rights) where T : IBackupController
        {
            try
            {
                BusinessResult<bool> result = new BusinessResult<bool>();
                // Two checks apply: the general backup function must not be Forbidden, and the
                // settings-management function must be exactly Allowed. Any other right value on
                // the second one refuses access.
                if (BackupFunctions.BackupFunction.RightType == RightType.Forbidden || BackupFunctions.RightManageBackupSettingsFunction.RightType != RightType.Allowed)
                {
                    result.AddError(BusinessErrorKinds.BackupServices.BackupGeneralErrorsBase, ResourceTypes.FrameworkResources, "Backup.Common.NoRightsForSvgSettingsErrorMessage");
                    return result;
                }

                BackupManager bkManager = new BackupManager();

                // The descriptions are static fields, so each entry point re-targets them for the
                // whole process before use. Another call that runs at the same time can re-target
                // them under this one.
                ControllerDescription.TranslateFor(backupControllerDescription);
                // This must come before DataProvider is read below, because that property resolves
                // the instance from this description.
                BackupDataProviderDescription.TranslateFor(BackupDataProvider.Description);

                // Params
                bkManager.DataProvider.PackageFilter = new BackupFilter() { DomainFilter = currentBackupContext.DomainFilter };
                (bkManager.DataProvider.PackageFilter as BackupFilter).RestoreBackupPredicate = currentBackupContext.RestoreBackupPredicate;
                bkManager.ContentType = BackupContentType.DoNotShare;
                bkManager.TriggerType = BackupTriggerType.User;
                bkManager.CurrentBackupContext = currentBackupContext;

                result.Merge(bkManager.ManageBackupSettings(rights));

                return result;
            }
            catch (PackageException ioEx)
            {
                return PackageExceptionToBusinessResult(ioEx);
            }
        }

        /// <summary>
        /// Génération d'une sauvegarde du domaine à partir de la ligne de commande
        /// </summary>
        /// <typeparam name="T">Controller.</typeparam>
        /// <param name="backupControllerDescription">Implémentation du controller definie par le service appelant</param>
        /// <param name="currentBackupContext">Contexte du domaine. Le contexte du domaine permet de savoir quelle base et quelle instance sont utilisées.</param>
        /// <returns>Résultat de l'opération</returns>
        public static BusinessResult<bool> GenerateBackupCommandLine<T>(IObjectDescription<T> backupControllerDescription, BackupContext currentBackupContext) where T : IBackupController
        {
            try
            {
                return GenerateBackupDomain(backupControllerDescription, currentBackupContext, BackupTriggerType.CommandLine);
            }
            catch (PackageException ioEx)
            {
                return PackageExceptionToBusinessResult(ioEx);
            }
        }

        /// <summary>
        /// Génération des sauvegardes du domaine à partir de l'interface utilisateur
        /// </summary>
        /// <typeparam name="T">Controller.</typeparam>
        /// <param name="backupControllerDescription">Implémentation du controller definie par le service appelant</param>
        /// <param name="currentBackupContext">Contexte du domaine. Le contexte du domaine permet de savoir quelle base et quelle instance sont utilisées.</param>
        /// <returns>Résultat de l'opération</returns>
        public static BusinessResult<bool> GenerateUserBackupDomain<T>(IObjectDescription<T> backupControllerDescription, BackupContext currentBackupContext) where T : IBackupController
        {
            try
            {
                return GenerateBackupDomain(backupControllerDescription, currentBackupContext, BackupTriggerType.User);
            }
            catch (PackageException ioEx)
            {
                return PackageExceptionToBusinessResult(ioEx);
            }
        }

        /// <summary>
        /// Génération des sauvegardes du domaine à la fermeture du domaine (EndDomain)
        /// </summary>
        /// <typeparam name="T">Controller.</typeparam>
        /// <param name="backupControllerDescription">Implémentation du controller definie par le service appelant</param>
        /// <param name="currentBackupContext">Contexte du domaine. Le contexte du domaine permet de savoir quelle base et quelle instance sont utilisées.</param>
        /// <returns>Résultat de l'opération</returns>
        public static BusinessResult<bool> GenerateBackupEndDomain<T>(IObjectDescription<T> backupControllerDescription, BackupContext currentBackupContext) where T : IBackupController
        {
            try
            {
                return GenerateBackupDomain(backupControllerDescription, currentBackupContext, BackupTriggerType.End);
            }
            catch (PackageException ioEx)
            {
                return PackageExceptionToBusinessResult(ioEx);
            }
        }

        /// <summary>
        /// The three static descriptions are re-targeted before the shared overload creates any
        /// instance through them.
        /// </summary>
        static BusinessResult<bool> GenerateBackupDomain<T>(IObjectDescription<T> backupControllerDescription, BackupContext currentBackupContext, BackupTriggerType triggerType) where T : IBackupController
        {
            BackupManager manager = new BackupManager();

            ControllerDescription.TranslateFor(backupControllerDescription);
            BackupDataProviderDescription.TranslateFor(BackupDataProvider.Description);
            ApplicationInitializationDataProviderDescription.TranslateFor(Progiciel.Startup.ApplicationInitializationDataProvider.Description);

            return GenerateBackupDomain(manager, currentBackupContext, triggerType);
        }

        static BusinessResult<bool> GenerateBackupDomain(BackupManager manager, BackupContext currentBackupContext, BackupTriggerType triggerType)
        {
            // Le contexte du domaine permet de savoir quelle base et quelle instance sont utilisées

            BusinessResult<bool> result = new BusinessResult<bool>();
            // The same two-level rule applies here: the general backup right must not be
            // Forbidden, and the generation right must be exactly Allowed.
            if (BackupFunctions.BackupFunction.RightType == RightType.Forbidden || BackupFunctions.RightGenerateBackupFunction.RightType != RightType.Allowed)
            {
                result.AddError(BusinessErrorKinds.BackupServices.BackupGeneralErrorsBase, ResourceTypes.FrameworkResources, "Backup.Common.NoRightsForBackupSvgErrorMessage");
                return result;
            }

            manager.DataProvider.PackageFilter = new BackupFilter() { DomainFilter = currentBackupContext.DomainFilter };
            (manager.DataProvider.PackageFilter as BackupFilter).RestoreBackupPredicate = currentBackupContext.RestoreBackupPredicate;

            BusinessResult businesResult = null;
            // Settings are read with the filter just installed on the provider, so the assignment
            // above must come first.
            BackupSettings settings = manager.DataProvider.GetBackupSettings(currentBackupContext.DomainFilter, out businesResult);
            result.Merge(businesResult);

            bool canDoBackup = true;
            // An end-of-domain backup runs only on local data. It also needs End among the
            // authorized actions and the end-of-domain backup option switched on. Without local
            // data it is skipped without any error.
            if (triggerType == BackupTriggerType.End)
            {
                // Peut-on executer le Backup de fermeture de domaine ?
                if (manager.DataProvider.UseLocalData)
                {
                    // On ne fonctionne pas avec des données sur Switch
                    if (settings != null)
                    {
                        // Param active + absence non autorisé détectée
                        canDoBackup = ((settings.AuthorizedActions & BackupTriggerType.End) == BackupTriggerType.End) && settings.IsEndDomainBackupActive;
                    }
                    else if (result.IsSuccess)
                    {
                        // Missing settings with no reported violation are treated as an internal
                        // inconsistency. BackupException is thrown here instead of being returned,
                        // unlike the other failures.
                        throw new BackupException("No settings found.");
                    }
                }
                else
                {
                    canDoBackup = false;
                }
            }

            // Missing settings or any earlier violation silently skip generation. Value then stays
            // at its default, which is false.
            if (canDoBackup && settings != null && result.IsSuccess)
            {
                manager.ContentType = BackupContentType.DoNotShare;
                manager.TriggerType = triggerType;
                manager.CurrentBackupContext = currentBackupContext;

                // Génération d'une sauvegarde
                BusinessResult<bool> backupResult = manager.Generate();
                result.Merge(backupResult);
                result.Value = backupResult.Value;
            }

            return result;
        }

        /// <summary>
        /// Génération des sauvegardes du domaine pour la SL à partir de l'interface utilisateur
        /// </summary>
        /// <typeparam name="T">Controller.</typeparam>
        /// <param name="backupControllerDescription">Implémentation du controller definie par le service appelant</param>
        /// <param name="currentBackupContext">Contexte du domaine. Le contexte du domaine permet de savoir quelle base et quelle instance sont utilisées.</param>
        /// <param name="userName">Identifiant du dossier auquel appartient la sauvegarde.</param>
        /// <returns>Résultat de l'opération</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public static BusinessResult<bool> GenerateBackupDomainToExtranet<T>(IObjectDescription<T> backupControllerDescription, BackupContext currentBackupContext, string userName) where T : IBackupController
        {
            try
            {
                BusinessResult<bool> result = new BusinessResult<bool>();
                // The extranet send needs its own right to be exactly Allowed, on top of the
                // general backup right not being Forbidden.
                if (BackupFunctions.BackupFunction.RightType == RightType.Forbidden || BackupFunctions.RightGenerateBackupToExtranetFunction.RightType != RightType.Allowed)
                {
                    result.AddError(BusinessErrorKinds.BackupServices.BackupGeneralErrorsBase, ResourceTypes.FrameworkResources, "Backup.Common.NoRightsForExtranetBackupSvgErrorMessage");
                    return result;
                }

                BackupManager bkManager = new BackupManager();

                ControllerDescription.TranslateFor(backupControllerDescription);
                BackupDataProviderDescription.TranslateFor(BackupDataProvider.Description);

                // Params
                bkManager.DataProvider.PackageFilter = new BackupFilter() { DomainFilter = currentBackupContext.DomainFilter };
                bkManager.ContentType = BackupContentType.DoNotShare;
                bkManager.TriggerType = BackupTriggerType.User;
                bkManager.CurrentBackupContext = currentBackupContext;

                GenerateArgs genArgs = new GenerateArgs();
                genArgs.ContainerRootDescription = new BackupDescription(bkManager.CurrentBackupContext.DomainFilter, bkManager.TriggerType, bkManager.ContentType);
                genArgs.ContainerRootDescription.UserName = userName;
                ArgsHelper.CreateDefaultDescription(genArgs);
                // The description is completed twice, first with the defaults and then with the
                // domain-backup specifics. The second call relies on the fields filled by the
                // first.
                ArgsHelper.UpdateDescriptionForDomainBackup(genArgs);

                // Suppression de l'ancienne sauvegarde
                genArgs.ReplaceOldBackup = true;

                // Dossier Extranet
                genArgs.LocationToStoreBackup = null;

                BusinessResult resultLocation = null;
                BackupLocationCollection locationCollection = bkManager.DataProvider.GetBackupLocations(out resultLocation);
                result.Merge(resultLocation);

                // The configured locations only need to exist; none of them is used. A fixed local
                // directory location with a new Guid is used as the target each time.
                if (result.IsSuccess && locationCollection != null && locationCollection.Count > 0)
                {
                    // On charge un emplacement factice pour prendre le chemin le vrai emplacement sauvegarde.
                    genArgs.LocationToStoreBackup = new BackupLocation(Guid.NewGuid(), BackupLocationKind.DirectoryPath, new BackupLocationDescriptionPath("Chemin local pour envoi eu SL", ".", "C:\\LocalExtranet"));
                }

                // An empty or failed location lookup leaves the location null. This throws instead
                // of returning a result.
                if (genArgs.LocationToStoreBackup == null)
                {
                    throw new BackupException("The destination 'Extranet' isn't found.");
                }

                // The public Generate overload is called directly, so the controller is never
                // asked for arguments in this path.
                result.Merge(bkManager.Generate(genArgs));
                // Value reports only overall success, so warnings alone keep it true.
                result.Value = result.IsSuccess;

                return result;
            }
            catch (PackageException ioEx)
            {
                return PackageExceptionToBusinessResult(ioEx);
            }
        }

        /// <summary>
        /// Génération des sauvegardes du domaine à partir d'un appel d'API
        /// </summary>
        /// <param name="currentBackupContext">Contexte du domaine. Le contexte du domaine permet de savoir quelle base et quelle instance sont utilisées.</param>
        /// <param name="applicationProperties">Paramètres de sauvegarde transmis au controller.</param>
        /// <returns>Résultat de l'opération</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public static BusinessResult<bool> GenerateBackupDomain(BackupContext currentBackupContext, BackupArgs applicationProperties)
        {
            try
            {
                BackupManager manager = new BackupManager();

                ControllerDescription.TranslateFor(BackupController.Description);
                BackupDataProviderDescription.TranslateFor(BackupDataProvider.Description);
                ApplicationInitializationDataProviderDescription.TranslateFor(Progiciel.Startup.ApplicationInitializationDataProvider.Description);

                // Properties can only be passed to the concrete BackupController. If the
                // description resolves to another type, the arguments given by the API are
                // dropped.
                BackupController controller = manager.Controller as BackupController;
                if (controller != null)
                {
                    controller.Properties = applicationProperties;
                }

                return GenerateBackupDomain(manager, currentBackupContext, BackupTriggerType.API);

            }
            catch (PackageException ioEx)
            {
                return PackageExceptionToBusinessResult(ioEx);
            }
        }

        #endregion

        #region Restor methods

        /// <summary>
        /// Restauration d'une sauvegarde du domaine à partir de la ligne de commande
        /// </summary>
        /// <typeparam name="T">Controller.</typeparam>
        /// <param name="backupControllerDescription">Implémentation du controller definie par le service appelant</param>
        /// <param name="currentBackupContext">Contexte du domaine. Le contexte du domaine permet de savoir quelle base et quelle instance sont utilisées.</param>
        /// <param name="newDomain">Restauration toujours dans un nouveau domaine</param>
        /// <returns>Résultat de l'opération</returns>
        public static BusinessResult<bool> RestoreBackupCommandLine<T>(IObjectDescription<T> backupControllerDescription, BackupContext currentBackupContext, bool newDomain) where T : IBackupController
        {
            try
            {
                return RestoreBackupDomain(backupControllerDescription, currentBackupContext, BackupTriggerType.CommandLine, newDomain);
            }
            catch (PackageException ioEx)
            {
                return PackageExceptionToBusinessResult(ioEx);
            }
        }

        /// <summary>
        /// Restauration d'une sauvegarde du domaine à partir de l'interface utilisateur
        /// </summary>
        /// <typeparam name="T">Controller.</typeparam>
        /// <param name="backupControllerDescription">Implémentation du controller definie par le service appelant</param>
        /// <param name="currentBackupContext">Contexte du domaine. Le contexte du domaine permet de savoir quelle base et quelle instance sont utilisées.</param>
        /// <returns>Résultat de l'opération</returns>
        public static BusinessResult<bool> RestoreUserBackupDomain<T>(IObjectDescription<T> backupControllerDescription, BackupContext currentBackupContext) where T : IBackupController
        {
            try
            {
                return RestoreUserBackupDomain(backupControllerDescription, currentBackupContext, false);
            }
            catch (PackageException ioEx)
            {
                return PackageExceptionToBusinessResult(ioEx);
            }
        }

        /// <summary>
        /// Restauration d'une sauvegarde du domaine à partir de l'interface utilisateur
        /// </summary>
        /// <typeparam name="T">Controller.</typeparam>
        /// <param name="backupControllerDescription">Implémentation du controller definie par le service appelant</param>
        /// <param name="currentBackupContext">Contexte du domaine. Le contexte du domaine permet de savoir quelle base et quelle instance sont utilisées.</param>
        /// <param name="newDomain">Restauration toujours dans un nouveau domaine</param>
        /// <returns>Résultat de l'opération</returns>
        public static BusinessResult<bool> RestoreUserBackupDomain<T>(IObjectDescription<T> backupControllerDescription, BackupContext currentBackupContext, bool newDomain) where T : IBackupController
        {
            try
            {
                return RestoreBackupDomain(backupControllerDescription, currentBackupContext, BackupTriggerType.User, newDomain);
            }
            catch (PackageException ioEx)
            {
                return PackageExceptionToBusinessResult(ioEx);
            }
        }

        static BusinessResult<bool> RestoreBackupDomain(BackupManager manager, BackupContext currentBackupContext, BackupTriggerType triggerType, bool newDomain)
        {
            // Le contexte du domaine permet de savoir quelle base et quelle instance sont utilisées

            BusinessResult<bool> result = new BusinessResult<bool>();

            // Controle des droits
            if (newDomain && Lanlavik.Progiciel.ServiceModel.ClientContext.Current.DomainId > 0 && Lanlavik.Progiciel.ServiceModel.ClientContext.Current.AuthenticatedUser != null)
            {
                // En restauration complète d'un dossier existant
                if (BackupFunctions.BackupFunction.RightType == RightType.Forbidden)
                {
                    result.AddError(BusinessErrorKinds.BackupServices.BackupGeneralErrorsBase, ResourceTypes.FrameworkResources, "Backup.Common.NoRightsForRestoreSvgErrorMessage");
                    return result;
                }
            }

            // Restoring into the current domain always needs the restore right to be exactly
            // Allowed. Restoring into a new domain needs the new-domain right only under the
            // open-domain-and-user condition.
            if ((!newDomain && BackupFunctions.RightRestoreBackupFuntion.RightType != RightType.Allowed) || (newDomain && Lanlavik.Progiciel.ServiceModel.ClientContext.Current.DomainId > 0 && Lanlavik.Progiciel.ServiceModel.ClientContext.Current.AuthenticatedUser != null && BackupFunctions.RightRestoreBackupNewDomainFunction.RightType != RightType.Allowed))
            {
                result.AddError(BusinessErrorKinds.BackupServices.BackupGeneralErrorsBase, ResourceTypes.FrameworkResources, "Backup.Common.NoRightsForRestoreSvgErrorMessage");
                return result;
            }

            if (newDomain)
            {
                // For a new domain the client identity, domain id and label are cleared. Only the
                // application radical and version are kept, with -1 standing for no existing
                // domain.
                currentBackupContext.DomainFilter = new DomainFilter(currentBackupContext.DomainFilter.RadicalApplication, currentBackupContext.DomainFilter.VersionApplication, string.Empty, -1, null);
            }

            BackupFilter filter = new BackupFilter() { DomainFilter = currentBackupContext.DomainFilter };

            // The provider completes the filter and may return a different instance or null. The
            // predicate is copied only onto a non-null result, and that result then becomes the
            // provider's filter.
            filter = manager.DataProvider.CompletPackageFilter(filter);

            if (filter != null)
            {
                filter.RestoreBackupPredicate = currentBackupContext.RestoreBackupPredicate;
            }

            manager.DataProvider.PackageFilter = filter;

            BusinessResult businesResult = null;
            BackupSettings settings = manager.DataProvider.GetBackupSettings(currentBackupContext.DomainFilter, out businesResult);
            result.Merge(businesResult);

            // The restore needs settings just as generation does. Missing settings skip it, and
            // Value stays false.
            if (result.IsSuccess && settings != null)
            {
                manager.ContentType = BackupContentType.DoNotShare;
                manager.TriggerType = triggerType;
                manager.CurrentBackupContext = currentBackupContext;
                // RestoreNewDomain must be set before Restore() runs, because it decides both
                // which version is looked up and which RestoreArgs are built.
                manager.RestoreNewDomain = newDomain;

                // Restauration d'une sauvegarde
                BusinessResult<bool> restoreResult = manager.Restore();
                result.Merge(restoreResult);
                result.Value = restoreResult.Value;
            }

            return result;
        }

        static BusinessResult<bool> RestoreBackupDomain<T>(IObjectDescription<T> backupControllerDescription, BackupContext currentBackupContext, BackupTriggerType triggerType, bool newDomain) where T : IBackupController
        {
            // Same ordering as for generation: descriptions first, then the shared restore logic.
            BackupManager manager = new BackupManager();

            ControllerDescription.TranslateFor(backupControllerDescription);
            BackupDataProviderDescription.TranslateFor(BackupDataProvider.Description);
            ApplicationInitializationDataProviderDescription.TranslateFor(Progiciel.Startup.ApplicationInitializationDataProvider.Description);

            return RestoreBackupDomain(manager, currentBackupContext, triggerType, newDomain);
        }

        /// <summary>
        /// Restauration des sauvegardes du domaine à partir d'un appel d'API
        /// </summary>
        /// <param name="currentBackupContext">Contexte du domaine. Le contexte du domaine permet de savoir quelle base et quelle instance sont utilisées.</param>
        /// <param name="applicationProperties">Paramètres de restauration transmis au controller.</param>
        /// <returns>Résultat de l'opération</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public static BusinessResult<bool> RestoreBackupDomain(BackupContext currentBackupContext, BackupArgs applicationProperties)
        {
            try
            {
                BackupManager manager = new BackupManager();

                ControllerDescription.TranslateFor(BackupController.Description);
                BackupDataProviderDescription.TranslateFor(BackupDataProvider.Description);
                ApplicationInitializationDataProviderDescription.TranslateFor(Progiciel.Startup.ApplicationInitializationDataProvider.Description);

                BackupController controller = manager.Controller as BackupController;
                if (controller != null)
                {
                    controller.Properties = applicationProperties;
                }

                // applicationProperties must not be null here, because its RestoreNewDomain
                // chooses the restore mode.
                return RestoreBackupDomain(manager, currentBackupContext, BackupTriggerType.API, applicationProperties.RestoreNewDomain);

            }
            catch (PackageException ioEx)
            {
                return PackageExceptionToBusinessResult(ioEx);
            }
        }

        #endregion

        #region Private methods

        static BusinessResult<bool> PackageExceptionToBusinessResult(PackageException exception)
        {
            // The full exception goes to the trace at Error level, while the caller gets only its
            // message as a business error.
            Trace.Write(exception, TraceLevel.Error);

            BusinessResult<bool> businessResult = new BusinessResult<bool>();

            // Erreur pendant la restauration
            businessResult.AddError(BusinessErrorKinds.BackupServices.BackupGeneralErrorsBase, ResourceTypes.FrameworkResources, exception.Message, null);
            return businessResult;
        }

        #endregion
    }
}
