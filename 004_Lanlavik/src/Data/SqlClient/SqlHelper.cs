using System.Data.Common;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Security;
using Microsoft.Win32;
using System.Threading.Tasks;
using Lanlavik.Diagnostics;
using System.Linq;
using Lanlavik.Configuration;
using Lanlavik.Configuration.ExtensionMethods;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// The SQL Server instances the application knows and the administration connections to them.
    /// </summary>
    public partial class SqlHelper
    {
        /// <summary>
        /// Gets the SQL Server instances set in the setup parameters (SqlServerInstances, ';'-separated).
        /// </summary>
        public static string[] GetDataSources()
        {
            return SetupParameters.Default.Service.GetSqlServerInstances() ?? new string[0];
        }

        /// <summary>
        /// Gets the instance used when a connection string names none: the first one set, or empty.
        /// </summary>
        public static string DefaultDataSource
        {
            get { return GetDataSources().FirstOrDefault() ?? string.Empty; }
        }

        /// <summary>
        /// Gets the administration connection string pointed at a database of an instance, with a
        /// connection time out in seconds.
        /// </summary>
        public static string GetConnectionStringWithAdminIP(string dataSource, string baseName, int timeout)
        {
            var builder = new SqlConnectionStringBuilder(ConnectBase.ConnectionStringRule.GetConnectionString(ConnectionType.Admin) ?? string.Empty)
            {
                DataSource = dataSource,
                InitialCatalog = baseName,
                ConnectTimeout = timeout,
            };
            return builder.ConnectionString;
        }

        /// <summary>
        /// Creates (not opened) an administration connection to a database of an instance.
        /// </summary>
        public static DbConnection GetSqlConnectionWithAdminIP(string dataSource, string baseName)
        {
            var connection = (DbConnection)DataAccessProvider.Factory.CreateConnection();
            connection.ConnectionString = GetConnectionStringWithAdminIP(dataSource, baseName, new SqlConnectionStringBuilder().ConnectTimeout);
            return connection;
        }

        /// <summary>
        /// Empties the connection pools, so no idle pooled connection keeps the database open.
        /// </summary>
        public static void ClearConnectionPools(string databaseName)
        {
            SqlConnection.ClearAllPools();
        }

        private readonly string _dataSource;

        /// <summary>
        /// Helper on the data source of the application's connection rule.
        /// </summary>
        public SqlHelper()
        {
            using (var connection = new ConnectBase(ConnectionType.Admin))
            {
                _dataSource = connection.DataSource;
            }
        }

        /// <summary>
        /// Helper on the given data source.
        /// </summary>
        public SqlHelper(string dataSource)
        {
            _dataSource = dataSource;
        }

        /// <summary>
        /// Helper on an instance of a server; the default instance (empty or MSSQLSERVER) is the server alone.
        /// </summary>
        public SqlHelper(string serverName, string instanceName)
        {
            _dataSource = string.IsNullOrEmpty(instanceName) || string.Equals(instanceName, DefaultInstanceName, StringComparison.OrdinalIgnoreCase)
                ? serverName
                : serverName + "\\" + instanceName;
        }

        /// <summary>
        /// Gets the names of the SQL Server instances installed on a machine, read from its registry: this machine's
        /// as the host offers it, another's remotely (none when the registry cannot be read).
        /// </summary>
        public static string[] GetServerInstances(string serverName)
        {
            bool local = string.IsNullOrEmpty(serverName) || serverName == "." || string.Equals(serverName, "(local)", StringComparison.OrdinalIgnoreCase)
                || string.Equals(serverName, "localhost", StringComparison.OrdinalIgnoreCase) || string.Equals(serverName, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
            try
            {
                using (RegistryKey machine = local ? RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default) : RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, serverName))
                using (RegistryKey sqlServer = machine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server"))
                {
                    return (sqlServer == null ? null : sqlServer.GetValue("InstalledInstances") as string[]) ?? new string[0];
                }
            }
            catch (Exception ex) when (ex is IOException || ex is SecurityException || ex is UnauthorizedAccessException || ex is PlatformNotSupportedException || ex is NotImplementedException)
            {
                return new string[0];
            }
        }

        private const string DefaultInstanceName = "MSSQLSERVER";

        /// <summary>Date et heure courantes du serveur SQL.</summary>
        public DateTime DateTimeNow
        {
            get { return (DateTime)ExecuteScalar("master", "SELECT GETDATE()"); }
        }

        /// <summary>
        /// Runs a script (batches separated by GO) on a database of the instance, each batch given the parameters.
        /// </summary>
        public void ExecuteScriptStream(TextReader script, string baseName, params SqlParameter[] parameters)
        {
            using (var connection = new ConnectBase(_dataSource, baseName, ConnectionType.Admin))
            {
                Open(connection);
                connection.ExecuteScriptStream(script, parameters);
            }
        }

        /// <summary>Instance SQL Server administrée.</summary>
        public string DataSource
        {
            get { return _dataSource; }
        }

        /// <summary>Version du serveur SQL.</summary>
        public Version SqlServerVersion
        {
            get
            {
                using (var connection = CreateConnection())
                {
                    connection.Open();
                    using (var command = connection.CreateSqlCommand("SELECT CAST(SERVERPROPERTY('ProductVersion') AS nvarchar(128))"))
                    {
                        return new Version((string)command.ExecuteScalar());
                    }
                }
            }
        }

        private ConnectBase CreateConnection()
        {
            return new ConnectBase(_dataSource, "master", ConnectionType.Admin);
        }
        /// <summary>
        /// Bases du serveur : nom logique vers fichier de données physique.
        /// </summary>
        public Dictionary<string, string> GetBases()
        {
            var bases = new Dictionary<string, string>();
            using (var connection = CreateConnection())
            {
                connection.Open();
                using (var command = connection.CreateSqlCommand("SELECT d.name, mf.physical_name FROM sys.databases d INNER JOIN sys.master_files mf ON mf.database_id = d.database_id AND mf.type = 0"))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        bases[reader.GetString(0)] = reader.GetString(1);
                    }
                }
            }

            return bases;
        }

        /// <summary>
        /// Les fichiers de chaque base sont rangés dans un sous-répertoire qui porte le chemin de la base.
        /// </summary>
        public static bool IsDedicatedServer { get; set; }

        /// <summary>Répertoire par défaut des fichiers de données de l'instance.</summary>
        public string DatabaseDirectoryPath
        {
            get { return (string)ExecuteScalar("master", "SELECT CAST(SERVERPROPERTY('InstanceDefaultDataPath') AS nvarchar(260))"); }
        }

        /// <summary>Répertoire par défaut des journaux de transactions de l'instance.</summary>
        public string DatabaseDirectoryLogPath
        {
            get { return (string)ExecuteScalar("master", "SELECT CAST(SERVERPROPERTY('InstanceDefaultLogPath') AS nvarchar(260))"); }
        }

        /// <summary>Nom de la machine qui porte l'instance.</summary>
        public string SqlServerMachineName
        {
            get { return (string)ExecuteScalar("master", "SELECT CAST(SERVERPROPERTY('MachineName') AS nvarchar(128))"); }
        }

        /// <summary>La base existe sur l'instance.</summary>
        public bool ExistBase(string baseName)
        {
            return (int)ExecuteScalar("master", "SELECT COUNT(*) FROM sys.databases WHERE name = @baseName", new SqlParameter("@baseName", baseName)) > 0;
        }

        /// <summary>Répertoire par défaut des sauvegardes de l'instance.</summary>
        public string DatabaseDirectoryBackupPath
        {
            get
            {
                return ExecuteScalar(
                    "master",
                    "DECLARE @dir nvarchar(4000); EXEC master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'Software\\Microsoft\\MSSQLServer\\MSSQLServer', N'BackupDirectory', @dir OUTPUT; SELECT @dir")
                    as string;
            }
        }

        /// <summary>Le fichier existe sur la machine du serveur (vu par l'instance).</summary>
        public bool ExistFile(string path)
        {
            return FileExistState(path) == 1;
        }

        /// <summary>Le répertoire existe sur la machine du serveur (vu par l'instance).</summary>
        public bool ExistDirectory(string path)
        {
            return (FileExistState(path) & 2) == 2;
        }

        /// <summary>Accès à un fichier de la machine du serveur (le plus large ouvrable), null sans accès.</summary>
        public FileAccess? GetFileAccess(string path)
        {
            return Lanlavik.Data.Backup.WorkSpaceManager.GetFileAccess(ToReachablePath(path));
        }

        /// <summary>Accès à un répertoire de la machine du serveur (lecture, écriture), null sans accès.</summary>
        public FileAccess? GetDirectoryAccess(string path)
        {
            return Lanlavik.Data.Backup.WorkSpaceManager.GetDirectoryAccess(ToReachablePath(path));
        }

        /// <summary>1 : un fichier existe au chemin ; 2 ou 3 : un répertoire ; 0 : rien.</summary>
        private int FileExistState(string path)
        {
            object state = ExecuteScalar(
                "master",
                "DECLARE @result TABLE (FileExists int, IsDirectory int, ParentExists int); INSERT INTO @result EXEC master.dbo.xp_fileexist @path; SELECT TOP 1 FileExists + 2 * IsDirectory FROM @result",
                new SqlParameter("@path", path));
            return state == null || state is DBNull ? 0 : Convert.ToInt32(state, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Le chemin d'un fichier de la machine du serveur vu d'ici : tel quel sur la même machine ou pour un chemin
        /// réseau, par le partage administratif du lecteur (\\machine\X$\...) sinon.
        /// </summary>
        private string ToReachablePath(string path)
        {
            string machine = SqlServerMachineName;
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(machine) || string.Equals(machine, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                || path.Length < 2 || path[1] != ':')
            {
                return path;
            }
            return @"\\" + machine + @"\" + path[0] + "$" + path.Substring(2);
        }

        /// <summary>Crée un répertoire sur la machine du serveur.</summary>
        public void CreateDirectory(string path)
        {
            ExecuteNonQuery("master", "EXEC master.dbo.xp_create_subdir @path", new SqlParameter("@path", path));
        }

        /// <summary>
        /// Crée une base (taille initiale en Mo) sur les fichiers donnés ; la langue, quand c'est un classement
        /// connu du serveur, devient le classement de la base.
        /// </summary>
        public void CreateBase(string baseName, string dataFile, string transactionLogFile, int baseSize, string baseLang)
        {
            ExecuteNonQuery(
                "master",
                "DECLARE @sql nvarchar(max) = N'CREATE DATABASE ' + QUOTENAME(@baseName)"
                + " + N' ON PRIMARY (NAME = ' + QUOTENAME(@baseName) + N', FILENAME = ' + QUOTENAME(@dataFile, '''') + N', SIZE = ' + CAST(@baseSize AS nvarchar(12)) + N'MB)'"
                + " + N' LOG ON (NAME = ' + QUOTENAME(@baseName + N'_log') + N', FILENAME = ' + QUOTENAME(@logFile, '''') + N')';"
                + " IF EXISTS (SELECT 1 FROM sys.fn_helpcollations() WHERE name = @baseLang) SET @sql = @sql + N' COLLATE ' + @baseLang;"
                + " EXEC (@sql);",
                new SqlParameter("@baseName", baseName),
                new SqlParameter("@dataFile", dataFile),
                new SqlParameter("@logFile", transactionLogFile),
                new SqlParameter("@baseSize", baseSize),
                new SqlParameter("@baseLang", (object)baseLang ?? string.Empty));
        }

        /// <summary>Supprime une base.</summary>
        public void DeleteBase(string baseName)
        {
            ExecuteNonQuery(
                "master",
                "IF DB_ID(@baseName) IS NOT NULL BEGIN DECLARE @sql nvarchar(max) = N'ALTER DATABASE ' + QUOTENAME(@baseName) + N' SET SINGLE_USER WITH ROLLBACK IMMEDIATE; DROP DATABASE ' + QUOTENAME(@baseName); EXEC (@sql); END",
                new SqlParameter("@baseName", baseName));
        }

        /// <summary>Réorganise les index fragmentés à plus de 10 % et reconstruit ceux à plus de 30 %.</summary>
        public void ManageIndex(string baseName)
        {
            ManageIndex(baseName, 10, 30);
        }

        /// <summary>
        /// Réorganise les index dont la fragmentation dépasse le premier seuil et reconstruit ceux qui dépassent le second.
        /// </summary>
        public void ManageIndex(string baseName, int fragmentationLevel1, int fragmentationLevel2)
        {
            ExecuteNonQuery(
                baseName,
                "DECLARE @sql nvarchar(max) = N'';"
                + " SELECT @sql = @sql + N'ALTER INDEX ' + QUOTENAME(i.name) + N' ON ' + QUOTENAME(SCHEMA_NAME(o.schema_id)) + N'.' + QUOTENAME(o.name)"
                + " + CASE WHEN s.avg_fragmentation_in_percent > @level2 THEN N' REBUILD; ' ELSE N' REORGANIZE; ' END"
                + " FROM sys.dm_db_index_physical_stats(DB_ID(), NULL, NULL, NULL, 'LIMITED') s"
                + " INNER JOIN sys.indexes i ON i.object_id = s.object_id AND i.index_id = s.index_id"
                + " INNER JOIN sys.objects o ON o.object_id = s.object_id"
                + " WHERE i.name IS NOT NULL AND o.is_ms_shipped = 0 AND s.avg_fragmentation_in_percent > @level1;"
                + " EXEC (@sql);",
                new SqlParameter("@level1", fragmentationLevel1),
                new SqlParameter("@level2", fragmentationLevel2));
        }

        /// <summary>Reconstruit tous les index des tables de la base.</summary>
        public void RebuildIndex(string baseName)
        {
            ExecuteNonQuery(
                baseName,
                "DECLARE @sql nvarchar(max) = N'';"
                + " SELECT @sql = @sql + N'ALTER INDEX ALL ON ' + QUOTENAME(SCHEMA_NAME(schema_id)) + N'.' + QUOTENAME(name) + N' REBUILD; '"
                + " FROM sys.tables WHERE is_ms_shipped = 0;"
                + " EXEC (@sql);");
        }

        /// <summary>Ecrit sur disque les pages modifiées de la base (aucune base : rien à faire).</summary>
        public void CreateCheckpoint(string baseName)
        {
            if (!string.IsNullOrEmpty(baseName))
            {
                ExecuteNonQuery(baseName, "CHECKPOINT");
            }
        }

        /// <summary>Lance en tâche de fond la maintenance des index de la base.</summary>
        public void IndexRebuildWithTimer(string baseName)
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    ManageIndex(baseName);
                }
                catch (SqlException ex)
                {
                    Trace.Write(ex, "IndexRebuildWithTimer", TraceLevel.Warning);
                }
            });
        }

        private object ExecuteScalar(string baseName, string commandText, params SqlParameter[] parameters)
        {
            using (var connection = new ConnectBase(_dataSource, baseName, ConnectionType.Admin))
            {
                Open(connection);
                using (var command = connection.CreateSqlCommand(commandText))
                {
                    command.Parameters.AddRange(parameters);
                    return command.ExecuteScalar();
                }
            }
        }

        private void ExecuteNonQuery(string baseName, string commandText, params SqlParameter[] parameters)
        {
            using (var connection = new ConnectBase(_dataSource, baseName, ConnectionType.Admin))
            {
                Open(connection);
                using (var command = connection.CreateSqlCommand(commandText))
                {
                    command.CommandTimeout = 0;
                    command.Parameters.AddRange(parameters);
                    command.ExecuteNonQuery();
                }
            }
        }

        private static void Open(ConnectBase connection)
        {
            try
            {
                connection.Open();
            }
            catch (InvalidOperationException ex)
            {
                throw new SqlHelperException("Connection to the SQL server failed: " + ex.Message, ex);
            }
        }
    }
}
