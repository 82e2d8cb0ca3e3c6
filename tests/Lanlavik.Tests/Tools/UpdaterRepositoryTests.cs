using System;
using System.IO;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.Deployment;
using Lanlavik.UpdaterService;
using Xunit;

namespace Lanlavik.Tests.Tools
{
    public class UpdaterRepositoryTests
    {
        /// <summary>
        /// A setup package dropped in the updater's download folder is imported into the repository (index and file)
        /// and offered to an older version of its application only.
        /// </summary>
        [Fact]
        public void ImportsADownloadedSetupAndOffersItToOlderVersions()
        {
            string folder = Path.Combine(Path.GetTempPath(), "UR" + Guid.NewGuid().ToString("N"));
            string downloads = Directory.CreateDirectory(Path.Combine(folder, "Downloads")).FullName;
            string previous = SetupParameters.Default.Service.ServicesParamsDirectoryPath;
            SetupParameters.Default.Service.ServicesParamsDirectoryPath = folder;
            UpdateProviderFile.Instance.RepositoryFolder = Path.Combine(folder, DeploymentConst.RepositoryFolder);
            try
            {
                string content = Path.Combine(folder, "Setup.exe");
                File.WriteAllText(content, "setup");
                var setup = new SetupDescription { Id = Guid.NewGuid(), ApplicationName = "PorcW", PackageDataType = SetupPackageType.Program, Version = "5.3.0.0", VersionMin = "5.0.0.0", VersionMax = "5.3.0.0" };
                SetupPackageHelper.CreatePackage(setup, content, Path.Combine(downloads, "PorcW.dplx"));

                UpdateProviderFile.Instance.UpdateRepository();

                Assert.Empty(Directory.GetFiles(downloads));
                Assert.True(File.Exists(Path.Combine(folder, "Repository", setup.Id + ".dplx")));
                var updates = UpdateProviderFile.Instance.GetSetupUpdates(Infos("5.2.1.0"));
                var update = Assert.Single(updates);
                Assert.Equal(setup.Id, update.PackageUpdateInformations.PackageDescription.Id);
                Assert.Equal(Path.Combine(folder, "Repository", setup.Id + ".dplx"), update.FileLocation.Address);
                Assert.Empty(UpdateProviderFile.Instance.GetSetupUpdates(Infos("5.3.0.0")));
            }
            finally
            {
                SetupParameters.Default.Service.ServicesParamsDirectoryPath = previous;
                UpdateProviderFile.Instance.RepositoryFolder = null;
                Directory.Delete(folder, true);
            }
        }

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
