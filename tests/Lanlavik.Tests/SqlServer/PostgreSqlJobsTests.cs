/*
 * Runs the IW/IP framework data jobs against throwaway databases on the local server. Most tests
 * create a PostgreSqlDatabase, build the framework schemas with DataBaseManager, and then exercise
 * one area: scheduled tasks, backup generate, history and restore, backup settings, domain lookup
 * across databases, or domain creation without a licence. The login test uses a PODatabase and the
 * Porc user directory. Several tests replace process-wide state: the service provider's client
 * context, ConfigDeployment, SetupParameters, and a private static singleton through reflection.
 * They restore it in finally blocks so the other tests of the collection do not see it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanlavik.Configuration;
using Lanlavik.Data.Backup;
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
using Lanlavik.Porc.Common.UserDirectories;
using Lanlavik.Security;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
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
        /// <summary>The server application: every domain initialized, the maintenance planning (IW) read after login.</summary>
        private sealed class Farm : ServiceApplication
        {
            /// <summary>
            /// Reports every domain as initialized, whatever its id, so domain checks never stop
            /// the login test.
            /// </summary>
            public override bool IsApplicationDomainInitialized(int domainId, ref BusinessResult br) { return true; }
            /// <summary>
            /// Returning true makes the login look at maintenance plans, which is how the third
            /// login in the user test is refused.
            /// </summary>
            public override bool CheckActiveMaintenanceAfterAuthentication() { return true; }
            /// <summary>
            /// The remaining members answer with defaults: the default creation mode, an empty
            /// successful result, no SQL requests and no reference files.
            /// </summary>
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
                // Runs on a database that has just been created empty.
                var result = DataBaseManager.UpgradeOrCreateFrameworkSchemas(PostgreSqlDatabase.DataSource, database.Name);

                Assert.True(result.IsSuccess);
                // A count of 0 shows that the tables exist and are empty; a missing table would
                // make Scalar throw instead.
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
                // Builds the framework schemas before the service writes the task.
                DataBaseManager.UpgradeOrCreateFrameworkSchemas(PostgreSqlDatabase.DataSource, database.Name);
                var task = new ScheduledTaskSetting
                {
                    Id = Guid.NewGuid(), DomainId = 7, TaskId = Guid.NewGuid(), Token = "UserId=" + Guid.NewGuid() + ";ClientId=C1",
                    LaunchingCommand = "Backup", BeginDate = DateTime.Today.AddDays(1).AddHours(6),
                };
                ITaskManagerService service = ServiceProviderHelper<ITaskManagerService>.Instance;

                Assert.True(service.AddScheduledTaskSetting(task, TaskPriority.Normal).IsSuccess);
                // Loads the tasks of domain 7 with Guid.Empty and null as the other filters;
                // Single requires exactly the one task added.
                ScheduledTaskSetting stored = service.LoadScheduledTaskSettings(7, Guid.Empty, null).Value.Single();

                Assert.Equal(task.Id, stored.Id);
                Assert.Equal(task.Token, stored.Token);
                // For a task that has not run yet, the stored next execution date is expected to
                // equal its BeginDate.
                Assert.Equal(task.BeginDate, stored.NextExecutionDate);
            }
        }
    
        [Fact]
        public void ADomainDatabaseIsBackedUpByTheBackupServiceListedInTheHistoryAndRestored()
        {
            // A new temporary folder acts as the server backup location, so backups of different
            // runs do not mix.
            string folder = Path.Combine(Path.GetTempPath(), "backups-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (var database = new PostgreSqlDatabase())
            using (new PorcServices(typeof(BackupService), typeof(BackupOneWayService)))
            using (new ConnectionStringRuleContext(new SettableConnectionStringRule(database.ConnectionString)))
            {
                DataBaseManager.UpgradeOrCreateFrameworkSchemas(PostgreSqlDatabase.DataSource, database.Name);
                // The row of domain 7 whose name the restore must bring back.
                database.Scalar("INSERT INTO IP.Domain (Id, IsActivated, Name) VALUES (7, 1, N'Ferme')");
                // Registers each backup provider type under the Id of each BackupRegisterAttribute
                // it carries, in the static RegisterClassList, overwriting any entry with the same
                // Id.
                foreach (Type type in new[] { typeof(BackupProviderRoot), typeof(BackupProviderDomain), typeof(BackupProviderDataset) })
                {
                    foreach (BackupRegisterAttribute provider in type.GetCustomAttributes(typeof(BackupRegisterAttribute), false))
                    {
                        BackupRegisterAttribute.RegisterClassList[provider.Id] = type.AssemblyQualifiedName;
                    }
                }
                // Filters for application PO at version 5.2, client "C1" and domain 7; the
                // settings, generation and history calls all use it.
                var farm = new DomainFilter(RadicalApplication.PO, new Version(5, 2), "C1", 7);
                var server = new BackupLocation(Guid.NewGuid(), BackupLocationKind.Server, new BackupLocationDescriptionPath("farm", Environment.MachineName, folder));
                var args = new GenerateArgs { ContainerRootDescription = new BackupDescription(farm, BackupTriggerType.User, BackupContentType.Domain), LocationToStoreBackup = server };
                // Fills in the default description of the arguments, then adjusts it for a domain
                // backup of this filter.
                ArgsHelper.CreateDefaultDescription(args);
                ArgsHelper.UpdateDescriptionForDomainBackup(args, farm);
                var backups = new BackupDataProvider();
                BusinessResult configured, generated, listed, restoring;
                // The domain's database as the domain creation marks it, and the contexts of a logged-in client.
                database.Scalar("EXEC sys.sp_addextendedproperty @name = N'DataSetLabel', @value = N'FERME'");
                var client = new ClientContext { ClientId = "C1", DomainId = 7, DataSetLabel = "FERME" };
                // The client context and the application information are saved here so the finally
                // block can put them back.
                ClientContextBase previousClient = ServiceProvider.Instance._clientContext;
                ApplicationDescription application = ConfigDeployment._applicationInformations;
                ServiceProvider.Instance._clientContext = client;
                ServiceContextBase.SetCurrentContext("net.pipe", client);
                // Points the domain's location at this database and gives it base version 5.2.
                ServiceContext.Current.DomainLocation = new DomainLocation { Id = 7, BaseExtendedProperties = new BaseExtendedProperties { DataBaseName = database.Name, ExtendedProperties = { { "VersionBase", "5.2" } } } };
                ConfigDeployment.ApplicationInformations = new ApplicationDescription { ApplicationName = "PorcW", Version = "5.2.1" };
                try
                {
                    // The calls run in order: store the server location, generate the backup, read
                    // the history, and restore after the change below.
                    backups.UpdateSettings(new BackupSettings(farm, BackupTriggerType.User, new Dictionary<BackupSettingsLocationType, BackupLocation> { { BackupSettingsLocationType.Server, server } }), out configured);
                    backups.Generate(args, new CommandLineBackupProcessMonitor(), out generated);
                    BackupFileInfo backup = backups.GetHistory(farm, out listed).Single();
                    // The rename happens after the backup, so only a real restore can bring back
                    // "Ferme".
                    database.Scalar("UPDATE IP.Domain SET Name = N'Renamed' WHERE Id = 7");
                    backups.Restore(new RestoreArgs { BackupFileInfo = backup, ContextConnection = new ContextConnection { UseConnectionStringRule = true } }, new CommandLineBackupProcessMonitor(), out restoring);

                    Assert.True(configured.IsSuccess, configured.GetAllViolationMessages());
                    Assert.True(generated.IsSuccess, generated.GetAllViolationMessages());
                    // The backup file sits directly in the folder of the server location.
                    Assert.Equal(folder, Path.GetDirectoryName(backup.FileName));
                    Assert.True(restoring.IsSuccess, restoring.GetAllViolationMessages());
                    Assert.Equal("Ferme", database.Scalar("SELECT Name FROM IP.Domain WHERE Id = 7"));
                }
                finally
                {
                    ServiceContextBase.NonWcfContext = null;
                    ServiceProvider.Instance._clientContext = previousClient;
                    ConfigDeployment.ApplicationInformations = application;
                }
            }
            Directory.Delete(folder, true);
        }
    
        [Fact]
        public void TheEndOfDomainRetentionOfTheBackupSettingsIsStoredAndReadBack()
        {
            using (var database = new PostgreSqlDatabase())
            using (new PorcServices(typeof(BackupService)))
            using (new ConnectionStringRuleContext(new SettableConnectionStringRule(database.ConnectionString)))
            {
                DataBaseManager.UpgradeOrCreateFrameworkSchemas(PostgreSqlDatabase.DataSource, database.Name);
                database.Scalar("INSERT INTO IP.Domain (Id, IsActivated, Name) VALUES (7, 1, N'Ferme')");
                var farm = new DomainFilter(RadicalApplication.PO, new Version(5, 2), "C1", 7);
                var local = new BackupLocation(Guid.NewGuid(), BackupLocationKind.Local, new BackupLocationDescriptionPath("farm", Environment.MachineName, Path.GetTempPath()));
                var backups = new BackupDataProvider();
                BusinessResult configured, read;

                // EndDomainTurnOver is set to 12 on a settings object with only a local location.
                backups.UpdateSettings(new BackupSettings(farm, BackupTriggerType.User, new Dictionary<BackupSettingsLocationType, BackupLocation> { { BackupSettingsLocationType.Local, local } }) { EndDomainTurnOver = 12 }, out configured);
                BackupSettings stored = backups.GetBackupSettings(farm, out read);

                Assert.True(configured.IsSuccess, configured.GetAllViolationMessages());
                // The value read back through GetBackupSettings must be the 12 that was stored.
                Assert.Equal(12, stored.EndDomainTurnOver);
            }
        }
    
        [Fact]
        public void AUserStoredInTheDatabaseLogsInAndIsRefusedOnAWrongPasswordOrDuringAMaintenance()
        {
            using (var database = new PODatabase())
            using (new ConnectionStringRuleContext(new SettableConnectionStringRule(database.ConnectionString)))
            {
                ServiceSection service = SetupParameters.Default.Service;
                // The hosting type and the services parameters folder are saved, then changed, and
                // restored in the finally block.
                string hostingType = service.HostingType, paramsFolder = service.ServicesParamsDirectoryPath;
                service.HostingType = "Shared";
                service.ServicesParamsDirectoryPath = Path.GetTempPath();
                // The Porc user directory's own DAL stores the domain and the user in the PO schema.
                var directory = new POUserDirectory();
                var farm = new DomainDescription(7) { Name = "Ferme" };
                BusinessResult stored;
                directory.CreateDomain(farm, out stored);
                // The stored password is crypted with PasswordHelper; the logins below send it
                // crypted the same way.
                directory.CreateUser(new User { Login = "jdupont", Password = PasswordHelper.CryptPassword("s3cret"), Domain = farm }, out stored);
                UserDirectoryManager.LoadUserDirectoryService(directory);
                // The Farm application decides the domain and maintenance checks during
                // authentication.
                InProcessAuthenticationProvider.ServiceApplicationInstance = new Farm();
                ServiceContextBase.SetCurrentContext("net.pipe", new ServiceContextBase("net.pipe"));
                try
                {
                    bool initialized;
                    BusinessResult br, refusal, maintenance;
                    User user = new AuthenticationService().Authenticate(new AuthenticationInfo { DomainId = 7, DomainName = "Ferme", UserLogin = "jdupont", UserPass = PasswordHelper.CryptPassword("s3cret") }, out initialized, out br);
                    // Only the letter case differs from the stored password, and this is expected
                    // to give a WrongPassword violation.
                    User refused = new AuthenticationService().Authenticate(new AuthenticationInfo { DomainId = 7, DomainName = "Ferme", UserLogin = "jdupont", UserPass = PasswordHelper.CryptPassword("S3CRET") }, out initialized, out refusal);
                    // A planned maintenance runs from an hour ago to an hour from now, 120 minutes
                    // in all, so it is active at the third login.
                    database.Scalar("INSERT INTO IW.MaintenancePlanning (Id, PlannedBegin, PlannedEnd, PlannedDuration, State, Type) VALUES (NEWID(), DATEADD(hour, -1, GETDATE()), DATEADD(hour, 1, GETDATE()), 120, 0, 0)");
                    User duringMaintenance = new AuthenticationService().Authenticate(new AuthenticationInfo { DomainId = 7, DomainName = "Ferme", UserLogin = "jdupont", UserPass = PasswordHelper.CryptPassword("s3cret") }, out initialized, out maintenance);

                    Assert.True(stored.IsSuccess, stored.GetAllViolationMessages());
                    Assert.True(br.IsSuccess, br.GetAllViolationMessages());
                    Assert.Equal("jdupont", user.Login);
                    Assert.Null(refused);
                    Assert.Equal(FrameworkBusinessErrorKinds.DomainRef.WrongPassword, refusal.Violations.Single().ErrorKind);
                    Assert.Null(duringMaintenance);
                    Assert.Equal(FrameworkBusinessErrorKinds.StartupRef.ActiveMaintenanceAlert, maintenance.Violations.Single().ErrorKind);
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
        public void TheCommonBaseFindsTheDomainOfAnApplicationAmongTheInstancesDatabases()
        {
            using (var farm = new PostgreSqlDatabase())
            using (var other = new PostgreSqlDatabase())
            {
                // Upgrades the common base of the data source before the two databases are marked.
                new SqlHelper(PostgreSqlDatabase.DataSource).UpgradeCommonBase();
                // Two domains' databases as the domain creation marks them, the second of another application.
                foreach (var domain in new[] { Tuple.Create(farm, 7, "PO"), Tuple.Create(other, 8, "XX") })
                {
                    DataBaseManager.UpgradeOrCreateFrameworkSchemas(PostgreSqlDatabase.DataSource, domain.Item1.Name);
                    domain.Item1.Scalar("INSERT INTO IP.Domain (Id, IsActivated, Name) VALUES (" + domain.Item2 + ", 1, N'Ferme')");
                    domain.Item1.Scalar("EXEC sys.sp_addextendedproperty @name = N'ApplicationName', @value = N'" + domain.Item3 + "'");
                    // The empty DataSetLabel matches the string.Empty passed to
                    // GetApplicationDomain below.
                    domain.Item1.Scalar("EXEC sys.sp_addextendedproperty @name = N'DataSetLabel', @value = N''");
                    domain.Item1.Scalar("EXEC sys.sp_addextendedproperty @name = N'VersionBase', @value = N'1.0.0.0'");
                }
                var service = new ApplicationInitializationService();
                BusinessResult found, notFound;

                // Domain 7 is marked as a PO database, while domain 8 exists only under
                // application "XX", so only the first one is found.
                Assert.True(service.DomainExistsInDatabase(7, "PO", out found));
                Assert.False(service.DomainExistsInDatabase(8, "PO", out notFound));
                Assert.Equal(farm.Name, DomainSqlHelper.GetApplicationDomain(SqlHelper.GetDataSources(), "PO", string.Empty, 7).DataBaseName);
            }
        }

        [Fact]
        public void ADomainIsNotInitializedWithoutALicenceAndNoDatabaseIsCreated()
        {
            ServiceSection service = SetupParameters.Default.Service;
            string hostingType = service.HostingType, paramsFolder = service.ServicesParamsDirectoryPath;
            service.HostingType = "Shared";
            service.ServicesParamsDirectoryPath = Path.GetTempPath();
            // Replaces the private static application instance through reflection; the finally
            // block sets it back to null.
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
                    // No database under the name generated for domain 4242 of PO exists after the
                    // refused creation.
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
