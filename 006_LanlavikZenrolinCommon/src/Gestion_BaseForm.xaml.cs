/*
 * Code-behind for a WPF window that prepares and starts SQL Server database operations through a
 * GestionBaseModule and its CurrentItem. The constructor builds the module, binds six routed
 * commands to handlers and adds delayed refreshes on three text boxes; the Closing handler cancels
 * edits and removes those refreshes. Folder and file dialogs write the chosen path into the
 * CurrentItem property that matches the action passed as the command parameter. CanExecuteAction
 * checks the fields each action needs before the start command is enabled. Most static methods
 * build a separate module, check one or two inputs, run one module operation with false and show a
 * localized message when it returns true and the module is not silent.
 */
#region Imports directives

using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Progiciel.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using System.Text;
using System.Security;
using Lanlavik.Zenrolin.Common.GestionBase;
using Lanlavik.Windows.Controls;
using System.Windows.Controls;
using System.Windows.Forms;

#endregion

namespace Lanlavik.Zenrolin.Common
{
    public partial class GestionBaseForm : Lanlavik.Progiciel.Windows.UIForm
    {
        #region Constructor

        /// <summary>
        /// The order matters: InitializeComponent creates the named controls used below,
        /// InitializeModule must run before anything reads Module, and Manager.Add runs last. The
        /// static methods below follow the same create-then-Add pattern before they read
        /// CurrentItem.
        /// </summary>
        public GestionBaseForm()
        {
            this.InitializeComponent();
            this.InitializeModule();

            this.Closing += this.GestionBaseForm_Closing;
            this.KeyDown += this.GestionBaseForm_KeyDown;

            // Three of these bindings share OpenCanExecute, which compares the command parameter
            // with the current action. SelectMdfFile has no CanExecute handler, so WPF treats it
            // as enabled whenever its Executed handler is bound.
            this.CommandBindings.Add(new CommandBinding(StartActionCommand, this.StartActionExecute, this.StartActionCanExecute));
            // OpenDataFolder and OpenLogFolder share one Executed handler, which tells them apart
            // through e.Command.
            this.CommandBindings.Add(new CommandBinding(OpenDataFolderCommand, this.OpenFolderExecute, this.OpenCanExecute));
            this.CommandBindings.Add(new CommandBinding(OpenLogFolderCommand, this.OpenFolderExecute, this.OpenCanExecute));
            this.CommandBindings.Add(new CommandBinding(OpenFileCommand, this.OpenFileExecute, this.OpenCanExecute));
            this.CommandBindings.Add(new CommandBinding(SelectMdfFileCommand, this.SelectMdfFileExecute));
            this.CommandBindings.Add(new CommandBinding(SaveFileCommand, this.SaveFileExecute, this.OpenCanExecute));

            // Each text box gets a delayed refresh on the module with the value 200; the Closing
            // handler removes all three.
            ReactiveRefreshHelper.AddRefreshByDelay(this.Module, this.tbBaseName, 200);
            ReactiveRefreshHelper.AddRefreshByDelay(this.Module, this.tbPhysicalBaseName, 200);
            ReactiveRefreshHelper.AddRefreshByDelay(this.Module, this.tbBaseDir, 200);

            this.Module.Manager.Add();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The getter casts the base InternalModule, so it throws InvalidCastException if that
        /// holds a module of another type.
        /// </summary>
        public GestionBaseModule Module
        {
            get
            {
                return (GestionBaseModule)base.InternalModule;
            }

            set
            {
                base.InternalModule = value;
            }
        }

        #endregion

        #region Private method

        private void InitializeModule()
        {
            this.Module = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
        }

        /// <summary>
        /// EndEdit first commits any pending edit, so it is not mixed with the values set below.
        /// The file filter text is looked up by resource key, and the second argument to SelectFile
        /// is false.
        /// </summary>
        private void SelectMdfFileExecute(object sender, ExecutedRoutedEventArgs e)
        {
            this.Module.EndEdit();

            const string lMdfFilter = "Application.GestionBaseForm.MdfFileFilter";
            var lResult = Lanlavik.Windows.FileDialog.SelectFile(String.Empty, false, "IO.FileDialog.SelectFileTitle", ApplicationResources.Instance.GetString(lMdfFilter));

            if (lResult.IsSuccess && lResult.Value != null)
            {
                // Only the first returned name is used; an empty name or a file that no longer
                // exists leaves the item unchanged.
                var lFileName = lResult.Value.FirstOrDefault();

                if (!String.IsNullOrEmpty(lFileName) && File.Exists(lFileName))
                {
                    // The path is split in two: for a chosen file D:\Data\Compta.mdf the directory
                    // becomes BaseDataDir "D:\Data" and the name without extension becomes
                    // PhysicalBaseName "Compta".
                    string lMdfPath = Path.GetDirectoryName(lFileName);
                    string lMdfFileName = Path.GetFileNameWithoutExtension(lFileName);

                    // Business results are cleared before the values are set without opening an
                    // edit, and RefreshDataBaseFiles then rebuilds the file list from the new name
                    // and folder.
                    this.Module.ClearBusinessResult();
                    this.Module.CurrentItem.SetValueWithoutEdit<Gestion_BaseView, String>(Gestion_BaseView.PhysicalBaseNameProperty, lMdfFileName);
                    this.Module.CurrentItem.SetValueWithoutEdit<Gestion_BaseView, String>(Gestion_BaseView.BaseDataDirProperty, lMdfPath);
                    this.Module.CurrentItem.RefreshDataBaseFiles();
                }
            }
        }

        /// <summary>
        /// Pending edits on the module are discarded. The sender is the form itself, so the null
        /// check only guards against another sender.
        /// </summary>
        private void GestionBaseForm_Closing(object sender, CancelEventArgs e)
        {
            var lElement = sender as GestionBaseForm;
            if (lElement != null)
            {
                lElement.Module.CancelEdit();
            }

            this.tbBaseName.RemoveRefreshByDelay();
            this.tbPhysicalBaseName.RemoveRefreshByDelay();
            this.tbBaseDir.RemoveRefreshByDelay();
        }

        /// <summary>
        /// For the tbBaseName field, or a control named InternalTextBox, WPF is asked to query
        /// CanExecute again on every key press. This updates the start command as the name is
        /// typed, without waiting for the delayed refresh. Nothing happens if the source is not an
        /// ExtendedTextBox with a binding on Text.
        /// </summary>
        private void GestionBaseForm_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            var lElement = e.OriginalSource as FrameworkElement;
            if (lElement != null)
            {
                // S'il s'agit du champ BaseName
                if (String.Equals(lElement.Name, "tbBaseName", StringComparison.Ordinal)
                    || String.Equals(lElement.Name, "InternalTextBox", StringComparison.Ordinal))
                {

                    var lBox = lElement as ExtendedTextBox;
                    if (lBox != null)
                    {
                        BindingExpression lbindingExpression = BindingOperations.GetBindingExpression(lBox, ExtendedTextBox.TextProperty);

                        if (lbindingExpression != null)
                        {
                            CommandManager.InvalidateRequerySuggested();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With no current item every bound command is disabled. When the parameter is a
        /// GestionBaseAction, the button is also enabled only if it matches the current action; a
        /// BaseBackUp button is disabled while Action is BaseRestore. Any other parameter type
        /// gives null through the as cast, so only the current item is checked.
        /// </summary>
        private void OpenCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var param = e.Parameter as GestionBaseAction?;

            var lCanExecute = this.Module.CurrentItem != null;
            if (lCanExecute && param.HasValue)
            {
                lCanExecute = this.Module.CurrentItem.Action == param.Value;
            }

            e.CanExecute = lCanExecute;
        }

        private void OpenFolderExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // A missing or non-enum parameter gives null here, and the dialog still opens, but no
            // property is set afterwards.
            var lParam = e.Parameter as GestionBaseAction?;

            string folderPath = string.Empty;
            // Only a backup action starts the folder dialog in the base's backup folder, looked up
            // from the logical name and the server instance; every other case starts from an empty
            // path.
            if (lParam != null && lParam.Value == GestionBaseAction.BaseBackUp && this.Module.CurrentItem != null)
            {
                // Recuperer le chemin du dossier de la base
                folderPath = DataBaseHelper.GetBaseBackupFolder(this.Module.CurrentItem.LogicalBaseName, this.Module.CurrentItem.ServerNameAndInstance);
            }

            var lResult = Lanlavik.Windows.FileDialog.SelectFolder(folderPath, (string)null);

            if (lResult.IsSuccess && lResult.Value != null)
            {
                var lFolder = lResult.Value;

                if (this.Module.CurrentItem != null && lParam != null)
                {
                    // BeginEdit is called before the switch, so the assignment below happens
                    // inside an edit; for actions not listed, the edit is opened but no property
                    // changes.
                    this.Module.CurrentItem.BeginEdit();
                    switch (lParam.Value)
                    {
                        case GestionBaseAction.BaseCreation:
                        case GestionBaseAction.BaseMove:
                            // Creation and move use the same action value for two targets, so the
                            // command that was invoked decides between the data and the log
                            // directory.
                            if (e.Command == GestionBaseForm.OpenDataFolderCommand)
                            {
                                this.Module.CurrentItem.BaseDataDir = lFolder.FullName;
                            }
                            else if (e.Command == GestionBaseForm.OpenLogFolderCommand)
                            {
                                this.Module.CurrentItem.BaseLogDir = lFolder.FullName;
                            }

                            break;

                        case GestionBaseAction.BaseBackUp:
                            this.Module.CurrentItem.BackupFolder = lFolder.FullName;
                            break;

                        case GestionBaseAction.CreateSqlServerInstance:
                            this.Module.CurrentItem.SqlServerFolder = lFolder.FullName;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Select a file to open or a save for a backup directory
        /// </summary>
        /// <param name="fd"></param>
        /// <param name="parameter"></param>
        private void SetFileName(System.Windows.Forms.FileDialog fd, object parameter)
        {
            // Configures the dialog and shows it only when there is an action parameter and a
            // current item. Otherwise no dialog appears and nothing changes.
            GestionBaseAction? lParam = parameter as GestionBaseAction?;

            fd.SupportMultiDottedExtensions = true;
            // CheckFileExists is set only for an open dialog, because a save dialog must accept a
            // file that does not exist yet.
            if (fd is OpenFileDialog)
            {
                fd.CheckFileExists = true;
            }

            fd.CheckPathExists = true;

            if (lParam != null && this.Module.CurrentItem != null)
            {
                if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // As with folders, the edit opens only after the user confirms with OK;
                    // cancelling leaves the item untouched.
                    this.Module.CurrentItem.BeginEdit();

                    switch (lParam.Value)
                    {
                        case GestionBaseAction.DisableDatabaseIndex:
                            this.Module.CurrentItem.FileListTableToReIndex = fd.FileName;
                            break;
                        case GestionBaseAction.CreateSqlTablesScript:
                            this.Module.CurrentItem.FileListAllTableDestination = fd.FileName;
                            break;
                        case GestionBaseAction.BaseRestore:
                        case GestionBaseAction.BaseRestoreControl:
                            // Vide les fichiers base de données existants
                            if (this.Module.CurrentItem.DatabaseFiles != null)
                            {
                                // For both restore actions the current database file entries are
                                // emptied before the new backup file is stored, and a null list is
                                // skipped.
                                this.Module.CurrentItem.DatabaseFiles.Clear();
                            }

                            this.Module.CurrentItem.FileBackUp = fd.FileName;
                            break;
                        case GestionBaseAction.BaseBackUp:
                            // Through the save dialog a backup stores the chosen file name, not a
                            // folder, in BackupFolder.
                            this.Module.CurrentItem.BackupFolder = fd.FileName;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The open dialog requires an existing file, while the save dialog used by SaveFileExecute
        /// does not.
        /// </summary>
        private void OpenFileExecute(object sender, ExecutedRoutedEventArgs e)
        {
            this.SetFileName(new OpenFileDialog(), e.Parameter);
        }

        private void SaveFileExecute(object sender, ExecutedRoutedEventArgs e)
        {
            this.SetFileName(new SaveFileDialog(), e.Parameter);
        }

        private void StartActionCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.CanExecuteAction();
        }

        /// <summary>
        /// Indique si l'action sélectionnée est exécutable
        /// </summary>
        public Boolean CanExecuteAction()
        {
            // A current item is required first; every later test is combined with &=, so once one
            // check fails the result stays false. The host name is required for every action,
            // including those that have no case below.
            var lCanAction = this.Module.CurrentItem != null;

            if (lCanAction)
            {
                String hostname = this.Module.CurrentItem.ServerNameAndInstance;
                lCanAction &= !String.IsNullOrEmpty(hostname);
                // Directory and physical name come from the text boxes' Text, and the database
                // name from xSQLServerControl, rather than from CurrentItem.
                String baseDir = this.tbBaseDir.Text;
                String basename = this.xSQLServerControl.DatabaseName;
                String physicalBaseName = this.tbPhysicalBaseName.Text;

                switch (this.Module.CurrentItem.Action)
                {
                    case GestionBaseAction.BaseCreation:
                        lCanAction &= !String.IsNullOrEmpty(basename);
                        lCanAction &= !String.IsNullOrEmpty(baseDir) && !String.IsNullOrEmpty(physicalBaseName);
                        // Creation needs at least one database file entry, while restore needs at
                        // least two. A restore with a backup file and both names set but only one
                        // entry in DatabaseFiles stays disabled.
                        lCanAction &= this.Module.CurrentItem.DatabaseFiles.Count >= 1;
                        break;

                    case GestionBaseAction.CreateSqlTablesScript:
                        lCanAction &= !String.IsNullOrEmpty(basename);
                        lCanAction &= !String.IsNullOrEmpty(this.Module.CurrentItem.FileListAllTableDestination);
                        break;

                    case GestionBaseAction.DisableDatabaseIndex:
                        lCanAction &= !String.IsNullOrEmpty(basename);
                        lCanAction &= !String.IsNullOrEmpty(this.Module.CurrentItem.FileListTableToReIndex);
                        break;

                    case GestionBaseAction.BaseRestore:
                    case GestionBaseAction.BaseRestoreControl:
                        lCanAction &= !String.IsNullOrEmpty(this.Module.CurrentItem.FileBackUp);
                        lCanAction &= !String.IsNullOrEmpty(physicalBaseName) && !String.IsNullOrEmpty(basename);
                        lCanAction &= this.Module.CurrentItem.DatabaseFiles.Count >= 2;
                        break;

                    case GestionBaseAction.BaseBackUp:
                        lCanAction &= !String.IsNullOrEmpty(basename);
                        lCanAction &= !String.IsNullOrEmpty(hostname);
                        lCanAction &= !String.IsNullOrEmpty(basename);
                        lCanAction &= !String.IsNullOrEmpty(this.Module.CurrentItem.BackupFolder);
                        break;

                    case GestionBaseAction.GetInfoSqlServer:
                        lCanAction &= !String.IsNullOrEmpty(basename);
                        lCanAction &= !String.IsNullOrEmpty(hostname);
                        break;

                    case GestionBaseAction.BaseDetach:
                    case GestionBaseAction.BaseAttach:
                    case GestionBaseAction.CheckDatabaseIntegrity:
                    case GestionBaseAction.DatabaseUpgrade:
                    case GestionBaseAction.SetOfflineDatabase:
                    case GestionBaseAction.SetOnlineDatabase:
                    case GestionBaseAction.NoBackupScripts:
                    case GestionBaseAction.RebuildIndex:
                    case GestionBaseAction.ExecuteSqlQuery:
                        lCanAction &= !String.IsNullOrEmpty(basename);
                        break;

                    case GestionBaseAction.CreateSqlServerInstance:
                        lCanAction &= !String.IsNullOrEmpty(this.Module.CurrentItem.SqlServerFolder);
                        break;

                    default:
                        break;
                }
            }

            return lCanAction;
        }

        /// <summary>
        /// The action runs with the dialog service used for user prompts; the SQL Server control
        /// then refreshes its database state to show the result.
        /// </summary>
        private void StartActionExecute(object sender, ExecutedRoutedEventArgs e)
        {
            this.Module.ExecuteAction(DialogBox.DialogBoxService);
            this.xSQLServerControl.UpdateDatabaseState();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Attache une base déjà existante
        /// </summary>
        public static bool Attach()
        {
            // Works on its own module and item, separate from any open form. The method returns
            // true whenever BaseDataDir is set, even if Attach itself returns false; the message
            // appears only when Attach returns true and the module is not silent.
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            if (!string.IsNullOrEmpty(lModule.CurrentItem.BaseDataDir))
            {
                if (lModule.Attach(false) && !lModule.Silent)
                { //Si la base n'était pas déjà attachée
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.GestionBaseForm.AttachBaseOK"), MessageBoxButton.OK);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Détache une base déjà existante
        /// </summary>
        public static bool Detach()
        {
            // No input is checked first, and the method returns true on every path; the outcome of
            // Detach only decides whether the message is shown.
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            if (lModule.Detach(false) && !lModule.Silent)
            {//Si la base était pas déjà détachée
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.GestionBaseForm.DetachBaseOK"), MessageBoxButton.OK);
            }

            return true;
        }

        /// <summary>
        /// Supprime une base déjà existante
        /// </summary>
        public static bool DeleteBase()
        {
            // Like Detach, no input is checked first and true is returned on every path; only the
            // message depends on DeleteBase's result.
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            if (lModule.DeleteBase(false) && !lModule.Silent)
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.GestionBaseForm.DeleteBaseOK"), MessageBoxButton.OK);
            }

            return true;
        }

        /// <summary>
        /// Rebuild index
        /// </summary>
        public static bool RebuildIndex()
        {
            // No precondition is checked, and the method returns true whatever RebuildIndex
            // returns.
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            // Départ des tâches de fond
            if (lModule.RebuildIndex(false) && !lModule.Silent)
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.GestionBDDForm.RebuildIndexOK"), MessageBoxButton.OK);
            }

            return true;
        }

        /// <summary>
        /// Rebuild index partiels
        /// </summary>
        public static bool RebuildPartialIndex()
        {
            // Requires the file that lists the tables to reindex; without it no work is started
            // and false is returned.
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            if (!string.IsNullOrEmpty(lModule.CurrentItem.FileListTableToReIndex))
            {
                // Départ des tâches de fond
                if (lModule.RebuildPartialIndex(false) && !lModule.Silent)
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.GestionBDDForm.PartialReindexOK"), MessageBoxButton.OK);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Exécute un fichier SQL externe
        /// </summary>
        public static bool ExecuteBellatroSqlFile()
        {
            // Requires the path of the SQL file to run; an empty path returns false without
            // calling the module.
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            // Départ des tâches de fond
            if (!string.IsNullOrEmpty(lModule.CurrentItem.FileBellatroSQL))
            {
                if (lModule.ExecuteBellatroSqlFile(false) && !lModule.Silent)
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.GestionBDDForm.ExternalSQLOK"), MessageBoxButton.OK);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Crée le plan de maintenance
        /// </summary>
        public static bool CreateMaintenancePlan()
        {
            // Needs the server name and instance; the returned value only reports that this check
            // passed, not that the plan was created.
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            // Départ des tâches de fond
            if (!string.IsNullOrEmpty(lModule.CurrentItem.ServerNameAndInstance))
            {
                if (lModule.CreateMaintenancePlan(false) && !lModule.Silent)
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.GestionBaseForm.CreateMaintenancePlanOK"), MessageBoxButton.OK);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// CreateMaintenanceJobs
        /// </summary>
        public static bool CreateMaintenanceJobs()
        {
            // Same pattern as CreateMaintenancePlan: a server name and instance are required, and
            // true means only that the call was made.
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            // Départ des tâches de fond
            if (!string.IsNullOrEmpty(lModule.CurrentItem.ServerNameAndInstance))
            {
                if (lModule.CreateMaintenanceJobs(false) && !lModule.Silent)
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.GestionBaseForm.CreateMaintenanceJobsOK"), MessageBoxButton.OK);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Requires the server name and instance; it returns true once that check passes and shows
        /// the message only when the upgrade reports success and the module is not silent.
        /// </summary>
        public static bool UpgradeCommonBase()
        {
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            if (!string.IsNullOrEmpty(lModule.CurrentItem.ServerNameAndInstance))
            {
                if (lModule.UpgradeCommonBase(false) && !lModule.Silent)
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.GestionBaseForm.UpgradeCommonBaseOK"), MessageBoxButton.OK);
                }

                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Vérification de la cohérence de la base
        /// </summary>
        public static bool CheckBaseIntegrity()
        {
            // No input is checked, and true is returned on every path; only the confirmation
            // message depends on the check's result.
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            if (lModule.CheckBaseIntegrity(false) && !lModule.Silent)
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.GestionBDDForm.VerifIntegrityOK"), MessageBoxButton.OK);
            }

            return true;
        }

        /// <summary>
        /// Création fichier de tables
        /// </summary>
        public static bool CreateTablesFile()
        {
            // The table list is read from the database first and then passed to CreateTablesFile,
            // which writes it to FileListAllTableDestination. No message is shown, and the result
            // of either call is not looked at.
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            if (!string.IsNullOrEmpty(lModule.CurrentItem.FileListAllTableDestination))
            {
                lModule.CreateTablesFile(false, lModule.GetTablesFromDatabase(false));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sauvegarde de sécurité
        /// </summary>
        public static bool FullBackUp()
        {
            // Gated on HostName rather than on a base name, because this backup is not tied to the
            // single base named in the item.
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            // Départ des tâches de fond
            if (!string.IsNullOrEmpty(lModule.CurrentItem.HostName))
            {
                if (lModule.FullBackUp(false) && !lModule.Silent)
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.GestionBDDForm.BackupBaseOK"), MessageBoxButton.OK);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Sauvegarder la base passée en paramètre
        /// </summary>
        public static bool BackupBase()
        {
            // Needs both the logical base name and the host name. The module returns the name of
            // the backup file it wrote, and that name fills the placeholder of the localized
            // format with the invariant culture.
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            // Départ des tâches de fond
            if (!string.IsNullOrEmpty(lModule.CurrentItem.LogicalBaseName) && !string.IsNullOrEmpty(lModule.CurrentItem.HostName))
            {
                string lBackupFileName;

                //Si la sauvegarde de la base s'est faite avec succès (aucun throw généré) 
                if (lModule.BackupBase(false, out lBackupFileName) && !lModule.Silent)
                {
                    string format = ApplicationResources.Instance.GetString("Application.GestionBDDForm.BackupOfSingleBaseOK");
                    DialogBox.ShowMessage(string.Format(CultureInfo.InvariantCulture, format, lBackupFileName), MessageBoxButton.OK);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Restaure un back up déjà existant
        /// </summary>
        public static bool RestoreBackUp()
        {
            // Restore dans la Base
            GestionBaseModule lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            // Requires a backup file; an empty FileBackUp returns false without touching the
            // module.
            lModule.Manager.Add();

            // Départ des tâches de fond
            if (!string.IsNullOrEmpty(lModule.CurrentItem.FileBackUp))
            {
                if (lModule.RestoreBackUp(false) && !lModule.Silent)
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.GestionBDDForm.RestoreBaseOK"), MessageBoxButton.OK);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Renvoi l'état en cours de la base en paramétres (online....)
        /// </summary>
        public static bool GetBaseInfos()
        {
            // The status number returned by the module picks the resource key: a status of 6 reads
            // "Application.GestionBDDForm.StateBase6". That text then fills the LibEtatBase format
            // shown to the user.
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            // Départ des tâches de fond
            if (!string.IsNullOrEmpty(lModule.CurrentItem.LogicalBaseName))
            {
                int lBaseStatus;

                //Si l'opération s'est faite avec succès (aucun throw généré) 
                if (lModule.GetBaseInfos(false, out lBaseStatus) && !lModule.Silent)
                {
                    String format = ApplicationResources.Instance.GetString("Application.GestionBDDForm.LibEtatBase");
                    String info = ApplicationResources.Instance.GetString("Application.GestionBDDForm.StateBase" + lBaseStatus.ToString(CultureInfo.InvariantCulture));
                    DialogBox.ShowMessage(string.Format(CultureInfo.InvariantCulture, format, info), MessageBoxButton.OK);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Passe la base offline
        /// </summary>
        public static bool SetOffLineBase()
        {
            // Requires a logical base name; true means the call was made, and the message depends
            // on the module's result.
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            // Départ des tâches de fond
            if (!string.IsNullOrEmpty(lModule.CurrentItem.LogicalBaseName))
            {
                if (lModule.SetOffLineBase(false) && !lModule.Silent)
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.GestionBDDForm.SetOffLineOK"), MessageBoxButton.OK);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Passe la base online
        /// </summary>
        public static bool SetOnLineBase()
        {
            // Mirror of SetOffLineBase: the logical base name is required, and the message appears
            // only on success when not silent.
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            // Départ des tâches de fond
            if (!string.IsNullOrEmpty(lModule.CurrentItem.LogicalBaseName))
            {
                if (lModule.SetOnLineBase(false) && !lModule.Silent)
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.GestionBDDForm.SetOnLineOK"), MessageBoxButton.OK);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Needs both a destination file and a host name, and passes the host name to the module.
        /// The call's result is not read, and no message is shown.
        /// </summary>
        public static bool GetServerInstances()
        {
            var lModule = new GestionBaseModule(UIModuleBaseOptions.NotNotifyEditing);
            lModule.Manager.Add();

            // Départ des tâches de fond
            if (!String.IsNullOrEmpty(lModule.CurrentItem.FileListAllTableDestination) && !String.IsNullOrEmpty(lModule.CurrentItem.HostName))
            {
                //Si l'opération s'est faite avec succès (aucun throw généré) 
                lModule.GetServerInstances(false, lModule.CurrentItem.HostName);

                return true;
            }

            return false;
        }

        #endregion

        #region Public command

        /// <summary>
        /// Static routed commands owned by the form type; XAML can refer to them, and the
        /// constructor binds each one to its handlers.
        /// </summary>
        public static readonly ICommand StartActionCommand = new RoutedCommand("StartAction", typeof(GestionBaseForm));
        public static readonly ICommand OpenFileCommand = new RoutedCommand("OpenFile", typeof(GestionBaseForm));
        public static readonly ICommand OpenDataFolderCommand = new RoutedCommand("OpenDataFolder", typeof(GestionBaseForm));
        public static readonly ICommand SelectMdfFileCommand = new RoutedCommand("SelectMdfFile", typeof(GestionBaseForm));
        public static readonly ICommand OpenLogFolderCommand = new RoutedCommand("OpenLogFolder", typeof(GestionBaseForm));
        public static readonly ICommand SaveFileCommand = new RoutedCommand("SaveFile", typeof(GestionBaseForm));

        #endregion
    }
}
