using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.Task;
using Lanlavik.Data.Process;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Backup;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Progiciel.Data.DatabaseUtils;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Authentication;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Domain;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Startup;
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
        private sealed class Directory : MemoryUserDirectory
        {
            public Directory()
            {
                var farm = new DomainDescription(7) { Name = "Ferme" };
                RegisterDomain(farm);
                RegisterUser(new User { Id = Guid.NewGuid(), Login = "jdupont", Password = "s3cret", Domain = farm });
            }
        }

        /// <summary>The server application: every domain initialized, the maintenance planning (IW) read after login.</summary>
        private sealed class Farm : ServiceApplication
        {
            public override bool IsApplicationDomainInitialized(int domainId, ref BusinessResult br) { return true; }
            public override bool CheckActiveMaintenanceAfterAuthentication() { return true; }
            public override DataBaseCreationMode ApplicationDataBaseCreationMode { get { return default(DataBaseCreationMode); } }
            public override BusinessResult GetDataBaseInitializationByCode(DataBaseCreationContext dbCreationContext, string dataSource, string logicalDataBaseName) { return new BusinessResult(); }
            public override IEnumerable<string> GetDataBaseInitializationSqlRequests(DataBaseCreationContext dbCreationContext) { return new string[0]; }
            public override DataBaseFiles GetApplicationDataBaseReferenceFiles(DataBaseCreationContext dbCreationContext) { return null; }
        }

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
    
        [Fact]
        public void ADomainDatabaseBackupIsRestoredAndListedInTheHistory()
        {
            using (var database = new PostgreSqlDatabase())
            using (var restored = new PostgreSqlDatabase())
            using (new PorcServices(typeof(BackupService)))
            using (new ConnectionStringRuleContext(new SettableConnectionStringRule(database.ConnectionString)))
            {
                DataBaseManager.UpgradeOrCreateFrameworkSchemas(PostgreSqlDatabase.DataSource, database.Name);
                database.Scalar("INSERT INTO IP.Domain (Id, IsActivated, Name) VALUES (7, 1, N'Ferme')");
                var helper = new SqlHelper(PostgreSqlDatabase.DataSource);
                var farm = new DomainFilter(RadicalApplication.PO, new Version(5, 2), "C1", 7);
                var description = new BackupDescription(farm, BackupTriggerType.User, BackupContentType.Domain) { Id = Guid.NewGuid(), GeneratedDate = DateTime.Now };
                IBackupService service = ServiceProviderHelper<IBackupService>.Instance;

                string file = helper.BackupDatabase(database.Name, Path.GetTempPath(), false).Single();
                Assert.True(service.UpdateHistory(new BackupFileInfo(description, null, file), new BackupStatusInfo(false, WorkStateProcessus.End, new BusinessResult())).IsSuccess);
                helper.RestoreBase(file, restored.Name, restored.Name, null, null, null, 60, null);

                Assert.Equal(file, service.GetHistory(farm).Value.Single().FileName);
                Assert.Equal("Ferme", restored.Scalar("SELECT Name FROM IP.Domain WHERE Id = 7"));
                File.Delete(file);
            }
        }
    
        [Fact]
        public void AUserLogsInAfterTheMaintenanceCheckAndAWrongPasswordIsRefused()
        {
            using (var database = new PostgreSqlDatabase())
            using (new ConnectionStringRuleContext(new SettableConnectionStringRule(database.ConnectionString)))
            {
                DataBaseManager.UpgradeOrCreateFrameworkSchemas(PostgreSqlDatabase.DataSource, database.Name);
                ServiceSection service = SetupParameters.Default.Service;
                string hostingType = service.HostingType, paramsFolder = service.ServicesParamsDirectoryPath;
                service.HostingType = "Shared";
                service.ServicesParamsDirectoryPath = Path.GetTempPath();
                UserDirectoryManager.LoadUserDirectoryService(new Directory());
                InProcessAuthenticationProvider.ServiceApplicationInstance = new Farm();
                ServiceContextBase.SetCurrentContext("net.pipe", new ServiceContextBase("net.pipe"));
                try
                {
                    bool initialized;
                    BusinessResult br, refusal;
                    User user = new AuthenticationService().Authenticate(new AuthenticationInfo { DomainId = 7, DomainName = "Ferme", UserLogin = "jdupont", UserPass = "s3cret" }, out initialized, out br);
                    User refused = new AuthenticationService().Authenticate(new AuthenticationInfo { DomainId = 7, DomainName = "Ferme", UserLogin = "jdupont", UserPass = "S3CRET" }, out initialized, out refusal);

                    Assert.True(br.IsSuccess);
                    Assert.Equal("jdupont", user.Login);
                    Assert.Null(refused);
                    Assert.Equal(FrameworkBusinessErrorKinds.DomainRef.WrongPassword, refusal.Violations.Single().ErrorKind);
                }
                finally
                {
                    ServiceContextBase.NonWcfContext = null;
                    InProcessAuthenticationProvider.ServiceApplicationInstance = null;
                    UserDirectoryManager.DirectoryService = null;
                    service.HostingType = hostingType;
                    service.ServicesParamsDirectoryPath = paramsFolder;
                }
            }
        }
    
        [Fact]
        public void ADomainIsNotInitializedWithoutALicenceAndNoDatabaseIsCreated()
        {
            ServiceSection service = SetupParameters.Default.Service;
            string hostingType = service.HostingType, paramsFolder = service.ServicesParamsDirectoryPath;
            service.HostingType = "Shared";
            service.ServicesParamsDirectoryPath = Path.GetTempPath();
            FieldInfo application = typeof(ServiceApplicationBase).GetField("_instanceServiceApplicationBase", BindingFlags.NonPublic | BindingFlags.Static);
            application.SetValue(null, new Farm());
            try
            {
                using (new PorcServices(typeof(ApplicationInitializationService)))
                {
                    var parameters = new DomainInitializationParameters
                    {
                        CurrentApplicationInfo = new ApplicationDescription("PO", null) { ApplicationName = "PorcW" },
                        DomainInfo = new DomainDescription(4242) { Name = "Ferme" },
                        SqlServerInstance = PostgreSqlDatabase.DataSource,
                        LicenceStream = new MemoryStream(),
                    };

                    DomainInitializationResponse response = ServiceProviderHelper<IApplicationInitializationService>.Instance.CreateDomain(parameters);

                    Assert.Null(response.CreatedDomain);
                    Assert.Equal(FrameworkBusinessErrorKinds.ProtectionRef.EmptyLicenceStream, response.Br.Violations.Single().ErrorKind);
                    Assert.False(new SqlHelper(PostgreSqlDatabase.DataSource).ExistBase(DomainSqlHelper.GenerateDatabaseName(true, "PO", 4242, null)));
                }
            }
            finally
            {
                application.SetValue(null, null);
                service.HostingType = hostingType;
                service.ServicesParamsDirectoryPath = paramsFolder;
            }
        }
    }
}
