using System;
using System.Data.SqlClient;
using System.Globalization;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Compte SQL posé par l'installation et lectures de l'outil de maintenance.
    /// </summary>
    public partial class SqlHelper
    {
        /// <summary>Login d'installation : celui de la chaîne de connexion Admin des paramètres.</summary>
        public static string LoginInstall
        {
            get { return new SqlConnectionStringBuilder(ConnectBase.ConnectionStringRule.GetConnectionString(ConnectionType.Admin) ?? string.Empty).UserID; }
        }

        /// <summary>Mot de passe du login d'installation (chaîne de connexion Admin des paramètres).</summary>
        public static string PassWordInstall
        {
            get { return new SqlConnectionStringBuilder(ConnectBase.ConnectionStringRule.GetConnectionString(ConnectionType.Admin) ?? string.Empty).Password; }
        }

        /// <summary>Identifiant de l'édition de l'instance (SERVERPROPERTY('EditionID')).</summary>
        public long DataBaseEditionId
        {
            get { return Convert.ToInt64(ExecuteScalar("master", "SELECT SERVERPROPERTY('EditionID')"), CultureInfo.InvariantCulture); }
        }

        /// <summary>Vrai quand une connexion d'administration à l'instance serveur\instance s'ouvre.</summary>
        public static bool TestInstance(string serverName, string instanceName)
        {
            string connectionString = null;
            string message = null;
            return new SqlHelper(serverName, instanceName).TestSqlServerAdminLogin(ref connectionString, ref message) == ConnexionSqlServerTestResult.Success;
        }

        /// <summary>Version interne SQL Server de la base d'un fichier de sauvegarde (.bak), lue par l'instance par défaut.</summary>
        public static BusinessResult<int> GetBackupDatabaseSqlVersion(string fileName)
        {
            var result = new BusinessResult<int>();
            try
            {
                object version = null;
                new SqlHelper().Read("master", "RESTORE HEADERONLY FROM DISK = @file", reader => version = reader["DatabaseVersion"], new SqlParameter("@file", fileName));
                result.Value = version == null ? -1 : Convert.ToInt32(version, CultureInfo.InvariantCulture);
            }
            catch (SqlException ex)
            {
                SqlExceptionHandler.Analyze(ex, result);
            }
            return result;
        }
    }

    /// <summary>
    /// Versions internes des bases SQL Server (version de la base dans l'en-tête d'un fichier ou d'une sauvegarde).
    /// </summary>
    public enum SqlDataBaseInternalVersion
    {
        SqlServer2000 = 539,
        SqlServer2005 = 611,
        SqlServer2005Vardecimal = 612,
        SqlServer2008 = 655,
        SqlServer2008R2 = 661,
        SqlServer2012 = 706,
        SqlServer2014 = 782,
        SqlServer2016 = 852,
        SqlServer2017 = 869,
        SqlServer2019 = 904,
        SqlServer2022 = 957,
    }
}
