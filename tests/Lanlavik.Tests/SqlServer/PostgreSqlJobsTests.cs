using Lanlavik.Progiciel.Data.DatabaseUtils;
using Xunit;

namespace Lanlavik.Tests.SqlServer
{
    /// <summary>
    /// The IW/IP data jobs run on this machine's PostgreSQL through the SQL Server stand-in.
    /// </summary>
    public class PostgreSqlJobsTests
    {
        [Fact]
        public void TheFrameworkSchemasAreCreatedOnAnEmptyDatabase()
        {
            using (var database = new PostgreSqlDatabase())
            {
                var result = DataBaseManager.UpgradeOrCreateFrameworkSchemas(PostgreSqlDatabase.DataSource, database.Name);

                Assert.True(result.IsSuccess);
                Assert.Equal(0, database.Scalar("SELECT COUNT(*) FROM IP.Domain"));
                Assert.Equal(0, database.Scalar("SELECT COUNT(*) FROM IW.MaintenancePlanning"));
            }
        }
    }
}
