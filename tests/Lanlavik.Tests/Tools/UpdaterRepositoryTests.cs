/*
 * Checks that the updater's file repository imports setup packages dropped into its download
 * folder and that cleaning it leaves the index and the package files in step. Each test points two
 * pieces of process-wide state at a fresh temporary folder: the service parameters folder in
 * SetupParameters.Default and the RepositoryFolder of the UpdateProviderFile singleton. It then
 * hosts a stub download server through PorcServices and calls the singleton directly. The stub
 * decides how the repository sees each package, either valid or invalid, or fails outright. The
 * finally blocks restore both settings so that later tests start from the same state.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.Deployment;
using Lanlavik.Deployment;
using Lanlavik.Tests.PorcClient;
using Lanlavik.UpdaterService;
using Lanlavik.UpdaterService.UpdateManager;
using Lanlavik.UpdaterService.UpdateManager.Data;
using Xunit;

namespace Lanlavik.Tests.Tools
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, which matters here because both tests
    /// rewrite the same global settings and singleton.
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class UpdaterRepositoryTests
    {
        /// <summary>The download server: it knows every package asked for and describes it as valid.</summary>
        public class DownloadServer : IUpdateServiceV1
        {
            /// <summary>
            /// Returns a result with no value; these tests never rely on it.
            /// </summary>
            public SimpleBusinessResult<UpdateDescriptionV1Collection> GetUpdates(AuthenticationHeaderV1 header, GetUpdatesParametersV1 parameters) => new SimpleBusinessResult<UpdateDescriptionV1Collection>();

            /// <summary>
            /// Echoes every requested id back as a valid package titled "server". Each id must
            /// parse as a Guid or Guid.Parse throws. The title lets a test tell a server
            /// description from one read out of the package file.
            /// </summary>
            public SimpleBusinessResult<Collection<PackageUpdateV1>> GetUpdatePackagesInfos(AuthenticationHeaderV1 header, Collection<string> updateIds) =>
                new SimpleBusinessResult<Collection<PackageUpdateV1>> { Value = new Collection<PackageUpdateV1>(updateIds.Select(id => new PackageUpdateV1 { PackageDescription = new SetupDescriptionV1 { Id = Guid.Parse(id), Title = "server" }, IsValid = true }).ToList()) };

            public SimpleBusinessResult Notify(AuthenticationHeaderV1 header, string transactionId, string message, int errorCode) => new SimpleBusinessResult();
        }

        /// <summary>The download server: it calls the first package asked for invalid, then cannot be reached.</summary>
        public class FailingDownloadServer : IUpdateServiceV1
        {
            /// <summary>
            /// Static, so it is shared by every instance PorcServices creates and survives between
            /// calls; the test sets it back to 0 before the step it checks.
            /// </summary>
            public static int Calls;

            public SimpleBusinessResult<UpdateDescriptionV1Collection> GetUpdates(AuthenticationHeaderV1 header, GetUpdatesParametersV1 parameters) => new SimpleBusinessResult<UpdateDescriptionV1Collection>();

            public SimpleBusinessResult<Collection<PackageUpdateV1>> GetUpdatePackagesInfos(AuthenticationHeaderV1 header, Collection<string> updateIds)
            {
                // Post-increment: the call that finds Calls at 0 answers normally, and every later
                // call (Calls 1, 2, …) throws TimeoutException as if the server were unreachable.
                if (Calls++ > 0)
                {
                    throw new TimeoutException("unreachable");
                }
                // The one answering call marks each package asked for as invalid, so the cleaning
                // has exactly one package to drop before the next query fails.
                return new SimpleBusinessResult<Collection<PackageUpdateV1>> { Value = new Collection<PackageUpdateV1>(updateIds.Select(id => new PackageUpdateV1 { PackageDescription = new SetupDescriptionV1 { Id = Guid.Parse(id) }, IsValid = false }).ToList()) };
            }

            public SimpleBusinessResult Notify(AuthenticationHeaderV1 header, string transactionId, string message, int errorCode) => new SimpleBusinessResult();
        }

        /// <summary>
        /// A setup package dropped in the updater's download folder is imported into the repository (index and file)
        /// and offered to an older version of its application only, as the download server describes it.
        /// </summary>
        [Fact]
        public void ImportsADownloadedSetupAndOffersItToOlderVersions()
        {
            // A Guid in "N" format gives 32 hex digits with no hyphens, so concurrent or leftover
            // runs never share a folder.
            string folder = Path.Combine(Path.GetTempPath(), "UR" + Guid.NewGuid().ToString("N"));
            string downloads = Directory.CreateDirectory(Path.Combine(folder, "Downloads")).FullName;
            // The previous value is kept only so the finally block can put it back.
            string previous = SetupParameters.Default.Service.ServicesParamsDirectoryPath;
            SetupParameters.Default.Service.ServicesParamsDirectoryPath = folder;
            UpdateProviderFile.Instance.RepositoryFolder = Path.Combine(folder, DeploymentConst.RepositoryFolder);
            try
            {
                // The stub server is hosted only for the body of the using block and is torn down
                // when it ends.
                using (new PorcServices(typeof(DownloadServer)))
                {
                    string content = Path.Combine(folder, "Setup.exe");
                    File.WriteAllText(content, "setup");
                    var setup = new SetupDescription { Id = Guid.NewGuid(), ApplicationName = "PorcW", PackageDataType = SetupPackageType.Program, Version = "5.3.0.0", VersionMin = "5.0.0.0", VersionMax = "5.3.0.0" };
                    SetupPackageHelper.CreatePackage(setup, content, Path.Combine(downloads, "PorcW.dplx"));

                    // Expected to consume everything in the Downloads folder, store each package
                    // in the repository and record it in the index.
                    UpdateProviderFile.Instance.UpdateRepository();

                    // An empty Downloads folder shows the dropped package was taken out, not
                    // copied.
                    Assert.Empty(Directory.GetFiles(downloads));
                    // The stored file is named after the setup id, not after the dropped file name
                    // "PorcW.dplx".
                    Assert.True(File.Exists(Path.Combine(folder, "Repository", setup.Id + ".dplx")));
                    var updates = UpdateProviderFile.Instance.GetSetupUpdates(Infos("5.2.1.0"));
                    var update = Assert.Single(updates);
                    // The title "server" shows the offered description came from the download
                    // server, not from the package file.
                    Assert.Equal("server", update.PackageUpdateInformations.PackageDescription.Title);
                    Assert.Equal(Path.Combine(folder, "Repository", setup.Id + ".dplx"), update.FileLocation.Address);
                    Assert.Empty(UpdateProviderFile.Instance.GetSetupUpdates(Infos("5.3.0.0")));
                }
            }
            finally
            {
                SetupParameters.Default.Service.ServicesParamsDirectoryPath = previous;
                // Clearing the singleton's folder keeps it from pointing later tests at a folder
                // about to be deleted.
                UpdateProviderFile.Instance.RepositoryFolder = null;
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A cleaning stopped by the download server becoming unreachable keeps the index in step with the package
        /// files it already deleted.
        /// </summary>
        [Fact]
        public void ACleaningCutShortKeepsTheIndexInStepWithTheFiles()
        {
            string folder = Path.Combine(Path.GetTempPath(), "UR" + Guid.NewGuid().ToString("N"));
            string downloads = Directory.CreateDirectory(Path.Combine(folder, "Downloads")).FullName;
            string repository = Path.Combine(folder, DeploymentConst.RepositoryFolder);
            string previous = SetupParameters.Default.Service.ServicesParamsDirectoryPath;
            SetupParameters.Default.Service.ServicesParamsDirectoryPath = folder;
            UpdateProviderFile.Instance.RepositoryFolder = repository;
            try
            {
                using (new PorcServices(typeof(FailingDownloadServer)))
                {
                    string content = Path.Combine(folder, "Setup.exe");
                    File.WriteAllText(content, "setup");
                    for (int i = 0; i < 6; i++)
                    {
                        var setup = new SetupDescription { Id = Guid.NewGuid(), ApplicationName = "PorcW", PackageDataType = SetupPackageType.Program, Version = "5." + i + ".0.0", VersionMin = "5.0.0.0", VersionMax = "5." + i + ".0.0" };
                        SetupPackageHelper.CreatePackage(setup, content, Path.Combine(downloads, "PorcW" + i + ".dplx"));
                    }
                    UpdateProviderFile.Instance.UpdateRepository();
                    // UpdateRepository may already have used up the server's one answering call,
                    // so the counter is reset to make the cleaning's first query the answering
                    // one.
                    FailingDownloadServer.Calls = 0;

                    // The cleaning gets one invalid package, then the server becomes unreachable
                    // part way through.
                    UpdateProviderFile.Instance.CleanRepository("PorcW");

                    var index = XDocument.Load(Path.Combine(repository, "Index.xml"));
                    // Collects the Id attribute of every Setup element, one per indexed package.
                    var listed = index.Descendants("Setup").Select(setup => (string)setup.Attribute("Id")).ToList();
                    // Six imported minus the one deleted before the failure leaves five package
                    // files.
                    Assert.Equal(5, Directory.GetFiles(repository).Count(file => file.EndsWith(".dplx", StringComparison.Ordinal)));
                    Assert.Equal(5, listed.Count);
                    // Equal counts plus every listed id having a file mean the index names exactly
                    // the files left, with no stale entry for the deleted one.
                    Assert.All(listed, id => Assert.True(File.Exists(Path.Combine(repository, id + ".dplx"))));
                }
            }
            finally
            {
                SetupParameters.Default.Service.ServicesParamsDirectoryPath = previous;
                UpdateProviderFile.Instance.RepositoryFolder = null;
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Describes the installed PorcW application at the given version; only the version varies,
        /// and the SetupInfos arguments are the same for every call.
        /// </summary>
        private static DeploymentProviderInfos Infos(string version)
        {
            return new DeploymentProviderInfos
            {
                ApplicationInfos = new ApplicationDescription("PO", "/opt/PorcW") { ApplicationName = "PorcW", Version = version },
                SetupInfos = new SetupInfos(true, false, false, 1, 0, 0, 0, 0, 0, Guid.Empty, new OSInformation(), string.Empty, false)
            };
        }
    }
}
