/*
 * Runs the built PorcServer and TaskService programs as separate processes and talks to them over
 * basic HTTP WCF, the way the client does. RunningProgram starts a program, optionally from a temp
 * copy of its folder that an action prepares, waits for its first output line, and stops it with
 * Enter when disposed; Server uses it to point the server's connection string at a test database.
 * WcfServices asks the server's service manager to open each contract, then hands out channels
 * wrapped in ContextHeaders, which writes the client context into each message's headers. The
 * tests cover opening a service, backing up and restoring a domain, handing due tasks to queue
 * readers, and the task service launching a task's program.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Xml.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.Task;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Backup;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Progiciel.Data.DatabaseUtils;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Task;
using Lanlavik.Security.Cryptography;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Activation;
using Lanlavik.ServiceModel.Description;
using Lanlavik.Tests.PorcClient;
using Lanlavik.Tests.SqlServer;
using Xunit;

namespace Lanlavik.Tests.PorcServer
{
    /// <summary>
    /// The application server's start (programs/PorcServer), run as its own process from its folder: its service
    /// manager opens a service on a client's asking, and the service answers the client from the server's settings and
    /// database (backup and restore, the task queue); the task service (programs/TaskService) launches the due tasks that
    /// the server hands it.
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class PorcServerStartTests
    {
        private const string BaseAddress = "http://localhost:8731/";

        /// <summary>
        /// The client's services over WCF, as its service provider reaches them: each contract opened by the server's
        /// service manager, then called at its address with the client context in the message headers.
        /// </summary>
        private sealed class WcfServices : Lanlavik.ServiceModel.IServiceProvider, IDisposable
        {
            /// <summary>
            /// _previousContext holds the ServiceProvider client context found at construction,
            /// which Dispose puts back.
            /// </summary>
            private readonly ClientContextBase _context, _previousContext;

            public WcfServices(ClientContextBase context, params Type[] contracts)
            {
                _context = context;
                // The service manager has its own ServiceManager path. The first test shows that a
                // contract's service is open only after OpenService has been called for it.
                IServiceManager manager = ChannelFactory<IServiceManager>.CreateChannel(new BasicHttpBinding(), new EndpointAddress(BaseAddress + "ServiceManager/" + typeof(IServiceManager).FullName + ".svc"));
                foreach (Type contract in contracts)
                {
                    // Each contract's address is its full type name plus .svc under the base
                    // address, the same form GetService builds, so what is opened here is what
                    // GetService reaches.
                    manager.OpenService(BaseAddress + contract.FullName + ".svc");
                }
                // These two assignments change global state for as long as the object lives. Tests
                // in one xUnit collection run one at a time, so tests of this collection do not
                // see each other's contexts.
                ServiceProviderHelperBase.TestServiceProvider = this;
                _previousContext = ServiceProvider.Instance._clientContext;
                ServiceProvider.Instance._clientContext = context;
            }

            public TService GetService<TService>()
            {
                var channel = ChannelFactory<TService>.CreateChannel(new BasicHttpBinding(), new EndpointAddress(BaseAddress + typeof(TService).FullName + ".svc"));
                // Returns a transparent proxy typed as the contract, so every call goes through
                // ContextHeaders.Invoke instead of straight to the channel.
                return (TService)new ContextHeaders(typeof(TService), channel, _context).GetTransparentProxy();
            }

            /// <summary>
            /// Calls a channel with the client context in the message headers that the client's ClientMessageInspector
            /// writes (Mono's client runs the inspectors on request-reply operations only, not on one-way ones).
            /// </summary>
            private sealed class ContextHeaders : RealProxy
            {
                private readonly object _channel;
                private readonly ClientContextBase _context;

                public ContextHeaders(Type contract, object channel, ClientContextBase context)
                    : base(contract)
                {
                    _channel = channel;
                    _context = context;
                }

                public override IMessage Invoke(IMessage message)
                {
                    var call = (IMethodCallMessage)message;
                    // The scope makes this channel's operation context current, so the headers
                    // added below go only onto this call's outgoing message.
                    using (new OperationContextScope((IContextChannel)_channel))
                    {
                        foreach (KeyValuePair<string, object> property in _context.Properties)
                        {
                            // Each context property becomes one header in ContextHeaderNamespace.
                            // Its value is converted to text with the invariant culture, so
                            // numbers and dates do not depend on the machine's locale.
                            OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader(property.Key, ContextBase.ContextHeaderNamespace, Convert.ToString(property.Value, CultureInfo.InvariantCulture)));
                        }
                        // One array serves as both input and output, because reflection writes out
                        // and ref results back into the argument array it was given.
                        object[] arguments = call.Args;
                        try
                        {
                            // Passing the array and its length lets the proxy copy out values,
                            // such as an out BusinessResult, back to the caller's variables.
                            return new ReturnMessage(call.MethodBase.Invoke(_channel, arguments), arguments, arguments.Length, call.LogicalCallContext, call);
                        }
                        catch (TargetInvocationException exception)
                        {
                            // Reflection wraps whatever the channel throws in a
                            // TargetInvocationException. Returning the inner exception makes the
                            // caller see the channel's own exception.
                            return new ReturnMessage(exception.InnerException, call);
                        }
                    }
                }
            }

            public void Dispose()
            {
                ServiceProvider.Instance._clientContext = _previousContext;
                ServiceProviderHelperBase.TestServiceProvider = null;
            }
        }

        /// <summary>The task service's parameters: its timers every second.</summary>
        private const string TaskServiceParameters = @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <configSections>
    <sectionGroup name=""Parameters"" type=""System.Configuration.ConfigurationSectionGroup, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"">
      <section name=""Default.StartupTask"" type=""System.Configuration.ClientSettingsSection, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"" />
    </sectionGroup>
  </configSections>
  <Parameters><Default.StartupTask><setting name=""Interval"" serializeAs=""String""><value>1000</value></setting></Default.StartupTask></Parameters>
</configuration>";

        /// <summary>
        /// A program of programs/ run as its own process from its folder as built, or from a copy of the folder that the
        /// given action prepares; started once constructed (its first line), stopped (Enter) when disposed.
        /// </summary>
        private sealed class RunningProgram : IDisposable
        {
            private readonly Process _process;
            private readonly string _copy;

            public RunningProgram(string name, Action<string> prepare = null)
            {
                // Locates the program's build output from the test output folder. For an output
                // folder root/tests/Lanlavik.Tests/bin/Release/T, five levels up is root, and the
                // program folder is root/programs/PorcServer/bin/Release/T.
                var output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                string folder = Path.Combine(output.FullName, "..", "..", "..", "..", "..", "programs", name, "bin", output.Parent.Name, output.Name);
                if (prepare != null)
                {
                    // Each run gets its own uniquely named temp copy. Only the top-level files are
                    // copied, not subfolders.
                    _copy = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(_copy);
                    foreach (string file in Directory.GetFiles(folder))
                    {
                        File.Copy(file, Path.Combine(_copy, Path.GetFileName(file)));
                    }
                    folder = _copy;
                    // prepare runs on the copy once all files are in place, so its edits never
                    // touch the built folder.
                    prepare(folder);
                }
                string program = Path.Combine(folder, name + ".exe");
                // Under Mono the exe is started through the mono command with its quoted path as
                // the argument; otherwise it is started directly.
                bool mono = Type.GetType("Mono.Runtime") != null;
                // Standard output gives the readiness line read below, and standard input carries
                // the Enter that Dispose sends. Redirection requires UseShellExecute to be false.
                _process = Process.Start(new ProcessStartInfo(mono ? "mono" : program, mono ? "\"" + program + "\"" : string.Empty)
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    WorkingDirectory = folder,
                });
                // Blocks until the program writes its first line, which must contain started.
                // Calls are made only after that.
                Assert.Contains("started", _process.StandardOutput.ReadLine());
            }

            public void Dispose()
            {
                // An empty line is the stop signal. The wait is capped at 30 seconds, after which
                // disposal goes on and the copy is deleted.
                _process.StandardInput.WriteLine();
                _process.WaitForExit(30000);
                _process.Dispose();
                if (_copy != null)
                {
                    Directory.Delete(_copy, true);
                }
            }
        }

        /// <summary>The server run from a copy of its folder whose setup parameters point at the database.</summary>
        private static RunningProgram Server(string database)
        {
            return new RunningProgram("PorcServer", folder =>
            {
                XDocument setup = XDocument.Load(Path.Combine(folder, "Parameter.Setup.Config"));
                // Single throws unless exactly one Default_DBConnectionString setting exists.
                XElement connection = setup.Descendants("setting").Single(s => (string)s.Attribute("name") == "Default_DBConnectionString").Element("value");
                // Only the catalog name is swapped, so the other connection options stay as they
                // were shipped. A value without that exact text is left unchanged.
                connection.Value = connection.Value.Replace("Initial Catalog=IP", "Initial Catalog=" + database);
                setup.Save(Path.Combine(folder, "Parameter.Setup.Config"));
            });
        }

        /// <summary>
        /// The instance's common base (IW-Master), and the database of a Porc domain (7) as the domain creation marks it
        /// (the application and database version of the server's deployment files).
        /// </summary>
        private static void CreateFarm(PostgreSqlDatabase database)
        {
            // The common base comes first, then this database's framework schemas, then domain 7
            // and the database's extended properties.
            new SqlHelper(PostgreSqlDatabase.DataSource).UpgradeCommonBase();
            DataBaseManager.UpgradeOrCreateFrameworkSchemas(PostgreSqlDatabase.DataSource, database.Name);
            // Domain 7 is the domain that every client context in these tests names.
            database.Scalar("INSERT INTO IP.Domain (Id, IsActivated, Name) VALUES (7, 1, N'Ferme')");
            database.Scalar("EXEC sys.sp_addextendedproperty @name = N'ApplicationName', @value = N'PO'");
            database.Scalar("EXEC sys.sp_addextendedproperty @name = N'DataSetLabel', @value = N''");
            database.Scalar("EXEC sys.sp_addextendedproperty @name = N'VersionBase', @value = N'1.0.0.0'");
        }

        /// <summary>
        /// The begin date of tasks stored now and due later: far enough ahead that the calls storing them through a
        /// just-started server end before it, however slow the machine (a task stored after its begin date gets no next
        /// run).
        /// </summary>
        private static DateTime DueAfterStoring()
        {
            // Twenty seconds ahead. The task tests wait until this moment has passed before asking
            // for due tasks, and the launch test waits up to a minute beyond it.
            return DateTime.Now.AddSeconds(20);
        }

        [Fact]
        public void TheStartedServerOpensAServiceOnAskingAndItAnswersThroughAProxy()
        {
            using (new RunningProgram("PorcServer"))
            {
                string sqlManagement = BaseAddress + typeof(ISqlManagementService).FullName + ".svc";
                IServiceManager manager = ChannelFactory<IServiceManager>.CreateChannel(new BasicHttpBinding(), new EndpointAddress(BaseAddress + "ServiceManager/" + typeof(IServiceManager).FullName + ".svc"));
                ISqlManagementService service = ChannelFactory<ISqlManagementService>.CreateChannel(new BasicHttpBinding(), new EndpointAddress(sqlManagement));

                // Services open on demand: this one is not open until asked, and IsOpenService
                // reports the change. Both channels here are plain, without the context proxy.
                Assert.False(manager.IsOpenService(sqlManagement));
                manager.OpenService(sqlManagement);
                Assert.True(manager.IsOpenService(sqlManagement));
                BusinessResult br;
                // The answer comes from the server's own settings; the expected value is Params.
                Assert.Equal("Params", service.GetParameter("ServicesParamsDirectoryPath", out br));
                Assert.True(br.IsSuccess);
            }
        }

        [Fact]
        public void TheStartedServerBacksUpADomainListsTheBackupInItsHistoryAndRestoresIt()
        {
            // A backup folder unique to this test in the temp path, deleted at the end.
            string folder = Path.Combine(Path.GetTempPath(), "backups-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (var database = new PostgreSqlDatabase())
            {
                DataBaseManager.UpgradeOrCreateFrameworkSchemas(PostgreSqlDatabase.DataSource, database.Name);
                database.Scalar("INSERT INTO IP.Domain (Id, IsActivated, Name) VALUES (7, 1, N'Ferme')");
                // The data set label matches the one in the client context below.
                database.Scalar("EXEC sys.sp_addextendedproperty @name = N'DataSetLabel', @value = N'FERME'");
                // The server starts only once the schemas and the domain exist in the database it
                // is pointed at.
                using (Server(database.Name))
                using (new WcfServices(new ClientContext { ClientId = "C1", DomainId = 7, DataSetLabel = "FERME", RadicalApplication = "PO" }, typeof(IBackupService), typeof(IBackupOneWayService)))
                {
                    // The filter names the PO application, client C1 and domain 7, the same as the
                    // client context.
                    var farm = new DomainFilter(RadicalApplication.PO, new Version(5, 2), "C1", 7);
                    var location = new BackupLocation(Guid.NewGuid(), BackupLocationKind.Server, new BackupLocationDescriptionPath("farm", Environment.MachineName, folder));
                    var args = new GenerateArgs { ContainerRootDescription = new BackupDescription(farm, BackupTriggerType.User, BackupContentType.Domain), LocationToStoreBackup = location };
                    // The description is filled first with the defaults and then for the domain,
                    // before Generate receives the arguments.
                    ArgsHelper.CreateDefaultDescription(args);
                    ArgsHelper.UpdateDescriptionForDomainBackup(args, farm);
                    var backups = new BackupDataProvider();
                    BusinessResult configured, generated, listed, restoring;

                    // The results of every step are asserted only after the restore, so each step
                    // runs and the violation messages then show which step failed.
                    backups.UpdateSettings(new BackupSettings(farm, BackupTriggerType.User, new Dictionary<BackupSettingsLocationType, BackupLocation> { { BackupSettingsLocationType.Server, location } }), out configured);
                    backups.Generate(args, new CommandLineBackupProcessMonitor(), out generated);
                    // Single expects exactly one backup in the history, the one just generated.
                    BackupFileInfo backup = backups.GetHistory(farm, out listed).Single();
                    // Renaming after the backup gives the restore something to undo; the last
                    // assert expects Ferme back.
                    database.Scalar("UPDATE IP.Domain SET Name = N'Renamed' WHERE Id = 7");
                    // The restore over the current domain as the client orders it: the controller finds the backup by its
                    // name on the server's location and makes the restore's arguments.
                    BackupManager.BackupDataProviderDescription.TranslateFor(BackupDataProvider.Description);
                    var restore = new RestoreArgs();
                    // ordered carries the controller's outcome, which must be both a success and
                    // true.
                    BusinessResult<bool> ordered = new BackupController(new BackupArgs { LocationKind = BackupLocationKind.Server, BackupFileName = Path.GetFileName(backup.FileName) }).RestoreArgs(restore);
                    backups.Restore(restore, new CommandLineBackupProcessMonitor(), out restoring);
                    // The restore made the database anew: this process's pooled connections to it are closed.
                    Npgsql.NpgsqlConnection.ClearAllPools();

                    Assert.True(configured.IsSuccess, configured.GetAllViolationMessages());
                    Assert.True(generated.IsSuccess, generated.GetAllViolationMessages());
                    // The backup file must have been written into the folder that the location
                    // names.
                    Assert.Equal(folder, Path.GetDirectoryName(backup.FileName));
                    Assert.True(ordered.IsSuccess && ordered.Value, ordered.GetAllViolationMessages());
                    Assert.True(restoring.IsSuccess, restoring.GetAllViolationMessages());
                    Assert.Equal("Ferme", database.Scalar("SELECT Name FROM IP.Domain WHERE Id = 7"));
                }
            }
            // Deleted only after the database and the server have been disposed.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheStartedServerHandsADueScheduledTaskToATaskService()
        {
            using (var database = new PostgreSqlDatabase())
            {
                // CreateFarm runs before Server, so the schemas and domain 7 are in place before
                // the server is pointed at this database.
                CreateFarm(database);
                using (Server(database.Name))
                using (new WcfServices(new ClientContext { ClientId = "C1", DomainId = 7 }, typeof(ITaskManagerService)))
                {
                    // Obtained through ServiceProviderHelper while WcfServices is in place as the
                    // test service provider.
                    ITaskManagerService tasks = ServiceProviderHelper<ITaskManagerService>.Instance;
                    // The plain token text. The setting stores it encrypted, and the queued task
                    // must decrypt back to exactly this text.
                    string token = "UserId=" + Guid.NewGuid() + ";ClientId=C1";
                    var task = new ScheduledTaskSetting
                    {
                        Id = Guid.NewGuid(), DomainId = 7, TaskId = Guid.NewGuid(), Token = SymetricCryptography.EncryptString(token),
                        LaunchingCommand = "Backup.exe", BeginDate = DueAfterStoring(),
                    };

                    // A second due task: taking the first one leaves it to the next task service.
                    var other = new ScheduledTaskSetting
                    {
                        Id = Guid.NewGuid(), DomainId = 7, TaskId = Guid.NewGuid(), Token = task.Token,
                        LaunchingCommand = "Export.exe", BeginDate = task.BeginDate,
                    };

                    // Both tasks are stored before the wait, so both are due once the begin date
                    // has passed.
                    BusinessResult stored = tasks.AddScheduledTaskSetting(task, TaskPriority.Normal);
                    Assert.True(tasks.AddScheduledTaskSetting(other, TaskPriority.Normal).IsSuccess);
                    // Polls every 100 ms until the begin date has passed, so both tasks are due
                    // when the queue is read.
                    while (DateTime.Now <= task.BeginDate)
                    {
                        Thread.Sleep(100);
                    }
                    // Two reads with different owner ids and an AuthorizeCount of 1 each take one
                    // task. Together they must get both commands in either order, hence the
                    // OrderBy below.
                    BusinessResult<IEnumerable<QueueTask>> due = tasks.GetQueueTasksToExecute(new GetQueueTasksToExecuteParameters { OwnerId = Guid.NewGuid(), AuthorizeCount = 1 });
                    BusinessResult<IEnumerable<QueueTask>> next = tasks.GetQueueTasksToExecute(new GetQueueTasksToExecuteParameters { OwnerId = Guid.NewGuid(), AuthorizeCount = 1 });

                    Assert.True(stored.IsSuccess, stored.GetAllViolationMessages());
                    Assert.True(due.IsSuccess, due.GetAllViolationMessages());
                    // With an AuthorizeCount of 1, Single expects exactly one task from the first
                    // read.
                    QueueTask queued = due.Value.Single();
                    Assert.Equal(token, SymetricCryptography.DecryptString(queued.Token));
                    Assert.Equal(new[] { "Backup.exe", "Export.exe" }, new[] { queued.LaunchingCommand, next.Value.Single().LaunchingCommand }.OrderBy(c => c));
                }
            }
        }

        [Fact]
        public void TheTaskServiceLaunchesTheProgramOfADueTaskWithItsToken()
        {
            string folder = Path.Combine(Path.GetTempPath(), "task-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The task's program: a script that writes the arguments it is launched with (whole, then named).
            string program = Path.Combine(folder, "task.sh"), launched = Path.Combine(folder, "launched.txt");
            // The script writes to a .tmp file and then renames it, so the File.Exists check below
            // never sees a half-written file.
            File.WriteAllText(program, "#!/bin/sh\necho \"$@\" > \"" + launched + ".tmp\" && mv \"" + launched + ".tmp\" \"" + launched + "\"\n");
            // The script needs the execute bit to be launched as a program.
            Process.Start("chmod", "+x \"" + program + "\"").WaitForExit();
            using (var database = new PostgreSqlDatabase())
            {
                CreateFarm(database);
                using (Server(database.Name))
                using (new WcfServices(new ClientContext { ClientId = "C1", DomainId = 7 }, typeof(ITaskManagerService)))
                {
                    string token = "UserId=" + Guid.NewGuid() + ";ClientId=C1";
                    var task = new ScheduledTaskSetting
                    {
                        Id = Guid.NewGuid(), DomainId = 7, TaskId = Guid.NewGuid(), Token = SymetricCryptography.EncryptString(token),
                        LaunchingCommand = program, BeginDate = DueAfterStoring(),
                    };
                    // Stored before the task service starts, while the begin date is still ahead.
                    Assert.True(ServiceProviderHelper<ITaskManagerService>.Instance.AddScheduledTaskSetting(task, TaskPriority.Normal).IsSuccess);

                    using (new RunningProgram("TaskService", taskService =>
                    {
                        // The launcher's timers, every second.
                        string parameters = Path.Combine(taskService, "Params", "Parameter.TaskService." + typeof(System.Configuration.IApplicationSettingsProvider).Assembly.GetName().Version + ".config");
                        // Params is created because the copy holds only the top-level files of the
                        // built folder.
                        Directory.CreateDirectory(Path.GetDirectoryName(parameters));
                        File.WriteAllText(parameters, TaskServiceParameters);
                    }))
                    {
                        // Waits for the script's output, up to 60 seconds past the begin date.
                        // Leaving the using stops the task service whether or not the file has
                        // appeared.
                        while (!File.Exists(launched) && DateTime.Now < task.BeginDate.AddSeconds(60))
                        {
                            Thread.Sleep(500);
                        }
                    }
                    // ReadAllText throws if the script never ran, so the test fails here.
                    string arguments = File.ReadAllText(launched);

                    Assert.Contains("/IP.Action.Type=StartupTask", arguments);
                    // Takes the text after the token's name up to the next space and strips single
                    // quotes, so /IP.StartupTask.Token='abc' def gives abc.
                    string launchToken = arguments.Substring(arguments.IndexOf("/IP.StartupTask.Token=", StringComparison.Ordinal) + "/IP.StartupTask.Token=".Length).Split(' ')[0].Trim('\'');
                    // The decrypted launch token must end with a semicolon followed by the stored
                    // token text.
                    Assert.EndsWith(";" + token, SymetricCryptography.DecryptString(launchToken));
                }
            }
            Directory.Delete(folder, true);
        }
    }
}
