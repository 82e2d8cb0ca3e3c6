using System.Data.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Administration des bases de l'instance : attache, détache, sauvegarde, restauration, états, intégrité,
    /// propriétés étendues.
    /// </summary>
    public partial class SqlHelper
    {
        /// <summary>
        /// Contrôle, base par base, la dernière sauvegarde complète de l'instance (msdb) ; le contrôle approfondi
        /// vérifie aussi que le fichier de la sauvegarde existe encore.
        /// </summary>
        public static Collection<DataBaseBackupResult> ControlDataBaseBackups(string instanceName, bool completeCheckUp)
        {
            var helper = new SqlHelper(instanceName);
            var result = new Collection<DataBaseBackupResult>();
            var dates = new Dictionary<DataBaseBackupResult, DateTime?>();
            helper.Read(
                "master",
                "SELECT d.name, m.physical_device_name, b.backup_finish_date, CAST(CAST(b.backup_size / 1048576.0 AS decimal(18, 0)) AS varchar(20))"
                + " FROM sys.databases d"
                + " OUTER APPLY (SELECT TOP 1 * FROM msdb.dbo.backupset s WHERE s.database_name = d.name AND s.type = 'D' ORDER BY s.backup_finish_date DESC) b"
                + " LEFT JOIN msdb.dbo.backupmediafamily m ON m.media_set_id = b.media_set_id"
                + " WHERE d.database_id > 4 ORDER BY d.name",
                reader =>
                {
                    DateTime? date = reader.IsDBNull(2) ? (DateTime?)null : reader.GetDateTime(2);
                    var line = new DataBaseBackupResult
                    {
                        BddName = reader.GetString(0),
                        BackUpFile = reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                        BackupDate = (date ?? new DateTime(1900, 1, 1)).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                        BackupSizeMb = reader.IsDBNull(3) ? "-1" : reader.GetString(3),
                        Severity = "0",
                    };
                    if (date == null)
                    {
                        line.Severity = "2";
                        line.Note = "No backup.";
                    }
                    else if (date < DateTime.Now.AddDays(-7))
                    {
                        line.Severity = "1";
                        line.Note = "Last backup older than a week.";
                    }
                    dates.Add(line, date);
                    result.Add(line);
                });
            if (completeCheckUp)
            {
                foreach (DataBaseBackupResult line in result.Where(l => dates[l] != null && !helper.ExistFile(l.BackUpFile)))
                {
                    line.Severity = "2";
                    line.Note = "Backup file not found.";
                    line.TechnicalNote = line.BackUpFile;
                }
            }
            return result;
        }

        /// <summary>Crée le plan de maintenance (les tâches de sauvegarde) vers le répertoire donné, celui de l'instance s'il est vide.</summary>
        public void CreateMaintenancePlan(string folder)
        {
            CreateMaintenanceJobs(string.IsNullOrEmpty(folder) ? DatabaseDirectoryBackupPath : folder);
        }

        /// <summary>
        /// Crée (ou recrée) la tâche de l'agent SQL qui sauvegarde chaque nuit toutes les bases utilisateur dans le répertoire.
        /// </summary>
        public void CreateMaintenanceJobs(string folder)
        {
            const string step =
                "DECLARE @name sysname, @path nvarchar(4000); DECLARE c CURSOR LOCAL FAST_FORWARD FOR SELECT name FROM sys.databases WHERE database_id > 4 AND state = 0;"
                + " OPEN c; FETCH NEXT FROM c INTO @name; WHILE @@FETCH_STATUS = 0 BEGIN"
                + " SET @path = @folder + N''\\'' + @name + N''.bak''; BACKUP DATABASE @name TO DISK = @path WITH INIT;"
                + " FETCH NEXT FROM c INTO @name; END CLOSE c; DEALLOCATE c;";
            ExecuteNonQuery(
                "msdb",
                "IF EXISTS (SELECT 1 FROM msdb.dbo.sysjobs WHERE name = @job) EXEC msdb.dbo.sp_delete_job @job_name = @job;"
                + " DECLARE @command nvarchar(max) = N'DECLARE @folder nvarchar(4000) = ' + " + PathLiteral("@folder") + " + N'; " + step + "';"
                + " EXEC msdb.dbo.sp_add_job @job_name = @job;"
                + " EXEC msdb.dbo.sp_add_jobstep @job_name = @job, @step_name = N'Backup', @subsystem = N'TSQL', @database_name = N'master', @command = @command;"
                + " EXEC msdb.dbo.sp_add_jobschedule @job_name = @job, @name = N'Daily', @freq_type = 4, @freq_interval = 1, @active_start_time = 10000;"
                + " EXEC msdb.dbo.sp_add_jobserver @job_name = @job;",
                new SqlParameter("@job", "Lanlavik backups"),
                new SqlParameter("@folder", folder.TrimEnd('\\')));
        }

        /// <summary>Commande du service broker de la base : RESTORE lui redonne un broker neuf et actif, ENABLE, DISABLE, NEW, ERROR.</summary>
        public void ServiceBrokerCommand(string baseName, string command)
        {
            string option;
            switch ((command ?? string.Empty).ToUpperInvariant())
            {
                case "RESTORE":
                case "NEW":
                    option = "NEW_BROKER";
                    break;
                case "ENABLE":
                    option = "ENABLE_BROKER";
                    break;
                case "DISABLE":
                    option = "DISABLE_BROKER";
                    break;
                case "ERROR":
                    option = "ERROR_BROKER_CONVERSATIONS";
                    break;
                default:
                    throw new ArgumentOutOfRangeException("command", command, "Unknown service broker command.");
            }
            AlterDatabase(baseName, option + " WITH ROLLBACK IMMEDIATE");
        }

        /// <summary>Chemin physique du fichier de données principal de la base (null sans base).</summary>
        public string GetDatabaseFile(string baseName)
        {
            return ExecuteScalar("master", "SELECT TOP 1 physical_name FROM sys.master_files WHERE database_id = DB_ID(@baseName) AND type = 0 ORDER BY file_id", new SqlParameter("@baseName", baseName)) as string;
        }

        /// <summary>Etat de la base : sys.databases.state (0 en ligne, 3 récupération en attente, 4 suspecte, 5 urgence ...), -1 sans base de ce nom.</summary>
        public int CheckBaseState(string baseName)
        {
            object state = ExecuteScalar("master", "SELECT CAST(state AS int) FROM sys.databases WHERE name = @baseName", new SqlParameter("@baseName", baseName));
            return state == null || state is DBNull ? -1 : (int)state;
        }

        /// <summary>Supprime la base sans la passer en utilisateur unique (base dont les fichiers manquent).</summary>
        public void DropBase(string baseName)
        {
            ExecuteNonQuery("master", "DECLARE @sql nvarchar(max) = N'DROP DATABASE ' + QUOTENAME(@baseName); EXEC (@sql);", new SqlParameter("@baseName", baseName));
        }

        /// <summary>Détache la base, après avoir fermé ses connexions ; skipChecks saute la mise à jour des statistiques.</summary>
        public void DetachDataBase(string baseName, bool skipChecks)
        {
            AlterDatabase(baseName, "SINGLE_USER WITH ROLLBACK IMMEDIATE");
            ExecuteNonQuery("master", "EXEC master.dbo.sp_detach_db @dbname = @baseName, @skipchecks = @skipChecks", new SqlParameter("@baseName", baseName), new SqlParameter("@skipChecks", skipChecks ? "true" : "false"));
        }

        /// <summary>Ajoute une propriété étendue à la base.</summary>
        public void AddMetaData(string baseName, string key, object value)
        {
            ExecuteNonQuery(baseName, "EXEC sys.sp_addextendedproperty @name = @key, @value = @value", new SqlParameter("@key", key), new SqlParameter("@value", value ?? DBNull.Value));
        }

        /// <summary>Change une propriété étendue de la base.</summary>
        public void UpdateMetaData(string baseName, string key, object value)
        {
            ExecuteNonQuery(baseName, "EXEC sys.sp_updateextendedproperty @name = @key, @value = @value", new SqlParameter("@key", key), new SqlParameter("@value", value ?? DBNull.Value));
        }

        /// <summary>Supprime une propriété étendue de la base.</summary>
        public void DeleteMetaData(string baseName, string key)
        {
            ExecuteNonQuery(baseName, "EXEC sys.sp_dropextendedproperty @name = @key", new SqlParameter("@key", key));
        }

        /// <summary>Propriétés étendues de la base.</summary>
        public BaseExtendedProperties GetExtendedPropertiesOfCurrentDataBase(string baseName)
        {
            var properties = new BaseExtendedProperties { DataBaseName = baseName };
            Read(baseName, "SELECT name, CAST(value AS nvarchar(4000)) FROM sys.extended_properties WHERE class = 0", reader => properties.ExtendedProperties[reader.GetString(0)] = reader.IsDBNull(1) ? null : reader.GetString(1));
            return properties;
        }

        /// <summary>
        /// Propriétés étendues des bases en ligne de l'instance qui portent toutes les paires clé/valeur données (toutes les
        /// bases sans paire), au plus maxCount bases (0 : sans limite).
        /// </summary>
        public IEnumerable<BaseExtendedProperties> SelectDataBasesFromExPropKeyValuesProcSto(IDictionary<string, string> keyValues, int maxCount)
        {
            var names = new List<string>();
            Read("master", "SELECT name FROM sys.databases WHERE database_id > 4 AND state = 0 AND HAS_DBACCESS(name) = 1 ORDER BY name", reader => names.Add(reader.GetString(0)));
            var result = new List<BaseExtendedProperties>();
            foreach (string name in names)
            {
                BaseExtendedProperties properties = GetExtendedPropertiesOfCurrentDataBase(name);
                string found;
                if (keyValues == null || keyValues.All(pair => properties.ExtendedProperties.TryGetValue(pair.Key, out found) && found == pair.Value))
                {
                    result.Add(properties);
                    if (maxCount > 0 && result.Count == maxCount)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>Reconstruit les index d'une table de la base.</summary>
        public void RebuildIndex(string baseName, string tableName)
        {
            ExecuteNonQuery(
                baseName,
                "DECLARE @sql nvarchar(max) = N'ALTER INDEX ALL ON ' + QUOTENAME(ISNULL(PARSENAME(@table, 2), N'dbo')) + N'.' + QUOTENAME(PARSENAME(@table, 1)) + N' REBUILD'; EXEC (@sql);",
                new SqlParameter("@table", tableName));
        }

        /// <summary>Contrôle l'intégrité de la base (une erreur trouvée lève une SqlException).</summary>
        public void CheckIntegrity(string baseName)
        {
            ExecuteNonQuery("master", "DECLARE @sql nvarchar(max) = N'DBCC CHECKDB (' + QUOTENAME(@baseName) + N') WITH NO_INFOMSGS'; EXEC (@sql);", new SqlParameter("@baseName", baseName));
        }

        /// <summary>Répare la base (perte de données permise), en utilisateur unique le temps de la réparation.</summary>
        public bool RepairDatabase(string baseName)
        {
            AlterDatabase(baseName, "SINGLE_USER WITH ROLLBACK IMMEDIATE");
            try
            {
                ExecuteNonQuery("master", "DECLARE @sql nvarchar(max) = N'DBCC CHECKDB (' + QUOTENAME(@baseName) + N', REPAIR_ALLOW_DATA_LOSS) WITH NO_INFOMSGS'; EXEC (@sql);", new SqlParameter("@baseName", baseName));
            }
            finally
            {
                AlterDatabase(baseName, "MULTI_USER");
            }
            return CheckBaseState(baseName) == 0;
        }

        /// <summary>Repasse la base en multi-utilisateurs sur une connexion ouverte.</summary>
        public void SetMultiUserDataBase(ConnectBase connection, string baseName)
        {
            using (var command = connection.CreateSqlCommand("DECLARE @sql nvarchar(max) = N'ALTER DATABASE ' + QUOTENAME(@baseName) + N' SET MULTI_USER'; EXEC (@sql);"))
            {
                command.Parameters.Add(new SqlParameter("@baseName", baseName));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Tables de la base (schéma.nom).</summary>
        public List<string> GetTablesFromDatabase(string baseName)
        {
            var tables = new List<string>();
            Read(baseName, "SELECT SCHEMA_NAME(schema_id) + N'.' + name FROM sys.tables WHERE is_ms_shipped = 0 ORDER BY 1", reader => tables.Add(reader.GetString(0)));
            return tables;
        }

        /// <summary>Met la base en ligne.</summary>
        public void SetOnlineDatabase(string baseName)
        {
            AlterDatabase(baseName, "ONLINE");
        }

        /// <summary>Met la base hors ligne, en coupant ses connexions si demandé.</summary>
        public void SetOfflineDatabase(string baseName, bool rollbackImmediate)
        {
            AlterDatabase(baseName, rollbackImmediate ? "OFFLINE WITH ROLLBACK IMMEDIATE" : "OFFLINE");
        }

        /// <summary>Passe la base en mode urgence ; le message d'échec va dans violation.</summary>
        public bool SetEmergencyState(string baseName, ref string violation)
        {
            try
            {
                AlterDatabase(baseName, "EMERGENCY");
                return true;
            }
            catch (SqlException ex)
            {
                violation = ex.Message;
                return false;
            }
        }

        /// <summary>Réduit les fichiers de la base.</summary>
        public BusinessResult ShrinkDataBase(string baseName)
        {
            var result = new BusinessResult();
            try
            {
                ExecuteNonQuery("master", "DECLARE @sql nvarchar(max) = N'DBCC SHRINKDATABASE (' + QUOTENAME(@baseName) + N') WITH NO_INFOMSGS'; EXEC (@sql);", new SqlParameter("@baseName", baseName));
            }
            catch (SqlException ex)
            {
                SqlExceptionHandler.Analyze(ex, result);
            }
            return result;
        }

        /// <summary>Exécute sur la base le script SQL d'une ressource incorporée (nom complet) d'un assemblage chargé.</summary>
        public void ExecuteScriptStream(string resourceName, string baseName)
        {
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && a.GetManifestResourceNames().Contains(resourceName));
            if (assembly == null)
            {
                throw new FileNotFoundException("SQL script resource not found.", resourceName);
            }
            using (var reader = new StreamReader(assembly.GetManifestResourceStream(resourceName)))
            {
                ExecuteScriptStream(reader, baseName);
            }
        }

        /// <summary>Crée une base sur le fichier de données donné, son journal (nom_log.ldf) à côté.</summary>
        public void CreateBase(string baseName, string dataFile)
        {
            string logFile = Path.Combine(Path.GetDirectoryName(dataFile) ?? string.Empty, Path.GetFileNameWithoutExtension(dataFile) + "_log.ldf");
            ExecuteNonQuery(
                "master",
                "DECLARE @sql nvarchar(max) = N'CREATE DATABASE ' + QUOTENAME(@baseName) + N' ON PRIMARY (NAME = ' + QUOTENAME(@baseName) + N', FILENAME = ' + " + PathLiteral("@dataFile") + " + N')'"
                + " + N' LOG ON (NAME = ' + QUOTENAME(@baseName + N'_log') + N', FILENAME = ' + " + PathLiteral("@logFile") + " + N')'; EXEC (@sql);",
                new SqlParameter("@baseName", baseName),
                new SqlParameter("@dataFile", dataFile),
                new SqlParameter("@logFile", logFile));
        }

        /// <summary>Copie un fichier de la machine du serveur vers un autre chemin de cette machine.</summary>
        public void CopyFiles(string source, string destination)
        {
            try
            {
                File.Copy(ToReachablePath(source), ToReachablePath(destination), true);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                throw new FileStreamThroughSqlServerException(ex.Message, ex);
            }
        }

        /// <summary>Supprime un fichier de la machine du serveur (rien s'il n'existe pas).</summary>
        public void DeleteFile(string path)
        {
            File.Delete(ToReachablePath(path));
        }

        /// <summary>Attache une base depuis son fichier de données (physicalBaseName.mdf) et son journal.</summary>
        public void AttachBase(string logicalBaseName, string physicalBaseName, string baseDataDir, string baseLogDir, string logFileName)
        {
            AttachBase(logicalBaseName, physicalBaseName, baseDataDir, baseLogDir, logFileName, null, false);
        }

        /// <summary>
        /// Attache une base depuis son fichier de données, ses autres fichiers (ndf) et son journal ; rebuildLog recrée un
        /// journal neuf dans baseLogDir au lieu de reprendre l'existant.
        /// </summary>
        public void AttachBase(string logicalBaseName, string physicalBaseName, string baseDataDir, string baseLogDir, string logFileName, IDictionary<string, string> ndfFiles, bool rebuildLog)
        {
            var files = new List<string> { Path.Combine(baseDataDir, Path.GetFileNameWithoutExtension(physicalBaseName) + ".mdf") };
            if (ndfFiles != null)
            {
                files.AddRange(ndfFiles.Values);
            }
            if (!rebuildLog)
            {
                files.Add(Path.Combine(baseLogDir, Path.GetFileNameWithoutExtension(logFileName) + ".ldf"));
            }
            var parameters = new List<SqlParameter> { new SqlParameter("@baseName", logicalBaseName) };
            var fileList = new List<string>();
            for (int i = 0; i < files.Count; i++)
            {
                parameters.Add(new SqlParameter("@file" + i.ToString(CultureInfo.InvariantCulture), files[i]));
                fileList.Add("N'(FILENAME = ' + " + PathLiteral("@file" + i.ToString(CultureInfo.InvariantCulture)) + " + N')'");
            }
            ExecuteNonQuery(
                "master",
                "DECLARE @sql nvarchar(max) = N'CREATE DATABASE ' + QUOTENAME(@baseName) + N' ON ' + " + string.Join(" + N', ' + ", fileList)
                + " + N'" + (rebuildLog ? " FOR ATTACH_REBUILD_LOG" : " FOR ATTACH") + "'; EXEC (@sql);",
                parameters.ToArray());
        }

        /// <summary>
        /// Sauvegarde complète de la base dans le répertoire (du serveur) : base.bak, ou base_aaaaMMjj_hhmmss.bak sans nom
        /// simple. Rend les fichiers écrits.
        /// </summary>
        public string[] BackupDatabase(string baseName, string directory, bool simpleBackupFileName)
        {
            string fileName = simpleBackupFileName ? baseName + ".bak" : baseName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture) + ".bak";
            string path = Path.Combine(directory, fileName);
            ExecuteNonQuery(
                "master",
                "BACKUP DATABASE @baseName TO DISK = @path WITH INIT, CHECKSUM",
                new SqlParameter("@baseName", baseName),
                new SqlParameter("@path", path));
            return new[] { path };
        }

        /// <summary>
        /// Restaure une sauvegarde sous le nom logique donné, ses fichiers déplacés dans basePath (données, ndf) et logPath
        /// (journal, basePath s'il est vide), en remplaçant la base existante ; timeout en secondes (0 : sans limite) ;
        /// progress reçoit le pourcentage fait.
        /// </summary>
        public void RestoreBase(string fileName, string logicalBaseName, string physicalBaseName, string basePath, string logPath, IDictionary<string, string> ndfFiles, int timeout, Action<int> progress)
        {
            var moves = new List<Tuple<string, string>>();
            Read("master", "RESTORE FILELISTONLY FROM DISK = @file", reader =>
            {
                string logical = reader.GetString(0);
                string type = reader.GetString(2);
                string target;
                if (type == "L")
                {
                    target = Path.Combine(string.IsNullOrEmpty(logPath) ? basePath : logPath, physicalBaseName + "_log.ldf");
                }
                else if (ndfFiles != null && ndfFiles.ContainsKey(logical))
                {
                    target = ndfFiles[logical];
                }
                else if (moves.All(m => !m.Item2.EndsWith(".mdf", StringComparison.OrdinalIgnoreCase)))
                {
                    target = Path.Combine(basePath, physicalBaseName + ".mdf");
                }
                else
                {
                    target = Path.Combine(basePath, physicalBaseName + "_" + logical + ".ndf");
                }
                moves.Add(Tuple.Create(logical, target));
            }, new SqlParameter("@file", fileName));

            var parameters = new List<SqlParameter> { new SqlParameter("@baseName", logicalBaseName), new SqlParameter("@file", fileName) };
            string sql = "RESTORE DATABASE @baseName FROM DISK = @file WITH REPLACE";
            for (int i = 0; i < moves.Count; i++)
            {
                string n = i.ToString(CultureInfo.InvariantCulture);
                parameters.Add(new SqlParameter("@logical" + n, moves[i].Item1));
                parameters.Add(new SqlParameter("@target" + n, moves[i].Item2));
                sql += ", MOVE @logical" + n + " TO @target" + n;
            }
            using (var connection = new ConnectBase(_dataSource, "master", ConnectionType.Admin))
            {
                Open(connection);
                using (var command = connection.CreateSqlCommand(sql))
                {
                    command.CommandTimeout = timeout;
                    command.Parameters.AddRange(parameters.ToArray());
                    command.ExecuteNonQuery();
                }
            }
            if (progress != null)
            {
                progress(100);
            }
        }

        /// <summary>
        /// Compatibilité d'une base de la version interne donnée avec l'instance (null si la version de l'instance
        /// ne se lit pas).
        /// </summary>
        public AttachmentVersionCompatibilityResult? CheckAttachmentResultForVersion(int baseVersion)
        {
            object value = ExecuteScalar("master", "SELECT CAST(DATABASEPROPERTYEX(N'master', 'Version') AS int)");
            if (value == null || value is DBNull)
            {
                return null;
            }
            int serverVersion = (int)value;
            return baseVersion == serverVersion ? AttachmentVersionCompatibilityResult.Compatible
                : baseVersion < serverVersion ? AttachmentVersionCompatibilityResult.Upgraded
                : AttachmentVersionCompatibilityResult.Incompatible;
        }

        /// <summary>Version interne SQL Server d'un fichier de données (lue dans son en-tête par l'instance).</summary>
        public BusinessResult<int> GetDatabaseFileSqlVersion(string mdfFile)
        {
            var result = new BusinessResult<int>();
            try
            {
                object version = null;
                Read("master", "DECLARE @sql nvarchar(max) = N'DBCC CHECKPRIMARYFILE (' + " + PathLiteral("@file") + " + N', 2)'; EXEC (@sql);", reader =>
                {
                    if (string.Equals(Convert.ToString(reader.GetValue(0), CultureInfo.InvariantCulture).Trim(), "Database version", StringComparison.OrdinalIgnoreCase))
                    {
                        version = reader.GetValue(1);
                    }
                }, new SqlParameter("@file", mdfFile));
                result.Value = version == null ? -1 : Convert.ToInt32(version, CultureInfo.InvariantCulture);
            }
            catch (SqlException ex)
            {
                SqlExceptionHandler.Analyze(ex, result);
            }
            return result;
        }

        /// <summary>Essaie une connexion d'administration (la chaîne donnée, sinon celle du réglage) ; rend la chaîne essayée.</summary>
        public ConnexionSqlServerTestResult TestSqlServerSALogin(ref string connectionString, ref string message)
        {
            return TestLogin(ref connectionString, ref message, false);
        }

        /// <summary>Essaie la connexion du compte d'administration de l'application (la chaîne donnée, sinon celle du réglage).</summary>
        public ConnexionSqlServerTestResult TestSqlServerAdminLogin(ref string connectionString, ref string message)
        {
            return TestLogin(ref connectionString, ref message, false);
        }

        /// <summary>Essaie une connexion en sécurité intégrée Windows à l'instance.</summary>
        public ConnexionSqlServerTestResult TestSqlServerIntegratedSecurityLogin(ref string connectionString, ref string message)
        {
            return TestLogin(ref connectionString, ref message, true);
        }

        /// <summary>Nombre de sessions ouvertes sur la base.</summary>
        public int GetNumberOfConnections(string baseName)
        {
            return (int)ExecuteScalar("master", "SELECT COUNT(*) FROM sys.dm_exec_sessions WHERE database_id = DB_ID(@baseName)", new SqlParameter("@baseName", baseName));
        }

        private ConnexionSqlServerTestResult TestLogin(ref string connectionString, ref string message, bool integratedSecurity)
        {
            var builder = new SqlConnectionStringBuilder(string.IsNullOrEmpty(connectionString) ? GetConnectionStringWithAdminIP(_dataSource, "master", 15) : connectionString);
            builder.DataSource = _dataSource;
            if (integratedSecurity)
            {
                builder.IntegratedSecurity = true;
                builder.Remove("User ID");
                builder.Remove("Password");
            }
            connectionString = builder.ConnectionString;
            try
            {
                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                }
                return ConnexionSqlServerTestResult.Success;
            }
            catch (Exception ex) when (ex is SqlException || ex is InvalidOperationException)
            {
                message = ex.Message;
                return ConnexionSqlServerTestResult.Failure;
            }
        }

        /// <summary>
        /// Expression T-SQL qui donne le littéral N'...' du chemin tenu par la variable, apostrophes doublées (QUOTENAME
        /// rendrait NULL au-delà de 128 caractères).
        /// </summary>
        private static string PathLiteral(string variable)
        {
            return "N'N''' + REPLACE(" + variable + ", N'''', N'''''') + N''''";
        }

        private void AlterDatabase(string baseName, string option)
        {
            ExecuteNonQuery("master", "DECLARE @sql nvarchar(max) = N'ALTER DATABASE ' + QUOTENAME(@baseName) + N' SET " + option + "'; EXEC (@sql);", new SqlParameter("@baseName", baseName));
        }

        private void Read(string baseName, string commandText, Action<IDataRecord> onRow, params SqlParameter[] parameters)
        {
            using (var connection = new ConnectBase(_dataSource, baseName, ConnectionType.Admin))
            {
                Open(connection);
                using (var command = connection.CreateSqlCommand(commandText))
                {
                    command.Parameters.AddRange(parameters);
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            onRow(reader);
                        }
                    }
                }
            }
        }
    }
}
