using System.Data.Common;
using System.Data.SqlClient;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// The one place the ADO.NET provider of the data access is obtained from (SQL Server by default).
    /// </summary>
    public static class DataAccessProvider
    {
        private static DbProviderFactory _factory = SqlClientFactory.Instance;

        /// <summary>
        /// Gets or sets the provider factory creating the connections.
        /// </summary>
        public static DbProviderFactory Factory
        {
            get { return _factory; }
            set { _factory = value ?? SqlClientFactory.Instance; }
        }
    }
}
