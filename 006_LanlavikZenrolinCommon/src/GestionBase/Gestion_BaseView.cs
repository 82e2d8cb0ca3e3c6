using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.SqlClient;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Zenrolin.Common.GestionBase
{
    public class Gestion_BaseView : EntityViewBase<Gestion_Base>
    {
        public static readonly ViewValueProperty<Gestion_BaseView, int?> DatabaseStateProperty;
        public static readonly ViewValueProperty<Gestion_BaseView, bool> NetworkedInstallationProperty;
        public static readonly ViewValueProperty<Gestion_BaseView, bool> IsSqlServerHostProperty;
        public static readonly ViewValueProperty<Gestion_BaseView, string> QueryProperty;
        public static readonly ViewValueProperty<Gestion_BaseView, string> QueryResultProperty;
        public static readonly ViewValueProperty<Gestion_BaseView, RightType> QueryResultAsStringRightsProperty;
        public static readonly ViewValueProperty<Gestion_BaseView, RightType> QueryResultAsTableRightsProperty;

        /// <summary>
        /// Utiliser pour le stockage du résultat de la requete
        /// </summary>
        private SqlResultCollection _QueryTableResults;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityInstanceProperty<Gestion_Base, Gestion_BaseView> Gestion_BaseViewInstance;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<Gestion_Base, Gestion_BaseView, Guid> IdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<Gestion_Base, Gestion_BaseView, GestionBaseAction> ActionProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<Gestion_Base, Gestion_BaseView, bool?> MustDeleteParadoxProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<Gestion_Base, Gestion_BaseView, string> HostNameProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<Gestion_Base, Gestion_BaseView, string> PhysicalBaseNameProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<Gestion_Base, Gestion_BaseView, string> LogicalBaseNameProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<Gestion_Base, Gestion_BaseView, string> BaseDataDirProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<Gestion_Base, Gestion_BaseView, string> BaseLogDirProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<Gestion_Base, Gestion_BaseView, bool?> AttachRebuildLogProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<Gestion_Base, Gestion_BaseView, string> InstanceNameProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<Gestion_Base, Gestion_BaseView, string> FileListTableToReIndexProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<Gestion_Base, Gestion_BaseView, string> FileBellatroSQLProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<Gestion_Base, Gestion_BaseView, string> FileListAllTableDestinationProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<Gestion_Base, Gestion_BaseView, string> FileBackUpProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<Gestion_Base, Gestion_BaseView, string> BackupFolderProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<Gestion_Base, Gestion_BaseView, string> SqlServerFolderProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityListProperty<Gestion_Base, Gestion_BaseView, GestionDataBaseFile, GestionDataBaseFileView> DatabaseFilesProperty;

        [DependOn("HostName")]
        [DependOn("InstanceName")]
        public string ServerNameAndInstance
        {
            get
            {
                if (!String.IsNullOrEmpty(InstanceName))
                {
                    return String.Format(CultureInfo.InvariantCulture, "{0}\\{1}", HostName, InstanceName);
                }
                return HostName;
            }
        }

        public int? DatabaseState
        {
            get { return GetValue(DatabaseStateProperty); }
            set { SetValue(DatabaseStateProperty, value); }
        }

        public bool NetworkedInstallation
        {
            get { return GetValue(NetworkedInstallationProperty); }
            set { SetValue(NetworkedInstallationProperty, value); }
        }


        public bool IsSqlServerHost
        {
            get { return GetValue(IsSqlServerHostProperty); }
            set { SetValue(IsSqlServerHostProperty, value); }
        }


        public string Query
        {
            get { return GetValue(QueryProperty); }
            set { SetValue(QueryProperty, value); }
        }

        public string QueryResult
        {
            get { return GetValue(QueryResultProperty); }
            set { SetValue(QueryResultProperty, value); }
        }

        public RightType QueryResultAsStringRights
        {
            get { return GetValue(QueryResultAsStringRightsProperty); }
            set { SetValue(QueryResultAsStringRightsProperty, value); }
        }

        public RightType QueryResultAsTableRights
        {
            get { return GetValue(QueryResultAsTableRightsProperty); }
            set { SetValue(QueryResultAsTableRightsProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le résultat de la requête de type SELECT
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "La collection est dynamique et doit être remplacer quand le typage change.")]
        public SqlResultCollection QueryTableResults
        {
            get { return _QueryTableResults; }
            set
            {
                _QueryTableResults = value;
                RaisePropertyChanged("QueryTableResults");
            }
        }

        static Gestion_BaseView()
        {
            DatabaseStateProperty = new ViewValueProperty<Gestion_BaseView, int?>("DatabaseState");
            NetworkedInstallationProperty = new ViewValueProperty<Gestion_BaseView, bool>("NetworkedInstallation");
            IsSqlServerHostProperty = new ViewValueProperty<Gestion_BaseView, bool>("IsSqlServerHost");
            QueryProperty = new ViewValueProperty<Gestion_BaseView, string>("Query");
            QueryResultProperty = new ViewValueProperty<Gestion_BaseView, string>("QueryResult");
            QueryResultAsStringRightsProperty = new ViewValueProperty<Gestion_BaseView, RightType>("QueryResultAsStringRights", RightType.None);
            QueryResultAsTableRightsProperty = new ViewValueProperty<Gestion_BaseView, RightType>("QueryResultAsTableRights", RightType.None);

            Gestion_BaseViewInstance = new EntityInstanceProperty<Gestion_Base, Gestion_BaseView>();
            IdProperty = new EntityValueProperty<Gestion_Base, Gestion_BaseView, Guid>("Id");
            ActionProperty = new EntityValueProperty<Gestion_Base, Gestion_BaseView, GestionBaseAction>("Action");
            MustDeleteParadoxProperty = new EntityValueProperty<Gestion_Base, Gestion_BaseView, bool?>("MustDeleteParadox");
            HostNameProperty = new EntityValueProperty<Gestion_Base, Gestion_BaseView, string>("HostName");
            PhysicalBaseNameProperty = new EntityValueProperty<Gestion_Base, Gestion_BaseView, string>("PhysicalBaseName");
            LogicalBaseNameProperty = new EntityValueProperty<Gestion_Base, Gestion_BaseView, string>("LogicalBaseName");
            BaseDataDirProperty = new EntityValueProperty<Gestion_Base, Gestion_BaseView, string>("BaseDataDir");
            BaseLogDirProperty = new EntityValueProperty<Gestion_Base, Gestion_BaseView, string>("BaseLogDir");
            AttachRebuildLogProperty = new EntityValueProperty<Gestion_Base, Gestion_BaseView, bool?>("AttachRebuildLog");
            InstanceNameProperty = new EntityValueProperty<Gestion_Base, Gestion_BaseView, string>("InstanceName");
            FileListTableToReIndexProperty = new EntityValueProperty<Gestion_Base, Gestion_BaseView, string>("FileListTableToReIndex");
            FileBellatroSQLProperty = new EntityValueProperty<Gestion_Base, Gestion_BaseView, string>("FileBellatroSQL");
            FileListAllTableDestinationProperty = new EntityValueProperty<Gestion_Base, Gestion_BaseView, string>("FileListAllTableDestination");
            FileBackUpProperty = new EntityValueProperty<Gestion_Base, Gestion_BaseView, string>("FileBackUp");
            BackupFolderProperty = new EntityValueProperty<Gestion_Base, Gestion_BaseView, string>("BackupFolder");
            SqlServerFolderProperty = new EntityValueProperty<Gestion_Base, Gestion_BaseView, string>("SqlServerFolder");
            DatabaseFilesProperty = new EntityListProperty<Gestion_Base, Gestion_BaseView, GestionDataBaseFile, GestionDataBaseFileView>("DatabaseFiles");

            Gestion_BaseViewInstance.SetDefaultValues += Gestion_BaseViewInstance_SetDefaultValues;
            Gestion_BaseViewInstance.Initialized += Gestion_BaseViewInstance_Initialized;
            Gestion_BaseViewInstance.Validating += Gestion_BaseViewInstance_Validating;
            ActionProperty.Changed += ActionProperty_Changed;
            FileBackUpProperty.Changed += FileBackUpProperty_Changed;
            PhysicalBaseNameProperty.Changed += DataFile_Changed;
            PhysicalBaseNameProperty.Changed += AdjustLogicalNameFromPhysical;
            BaseDataDirProperty.Changed += DataFile_Changed;
            IsSqlServerHostProperty.Changing += IsSqlServerHostProperty_Changing;
            NetworkedInstallationProperty.Changed += NetworkedInstallationProperty_Changed;
            GestionDataBaseFileView.PhysicalNamePathProperty.Changing += PhysicalNamePathProperty_Changing;
        }

        /// <summary>
        /// Constructeur de la vue.
        /// </summary>
        public Gestion_BaseView()
        {
            GestionBaseActionLookupModule.LookupEvents[ActionProperty].Initialize += GestionBaseModule_Initialize;
        }

        /// <summary>
        /// G\u00e8re le remplissage du nom logique de la base.
        /// </summary>
        /// <param name="sender">Instance de la vue.</param>
        /// <param name="e">Information de l'\u00e9v\u00e9nement.</param>
        private static void AdjustLogicalNameFromPhysical(object sender, UpdatablePropertyChangedEventArgs<Gestion_Base, Gestion_BaseView, string> e)
        {
            if (e.EntityView.Action != GestionBaseAction.Attach)
            {
                // Si le nom logique vient d'\u00eatre d\u00e9fini par l'utilisateur, on ne va pas le remodifier.
                if (String.IsNullOrEmpty(e.EntityView.LogicalBaseName)
                    || (e.EntityView.LogicalBaseName.Equals(e.OldValue) && e.PropertyChangeTrigger == PropertyChangeTrigger.ByUI))
                {
                    e.EntityView.LogicalBaseName = e.CurrentValue;
                }
            }
        }

        /// <summary>
        /// G\u00e8re le rbitrage des \u00e9tat active/active du controle server host en fonction des autres propri\u00e9t\u00e9
        /// </summary>
        /// <param name="sender">Instance de la vue.</param>
        /// <param name="e">Information de l'\u00e9v\u00e9nement.</param>
        private static void Gestion_BaseViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<Gestion_Base, Gestion_BaseView> e)
        {
            if (!e.EntityView.NetworkedInstallation)
            {
                e.EntityView.IsSqlServerHost = true;
            }
        }

        /// <summary>
        /// G\u00e8re le rbitrage des \u00e9tat active/active du controle server host en fonction des autres propri\u00e9t\u00e9
        /// </summary>
        /// <param name="sender">Instance de la vue.</param>
        /// <param name="e">Information de l'\u00e9v\u00e9nement.</param>
        private static void NetworkedInstallationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Gestion_Base, Gestion_BaseView, bool> e)
        {
            if (!e.CurrentValue)
            {
                e.EntityView.IsSqlServerHost = true;
            }
        }

        /// <summary>
        /// G\u00e8re le rbitrage des \u00e9tat active/active du controle server host en fonction des autres propri\u00e9t\u00e9
        /// </summary>
        /// <param name="sender">Instance de la vue.</param>
        /// <param name="e">Information de l'\u00e9v\u00e9nement.</param>
        private static void IsSqlServerHostProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Gestion_Base, Gestion_BaseView, bool> e)
        {
            if (!e.EntityView.NetworkedInstallation && !e.ProposedValue)
            {
                e.CancelValue = true;
            }
        }

        private static void PhysicalNamePathProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<GestionDataBaseFile, GestionDataBaseFileView, string> e)
        {
            string localServerName = ((GestionBaseModule)((GestionDataBaseFileView)sender).Module).CurrentItem.HostName;

            if (!String.IsNullOrEmpty(localServerName) && InfosApplication.IsLocal(localServerName))
            {
                e.BusinessResult.Merge(GestionDataBaseFileView.CheckPhysicalNamePath(e.EntityView.Entity, e.ProposedValue));
                e.CancelValue = false;
            }
        }

        public void RefreshDataBaseFiles()
        {
            RefreshDataBaseFiles(this);
        }

        /// <summary>
        /// G\u00e8re la propagation de la modification d'une propri\u00e9t\u00e9 de type fichier.
        /// </summary>
        /// <param name="sender">Instance de la vue.</param>
        /// <param name="e">Information de l'\u00e9v\u00e9nement.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void DataFile_Changed(object sender, UpdatablePropertyChangedEventArgs<Gestion_Base, Gestion_BaseView, string> e)
        {
            RefreshDataBaseFiles(e.EntityView);
        }

        /// <summary>
        /// Rafraichit la liste des fichiers du type base de donn\u00e9es.
        /// </summary>
        /// <param name="view">Vue \u00e0 rafraichir.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Gestion visuel de l'erreur.")]
        private static void RefreshDataBaseFiles(Gestion_BaseView view)
        {
            view.EndEdit();

            if (view.Action == GestionBaseAction.Attach)
            {
                if (view.BaseDataDir != null && view.PhysicalBaseName != null)
                {
                    var databaseFilePath = Path.Combine(view.BaseDataDir, String.Format(CultureInfo.CurrentCulture, "{0}.mdf", view.PhysicalBaseName));

                    try
                    {
                        var sqlHelper = new SqlHelper(view.ServerNameAndInstance);

                        view.Entity.DatabaseFiles.Clear();

                        if (sqlHelper.ExistFile(databaseFilePath))
                        {
                            var dbFiles = sqlHelper.GetFilesFromDatabaseFile(databaseFilePath);

                            if (dbFiles != null)
                            {
                                bool isFirst = false;

                                foreach (var dbFile in dbFiles)
                                {
                                    var gestionDataBaseFile = new GestionDataBaseFile { LogicalName = dbFile.LogicalName, PhysicalName = dbFile.PhysicalName };
                                    view.Entity.DatabaseFiles.Add(gestionDataBaseFile);

                                    if (!isFirst && dbFile.PhysicalName.EndsWith("MDF", StringComparison.OrdinalIgnoreCase))
                                    {
                                        view.Entity.LogicalBaseName = dbFile.LogicalName;
                                    }
                                }
                            }
                        }

                        // Rafraichit la liste interne.
                        view.DatabaseFiles.Refresh();
                        view.Refresh();
                        view.ClearBusinessResult();
                    }
                    catch (SqlException ex)
                    {
                        view.CheckBusinessError(() => view, BusinessErrorKindsIM.GestionBaseErrorBase, "Application.GestionBaseForm.AlreadyAttachedDataBaseError", ex.Message);
                    }
                    catch (Exception ex)
                    {
                        view.CheckBusinessError(() => view, BusinessErrorKindsIM.GestionBaseErrorBase, "Application.GestionBaseForm.CannotRetrieveDatabaseFiles", ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// G\u00e8re la propagation de la modification sur les fichiers de la base.
        /// </summary>
        /// <param name="sender">Instance de la vue.</param>
        /// <param name="e">Information de l'\u00e9v\u00e9nement.</param>
        private static void FileBackUpProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Gestion_Base, Gestion_BaseView, string> e)
        {
            if (e.EntityView.Action == GestionBaseAction.RestoreBase || e.EntityView.Action == GestionBaseAction.RestoreBaseAndOptimize)
            {
                try
                {
                    var sqlHelper = new SqlHelper(e.EntityView.ServerNameAndInstance);
                    BackupHeaderEntity backupHeader = sqlHelper.GetFilesFromBackupFile(e.CurrentValue);

                    if (backupHeader != null && backupHeader.Files.Count() > 0)
                    {
                        // Remise \u00e0 z\u00e9ro de la collection.
                        e.EntityView.Entity.DatabaseFiles.Clear();

                        // Reset du nom de la base de donn\u00e9es
                        e.EntityView.SetValueWithoutEdit(LogicalBaseNameProperty, String.Empty);

                        e.EntityView.DatabaseFiles.AddRangeEntity(backupHeader.Files.Select(file => new GestionDataBaseFile { LogicalName = file.LogicalName, PhysicalName = file.PhysicalName }));
                        e.EntityView.DatabaseFiles.Refresh();

                        foreach (var dataBaseFile in e.EntityView.DatabaseFiles)
                        {
                            if (InfosApplication.IsLocal(e.EntityView.HostName))
                            {
                                // Check business des chemins.
                                dataBaseFile.CheckBusinessResult(GestionDataBaseFileView.CheckPhysicalNamePath(dataBaseFile.Entity, dataBaseFile.PhysicalNamePath));
                            }
                        }
                    }
                }
                catch (SqlHelperException ex)
                {
                    DialogBox.Error(ex.Message);
                }
            }
            else
            {
                // Remise \u00e0 z\u00e9ro de la collection.
                if (e.EntityView.DatabaseFiles.Count > 0)
                {
                    e.EntityView.DatabaseFiles.BeginEdit();
                    e.EntityView.DatabaseFiles.Clear();
                }
            }
        }

        /// <summary>
        /// G\u00e8re les valeurs de recherches sur la combo des listes.
        /// </summary>
        /// <param name="sender">Le gestionnaire d'\u00e9v\u00e8nement.</param>
        /// <param name="e">Les informations relatives \u00e0 l'\u00e9v\u00e8nement.</param>
        private void GestionBaseModule_Initialize(object sender, InitializeLookupModuleEventArgs<GestionBaseActionLookupParams> e)
        {
            if (e.CurrentTrigger == InitializeTrigger.LoadEntities)
            {
                e.Params.Instance = ServerNameAndInstance;
                e.Params.DataBaseState = this.DatabaseState;
            }
        }

        /// <summary>
        /// Raz des fichiers apr\u00e8s la modification de l'action.
        /// </summary>
        /// <param name="sender">Instance de la vue.</param>
        /// <param name="e">Information de l'\u00e9v\u00e9nement.</param>
        private static void ActionProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Gestion_Base, Gestion_BaseView, GestionBaseAction> e)
        {
            if (e.CurrentValue == GestionBaseAction.Attach)
            {
                e.EntityView.LogicalBaseName = null;
            }

            // Reset des fichiers
            e.EntityView.DatabaseFiles.Clear();

            // Rights a z\u00e9ro.
            e.EntityView.QueryResultAsStringRights = RightType.None;
            e.EntityView.QueryResultAsTableRights = RightType.None;
        }

        /// <summary>
        /// G\u00e8re la validation.
        /// </summary>
        /// <param name="sender">Instance de la vue.</param>
        /// <param name="e">Information de l'\u00e9v\u00e9nement.</param>
        private static void Gestion_BaseViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Gestion_Base, Gestion_BaseView> e)
        {
            if (String.IsNullOrEmpty(e.EntityView.HostName))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[HostNameProperty.Name].Violations.Add(BusinessErrorKindsIM.ServerHostError, BusinessViolationLevel.Error, "Exceptions.SQLServerNameWrong");
            }
        }

        /// <summary>
        /// G\u00e8re l'initialisation de nouvelle entit\u00e9.
        /// </summary>
        /// <param name="sender">Instance de la vue.</param>
        /// <param name="e">Information de l'\u00e9v\u00e9nement.</param>
        [SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", MessageId = "System.String.StartsWith(System.String)")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static void Gestion_BaseViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Gestion_Base, Gestion_BaseView> e)
        {
            if (Functions.AdminFunction.RightType == RightType.Details)
            {
                e.NewEntity.Action = GestionBaseAction.ListingTable;
            }
            else
            {
                e.NewEntity.Action = GestionBaseAction.None;
            }

            e.NewEntity.HostName = Lanlavik.Zenrolin.CommandLineParameters.Default.SqlServer.HostName;

            if (String.IsNullOrEmpty(e.NewEntity.HostName))
            {
                e.NewEntity.HostName = CommandLineHelper.GetValueFlag("hostName", String.Empty);
            }

            if (String.IsNullOrEmpty(e.NewEntity.HostName) && String.IsNullOrEmpty(e.NewEntity.InstanceName))
            {
                BusinessResult instancesBusinessResult;
                var serverinstancesList = e.EntityView.Module.InstanceFor<SqlInstanceDataProvider>(SqlInstanceDataProvider.Description).GetEntities("localhost", out instancesBusinessResult);

                if (serverinstancesList != null && serverinstancesList.Any())
                {
                    var serverinstances = serverinstancesList.FirstOrDefault(T => T.Instances.Any(instance => instance.StartsWith("IP")));

                    if (serverinstances != null)
                    {
                        e.NewEntity.HostName = serverinstances.ServerName;
                        e.NewEntity.InstanceName = serverinstances.Instances.First();
                    }
                }

                e.EntityView.CheckBusinessResult(instancesBusinessResult);
            }

            e.NewEntity.LogicalBaseName = Lanlavik.Zenrolin.CommandLineParameters.Default.SqlServer.LogicalBaseName;

            if (String.IsNullOrEmpty(e.NewEntity.LogicalBaseName))
            {
                e.NewEntity.LogicalBaseName = CommandLineHelper.GetValueFlag("baseName", String.Empty);
            }

            e.NewEntity.FileListTableToReIndex = Lanlavik.Zenrolin.CommandLineParameters.Default.SqlServer.TablesFile;

            if (String.IsNullOrEmpty(e.NewEntity.FileListTableToReIndex))
            {
                e.NewEntity.FileListTableToReIndex = CommandLineHelper.GetValueFlag("fileTables", String.Empty);
            }

            e.NewEntity.FileBellatroSQL = Lanlavik.Zenrolin.CommandLineParameters.Default.SqlServer.BellatroSqlFile;

            if (String.IsNullOrEmpty(e.NewEntity.FileBellatroSQL))
            {
                e.NewEntity.FileBellatroSQL = CommandLineHelper.GetValueFlag("bellatroSQL", String.Empty);
            }

            e.NewEntity.FileListAllTableDestination = Lanlavik.Zenrolin.CommandLineParameters.Default.SqlServer.TableListingFile;

            if (String.IsNullOrEmpty(e.NewEntity.FileListAllTableDestination))
            {
                e.NewEntity.FileListAllTableDestination = CommandLineHelper.GetValueFlag("destinationFile", String.Empty);
            }

            e.NewEntity.FileBackUp = Lanlavik.Zenrolin.CommandLineParameters.Default.SqlServer.BackupFile;

            if (String.IsNullOrEmpty(e.NewEntity.FileBackUp))
            {
                e.NewEntity.FileBackUp = CommandLineHelper.GetValueFlag("backupFile", String.Empty);
            }

            var valueFlag = CommandLineHelper.GetValueFlag("attach", String.Empty);

            if (!String.IsNullOrEmpty(valueFlag))
            {
                e.NewEntity.PhysicalBaseName = Lanlavik.Zenrolin.CommandLineParameters.Default.SqlServer.PhysicalBaseName;

                if (String.IsNullOrEmpty(e.NewEntity.PhysicalBaseName))
                {
                    e.NewEntity.PhysicalBaseName = CommandLineHelper.GetValueFlag("baseName", String.Empty);
                }

                e.NewEntity.BaseDataDir = Lanlavik.Zenrolin.CommandLineParameters.Default.SqlServer.BaseDirectory;

                if (String.IsNullOrEmpty(e.NewEntity.BaseDataDir))
                {
                    e.NewEntity.BaseDataDir = CommandLineHelper.GetValueFlag("baseDir", String.Empty);
                }

                e.NewEntity.LogicalBaseName = Lanlavik.Zenrolin.CommandLineParameters.Default.SqlServer.LogicalBaseName;

                if (String.IsNullOrEmpty(e.NewEntity.LogicalBaseName))
                {
                    e.NewEntity.LogicalBaseName = CommandLineHelper.GetValueFlag("logicalBaseName", String.Empty);
                }

                if (String.IsNullOrEmpty(e.NewEntity.LogicalBaseName))
                {
                    e.NewEntity.LogicalBaseName = e.NewEntity.PhysicalBaseName;
                }
            }

            valueFlag = CommandLineHelper.GetValueFlag("restore", String.Empty);

            if (!String.IsNullOrEmpty(valueFlag))
            {
                e.NewEntity.PhysicalBaseName = Lanlavik.Zenrolin.CommandLineParameters.Default.SqlServer.PhysicalBaseName;

                if (String.IsNullOrEmpty(e.NewEntity.PhysicalBaseName))
                {
                    e.NewEntity.PhysicalBaseName = CommandLineHelper.GetValueFlag("baseName", String.Empty);
                }

                e.NewEntity.LogicalBaseName = Lanlavik.Zenrolin.CommandLineParameters.Default.SqlServer.LogicalBaseName;

                if (String.IsNullOrEmpty(e.NewEntity.LogicalBaseName))
                {
                    e.NewEntity.LogicalBaseName = CommandLineHelper.GetValueFlag("logicalBaseName", String.Empty);
                }

                if (String.IsNullOrEmpty(e.NewEntity.LogicalBaseName))
                {
                    e.NewEntity.LogicalBaseName = e.NewEntity.PhysicalBaseName;
                }
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public GestionBaseAction Action
        {
            get { return GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public bool? MustDeleteParadox
        {
            get { return GetValue(MustDeleteParadoxProperty); }
            set { SetValue(MustDeleteParadoxProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public string HostName
        {
            get { return GetValue(HostNameProperty); }
            set { SetValue(HostNameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public string PhysicalBaseName
        {
            get { return GetValue(PhysicalBaseNameProperty); }
            set { SetValue(PhysicalBaseNameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public string LogicalBaseName
        {
            get { return GetValue(LogicalBaseNameProperty); }
            set { SetValue(LogicalBaseNameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public string BaseDataDir
        {
            get { return GetValue(BaseDataDirProperty); }
            set { SetValue(BaseDataDirProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public string BaseLogDir
        {
            get { return GetValue(BaseLogDirProperty); }
            set { SetValue(BaseLogDirProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public bool? AttachRebuildLog
        {
            get { return GetValue(AttachRebuildLogProperty); }
            set { SetValue(AttachRebuildLogProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public string InstanceName
        {
            get { return GetValue(InstanceNameProperty); }
            set { SetValue(InstanceNameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public string FileListTableToReIndex
        {
            get { return GetValue(FileListTableToReIndexProperty); }
            set { SetValue(FileListTableToReIndexProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public string FileBellatroSQL
        {
            get { return GetValue(FileBellatroSQLProperty); }
            set { SetValue(FileBellatroSQLProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public string FileListAllTableDestination
        {
            get { return GetValue(FileListAllTableDestinationProperty); }
            set { SetValue(FileListAllTableDestinationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public string FileBackUp
        {
            get { return GetValue(FileBackUpProperty); }
            set { SetValue(FileBackUpProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public string BackupFolder
        {
            get { return GetValue(BackupFolderProperty); }
            set { SetValue(BackupFolderProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public string SqlServerFolder
        {
            get { return GetValue(SqlServerFolderProperty); }
            set { SetValue(SqlServerFolderProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public ListView<GestionDataBaseFileView> DatabaseFiles
        {
            get { return GetValue(DatabaseFilesProperty); }
        }
    }
}
