using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Comptes SQL de l'application, scripts incorporés et schémas IW / IP des bases.
    /// </summary>
    public partial class SqlHelper
    {
        /// <summary>Nom de la base commune de l'instance (liste des bases de l'application).</summary>
        private const string CommonBaseName = "IW-Master";

        /// <summary>Assemblage de ressources qui nomme les scripts de schémas.</summary>
        private const string SchemasResourceAssemblyName = "IP.Res.Unlocalized.Service";

        /// <summary>
        /// Mot de passe d'un compte outil, dérivé de la base, du login et du secret (HMAC-SHA256 du secret sur
        /// "base\login", en base 64) : les mêmes trois valeurs donnent toujours le même mot de passe.
        /// </summary>
        public static string GetPassword(string database, string login, string secret)
        {
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secret ?? string.Empty)))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes((database ?? string.Empty) + "\\" + (login ?? string.Empty))));
            }
        }

        /// <summary>
        /// Donne un nouveau mot de passe aléatoire au login d'administration de l'application (celui de la chaîne
        /// de connexion Admin) et le rend.
        /// </summary>
        public string ResetSqlServerAdminPassword()
        {
            var builder = new SqlConnectionStringBuilder(ConnectBase.ConnectionStringRule.GetConnectionString(ConnectionType.Admin) ?? string.Empty);
            return ResetLoginPassword(builder.UserID);
        }

        /// <summary>
        /// Donne un nouveau mot de passe aléatoire au login sa de l'instance et le rend.
        /// </summary>
        public string ResetSqlServerSAPassword()
        {
            return ResetLoginPassword("sa");
        }

        private string ResetLoginPassword(string login)
        {
            byte[] bytes = new byte[18];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            string password = Convert.ToBase64String(bytes);
            try
            {
                ExecuteNonQuery(
                    "master",
                    "DECLARE @sql nvarchar(max) = N'ALTER LOGIN ' + QUOTENAME(@login) + N' WITH PASSWORD = ' + QUOTENAME(@password, ''''); EXEC (@sql);",
                    new SqlParameter("@login", login),
                    new SqlParameter("@password", password));
            }
            catch (SqlException ex)
            {
                throw new SqlHelperException(ex.Message, ex);
            }
            return password;
        }

        /// <summary>
        /// Espace libre (en octets) du lecteur du chemin donné, vu par l'instance (0 : lecteur inconnu).
        /// </summary>
        public long GetFreeSpaceOnSqlServer(string path)
        {
            object megaBytes = ExecuteScalar(
                "master",
                "DECLARE @drives TABLE (drive nchar(1), MBFree int); INSERT INTO @drives EXEC master.dbo.xp_fixeddrives; SELECT MBFree FROM @drives WHERE drive = @drive",
                new SqlParameter("@drive", string.IsNullOrEmpty(path) ? string.Empty : path.Substring(0, 1)));
            return megaBytes == null || megaBytes is DBNull ? 0 : Convert.ToInt64(megaBytes, CultureInfo.InvariantCulture) * 1024 * 1024;
        }

        /// <summary>
        /// Renomme une base et ses fichiers logiques (données : <paramref name="newLogicalFileName"/>, journal :
        /// <paramref name="newLogicalFileName"/>_log) ; les autres sessions sont d'abord coupées si demandé.
        /// </summary>
        public void RenameBase(string baseName, string newBaseName, string newLogicalFileName, bool closeConnections)
        {
            ExecuteNonQuery(
                "master",
                "DECLARE @sql nvarchar(max);"
                + " IF @close = 1 BEGIN SET @sql = N'ALTER DATABASE ' + QUOTENAME(@baseName) + N' SET SINGLE_USER WITH ROLLBACK IMMEDIATE'; EXEC (@sql); END;"
                + " SET @sql = N'ALTER DATABASE ' + QUOTENAME(@baseName) + N' MODIFY NAME = ' + QUOTENAME(@newBaseName); EXEC (@sql);"
                + " SET @sql = N'';"
                + " SELECT @sql = @sql + N'ALTER DATABASE ' + QUOTENAME(@newBaseName) + N' MODIFY FILE (NAME = ' + QUOTENAME(name) + N', NEWNAME = '"
                + " + QUOTENAME(@fileName + CASE WHEN type = 1 THEN N'_log' ELSE N'' END) + N'); '"
                + " FROM sys.master_files WHERE database_id = DB_ID(@newBaseName) AND file_id IN (1, 2);"
                + " EXEC (@sql);"
                + " IF @close = 1 BEGIN SET @sql = N'ALTER DATABASE ' + QUOTENAME(@newBaseName) + N' SET MULTI_USER'; EXEC (@sql); END;",
                new SqlParameter("@baseName", baseName),
                new SqlParameter("@newBaseName", newBaseName),
                new SqlParameter("@fileName", newLogicalFileName),
                new SqlParameter("@close", closeConnections));
        }

        /// <summary>
        /// Exécute sur la base le script SQL d'une ressource incorporée (nom complet, cherché dans les assemblages
        /// chargés), chaque paramètre du dictionnaire (nom "@...", valeur texte) passé en paramètre SQL.
        /// </summary>
        public void ExecuteScriptResource(string baseName, string assemblyName, string resourceName, IDictionary<string, string> parameters, Action<int> progress)
        {
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && a.GetManifestResourceNames().Contains(resourceName));
            if (assembly == null)
            {
                throw new SqlHelperException(assemblyName + ": SQL script resource not found: " + resourceName, new FileNotFoundException("SQL script resource not found.", resourceName));
            }
            SqlParameter[] sqlParameters = (parameters ?? new Dictionary<string, string>()).Select(p => new SqlParameter(p.Key, (object)p.Value ?? DBNull.Value)).ToArray();
            using (var reader = new StreamReader(assembly.GetManifestResourceStream(resourceName)))
            {
                ExecuteScriptStream(reader, string.IsNullOrEmpty(baseName) ? "master" : baseName, sqlParameters);
            }
        }

        /// <summary>
        /// Crée ou met à jour, dans la base, les tables des schémas nommés (scripts incorporés
        /// "{assemblage de ressources}.Schemas.{schéma}.sql") ; rend la version de ces schémas (celle de la bibliothèque).
        /// Une erreur SQL devient des violations du résultat.
        /// </summary>
        public static BusinessResult<Version> UpgradeOrCreateSchemas(string dataSource, string database, IEnumerable<string> schemas, string resourceAssemblyName)
        {
            var result = new BusinessResult<Version>();
            var helper = new SqlHelper(dataSource);
            Assembly assembly = typeof(SqlHelper).Assembly;
            try
            {
                foreach (string schema in schemas)
                {
                    string resourceName = resourceAssemblyName + ".Schemas." + schema + ".sql";
                    Stream script = assembly.GetManifestResourceStream(resourceName);
                    if (script == null)
                    {
                        throw new SqlHelperException("Schema script not found: " + resourceName, new FileNotFoundException("Schema script not found.", resourceName));
                    }
                    using (var reader = new StreamReader(script))
                    {
                        helper.ExecuteScriptStream(reader, database);
                    }
                }
                result.Value = assembly.GetName().Version;
            }
            catch (SqlException ex)
            {
                SqlExceptionHandler.Analyze(ex, result);
            }
            return result;
        }

        /// <summary>
        /// Crée au besoin la base commune de l'instance (IW-Master) et y crée ou met à jour le schéma IW.
        /// </summary>
        public BusinessResult UpgradeCommonBase()
        {
            ExecuteNonQuery(
                "master",
                "IF DB_ID(@baseName) IS NULL BEGIN DECLARE @sql nvarchar(max) = N'CREATE DATABASE ' + QUOTENAME(@baseName); EXEC (@sql); END",
                new SqlParameter("@baseName", CommonBaseName));
            return UpgradeOrCreateSchemas(_dataSource, CommonBaseName, new Collection<string> { "IW" }, SchemasResourceAssemblyName);
        }
    }
}

