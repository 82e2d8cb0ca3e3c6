/*
 * Builds real backup packages in a temporary server folder and checks how the backup service finds
 * and deletes them. Each package is generated by NoteProvider, registered under a fixed provider
 * id, and is stored in the folder under its root id plus .svgx. A filter refuses one root id and
 * warns on another. The search must return the kept and warned packages, list only the kept one as
 * unfiltered, and skip a .svgx file that is not a package. The delete must then remove just the
 * packages found. Null, client and web locations are refused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanlavik.Backup;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Package;
using Lanlavik.IO;
using Xunit;

namespace Lanlavik.Tests.ServiceModel
{
    public class BackupBaseServiceTests
    {
        /// <summary>
        /// The key under which NoteProvider is registered, which every container description built
        /// here points to.
        /// </summary>
        private static readonly Guid ProviderId = new Guid("0B6C3A52-5E3B-4C8E-9B0E-6A1D2F0C7E11");

        /// <summary>Refuses the backups of one root id, warns on another.</summary>
        private class IdFilter : PackageFilter
        {
            public Guid Refused;
            public Guid Warned;

            /// <summary>
            /// Returns an error for the Refused id, a warning for the Warned id and no violation
            /// otherwise. The test expects the error to drop a package and the warning to keep it
            /// out of NotFilteredPackages.
            /// </summary>
            public override BusinessResult PassFilter(ContainerRootDescription containerRootDescription)
            {
                var br = new BusinessResult();
                if (containerRootDescription.Id == Refused)
                {
                    br.Violations.Add(BusinessErrorKinds.BackupServices.BackupFilterWarning, BusinessViolationLevel.Error, ResourceTypes.Global1, "refused");
                }
                else if (containerRootDescription.Id == Warned)
                {
                    br.Violations.Add(BusinessErrorKinds.BackupServices.BackupFilterWarning, BusinessViolationLevel.Warning, ResourceTypes.Global1, "other domain");
                }
                return br;
            }
        }

        /// <summary>
        /// Generates a package in a work subfolder and moves the file to folder under the name root
        /// id plus .svgx. It then deletes the work subfolder so that only package files stay in
        /// folder.
        /// </summary>
        private static ContainerRootDescription Package(string folder)
        {
            var root = new ContainerRootDescription { Id = Guid.NewGuid() };
            // The new description is not stored; its constructor links it to root, which the later
            // check on ContainerDescriptions relies on.
            new ContainerDescription(ProviderId, root);
            // Maps the provider id string to NoteProvider's assembly-qualified type name, so the
            // manager can create that provider for the container.
            var manager = new ContainerProviderManager(new Dictionary<string, string> { { ProviderId.ToString(), typeof(BackupProcessManagerTests.NoteProvider).AssemblyQualifiedName } });
            string work = Path.Combine(folder, "work");
            Directory.CreateDirectory(work);
            File.Move(manager.GenerateContainer(root, work), Path.Combine(folder, root.Id + ".svgx"));
            DirectoryHelper.Delete(work, true);
            return root;
        }

        private static BackupLocation ServerFolder(string folder)
        {
            // A server kind with a path description is the location the search accepts.
            return new BackupLocation(Guid.NewGuid(), BackupLocationKind.Server, new BackupLocationDescriptionPath("server", "server", folder));
        }

        [Fact]
        public void Server_search_reads_the_packages_descriptions_through_the_filter_and_deletes_them()
        {
            string folder = Path.Combine(Path.GetTempPath(), "backups-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            try
            {
                ContainerRootDescription kept = Package(folder), warned = Package(folder), refused = Package(folder);
                // This .svgx file is not a package: the search must skip it and the delete must
                // leave it in place.
                File.WriteAllText(Path.Combine(folder, "notes.svgx"), "not a package");
                var service = new BackupBaseService();

                BusinessResult<PackageFileInfoCollection> found = service.ResearchPackagesFromServer(ServerFolder(folder), new IdFilter { Refused = refused.Id.Value, Warned = warned.Id.Value });

                Assert.True(found.IsSuccess, found.GetAllViolationMessages());
                // Both sides are sorted because the order of the search results is not part of the
                // check.
                Assert.Equal(new[] { kept.Id.Value, warned.Id.Value }.OrderBy(g => g), found.Value.Select(p => p.Id).OrderBy(g => g));
                // Only the package with no violation is in NotFilteredPackages; the warned package
                // is found but counts as filtered.
                Assert.Equal(kept.Id.Value, found.Value.NotFilteredPackages.Single().Id);
                Assert.Equal(ProviderId, found.Value.First().ContainerRootDescription.ContainerDescriptions.Single().IdProvider);

                BusinessResult<bool> deleted = service.DeletePackagesFromServer(found.Value);

                Assert.True(deleted.Value, deleted.GetAllViolationMessages());
                // After the delete, the folder holds only the refused package and the stray file.
                Assert.Equal(new[] { "notes.svgx", refused.Id + ".svgx" }.OrderBy(n => n), Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
            }
            finally
            {
                DirectoryHelper.Delete(folder, true);
            }
        }

        /// <summary>
        /// Null, a client-kind location, and a server-kind location whose description is a web one
        /// rather than a path.
        /// </summary>
        public static IEnumerable<object[]> RefusedLocations()
        {
            yield return new object[] { null };
            yield return new object[] { new BackupLocation(Guid.NewGuid(), BackupLocationKind.Client, new BackupLocationDescriptionPath("client", "client", Path.GetTempPath())) };
            yield return new object[] { new BackupLocation(Guid.NewGuid(), BackupLocationKind.Server, new BackupLocationDescriptionWeb("web", "http://localhost/", "client", WebLocationType.OnLineWeb)) };
        }

        [Theory]
        [MemberData(nameof(RefusedLocations))]
        public void Server_search_refuses_a_location_that_is_not_a_server_folder(BackupLocation location)
        {
            // The filter is null here; the test expects the BackupToFindError violation and no
            // value.
            BusinessResult<PackageFileInfoCollection> found = new BackupBaseService().ResearchPackagesFromServer(location, null);

            Assert.True(found.HasViolations(BusinessErrorKinds.BackupServices.BackupToFindError));
            Assert.Null(found.Value);
        }
    }
}
