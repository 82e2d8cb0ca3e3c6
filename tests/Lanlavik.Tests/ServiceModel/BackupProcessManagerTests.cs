/*
 * Drives BackupProcessManager through generation and restore on the temp folder's file system,
 * with a provider register that maps ProviderId to a test provider type and process statuses held
 * in an in-memory accessor. Theories check that incomplete generate and restore arguments are
 * refused with the matching error kind. Facts cover the temporary round trip from workspace to
 * upload folder back into the provider, a provider reporting progress for another process, and a
 * generation whose provider is not registered. The providers expose what they did through static
 * fields, which the tests reset before use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lanlavik.Backup;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Package;
using Lanlavik.Data.Process;
using Lanlavik.IO;
using Xunit;

namespace Lanlavik.Tests.ServiceModel
{
    public class BackupProcessManagerTests
    {
        /// <summary>
        /// Key of the register built by CreateManager and of the container that NewRoot attaches,
        /// so the manager resolves that container to the registered provider type.
        /// </summary>
        private static readonly Guid ProviderId = new Guid("0B6C3A52-5E3B-4C8E-9B0E-6A1D2F0C7E11");

        /// <summary>A container provider writing one file and reading it back.</summary>
        public class NoteProvider : ContainerProvider
        {
            /// <summary>
            /// Static because the test only registers the type name and never holds the provider
            /// instance that does the restore.
            /// </summary>
            public static string Restored;

            protected override void CreateElementOfContainer(Container containerGenerated)
            {
                File.WriteAllText(Path.Combine(containerGenerated.Path, "note.txt"), "pigs: 12");
            }

            protected override void RestoreElementOfContainer(Container containerParent)
            {
                Restored = File.ReadAllText(Path.Combine(containerParent.Path, "note.txt"));
            }
        }

        /// <summary>A note provider reporting, while it restores, the progress of the process it works out itself.</summary>
        public class ProgressProvider : NoteProvider
        {
            public static Guid ProcessId;
            public static ProcessStatus Reported;

            protected override void RestoreElementOfContainer(Container containerParent)
            {
                base.RestoreElementOfContainer(containerParent);
                // Reports rate 60 for the process id the test chose, not for the restore's
                // IdProcess, and keeps the status handed back so the test can check its id and
                // rate.
                Reported = ((BackupProviderContext)ProviderContext).OnUpdateProcess(new ProcessStatus { IdProcess = ProcessId, Rate = 60 });
            }
        }

        /// <summary>Process statuses kept in memory instead of the database table.</summary>
        private class MemoryStatusAccessor : ProcessStatusAccessor
        {
            public readonly Dictionary<Guid, ProcessStatus> Statuses = new Dictionary<Guid, ProcessStatus>();

            public MemoryStatusAccessor() : base("Test.ProcessStatus") { }

            public override ProcessStatus GetProcess(Guid idProcess, BusinessResult br)
            {
                ProcessStatus status;
                // GetProcess hands out a copy, so changes a caller makes to a status it read reach
                // the dictionary only through UpdateProcess, which stores the caller's object as
                // it is; an unknown id gives null rather than a default status.
                return Statuses.TryGetValue(idProcess, out status)
                    ? new ProcessStatus { IdProcess = status.IdProcess, State = status.State, Rate = status.Rate, Label = status.Label, Details = status.Details, LastRequest = status.LastRequest }
                    : null;
            }

            public override void UpdateProcess(ProcessStatus processStatus, BusinessResult br)
            {
                Statuses[processStatus.IdProcess] = processStatus;
            }

            public override void CreateProcess(Guid idProcess, BusinessResult br)
            {
                // A created status carries only its id, with every other field at its default, and
                // replaces any entry with the same id.
                Statuses[idProcess] = new ProcessStatus { IdProcess = idProcess };
            }
        }

        private static BackupProcessManager CreateManager(MemoryStatusAccessor accessor, bool registerProvider = true)
        {
            var register = new Dictionary<string, string>();
            // Without the provider the register is empty, which the missing-provider test relies
            // on to leave the container unresolvable.
            if (registerProvider)
            {
                register.Add(ProviderId.ToString(), typeof(NoteProvider).AssemblyQualifiedName);
            }
            return new BackupProcessManager(register) { ProcessStatusAccessor = accessor };
        }

        private static ContainerRootDescription NewRoot()
        {
            var root = new ContainerRootDescription { Id = Guid.NewGuid() };
            // The description is not kept: passing root to its constructor is what attaches it, so
            // the root holds one container served by ProviderId.
            new ContainerDescription(ProviderId, root);
            return root;
        }

        private static GenerateArgs TemporaryGeneration(ContainerRootDescription root, MemoryStatusAccessor accessor)
        {
            // The status is created under the root's id before generating, because the tests read
            // the generation's state and rate back under that id.
            accessor.CreateProcess(root.Id.Value, new BusinessResult());
            // A temporary location with no description, so the package stays in the backup
            // workspace waiting for download.
            return new GenerateArgs { ContainerRootDescription = root, LocationToStoreBackup = new BackupLocation(Guid.NewGuid(), BackupLocationKind.Temporary, null) };
        }

        /// <summary>
        /// Null arguments, no root, a root without location, and a located root holding no
        /// container description: each must give no id and a GenerateArgsIncorrect violation.
        /// </summary>
        public static IEnumerable<object[]> RefusedGenerations()
        {
            yield return new object[] { null };
            yield return new object[] { new GenerateArgs() };
            yield return new object[] { new GenerateArgs { ContainerRootDescription = NewRoot() } };
            yield return new object[] { new GenerateArgs { ContainerRootDescription = new ContainerRootDescription { Id = Guid.NewGuid() }, LocationToStoreBackup = new BackupLocation(Guid.NewGuid(), BackupLocationKind.Temporary, null) } };
        }

        [Theory]
        [MemberData(nameof(RefusedGenerations))]
        public void Generate_refuses_incomplete_requests(GenerateArgs args)
        {
            var br = new BusinessResult();

            Assert.Null(CreateManager(null).Generate(args, br));
            Assert.True(br.HasViolations(BusinessErrorKinds.BackupServices.GenerateArgsIncorrect));
        }

        /// <summary>
        /// Null arguments, no package file info, empty file info, no process id, no upload
        /// location, and a file absent from the upload folder: each must add RestoreArgsIncorrect.
        /// </summary>
        public static IEnumerable<object[]> RefusedRestores()
        {
            // A package file named missing.svgx at a new location of the given kind, for a root
            // built by NewRoot.
            Func<BackupLocationKind, PackageFileInfo> file = kind => new PackageFileInfo(NewRoot(), new BackupLocation(Guid.NewGuid(), kind, null), "missing.svgx");
            var upload = new BackupLocation(Guid.NewGuid(), BackupLocationKind.Server, new BackupLocationDescriptionPath("upload", "server", Path.GetTempPath()));
            yield return new object[] { null };
            yield return new object[] { new RestoreArgs { IdProcess = Guid.NewGuid() } };
            yield return new object[] { new RestoreArgs { IdProcess = Guid.NewGuid(), BackupFileInfo = new PackageFileInfo() } };
            yield return new object[] { new RestoreArgs { BackupFileInfo = file(BackupLocationKind.Temporary) } };
            yield return new object[] { new RestoreArgs { IdProcess = Guid.NewGuid(), BackupFileInfo = file(BackupLocationKind.Temporary) } };
            yield return new object[] { new RestoreArgs { IdProcess = Guid.NewGuid(), BackupFileInfo = file(BackupLocationKind.Temporary), UploadBackupLocation = upload } };
        }

        [Theory]
        [MemberData(nameof(RefusedRestores))]
        public void Restore_refuses_incomplete_requests(RestoreArgs args)
        {
            var br = new BusinessResult();

            CreateManager(null).Restore(args, br);

            Assert.True(br.HasViolations(BusinessErrorKinds.BackupServices.RestoreArgsIncorrect));
        }

        [Fact]
        public void A_temporary_backup_waits_in_its_workspace_for_download_and_restores_from_its_upload()
        {
            var accessor = new MemoryStatusAccessor();
            ContainerRootDescription root = NewRoot();
            var br = new BusinessResult();

            Guid? id = CreateManager(accessor).Generate(TemporaryGeneration(root, accessor), br);

            Assert.True(br.IsSuccess, br.GetAllViolationMessages());
            Assert.Equal(root.Id, id);
            string backup = Path.Combine(WorkSpaceManager.GetBackupWorkPath(id.ToString()), id + ".svgx");
            Assert.True(File.Exists(backup));
            // A temporary generation ends waiting for download rather than at End.
            Assert.Equal(WorkStateProcessus.WaitingDownload, accessor.Statuses[id.Value].State);

            string upload = Path.Combine(Path.GetTempPath(), "upload-" + Guid.NewGuid());
            Directory.CreateDirectory(upload);
            // Moving the package out and deleting its workspace plays a download followed by an
            // upload.
            File.Move(backup, Path.Combine(upload, Path.GetFileName(backup)));
            DirectoryHelper.Delete(Path.GetDirectoryName(backup), true);
            var restoreId = Guid.NewGuid();
            accessor.CreateProcess(restoreId, br);
            // Cleared so that only this restore can set the text compared below.
            NoteProvider.Restored = null;

            // BackupFileInfo still names the deleted workspace path, so the restore succeeds only
            // by finding a file of that name in the upload folder.
            CreateManager(accessor).Restore(new RestoreArgs
            {
                IdProcess = restoreId,
                BackupFileInfo = new PackageFileInfo(root, new BackupLocation(Guid.NewGuid(), BackupLocationKind.Temporary, null), backup),
                UploadBackupLocation = new BackupLocation(Guid.NewGuid(), BackupLocationKind.Server, new BackupLocationDescriptionPath("upload", "server", upload)),
            }, br);

            Assert.True(br.IsSuccess, br.GetAllViolationMessages());
            Assert.Equal("pigs: 12", NoteProvider.Restored);
            Assert.Equal(WorkStateProcessus.End, accessor.Statuses[restoreId].State);
            // Once the package has been restored the upload folder is gone.
            Assert.False(Directory.Exists(upload));
        }

        [Fact]
        public void A_provider_reporting_its_own_process_during_a_restore_without_status_gets_that_process_back()
        {
            var accessor = new MemoryStatusAccessor();
            ContainerRootDescription root = NewRoot();
            var br = new BusinessResult();
            Guid? id = CreateManager(accessor).Generate(TemporaryGeneration(root, accessor), br);
            string backup = Path.Combine(WorkSpaceManager.GetBackupWorkPath(id.ToString()), id + ".svgx");
            string upload = Path.Combine(Path.GetTempPath(), "upload-" + Guid.NewGuid());
            Directory.CreateDirectory(upload);
            File.Move(backup, Path.Combine(upload, Path.GetFileName(backup)));
            DirectoryHelper.Delete(Path.GetDirectoryName(backup), true);
            // Points the provider at the generation's process, whose status exists, while the
            // IdProcess given to the restore below was never created in the accessor.
            ProgressProvider.ProcessId = id.Value;
            ProgressProvider.Reported = null;

            new BackupProcessManager(new Dictionary<string, string> { { ProviderId.ToString(), typeof(ProgressProvider).AssemblyQualifiedName } }) { ProcessStatusAccessor = accessor }.Restore(new RestoreArgs
            {
                IdProcess = Guid.NewGuid(),
                BackupFileInfo = new PackageFileInfo(root, new BackupLocation(Guid.NewGuid(), BackupLocationKind.Temporary, null), backup),
                UploadBackupLocation = new BackupLocation(Guid.NewGuid(), BackupLocationKind.Server, new BackupLocationDescriptionPath("upload", "server", upload)),
            }, br);

            Assert.True(br.IsSuccess, br.GetAllViolationMessages());
            // The status handed back is the one stored for the generation id, carrying the
            // provider's rate.
            Assert.Equal(id, ProgressProvider.Reported.IdProcess);
            Assert.Equal(60, ProgressProvider.Reported.Rate);
        }

        [Fact]
        public void A_container_without_registered_provider_fails_the_generation_and_clears_its_workspace()
        {
            var accessor = new MemoryStatusAccessor();
            ContainerRootDescription root = NewRoot();
            var br = new BusinessResult();

            // With an empty register the container's provider cannot be resolved during
            // generation.
            Guid? id = CreateManager(accessor, registerProvider: false).Generate(TemporaryGeneration(root, accessor), br);

            // An id comes back even though the generation failed, so callers must check the
            // violations rather than the id.
            Assert.Equal(root.Id, id);
            Assert.True(br.HasViolations(BusinessErrorKinds.BackupServices.GenerateArgsIncorrect));
            // No entry of the LanlavikBackup temp folder may end with the id: the failed
            // generation leaves no workspace behind.
            Assert.DoesNotContain(Directory.GetFileSystemEntries(Path.Combine(Path.GetTempPath(), "LanlavikBackup")), e => e.EndsWith(id.ToString(), StringComparison.Ordinal));
            ProcessStatus status = accessor.Statuses[id.Value];
            Assert.Equal(WorkStateProcessus.Error, status.State);
            // The failure marks the process as Error at the manager's terminated rate.
            Assert.Equal(BackupProcessManager.RateTerminated, status.Rate);
        }
    }
}
