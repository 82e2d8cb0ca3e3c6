/*
 * Checks that the client's UpdaterServiceProxy, talking to a hosted DeploymentService, offers the
 * newest suitable setup from the repository and streams it intact. PorcServices hosts the
 * deployment service together with a download server stub that knows no package. This forces the
 * repository to describe each package from its own file. Like the repository tests, it points
 * SetupParameters.Default and the UpdateProviderFile singleton at a temporary folder. The finally
 * block restores both settings when the test ends.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.Deployment;
using Lanlavik.Deployment;
using Lanlavik.IO;
using Lanlavik.Progiciel.Deployment;
using Lanlavik.Tests.PorcClient;
using Lanlavik.UpdaterService;
using Lanlavik.UpdaterService.UpdateManager;
using Lanlavik.UpdaterService.UpdateManager.Data;
using Xunit;

namespace Lanlavik.Tests.Tools
{
    [Collection(PorcServicesCollection.Name)]
    public class UpdaterServiceTests
    {
        /// <summary>The download server: it knows no package, so the repository describes each one from its file.</summary>
        public class NoPackageDownloadServer : IUpdateServiceV1
        {
            public SimpleBusinessResult<UpdateDescriptionV1Collection> GetUpdates(AuthenticationHeaderV1 header, GetUpdatesParametersV1 parameters) => new SimpleBusinessResult<UpdateDescriptionV1Collection>();

            /// <summary>
            /// An empty collection means no requested package is known, so nothing from the server
            /// overrides the package files' own descriptions.
            /// </summary>
            public SimpleBusinessResult<Collection<PackageUpdateV1>> GetUpdatePackagesInfos(AuthenticationHeaderV1 header, Collection<string> updateIds) =>
                new SimpleBusinessResult<Collection<PackageUpdateV1>> { Value = new Collection<PackageUpdateV1>() };

            public SimpleBusinessResult Notify(AuthenticationHeaderV1 header, string transactionId, string message, int errorCode) => new SimpleBusinessResult();
        }

        /// <summary>
        /// The client's updater proxy asks the updater service for the most relevant setup of an application whose two
        /// packages were dropped in the repository's download folder: the newer by version number (6.10 after 6.9) is
        /// offered, not the older, and fetched by stream it has the checksum the service gives; an application at that
        /// version is offered none.
        /// </summary>
        [Fact]
        public void OffersTheNewestSetupAndStreamsItWithItsChecksum()
        {
            string folder = Path.Combine(Path.GetTempPath(), "US" + Guid.NewGuid().ToString("N"));
            string downloads = Directory.CreateDirectory(Path.Combine(folder, "Downloads")).FullName;
            string previous = SetupParameters.Default.Service.ServicesParamsDirectoryPath;
            SetupParameters.Default.Service.ServicesParamsDirectoryPath = folder;
            UpdateProviderFile.Instance.RepositoryFolder = Path.Combine(folder, DeploymentConst.RepositoryFolder);
            try
            {
                // Both the deployment service and the stub download server are hosted together for
                // the length of the block.
                using (new PorcServices(typeof(DeploymentService), typeof(NoPackageDownloadServer)))
                {
                    SetupDescription older = DropSetup(folder, downloads, "6.9.0.0");
                    SetupDescription newer = DropSetup(folder, downloads, "6.10.0.0");

                    BusinessResult<SetupDescriptionInfo> offer = UpdaterServiceProxy.GetMostRelevantUpdateDescription(Infos("6.8.0.0"), UpdateKindFiltersV1.Setup | UpdateKindFiltersV1.Executable);

                    Assert.True(offer.IsSuccess);
                    Assert.Equal(newer.Id, offer.Value.Description.Id);
                    Assert.NotEqual(older.Id, offer.Value.Description.Id);
                    string fetched = Path.Combine(folder, "fetched.dplx");
                    string checksum;
                    // The location's address is left empty, so the package has to be found from
                    // the offered description.
                    using (SetupStreamResponse response = UpdaterServiceProxy.GetStreamResponse(new SetupFileLocation { Address = string.Empty }, offer.Value.Description))
                    using (FileStream file = File.Create(fetched))
                    {
                        response.Stream.CopyTo(file);
                        // The reported Size must equal the number of bytes actually copied from
                        // the stream.
                        Assert.Equal(file.Length, response.Size);
                        checksum = response.Checksum;
                    }
                    // The fetched copy must hash to the checksum the service sent with the stream.
                    Assert.True(FilesCompare.HashCompareFile(fetched, checksum));

                    // An application already at the newest version gets a successful result whose
                    // Value is present but whose Description is null.
                    BusinessResult<SetupDescriptionInfo> none = UpdaterServiceProxy.GetMostRelevantUpdateDescription(Infos("6.10.0.0"), UpdateKindFiltersV1.Setup | UpdateKindFiltersV1.Executable);
                    Assert.True(none.IsSuccess);
                    Assert.Null(none.Value.Description);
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
        /// Writes a content file that includes the version, so the two dropped packages differ in
        /// content. It packages that file into Downloads under a name made from the version. The
        /// setup is returned so the test can compare ids.
        /// </summary>
        private static SetupDescription DropSetup(string folder, string downloads, string version)
        {
            string content = Path.Combine(folder, "Setup.exe");
            File.WriteAllText(content, "setup " + version);
            var setup = new SetupDescription { Id = Guid.NewGuid(), ApplicationName = "PorcW", PackageDataType = SetupPackageType.Program, Version = version, VersionMin = "5.0.0.0", VersionMax = version };
            SetupPackageHelper.CreatePackage(setup, content, Path.Combine(downloads, version + ".dplx"));
            return setup;
        }

        /// <summary>
        /// Describes the installed PorcW application at the given version; only the version varies
        /// between calls.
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
