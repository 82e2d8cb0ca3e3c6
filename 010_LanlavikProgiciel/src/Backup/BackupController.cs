using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanlavik.Backup;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Package;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
using SI = Lanlavik.ServiceModel.ServiceProvider;

namespace Lanlavik.Progiciel.Backup
{
    /// <summary>
    /// Client controller for the backup's service.
    /// </summary>
    /// <remarks>
    /// Do not move.
    /// </remarks>        
    public partial class BackupController : DescriptableObjectContextOwnerBase, IBackupController
    {
        #region Public static members

        /// <summary>
        /// <see cref="IObjectDescription{T}"/> for a <see cref="BackupController"/> instance.
        /// </summary>
        public static readonly IObjectDescription<BackupController> Description = new ObjectDescription<BackupController>(ObjectScope.Applicative);

        #endregion

        private BackupArgs _properties;

        private IBackupProcessMonitor _processMonitor;

        #region IBackupController Members

        /// <summary>
        /// Get or set the operation's properties
        /// </summary>
        public BackupArgs Properties
        {
            get { return _properties; }
            internal set { _properties = value; }
        }

        /// <summary>
        /// Localisation fo the Actions.
        /// </summary>
        public BackupLocationKind LocationKind
        {
            get { return _properties.LocationKind; }
        }


        /// <summary>
        /// Path of the file use for a local backup scenario.
        /// </summary>        
        public String LocalPath
        {
            get { return _properties.LocalPath; }
        }

        /// <summary>
        /// Name of the file for a searching in a restore scenario.
        /// </summary>
        public String BackupFileName
        {
            get { return _properties.BackupFileName; }
        }

        /// <summary>
        /// When is true restore database in new domain. 
        /// </summary>
        public bool RestoreNewDomain
        {
            get { return _properties.RestoreNewDomain; }
        }

        /// <summary>
        /// Name of the data source for the restore of the new domain. 
        /// </summary>
        public String DataSourceOfNewDomain
        {
            get { return _properties.DataSourceOfNewDomain; }
        }

        /// <summary>
        /// Libelle de la nouvelle base de donnée créée lors d'une restauration. Null si le libellé n'est pas nécessaire
        /// </summary>
        public String NewDataSetLabel
        {
            get { return _properties.NewDataSetLabel; }
        }

        /// <summary>
        /// Set the monitoring type of the action.
        /// </summary>
        public BackupMonitoringType MonitoringType
        {
            get
            {
                // With no properties or no explicit choice, the monitoring type falls back to Log,
                // so callers never see None.
                if (_properties != null)
                {
                    if (_properties.MonitoringType != BackupMonitoringType.None)
                        return _properties.MonitoringType;
                    else
                        return BackupMonitoringType.Log;
                }
                else
                    return BackupMonitoringType.Log;
            }
        }

        /// <summary>
        /// Monitor to use during this processus.
        /// </summary>
        public IBackupProcessMonitor ProcessMonitor
        {
            get
            {
                // Created lazily and cached, so the Log flag is read from MonitoringType only on
                // first access; later changes to the properties do not affect it.
                if (_processMonitor == null)
                {
                    OutputLogBackupProcessMonitor pm = new OutputLogBackupProcessMonitor(MonitoringType == BackupMonitoringType.Log);
                    // Reloads the service configuration just before the monitored process starts;
                    // see ProcessMonitorBeforeStart.
                    pm.Starting += ProcessMonitorBeforeStart;
                    _processMonitor = pm;
                }

                return _processMonitor;
            }
        }

