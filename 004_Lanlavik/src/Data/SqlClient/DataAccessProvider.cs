using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// The one place the ADO.NET provider of the data access is obtained from: the provider registered in the
    /// configuration (DbProviderFactories) under the invariant name of the appSetting "DataAccessProvider", SQL
    /// Server's when none is named.
    /// </summary>
    public static class DataAccessProvider
    {
        private static DbProviderFactory _factory = FromConfiguration();

        private static DbProviderFactory FromConfiguration()
        {
            string invariantName = ConfigurationManager.AppSettings["DataAccessProvider"];
            return string.IsNullOrEmpty(invariantName) ? SqlClientFactory.Instance : DbProviderFactories.GetFactory(invariantName);
        }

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
