/*
 * Writes a backup of domain 12 "FARM" as a package file in a new temporary folder. It then
 * searches that folder as a server location under four restore filters. The package is found and
 * its description read back under every filter. It stays in NotFilteredPackages only when the
 * filter matches its radical, version, client and domain. The folder is deleted afterwards even
 * when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanlavik.Backup;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Package;
using Lanlavik.IO;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Tests.ServiceModel;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// A progiciel backup written as a package, then looked for on the server through the domain filter of a restore.
    /// </summary>
    public class BackupFilterSearchTests
    {
        /// <summary>
        /// The manager maps this id to NoteProvider's type, and the container description is built
        /// with this same id.
        /// </summary>
        private static readonly Guid ProviderId = new Guid("0B6C3A52-5E3B-4C8E-9B0E-6A1D2F0C7E11");

        private static readonly DomainFilter Farm = new DomainFilter(RadicalApplication.PO, new Version(5, 2, 0), "C1", 12, "FARM");

        public static IEnumerable<object[]> Filters()
        {
            // The backup's own filter, and the only row expected to match.
            yield return new object[] { Farm, true };
            // Each of these rows changes one field of Farm: the domain becomes 13, the version
            // 5.1.0 or the client C2.
            yield return new object[] { new DomainFilter(RadicalApplication.PO, new Version(5, 2, 0), "C1", 13, "FARM"), false };
            yield return new object[] { new DomainFilter(RadicalApplication.PO, new Version(5, 1, 0), "C1", 12, "FARM"), false };
            yield return new object[] { new DomainFilter(RadicalApplication.PO, new Version(5, 2, 0), "C2", 12, "FARM"), false };
        }

        [Theory]
        [MemberData(nameof(Filters))]
        public void A_backup_of_another_domain_version_or_client_is_listed_with_a_warning_only(DomainFilter restoringInto, bool sameDomain)
        {
            string folder = Path.Combine(Path.GetTempPath(), "backups-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            try
            {
                var description = new BackupDescription(Farm, BackupTriggerType.CommandLine, BackupContentType.Domain) { Id = Guid.NewGuid() };
                new ContainerDescription(ProviderId, description);
                var manager = new ContainerProviderManager(new Dictionary<string, string> { { ProviderId.ToString(), typeof(BackupProcessManagerTests.NoteProvider).AssemblyQualifiedName } });
                // GenerateContainer gives the path of the file it wrote, and the file is renamed
                // to the backup's id with the .svgx extension.
                File.Move(manager.GenerateContainer(description, folder), Path.Combine(folder, description.Id + ".svgx"));
                var server = new BackupLocation(Guid.NewGuid(), BackupLocationKind.Server, new BackupLocationDescriptionPath("server", "server", folder));

                BusinessResult<PackageFileInfoCollection> found = new BackupBaseService().ResearchPackagesFromServer(server, new BackupFilter { DomainFilter = restoringInto });

                // Shows the violation messages as the failure text.
                Assert.True(found.IsSuccess, found.GetAllViolationMessages());
                // There is exactly one package under every filter, so a mismatch never removes it
                // from the collection.
                var read = Assert.IsType<BackupDescription>(found.Value.Single().ContainerRootDescription);
                Assert.Equal(12, read.IdDomain);
                Assert.Equal("FARM", read.BaseLabel);
                // A mismatching filter only leaves NotFilteredPackages empty.
                Assert.Equal(sameDomain, found.Value.NotFilteredPackages.Any());
            }
            finally
            {
                DirectoryHelper.Delete(folder, true);
            }
        }
    }
}