        /// <summary>
        /// When the Actions is not launching or back from it, this method is called on from IsMajor of BackupDispatcher.
        /// Set the operation parameters from the arguments given to the controller.
        /// Ex for a backup FI or a backup necessary for a major version.
        /// </summary>
        /// <param name="args"><see cref="GenerateArgs"/> instance. It's purpose is to correspond to what will be the behavior of the Action.</param>
        /// <exception cref="ArgumentNullException"><paramref name="args"/> is null.</exception>
        public BusinessResult<bool> GenerateArgs(Lanlavik.Data.Backup.GenerateArgs args)
        {
            if (args == null)
                throw new ArgumentNullException("args", "The information of the action cann't be void.");

            // The cast yields null for any other description type, which is reported as an
            // ArgumentNullException on args.
            BackupDescription bd = args.ContainerRootDescription as BackupDescription;
            if (bd == null)
                throw new ArgumentNullException("args", "The information of the action would defined a progiciel's description.");
            // The user name is stamped only when an authenticated user exists; otherwise the
            // description keeps its current value.
            if (ClientContext.Current != null && ClientContext.Current.AuthenticatedUser != null)
                bd.UserName = ClientContext.Current.AuthenticatedUser.Login;

            // Every backup prepared here is an automatic full domain backup that never replaces an
            // older backup and skips medium verification.
            args.UpdateDescriptionForDomainBackup(BackupTriggerType.AutomaticFullBackup);
            args.ReplaceOldBackup = false;
            args.VerifyMedium = false;
            
            BusinessResult<Boolean> br = new BusinessResult<Boolean>();
            // Value stays true even on failure; callers must check IsSuccess and the violations,
            // not Value.
            br.Value = true;
            IBackupDataProvider dataProvider = InstanceFor<IBackupDataProvider>(BackupManager.BackupDataProviderDescription);
            //on défini ici l'endroit où on veut stocker la sauvegarde
            switch (LocationKind)
            {
                case BackupLocationKind.Local:
                    // Check if the path specified for the copy exists.
                    if (!Directory.Exists(LocalPath))
                    {
                        // The folder must already exist; nothing here creates it.
                        br.Violations.Add(BusinessErrorKinds.BackupServices.BackupToRestoreInvalidateError, BusinessViolationLevel.Error, ResourceTypes.Backup, "Backup.Common.LocationForBackupSearchMustExistError");
                    }
                    else
                    {
                        //on verifie si le path est bon au niveau du poste où sera positionne la sauvegarde
                        //on adjuste le path en rajoutant les \
                        string destDirName = WorkSpaceManager.CheckAndAdjustLocalPath(LocalPath, br);
                        // CheckAndAdjustLocalPath reports problems into br, so the location is
                        // built only when the path passed its checks.
                        if (br.IsSuccess)
                        {
                            args.LocationToStoreBackup = new BackupLocation(Guid.NewGuid(), BackupLocationKind.Local, new BackupLocationDescriptionPath(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.LabelLocalLocation", CultureInfo.CurrentUICulture), System.Environment.MachineName, destDirName));
                            //on ferme un souci d'écriture
                            WorkSpaceManager.ControlState(args.LocationToStoreBackup, FileAccess.ReadWrite, br);
                        }
                    }
                    break;

                case BackupLocationKind.Server:
                    //on va chercher les endroits le Service accepte que l'on stocke la sauvegarde
                    BusinessResult brTempo;
                    // Violations from the service are merged before the list is used, so a failed
                    // call leaves locationsServer null and falls into the error below.
                    BackupLocationCollection locations = dataProvider.GetBackupLocations(out brTempo);
                    br.Merge(brTempo);
                    BackupLocationCollection locationsServer = null;
                    if (br.IsSuccess)
                    {
                        if (locations != null && locations.Count >= 1)
                        {
                            // Only Server locations qualify; the first one is used, with no
                            // further choice.
                            locationsServer = locations.GetLocations(BackupLocationKind.Server);
                        }
                    }

                    //si ya une valeur, on prend la première, sinon erreur
                    if (locationsServer != null && locationsServer.Count >= 1)
                        args.LocationToStoreBackup = locationsServer[0];
                    else
                    {
                        br.Violations.Add(BusinessErrorKinds.BackupServices.SettingsErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Backup, "Backup.Common.InvalidPathErrorMessage");
                    }
                    break;

                default:
                    // Any location kind other than Local or Server is refused as an invalid path.
                    br.Violations.Add(BusinessErrorKinds.BackupServices.SettingsErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Backup, "Backup.Common.InvalidPathErrorMessage");
                    break;

            }

            // Reached on success only, so LocationToStoreBackup has been set by one of the
            // branches above.
            if (br.IsSuccess)
            {
                //on calcul ici la taille estimée du futur backup - calcul empririque avec une bdd test de 1G
                BusinessResult br0;
                // A null estimate skips the free-space check below rather than failing.
                Int64? size = dataProvider.GetBackupSizeEstimation(args.ContainerRootDescription as BackupDescription, out br0);
                br.Merge(br0);
                //on va chercher l'espace libre selon le localisation du stockage
                Int64 space = 0;
                // Local free space is measured on this machine; server space is asked of the
                // service.
                if (args.LocationToStoreBackup.LocationKind == BackupLocationKind.Local)
                {
                    space = WorkSpaceManager.GetFreeSpace(args.LocationToStoreBackup, br);
                }
                else
                { 
                    BusinessResult brTemp;
                    space = dataProvider.GetAvailableSpace(args.LocationToStoreBackup, out brTemp);
                    br.Merge(brTemp);
                }
                //on teste et prévient si l'espace libre est inferieur à 110 % de l'estimation
                if (br.IsSuccess && size.HasValue && space <= size.Value * 1.1)
                {
                    br.Violations.Add(BusinessErrorKinds.BackupServices.WorkingFreeSpaceError, BusinessViolationLevel.Error, ResourceTypes.Backup, "Backup.Common.NotEnoughSpaceOnMediumErrorMessage");
                }
            }

            return br;
        }

        /// <summary>
        /// When the Actions is not launching or back from it, this method is called on from IsMajor of BackupDispatcher.
        /// Set the operation parameters from the arguments given to the controller.
        /// Ex for of a restore FI.
        /// </summary>
        /// <param name="args"><see cref="RestoreArgs"/> instance. It's purpose is to correspond to what will be the behavior of the Action.</param>
        /// <exception cref="ArgumentNullException"><paramref name="args"/> is null.</exception>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public BusinessResult<Boolean> RestoreArgs(RestoreArgs args)
        {
            if (args == null)
                throw new ArgumentNullException("args", "The information of the action cann't be void.");

            BusinessResult<Boolean> br = new BusinessResult<Boolean>();
            br.Value = true;
            // Checked first so that an unset file name ends the method before any service or disk
            // access.
            if (String.IsNullOrEmpty(BackupFileName))
            {
                br.Violations.Add(BusinessErrorKinds.BackupServices.SettingsErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Backup, "Backup.Common.InvalidBackupFileNameErrorMessage");
                return br;
            }

            // Copied early because the new-domain step near the end reads args.RestoreNewDomain.
            args.RestoreNewDomain = RestoreNewDomain;
            //Gestion ici du type de restauration
            IBackupDataProvider dataProvider = InstanceFor<IBackupDataProvider>(BackupManager.BackupDataProviderDescription);
            // Restores into the current database only when a current domain id above zero is
            // known; otherwise it is treated as a new domain even if RestoreNewDomain is false.
            if (!RestoreNewDomain && dataProvider.CurrentClientContext != null && dataProvider.CurrentClientContext.DomainId > 0)
            {
                //pour le moment impossible de definir la BDD à restaurer adns un domaien différent
                args.ContextConnection.BaseName = dataProvider.CurrentClientContext.DataBaseName;
                // Data source is cleared in both cases; for a new domain it is filled later by
                // FundDataSource.
                args.ContextConnection.DataSource = String.Empty;

                //restauration dans le contexte courant
                // over the database of the connection rule, which exists already
                args.ContextConnection.UseConnectionStringRule = true;
            }
            else
            {
                //restauration dans un nouveau domaine
                args.ContextConnection.BaseName = String.Empty;
                args.ContextConnection.DataSource = String.Empty;
            }

            //on defini ici l'endroit où est la sauvegarde
            BackupLocation locationToSearch = null;
            switch (LocationKind)
            {
                case BackupLocationKind.Local:
                    //on veut acceder à la localisation
                    string destDirName = Lanlavik.Data.Backup.WorkSpaceManager.CheckAndAdjustLocalPath(LocalPath, br);
                    //on verifie si une localisation est défini
                    if (br.IsSuccess)
                    {
                        locationToSearch = new BackupLocation(Guid.NewGuid(), BackupLocationKind.Local, new BackupLocationDescriptionPath(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.LabelLocalLocation", CultureInfo.CurrentUICulture), System.Environment.MachineName, destDirName));
                        // Read access is enough to restore, unlike the ReadWrite check used when
                        // backing up.
                        WorkSpaceManager.ControlState(locationToSearch, FileAccess.Read, br);
                    }
                    break;

                case BackupLocationKind.Server:
                    //on va chercher les endroits le Service accepte que l'on stocke la sauvegarde
                    BusinessResult brTemp;
                    BackupLocationCollection locations = dataProvider.GetBackupLocations(out brTemp);
                    br.Merge(brTemp);
                    BackupLocationCollection locationsServer = null;
                    if (br.IsSuccess)
                    {
                        if (locations != null && locations.Count >= 1)
                        {
                            locationsServer = locations.GetLocations(BackupLocationKind.Server);
                        }

                    }
                    // When the service lists no server location, a two-tier local configuration
                    // asks for the server location directly as a fallback.
                    if (locationsServer == null || locationsServer.Count < 1)
                    {
                        if (SI.Instance.CurrentConfigurationType == ConfigurationType.TwoTierLocal)
                        {
                            // si on est en configuration 2 tiers low la localisation du serveur est connue par le progiciel Manager
                            BackupLocation locationGet = dataProvider.GetBackupLocationServer(out brTemp);
                            br.Merge(brTemp);
                            if (br.IsSuccess && locationGet != null)
                            {
                                if (locationsServer == null)
                                {
                                    locationsServer = new BackupLocationCollection();
                                }
                                locationsServer.Add(locationGet);
                            }
                        }
                    }
                    //si ya une valeur, on prend la première
                    if (locationsServer != null && locationsServer.Count >= 1)
                        locationToSearch = locationsServer[0];
                    else
                    {
                        br.Violations.Add(BusinessErrorKinds.BackupServices.SettingsErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Backup, "Backup.Common.InvalidPathErrorMessage");
                    }
                    break;
                default:
                    br.Violations.Add(BusinessErrorKinds.BackupServices.SettingsErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Backup, "Backup.Common.InvalidPathErrorMessage");
                    break;
            }

            if (br.IsSuccess)
            {
                // The search below may be slow, so a wait status is shown first.
                Wait.ShowWaitStatus();
                BusinessResult brTemp;
                //on va chercher la sauvegarde demandee dans le local où se trouve la sauvegarde
                args.BackupFileInfo = ExploreBackupLocation(locationToSearch, BackupFileName, out brTemp);
                br.Merge(brTemp);

                //on lance l'exploration
                //on vérifie que la sauvegarde existe bien, car dans le cas d'un WD on ne fait pas de controle avant
                if (br != null && br.IsSuccess && args.BackupFileInfo != null && args.BackupFileInfo.Location != null &&
                    args.BackupFileInfo.Location.LocationKind == BackupLocationKind.Local)
                {
                    // On est en restoration local : On verifie si le fichier existe
                    if (!File.Exists(args.BackupFileInfo.FileName))
                    {
                        br.Violations.Add(BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Backup, "Backup.Common.InvalidPathErrorMessage");
                    }
                }
                else
                {
                    // For a local restore, finding no file is an error; for a server location a
                    // null result adds no violation here.
                    if (br != null && br.IsSuccess && this.LocationKind == BackupLocationKind.Local && args.BackupFileInfo == null)
                        // On est en restoration Local, mais on a pas trouvé la location.
                        br.Violations.Add(BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Backup, "Backup.Common.InvalidPathErrorMessage");
                }

                //s'il y a jute une restauration dans un domaine inexistant, on charge le fichier avec déjà ses caractéristiques
                if (br != null && br.IsSuccess && args.RestoreNewDomain)
                {
                    BackupDescription bd = null;
                    if (args.BackupFileInfo != null && args.BackupFileInfo.ContainerRootDescription != null)
                    {
                        bd = args.BackupFileInfo.ContainerRootDescription as BackupDescription;
                    }
                    // Without a backup description the base name and data source stay empty, as
                    // set above.
                    if (bd != null)
                    {
                        args.ContextConnection.BaseName = BackupDescriptionHelper.GetFormatedBaseName(bd);
                        // Chooses an SQL Server instance compatible with the version the backup
                        // was taken on.
                        BusinessResult<String> brDataSource = FundDataSource(bd.VersionSqlServer);
                        br.Merge(brDataSource);
                        if (brDataSource.IsSuccess)
                        {
                            args.ContextConnection.DataSource = brDataSource.Value;
                        }
                    }
                    if (args.BackupFileInfo != null)
                    {
                        //on fait ce controle là, car dans le cas d'un WD on a pas tjs des traces de backup qui permet de remonter à BackDesc
                        if (bd != null)
                        {
                            if (args.BackupFileInfo.NeedNewDataSetLabel)
                            {
                                if (NewDataSetLabel == null)
                                { br.Violations.Add(BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Backup, "Backup.RestorationForm.NewDataSetLabelError"); }

                                // The label must be unused for the backup's domain and base
                                // version, or the restore is refused.
                                if (dataProvider.ExistDataBase(String.Empty, bd.IdDomain, bd.BaseVersion, NewDataSetLabel))
                                { br.Violations.Add(BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Backup, "Backup.RestorationForm.NewDataSetLabelError"); }
                                if (br.IsSuccess)
                                { args.NewDataSetLabel = NewDataSetLabel; }
                                else
                                { throw new CommandLineBackupException(br.GetAllViolationMessages()); }
                            }
                        }
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Services to inject error in the operation properties.
        /// </summary>
        /// <param name="br"><see cref="BusinessResult"/> instance with the error.</param>
        public void ThrowBusinessResult(BusinessResult br)
        {
            // Merges into the shared properties; fails if the controller was built with null
            // properties.
            _properties.BR.Merge(br);
        }
        #endregion //IBackupController Members

        /// <summary>
        /// Créée une instance.
        /// </summary>
        public BackupController()
        {
            _properties = new BackupArgs();
        }

        /// <summary>
        /// Créée une instance.
        /// </summary>
        /// <param name="properties">Paramètres du contrôleur.</param>
        public BackupController(BackupArgs properties)
        {
            // The given properties are used as is; a null here breaks every property getter except
            // MonitoringType.
            _properties = properties;
        }

        #region Private members

        /// <summary>
        /// Méthode utilisée pour rechercher une sauvegarde dans un endroit précis
        /// Cette méthode est utiliser pour la recherche d'une sauvegarde dans les restaurations / et plus généralement dans les rapports
        /// </summary>
        protected PackageFileInfo ExploreBackupLocation(BackupLocation locationToSearch, string fileName, out BusinessResult br)
        {
            br = new BusinessResult();
            Lanlavik.Data.Backup.PackageFileInfoCollection myPackagesFiles;
            IBackupDataProvider dataProvider = InstanceFor<IBackupDataProvider>(BackupManager.BackupDataProviderDescription);
            if (locationToSearch != null && dataProvider != null)
            {
                BusinessResult brTemp;
                // NotFilteredPackagesCount, not Count, decides how many backups were found.
                myPackagesFiles = dataProvider.ResearchMatchBackupsFrom(locationToSearch, null, false, fileName, out brTemp);
                br.Merge(brTemp);
                int nbFoundedPackages = -1;
                if (myPackagesFiles != null)
                {
                    nbFoundedPackages = myPackagesFiles.NotFilteredPackagesCount;
                    if (br.IsSuccess && nbFoundedPackages >= 1)
                    {
                        // Several matches still succeed: the first is returned with a warning
                        // giving the count.
                        if (nbFoundedPackages > 1)
                        {
                            //il y a plusieurs sauvegardes de même version dans le même répertoire, 
                            br.Violations.Add(BusinessErrorKinds.BackupServices.RestoreArgsIncorrect, BusinessViolationLevel.Warning, ResourceTypes.Backup, "Backup.Common.ManyBackupForRestoringFund", nbFoundedPackages);
                        }
                        return myPackagesFiles.NotFilteredPackages.First();
                    }
                }
            }
            else
            {
                // A null location or a missing data provider is reported as an invalid path.
                br.Violations.Add(BusinessErrorKinds.BackupServices.RestoreArgsIncorrect, BusinessViolationLevel.Error, ResourceTypes.Backup, "Backup.Common.InvalidPathErrorMessage");
            }
            return null;
        }

        /// <summary>
        /// Méthode servant à changer la configuration de l'IService avant le démarrage de l'action
        /// Contexte : L'application principale est en 1 tiers, le service de backup crée un sous processus en 2 tiers alors l'application principale
        /// si elle veut communiquer avec ce sous processus a besoin de le referencer. Comme l'application peut avoir changé de configuration entre son démarrrage et le démarrage du service
        /// il faut effectuer le rechargement de la configuration appplicative avant son lancement.
        /// </summary>
        public void ProcessMonitorBeforeStart(object sender, EventArgs e)
        {
            SI.Instance.ChangeConfigWithCurrentConfigOfMainSingleton();
        }

        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        private BusinessResult<String> FundDataSource(Version sqlOfbackup)
        {
            BusinessResult<String> br = new BusinessResult<String>();
            br.Value = String.Empty;

            //si l'instance est null, on se fait un résultat
            BusinessResult<ReadOnlyCollection<SqlServerInstance>> sqlInstances = InstanceFor<IApplicationInitializationDataProvider>(BackupManager.ApplicationInitializationDataProviderDescription).GetSqlServerInstances();
            br.Merge(sqlInstances);
            // A null result, or a successful one with no instances, is an error; a failed call
            // keeps its own violations.
            if (sqlInstances == null || (br.IsSuccess && sqlInstances.Value.Count() == 0))
            {
                //s'il n'y a pas d'instance sql on prévient
                br.Violations.Add(BusinessErrorKinds.BackupServices.NoDataSourceToRestoreError, BusinessViolationLevel.Error, ResourceTypes.Backup, "Backup.Common.NoInstanceSqlToRestoreBaseError");
            }

            //on récupère les instances sql
            if (br.IsSuccess)
            {
                // Sorted from lowest to highest version, so First is the oldest instance.
                SqlServerInstanceCollection instances = SqlServerInstanceCollection.MakeMinToMaxCollection(sqlInstances.Value);

                //si on a pas de datasource d'instance sql défini, on prend la première moins à partir de la version de sqlServer du backup
                if (String.IsNullOrEmpty(DataSourceOfNewDomain))
                {
                    if (sqlOfbackup == null)
                    {
                        br.Value = instances.First().Name;
                    }
                    else
                    {
                        // Takes the lowest instance compatible with the backup's version; if none
                        // is compatible it falls back to the lowest of all.
                        SqlServerInstanceCollection sqlCompatibles = instances.GetAvailablesVersions(sqlOfbackup);
                        SqlServerInstance instance = sqlCompatibles.FirstOrDefault();
                        if (instance == null)
                        {
                            instance = instances.First();
                        }
                        br.Value = instance.Name;
                    }
                }
                else
                {
                    //on vérifie si elle est bonne et disponible
                    if (instances.Count(item => item.Name.Equals(this.DataSourceOfNewDomain, StringComparison.InvariantCultureIgnoreCase)) > 0)
                    {
                        br.Value = this.DataSourceOfNewDomain;
                    }
                    else
                    {
                        br.Violations.Add(BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Backup, "Backup.Common.RestoreArgsDataSourceUnknownError", DataSourceOfNewDomain);
                    }
                }
            }

            return br;
        }
        #endregion //Private members
    }
}
