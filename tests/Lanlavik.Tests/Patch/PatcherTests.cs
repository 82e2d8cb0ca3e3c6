using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Lanlavik.Progiciel.Deployment.Patch;
using Lanlavik.Progiciel.Deployment.Patch.Installer;
using Xunit;
using static Lanlavik.Tests.Patch.PatchSite;

namespace Lanlavik.Tests.Patch
{
    /// <summary>
    /// The installer run as Program.Main runs it: Patcher.Patch over the zips of the current directory.
    /// </summary>
    [Collection("Patcher uses the current directory")]
    public class PatcherTests
    {
        [Fact]
        public void PatchReplacesTheFilesAddsThePatchToTheManifestAndLogsTheSuccess()
        {
            using (var site = new PatchSite())
            {
                site.AddPackage("client.zip", Entry("LayerDescription.xml", site.Manifest(4, "Fourth")), Entry("Core.dll", "new core"), Entry("App.exe.config", "new config"));

                Assert.True(Patcher.Patch(true, site.Config));

                Assert.Equal("new core", site.Read("Core.dll"));
                Assert.Equal("new config", site.Read("App.exe.config"));
                Assert.Equal("old exe", site.Read("App.exe"));
                LayerDescription installed = LayerDescription.GetLayerDescriptionFromManifest(new FileInfo(Path.Combine(site.Client, "LayerDescription.xml")));
                Assert.Equal(4, installed.Revision);
                Assert.Equal(new[] { 3, 4 }, installed.Patches.Select(patch => patch.Revision));
                Assert.True(File.Exists(Path.Combine(site.Client, "LayerDescription.xsl")));
                Assert.False(Directory.Exists(Path.Combine(site.PatchFolder, Patcher.TemporaryFolderName)));
                Assert.False(Directory.Exists(Path.Combine(site.PatchFolder, Patcher.TemporaryBackupFolderName)));
                Assert.Contains("<ErrorType>ApplicationSuccess</ErrorType>", File.ReadAllText(site.LogXml));
            }
        }

        [Fact]
        public void AZipWithFolderEntriesPatchesTheFilesInTheFolder()
        {
            using (var site = new PatchSite())
            {
                Directory.CreateDirectory(Path.Combine(site.Client, "bin"));
                site.Write("bin/sub.txt", "old sub");
                site.AddPackage("client.zip", Entry("LayerDescription.xml", site.Manifest(4, "Fourth")), Entry("bin/", ""), Entry("bin/sub.txt", "new sub"));

                Assert.True(Patcher.Patch(true, site.Config));

                Assert.Equal("new sub", site.Read("bin/sub.txt"));
            }
        }

        [Fact]
        public void TwoFilesOfTheSameNameInDifferentFoldersAreBothPatched()
        {
            using (var site = new PatchSite())
            {
                Directory.CreateDirectory(Path.Combine(site.Client, "bin"));
                Directory.CreateDirectory(Path.Combine(site.Client, "lib"));
                site.Write("bin/same.txt", "old bin");
                site.Write("lib/same.txt", "old lib");
                site.AddPackage("client.zip", Entry("LayerDescription.xml", site.Manifest(4, "Fourth")), Entry("bin/same.txt", "new bin"), Entry("lib/same.txt", "new lib"));

                Assert.True(Patcher.Patch(true, site.Config));

                Assert.Equal("new bin", site.Read("bin/same.txt"));
                Assert.Equal("new lib", site.Read("lib/same.txt"));
            }
        }

        [Fact]
        public void AFailureMidwayRestoresTheReplacedFilesRemovesTheAddedOnesAndLogsTheCause()
        {
            using (var site = new PatchSite())
            {
                // The manifest and Core.dll are replaced and app.js added first; New.dll does not exist and a patch may not add a dll.
                site.AddPackage("client.zip", Entry("LayerDescription.xml", site.Manifest(4, "Fourth")), Entry("Core.dll", "new core"), Entry("app.js", "new"), Entry("New.dll", "new"));

                Assert.False(Patcher.Patch(true, site.Config));

                Assert.Equal("old core", site.Read("Core.dll"));
                Assert.Equal(3, LayerDescription.GetLayerDescriptionFromManifest(new FileInfo(Path.Combine(site.Client, "LayerDescription.xml"))).Revision);
                Assert.False(File.Exists(Path.Combine(site.Client, "app.js")));
                Assert.False(File.Exists(Path.Combine(site.Client, "New.dll")));
                string log = File.ReadAllText(site.LogXml);
                Assert.Contains("<ErrorType>Application</ErrorType>", log);
                Assert.Contains("New.dll does not exist", log);
            }
        }

        [Fact]
        public void WithNoPackageNothingIsPatched()
        {
            using (var site = new PatchSite())
            {
                Assert.False(Patcher.Patch(true, site.Config));
                Assert.Equal("old core", site.Read("Core.dll"));
            }
        }

        [Fact]
        public void AFileTypeAPatchMayNotHoldFailsThePatchAndIsLoggedForTheApplication()
        {
            using (var site = new PatchSite())
            {
                site.AddPackage("client.zip", Entry("LayerDescription.xml", site.Manifest(4, "Fourth")), Entry("Core.dll", "new core"), Entry("run.bat", "del *"));

                Assert.False(Patcher.Patch(true, site.Config));

                Assert.Equal("old core", site.Read("Core.dll"));
                string log = File.ReadAllText(site.LogXml);
                Assert.Contains("<ErrorType>Generic</ErrorType>", log);
                Assert.Contains("run.bat", log);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ARunningApplicationBlocksAQuietPatchUnlessForced(bool isForcedMode)
        {
            using (var site = new PatchSite())
            {
                string program = Path.Combine(site.Client, "sleeper");
                File.Copy("/bin/sleep", program);
                Process.Start("chmod", "+x " + program).WaitForExit();
                site.AddPackage("client.zip", Entry("LayerDescription.xml", site.Manifest(4, "Fourth")), Entry("Core.dll", "new core"));
                using (Process running = Process.Start(program, "60"))
                {
                    try
                    {
                        Assert.Equal(isForcedMode, Patcher.Patch(true, site.Config, isForcedMode: isForcedMode));

                        Assert.Equal(isForcedMode ? "new core" : "old core", site.Read("Core.dll"));
                        Assert.Equal(isForcedMode, running.HasExited);
                    }
                    finally
                    {
                        if (!running.HasExited)
                        {
                            running.Kill();
                        }
                    }
                }
            }
        }
    }
}
