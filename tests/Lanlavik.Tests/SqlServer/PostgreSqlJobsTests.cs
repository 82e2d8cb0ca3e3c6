using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Task;
using Lanlavik.Progiciel.Data.DatabaseUtils;
using Lanlavik.Progiciel.Task;
using Lanlavik.ServiceModel;
using Lanlavik.Tests.PorcClient;
using Xunit;

namespace Lanlavik.Tests.SqlServer
{
    /// <summary>
    /// The IW/IP data jobs run on this machine's PostgreSQL through the SQL Server stand-in.
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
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
    
        [Fact]
        public void AScheduledTaskIsStoredAndReadBack()
        {
            using (var database = new PostgreSqlDatabase())
            using (new PorcServices(typeof(TaskManagerService)))
            using (new ConnectionStringRuleContext(new SettableConnectionStringRule(database.ConnectionString)))
            {
                DataBaseManager.UpgradeOrCreateFrameworkSchemas(PostgreSqlDatabase.DataSource, database.Name);
                var task = new ScheduledTaskSetting
                {
                    Id = Guid.NewGuid(), DomainId = 7, TaskId = Guid.NewGuid(), Token = "UserId=" + Guid.NewGuid() + ";ClientId=C1",
                    LaunchingCommand = "Backup", BeginDate = DateTime.Today.AddDays(1).AddHours(6),
                };
                ITaskManagerService service = ServiceProviderHelper<ITaskManagerService>.Instance;

                Assert.True(service.AddScheduledTaskSetting(task, TaskPriority.Normal).IsSuccess);
                ScheduledTaskSetting stored = service.LoadScheduledTaskSettings(7, Guid.Empty, null).Value.Single();

                Assert.Equal(task.Id, stored.Id);
                Assert.Equal(task.Token, stored.Token);
                Assert.Equal(task.BeginDate, stored.NextExecutionDate);
            }
        }
    }
}
