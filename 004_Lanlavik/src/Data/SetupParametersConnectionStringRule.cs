using System.Data.SqlClient;
using Lanlavik.Configuration;

namespace Lanlavik.Data
{
    /// <summary>
    /// The application's connection string rule: the strings of the setup parameters' Service section
    /// (AdminIP_DBConnectionString for the administration connection, Default_DBConnectionString otherwise).
    /// </summary>
    public class SetupParametersConnectionStringRule : ConnectionStringRuleBase
    {
        /// <summary>
        /// Gets the connection string set for the connection type; the server is left out of the default
        /// one when ClearDataSourceInDefaultConnectionString is set.
        /// </summary>
        public override string GetConnectionString(ConnectionType connectionType)
        {
            ServiceSection service = SetupParameters.Default.Service;
            if (connectionType == ConnectionType.Admin)
            {
                return service.AdminIP_DBConnectionString;
            }
            string connectionString = service.Default_DBConnectionString;
            if (!string.IsNullOrEmpty(connectionString) && service.ClearDataSourceInDefaultConnectionString == true)
            {
                connectionString = new SqlConnectionStringBuilder(connectionString) { DataSource = string.Empty }.ConnectionString;
            }
            return connectionString;
        }
    }
}
