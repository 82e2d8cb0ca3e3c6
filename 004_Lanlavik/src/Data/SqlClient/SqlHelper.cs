using System.Data.SqlClient;
using System.Linq;
using Lanlavik.Configuration;
using Lanlavik.Configuration.ExtensionMethods;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// The SQL Server instances the application knows and the administration connections to them.
    /// </summary>
    public static class SqlHelper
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
        public static SqlConnection GetSqlConnectionWithAdminIP(string dataSource, string baseName)
        {
            var connection = (SqlConnection)DataAccessProvider.Factory.CreateConnection();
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
    }
}
