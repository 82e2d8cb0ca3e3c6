using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.Data.Package;
using Lanlavik.Data.Process;
using Lanlavik.IO;
using Lanlavik.Progiciel.Backup;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Progiciel.Data.DatabaseUtils;
using Lanlavik.Tests.SqlServer;
using Lanlavik.Zenrolin.Common;
using Xunit;

namespace Lanlavik.Tests.Tools
{
    /// <summary>
    /// The IM maintenance tool's jobs whose code runs without WPF: its config file (im.config beside the entry
    /// program) the temporary cleaning's search of the Paradox lock files, the file-set viewer's reading of a package's
    /// description, and the backup history viewer's: its module's service (<see cref="IBackupHistoryService"/>) loading
    /// and deleting a database's history, or reading one that cannot be reached, and its module's data provider reading
    /// this machine's SQL Server instances. (The plug-in manager finds the support plug-in's class, but creating it
    /// loads its WPF toolbar type, which Mono cannot; so does the history viewer's module.)
    /// </summary>
    public class IMToolTests
    {
        [Fact]
        public void ConfigFileKeepsOneValuePerKey()
        {
            // im.config sits beside the entry program, which the test host lacks: the helper runs in a domain whose
            // entry program is FlagProbe.
            AppDomain domain = AppDomain.CreateDomain("im", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FlagProbe.exe"));
                domain.DoCallBack(WriteAndReadConfigFile);
                Assert.Equal(@"srv\IP08R2", domain.GetData("read"));
                Assert.Equal(string.Empty, domain.GetData("deleted"));
                Assert.Equal(1, domain.GetData("lines"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void WriteAndReadConfigFile()
        {
            string path = Path.Combine(new FileInfo(Assembly.GetEntryAssembly().Location).Directory.FullName, "im.config");
            File.Delete(path);
            try
            {
                IMConfigFileHelper.WriteToConfigFile(IMConfigFileHelper.InstanceIdentifier + "PO", @"srv\IP16");
                IMConfigFileHelper.WriteToConfigFile(IMConfigFileHelper.LogicalBaseNameIdentifier + "PO", "a=b");
                IMConfigFileHelper.WriteToConfigFile(IMConfigFileHelper.InstanceIdentifier + "PO", @"srv\IP08R2");
                IMConfigFileHelper.DeleteValueFromConfigFile(IMConfigFileHelper.LogicalBaseNameIdentifier + "PO");
                AppDomain.CurrentDomain.SetData("read", IMConfigFileHelper.GetValueFromConfigFile("DefaultInstance_PO"));
                AppDomain.CurrentDomain.SetData("deleted", IMConfigFileHelper.GetValueFromConfigFile("LogicalBaseName_PO"));
                AppDomain.CurrentDomain.SetData("lines", File.ReadAllLines(path).Length);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TemporaryCleaningFindsTheLockFilesOfTheSubfolders()
        {
            string root = Path.Combine(Path.GetTempPath(), "imtool-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "a", "b"));
            try
            {
                File.WriteAllText(Path.Combine(root, "PARADOX.LCK"), string.Empty);
                File.WriteAllText(Path.Combine(root, "a", "PDOXUSRS.NET"), string.Empty);
                File.WriteAllText(Path.Combine(root, "a", "pdoxusrs.lck"), string.Empty);
                File.WriteAllText(Path.Combine(root, "a", "other.txt"), string.Empty);
                File.WriteAllText(Path.Combine(root, "a", "b", "PARADOX.LCK"), string.Empty);

                var files = new List<FileInfo>();
                FileHelper.DirSearch(root, new Collection<string> { "PARADOX.LCK", "PDOXUSRS.LCK", "PDOXUSRS.NET" }, files);

                Assert.Equal(
                    new[] { Path.Combine(root, "a", "PDOXUSRS.NET"), Path.Combine(root, "a", "b", "PARADOX.LCK") }.OrderBy(f => f),
                    files.Select(f => f.FullName).OrderBy(f => f));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void FileSetViewerShowsThePackageDescriptionAsATree()
        {
            var root = new ContainerRootDescription();
            Guid provider = Guid.NewGuid();
            new ContainerDescription(provider, root);
            string package = Path.Combine(Path.GetTempPath(), "imtool-" + Guid.NewGuid().ToString("N") + ".zip");
            try
            {
                using (IFileSetWriter writer = FileSetHelper.CreateFileSetWriter(package, FileSetMode.Create, FileSetCompressionLevel.Normal))
                {
                    ContainerRootHelper.SaveDescriptionToPackage(root, writer);
                    writer.Save();
                }

                var entity = new FileSetPackageInfo();
                entity.PhysicalContent.Add(new FileSetElementInfo("DescriptionModel", 1));
                using (var stream = File.OpenRead(package))
                {
                    FileSetPackageHelper.LoadBackup(stream, entity);
                }

                FileSetElementInfo rootElement = Assert.Single(entity.LogicalContent);
                Assert.Equal("ContainerRootDescription", rootElement.Name);
                FileSetElementInfo child = Assert.Single(rootElement.Content);
                Assert.Contains(child.ComplementInfos, info => info.Label == FileSetPackageHelper.KeyIdProvider && info.Value == provider.ToString());
                Assert.Same(rootElement.ComplementInfos, entity.ComplementInfos);
            }
            finally
            {
                File.Delete(package);
            }
        }

        [Fact]
        public void BackupHistoryListsTheSavedBackupsAndDeletesOneWhileAnotherRuns()
        {
            using (var database = new PostgreSqlDatabase())
            using (new ConnectionStringRuleContext(new SettableConnectionStringRule(database.ConnectionString)))
            {
                DataBaseManager.UpgradeOrCreateFrameworkSchemas(PostgreSqlDatabase.DataSource, database.Name);
                var br = new BusinessResult();
                // A backup saved into the history as the backup service saves it, and another one running: its
                // process row has no file yet.
                var saved = new BackupFileInfo(new BackupDescription { Id = Guid.NewGuid(), GeneratedDate = DateTime.Today }, null, "farm.zip");
                Assert.True(BackupService.UpdateHistory(saved, new BackupStatusInfo(false, WorkStateProcessus.Complete, br), new ProcessStatusAccessor("IP.BackupHistory")).IsSuccess);
                new ProcessStatusAccessor("IP.BackupHistory").CreateProcess(Guid.NewGuid(), br);
                IBackupHistoryService service = BackupHistoryServiceInstanceProxy.Instance;

                var history = service.GetFullHistory(PostgreSqlDatabase.DataSource, database.Name, out br);
                Assert.True(br.IsSuccess);
                Assert.Equal(saved.Id, Assert.Single(history).Id);

                service.DeleteHistoryEntries(new[] { saved.Id }, PostgreSqlDatabase.DataSource, database.Name, out br);
                Assert.True(br.IsSuccess);
                Assert.Equal(1, database.Scalar("SELECT COUNT(*) FROM IP.BackupHistory"));
                Assert.Empty(service.GetFullHistory(PostgreSqlDatabase.DataSource, database.Name, out br));
            }
        }

        [Fact]
        public void TheBackupHistoryModulesDataProviderReadsThisMachinesInstances()
        {
            // The module's constructor asks it for the instances of "localhost" (the module itself is WPF).
            BusinessResult br;
            new SqlInstanceDataProvider().GetEntities("localhost", out br);

            Assert.True(br.IsSuccess);
        }

        [Fact]
        public void BackupHistoryOfAnUnreachableServerIsEmptyWithAnError()
        {
            BusinessResult br;
            var history = BackupHistoryServiceInstanceProxy.Instance.GetFullHistory("nohost.invalid", "PO", out br);

            Assert.Empty(history);
            Assert.Equal(BusinessErrorKinds.BackupServices.AccessorHistoryLoadError, br.Violations.Single().ErrorKind);
        }
    }
}
