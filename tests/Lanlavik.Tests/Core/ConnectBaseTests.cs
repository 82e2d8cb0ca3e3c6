/*
 * Checks that ConnectBase builds its connection strings from the service section of
 * SetupParameters.Default. The default and admin strings give their own catalogs, and Unpooled
 * turns pooling off. Explicit server, database and user arguments override the settings. The clear
 * flag empties the data source, and an open ConnectionStringRuleContext replaces the catalog. The
 * three settings are saved first and put back in finally, so later tests see the values they had.
 */
using System.Data.SqlClient;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Xunit;

namespace Lanlavik.Tests.Core
{
    /// <summary>
    /// Changes the shared setup parameters, so it runs alone.
    /// </summary>
    [CollectionDefinition(nameof(ConnectBaseTests), DisableParallelization = true)]
    [Collection(nameof(ConnectBaseTests))]
    public class ConnectBaseTests
    {
        [Fact]
        public void ConnectionStringsComeFromTheServiceSettings()
        {
            ServiceSection service = SetupParameters.Default.Service;
            string previousDefault = service.Default_DBConnectionString;
            string previousAdmin = service.AdminIP_DBConnectionString;
            // This is a nullable flag. Saving it as-is, null included, lets finally restore
            // exactly what was there.
            bool? previousClear = service.ClearDataSourceInDefaultConnectionString;
            try
            {
                service.Default_DBConnectionString = "Data Source=srv\\PO;Initial Catalog=PO;Integrated Security=True";
                service.AdminIP_DBConnectionString = "Data Source=srv\\PO;Initial Catalog=master;Integrated Security=True";
                service.ClearDataSourceInDefaultConnectionString = false;

                Assert.Equal("PO", new ConnectBase().CurrentDatabase);
                Assert.Equal("master", new ConnectBase(ConnectionType.Admin).CurrentDatabase);
                // Unpooled still uses the default settings string but comes back with Pooling set
                // to false.
                Assert.False(new SqlConnectionStringBuilder(new ConnectBase(ConnectionType.Unpooled).ConnectionString).Pooling);

                var other = new ConnectBase("srv2", "other", "sa", "pw", ConnectionType.Default);
                Assert.Equal("other", other.CurrentDatabase);
                Assert.Equal("srv2", other.DataSource);
                Assert.Equal("sa", new SqlConnectionStringBuilder(other.ConnectionString).UserID);

                service.ClearDataSourceInDefaultConnectionString = true;
                // Once the flag is true the data source reads as empty, although the default
                // string names srv\PO.
                Assert.Equal(string.Empty, new ConnectBase().DataSource);
                // The rule only acts inside this using block, and its Temp catalog wins over PO
                // from the settings.
                using (new ConnectionStringRuleContext(new SettableConnectionStringRule("Initial Catalog=Temp")))
                {
                    Assert.Equal("Temp", new ConnectBase().CurrentDatabase);
                }
            }
            finally
            {
                service.Default_DBConnectionString = previousDefault;
                service.AdminIP_DBConnectionString = previousAdmin;
                service.ClearDataSourceInDefaultConnectionString = previousClear;
            }
        }
    }
}