namespace Lanlavik.Data.SqlClient
{
    using System.Data.SqlClient;
    using Lanlavik.Configuration;

    public partial class SqlHelper : ISqlHelperCheckDataBaseSize
    {
        /// <summary>Taille maximale des données d'une base sur une édition Express (10 Go).</summary>
        private const long ExpressDataSizeLimit = 10L * 1024 * 1024 * 1024;

        /// <summary>
        /// True quand les fichiers de données de la base restent sous la part (DatabaseSizeLimitPercentage du réglage
        /// Service, 100 % sans valeur) de la limite de l'édition Express ; les autres éditions n'ont pas de limite.
        /// </summary>
        public bool CheckDatabaseSize(string dataSource, string databaseName)
        {
            var helper = new SqlHelper(dataSource);
            if (System.Convert.ToInt32(helper.ExecuteScalar("master", "SELECT CAST(SERVERPROPERTY('EngineEdition') AS int)"), System.Globalization.CultureInfo.InvariantCulture) != 4)
            {
                return true;
            }
            long size = System.Convert.ToInt64(
                helper.ExecuteScalar("master", "SELECT ISNULL(SUM(CAST(size AS bigint)), 0) * 8192 FROM sys.master_files WHERE database_id = DB_ID(@baseName) AND type = 0", new SqlParameter("@baseName", databaseName)),
                System.Globalization.CultureInfo.InvariantCulture);
            double percentage = SetupParameters.Default.Service.DatabaseSizeLimitPercentage ?? 100;
            return size < ExpressDataSizeLimit * percentage / 100;
        }
    }
}
