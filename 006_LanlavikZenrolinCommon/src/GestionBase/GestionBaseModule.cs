using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Zenrolin.Common.GestionBase
{
    /// <summary>
    /// Module of the database administration: each action runs on the base and the server of its current item, through
    /// the SQL helper. An action given <c>confirm</c> asks first when it takes a base away (detach, delete, restore,
    /// offline). A failed action shows its error (none when the tool runs silent) and returns false.
    /// </summary>
    public class GestionBaseModule : UIItemModule<Gestion_Base, Gestion_BaseView>
    {
        public GestionBaseModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }

        /// <summary>
        /// Gets whether the tool runs silent (the <c>silent</c> flag of the command line): no message is shown.
        /// </summary>
        public bool Silent
        {
            get { return CommandLineHelper.GetValueFlag("silent", null) != null; }
        }

        private SqlHelper Helper
        {
            get { return new SqlHelper(CurrentItem.ServerNameAndInstance); }
        }

        /// <summary>
        /// Runs the action chosen on the form and shows its success.
        /// </summary>
        public void ExecuteAction(IDialogBoxService dialogBoxService)
        {
            EndEdit();
            bool done = false;
            string message = null;
            switch (CurrentItem.Action)
            {
                case GestionBaseAction.BaseAttach:
                    done = Attach(true);
                    message = "Application.GestionBaseForm.AttachBaseOK";
                    break;
                case GestionBaseAction.BaseDetach:
                    done = Detach(true);
                    message = "Application.GestionBaseForm.DetachBaseOK";
                    break;
                case GestionBaseAction.BaseCreation:
                    done = CreateBase(true);
                    message = "Application.GestionBaseForm.CreateBaseOK";
                    break;
                case GestionBaseAction.BaseBackUp:
                    string backupFileName;
                    done = BackupBase(true, out backupFileName);
                    message = done ? string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("Application.GestionBDDForm.BackupOfSingleBaseOK"), backupFileName) : null;
                    break;
                case GestionBaseAction.BaseRestore:
                case GestionBaseAction.BaseRestoreControl:
                    done = RestoreBackUp(true);
                    message = "Application.GestionBDDForm.RestoreBaseOK";
                    break;
                case GestionBaseAction.CheckDatabaseIntegrity:
                    done = CheckBaseIntegrity(true);
                    message = "Application.GestionBDDForm.VerifIntegrityOK";
                    break;
                case GestionBaseAction.CreateSqlTablesScript:
                    done = CreateTablesFile(true, GetTablesFromDatabase(true));
                    break;
                case GestionBaseAction.DatabaseUpgrade:
                    done = UpgradeCommonBase(true);
                    message = "Application.GestionBaseForm.UpgradeCommonBaseOK";
                    break;
                case GestionBaseAction.DisableDatabaseIndex:
                    done = RebuildPartialIndex(true);
                    message = "Application.GestionBDDForm.PartialReindexOK";
                    break;
                case GestionBaseAction.RebuildIndex:
                    done = RebuildIndex(true);
                    message = "Application.GestionBDDForm.RebuildIndexOK";
                    break;
                case GestionBaseAction.SetOfflineDatabase:
                    done = SetOffLineBase(true);
                    message = "Application.GestionBDDForm.SetOffLineOK";
                    break;
                case GestionBaseAction.SetOnlineDatabase:
                    done = SetOnLineBase(true);
                    message = "Application.GestionBDDForm.SetOnLineOK";
                    break;
                case GestionBaseAction.GetInfoSqlServer:
                    int state;
                    if (GetBaseInfos(true, out state))
                    {
                        CurrentItem.DatabaseState = state;
                    }
                    break;
                case GestionBaseAction.ExecuteSqlQuery:
                    ExecuteSqlQuery();
                    break;
                case GestionBaseAction.ListingTable:
                    done = GetServerInstances(true, CurrentItem.HostName);
                    break;
            }
            if (done && message != null)
            {
                dialogBoxService.ShowMessage(message, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Attaches the base from its data file; false when a base of that name is already attached.
        /// </summary>
        public bool Attach(bool confirm)
        {
            var item = CurrentItem;
            return RunAction(() =>
            {
                var helper = Helper;
                if (helper.ExistBase(item.LogicalBaseName))
                {
                    return false;
                }
                var files = item.DatabaseFiles.Select(file => file.Entity).ToList();
                var logFile = files.FirstOrDefault(file => file.PhysicalName.EndsWith(".ldf", StringComparison.OrdinalIgnoreCase));
                helper.AttachBase(
                    item.LogicalBaseName,
                    item.PhysicalBaseName,
                    item.BaseDataDir,
                    string.IsNullOrEmpty(item.BaseLogDir) ? item.BaseDataDir : item.BaseLogDir,
                    logFile != null ? Path.GetFileName(logFile.PhysicalNamePath) : item.PhysicalBaseName + "_log",
                    NdfFiles(files),
                    item.AttachRebuildLog == true);
                return true;
            });
        }

        /// <summary>
        /// Detaches the base; false when it is not attached.
        /// </summary>
        public bool Detach(bool confirm)
        {
            var item = CurrentItem;
            return RunAction(() =>
            {
                var helper = Helper;
                if (!helper.ExistBase(item.LogicalBaseName) || !Confirmed(confirm))
                {
                    return false;
                }
                helper.DetachDataBase(item.LogicalBaseName, false);
                return true;
            });
        }

        /// <summary>
        /// Deletes the base (and its files); false when it does not exist.
        /// </summary>
        public bool DeleteBase(bool confirm)
        {
            var item = CurrentItem;
            return RunAction(() =>
            {
                var helper = Helper;
                if (!helper.ExistBase(item.LogicalBaseName) || !Confirmed(confirm))
                {
                    return false;
                }
                helper.DeleteBase(item.LogicalBaseName);
                return true;
            });
        }

        /// <summary>
        /// Creates the base on the data file named after its physical name in its data folder.
        /// </summary>
        public bool CreateBase(bool confirm)
        {
            var item = CurrentItem;
            return RunAction(() =>
            {
                Helper.CreateBase(item.LogicalBaseName, Path.Combine(item.BaseDataDir, item.PhysicalBaseName + ".mdf"));
                return true;
            });
        }

        /// <summary>
        /// Rebuilds every index of the base.
        /// </summary>
        public bool RebuildIndex(bool confirm)
        {
            var item = CurrentItem;
            return RunAction(() =>
            {
                Helper.RebuildIndex(item.LogicalBaseName);
                return true;
            });
        }

        /// <summary>
        /// Rebuilds the indexes of the tables listed (one a line) in the tables file.
        /// </summary>
        public bool RebuildPartialIndex(bool confirm)
        {
            var item = CurrentItem;
            return RunAction(() =>
            {
                var helper = Helper;
                foreach (string table in ReadTables(item.FileListTableToReIndex))
                {
                    helper.RebuildIndex(item.LogicalBaseName, table);
                }
                return true;
            });
        }

        /// <summary>
        /// Runs the external SQL file (batches separated by GO) on the base.
        /// </summary>
        public bool ExecuteBellatroSqlFile(bool confirm)
        {
            var item = CurrentItem;
            return RunAction(() =>
            {
                using (var reader = new StreamReader(item.FileBellatroSQL))
                {
                    Helper.ExecuteScriptStream(reader, item.LogicalBaseName);
                }
                return true;
            });
        }

        /// <summary>
        /// Creates the maintenance plan (the nightly backups) into the backup folder, the instance's when none is given.
        /// </summary>
        public bool CreateMaintenancePlan(bool confirm)
        {
            var item = CurrentItem;
            return RunAction(() =>
            {
                Helper.CreateMaintenancePlan(item.BackupFolder);
                return true;
            });
        }

        /// <summary>
        /// Creates the maintenance jobs (the nightly backups) into the backup folder, the instance's when none is given.
        /// </summary>
        public bool CreateMaintenanceJobs(bool confirm)
        {
            var item = CurrentItem;
            return RunAction(() =>
            {
                var helper = Helper;
                helper.CreateMaintenanceJobs(string.IsNullOrEmpty(item.BackupFolder) ? helper.DatabaseDirectoryBackupPath : item.BackupFolder);
                return true;
            });
        }

        /// <summary>
        /// Upgrades the common base of the instance.
        /// </summary>
        public bool UpgradeCommonBase(bool confirm)
        {
            return RunAction(() => Succeeded(Helper.UpgradeCommonBase()));
        }

        /// <summary>
        /// Checks the integrity of the base.
        /// </summary>
        public bool CheckBaseIntegrity(bool confirm)
        {
            var item = CurrentItem;
            return RunAction(() =>
            {
                Helper.CheckIntegrity(item.LogicalBaseName);
                return true;
            });
        }

        /// <summary>
        /// Gets the tables of the base (none when they cannot be read).
        /// </summary>
        public IList<string> GetTablesFromDatabase(bool confirm)
        {
            var item = CurrentItem;
            IList<string> tables = new List<string>();
            RunAction(() =>
            {
                tables = Helper.GetTablesFromDatabase(item.LogicalBaseName);
                return true;
            });
            return tables;
        }

        /// <summary>
        /// Writes the tables given, one a line, to the table listing file.
        /// </summary>
        public bool CreateTablesFile(bool confirm, IEnumerable<string> tables)
        {
            var item = CurrentItem;
            return RunAction(() =>
            {
                File.WriteAllLines(item.FileListAllTableDestination, tables);
                return true;
            });
        }

        /// <summary>
        /// Backs up every user base of the instance, each into its own backup folder.
        /// </summary>
        public bool FullBackUp(bool confirm)
        {
            var item = CurrentItem;
            return RunAction(() =>
            {
                var helper = Helper;
                foreach (string baseName in helper.GetBases().Keys.Where(name => !SystemBases.Contains(name, StringComparer.OrdinalIgnoreCase)))
                {
                    helper.BackupDatabase(baseName, DataBaseHelper.GetBaseBackupFolder(baseName, item.ServerNameAndInstance), false);
                }
                return true;
            });
        }

        /// <summary>
        /// Backs up the base into the backup folder (its own backup folder when none is given).
        /// </summary>
        public bool BackupBase(bool confirm, out string backupFileName)
        {
            var item = CurrentItem;
            string fileName = null;
            bool done = RunAction(() =>
            {
                string folder = string.IsNullOrEmpty(item.BackupFolder) ? DataBaseHelper.GetBaseBackupFolder(item.LogicalBaseName, item.ServerNameAndInstance) : item.BackupFolder;
                fileName = Helper.BackupDatabase(item.LogicalBaseName, folder, false).First();
                return true;
            });
            backupFileName = fileName;
            return done;
        }

        /// <summary>
        /// Restores the backup file as the base, its files where the list of database files puts them.
        /// </summary>
        public bool RestoreBackUp(bool confirm)
        {
            var item = CurrentItem;
            return RunAction(() =>
            {
                if (!Confirmed(confirm))
                {
                    return false;
                }
                var files = item.DatabaseFiles.Select(file => file.Entity).ToList();
                var dataFile = files.FirstOrDefault(file => file.PhysicalNamePath.EndsWith(".mdf", StringComparison.OrdinalIgnoreCase));
                var logFile = files.FirstOrDefault(file => file.PhysicalNamePath.EndsWith(".ldf", StringComparison.OrdinalIgnoreCase));
                string basePath = !string.IsNullOrEmpty(item.BaseDataDir) || dataFile == null ? item.BaseDataDir : Path.GetDirectoryName(dataFile.PhysicalNamePath);
                string logPath = !string.IsNullOrEmpty(item.BaseLogDir) || logFile == null ? item.BaseLogDir : Path.GetDirectoryName(logFile.PhysicalNamePath);
                Helper.RestoreBase(item.FileBackUp, item.LogicalBaseName, item.PhysicalBaseName, basePath, logPath, NdfFiles(files), 0, null);
                return true;
            });
        }

        /// <summary>
        /// Gets the state of the base (sys.databases' state: 0 online … 6 offline).
        /// </summary>
        public bool GetBaseInfos(bool confirm, out int baseStatus)
        {
            var item = CurrentItem;
            int status = -1;
            bool done = RunAction(() =>
            {
                status = Helper.CheckBaseState(item.LogicalBaseName);
                return true;
            });
            baseStatus = status;
            return done;
        }

        /// <summary>
        /// Takes the base offline (open transactions rolled back).
        /// </summary>
        public bool SetOffLineBase(bool confirm)
        {
            var item = CurrentItem;
            return RunAction(() =>
            {
                if (!Confirmed(confirm))
                {
                    return false;
                }
                Helper.SetOfflineDatabase(item.LogicalBaseName, true);
                return true;
            });
        }

        /// <summary>
        /// Brings the base online.
        /// </summary>
        public bool SetOnLineBase(bool confirm)
        {
            var item = CurrentItem;
            return RunAction(() =>
            {
                Helper.SetOnlineDatabase(item.LogicalBaseName);
                return true;
            });
        }

        /// <summary>
        /// Writes the SQL Server instances of the machine, one a line, to the table listing file.
        /// </summary>
        public bool GetServerInstances(bool confirm, string hostName)
        {
            var item = CurrentItem;
            return RunAction(() =>
            {
                File.WriteAllLines(item.FileListAllTableDestination, SqlHelper.GetServerInstances(hostName));
                return true;
            });
        }

        /// <summary>
        /// Runs the query typed on the form on the base: the rows of a SELECT, else the count of rows changed.
        /// </summary>
        private void ExecuteSqlQuery()
        {
            var item = CurrentItem;
            RunAction(() =>
            {
                using (System.Data.Common.DbConnection connection = SqlHelper.GetSqlConnectionWithAdminIP(item.ServerNameAndInstance, item.LogicalBaseName))
                using (System.Data.Common.DbCommand command = connection.CreateCommand())
                {
                    connection.Open();
                    command.CommandText = item.Query;
                    using (System.Data.Common.DbDataReader reader = command.ExecuteReader())
                    {
                        if (reader.FieldCount > 0)
                        {
                            var results = new SqlResultCollection();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                results.Columns.Add(reader.GetName(i));
                            }
                            while (reader.Read())
                            {
                                var values = new object[reader.FieldCount];
                                reader.GetValues(values);
                                results.Add(values);
                            }
                            item.QueryTableResults = results;
                            item.QueryResultAsTableRights = Lanlavik.Rights.RightType.All;
                        }
                        else
                        {
                            item.QueryResult = reader.RecordsAffected.ToString(CultureInfo.CurrentCulture);
                            item.QueryResultAsStringRights = Lanlavik.Rights.RightType.All;
                        }
                    }
                }
                return true;
            });
        }

        private static readonly string[] SystemBases = { "master", "model", "msdb", "tempdb" };

        /// <summary>
        /// Reads the table names of a tables file: one a line, blank lines skipped.
        /// </summary>
        private static IEnumerable<string> ReadTables(string tablesFile)
        {
            return File.ReadAllLines(tablesFile).Select(line => line.Trim()).Where(line => line.Length > 0).ToList();
        }

        /// <summary>
        /// The secondary data files (ndf) of a list of database files: logical name to the path they are given.
        /// </summary>
        private static IDictionary<string, string> NdfFiles(IEnumerable<GestionDataBaseFile> files)
        {
            return files.Where(file => file.PhysicalNamePath.EndsWith(".ndf", StringComparison.OrdinalIgnoreCase)).ToDictionary(file => file.LogicalName, file => file.PhysicalNamePath);
        }

        private bool Confirmed(bool confirm)
        {
            return !confirm || DialogBox.Confirm("Application.GestionBaseForm.ConfirmAction") == MessageBoxResult.Yes;
        }

        private bool Succeeded(BusinessResult result)
        {
            if (result != null && result.HasViolations(BusinessViolationLevel.Error) && !Silent)
            {
                DialogBox.Error(result.ToString());
            }
            return result == null || !result.HasViolations(BusinessViolationLevel.Error);
        }

        private bool RunAction(Func<bool> action)
        {
            try
            {
                return action();
            }
            catch (Exception ex) when (ex is SqlException || ex is SqlHelperException || ex is IOException || ex is UnauthorizedAccessException || ex is InvalidOperationException)
            {
                if (!Silent)
                {
                    DialogBox.Error(ex.Message);
                }
                return false;
            }
        }
    }
}
