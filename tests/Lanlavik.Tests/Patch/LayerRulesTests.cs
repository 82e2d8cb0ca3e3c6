using System.IO;
using System.Text;
using System.Xml;
using Lanlavik.Progiciel.Deployment.Patch;
using Lanlavik.Progiciel.Deployment.Patch.Installer;
using Xunit;

namespace Lanlavik.Tests.Patch
{
    /// <summary>
    /// The rules the installer rests on: reading a manifest, which installed revision a patch applies to, the command line.
    /// </summary>
    [Collection("Patcher uses the current directory")]
    public class LayerRulesTests
    {
        static LayerDescription Read(string xml) => LayerDescription.GetLayerDescriptionFromStream(new MemoryStream(Encoding.UTF8.GetBytes(xml)));

        [Fact]
        public void AManifestGivesItsLayerItsPatchesAndTheirTargetedFiles()
        {
            LayerDescription layer = Read("<LayerDescription Revision=\"7\" Layer=\"Services\" Version=\"5.2.1.0\" Application=\"PorcW\"><Patches>"
                                          + "<Patch Revision=\"7\" MinRevision=\"5\"><Description>d</Description><TargetedFiles><File Name=\"a.dll\" SourcePath=\"\\bin\" TargetPath=\"/lib \" /></TargetedFiles></Patch>"
                                          + "</Patches></LayerDescription>");

            Assert.Equal("Porc", layer.RadicalApplication);
            Assert.Equal(7, layer.Revision);
            LayerPatchDescription patch = Assert.Single(layer.Patches);
            Assert.Equal(5, patch.MinRevision);
            TargetedFileDescription file = Assert.Single(patch.TargetedFiles);
            Assert.Equal("bin", file.SourcePath);
            Assert.Equal("lib", file.TargetPath);
        }

        [Theory]
        [InlineData("Revision=\"1\" Version=\"5.2.1.0\" Application=\"PorcW\"")]
        [InlineData("Revision=\"1\" Layer=\"Client\" Application=\"PorcW\"")]
        [InlineData("Revision=\"1\" Layer=\"Client\" Version=\"5.2\" Application=\"\"")]
        [InlineData("Revision=\"x\" Layer=\"Client\" Version=\"5.2.1.0\" Application=\"PorcW\"")]
        public void AManifestMissingARequiredValueIsRefused(string attributes)
        {
            Assert.Throws<XmlException>(() => Read("<LayerDescription " + attributes + "/>"));
        }

        [Theory]
        [InlineData(3, "5.2.1.0", true, false)]
        [InlineData(4, "5.2.1.0", false, true)]
        [InlineData(6, "5.2.1.0", false, true)]
        [InlineData(0, "5.2.1.0", false, false)]
        [InlineData(3, "5.2.0.0", false, false)]
        public void APatchAppliesOnlyAboveTheInstalledRevisionOfTheSameVersion(int installedRevision, string installedVersion, bool isCompatible, bool isAlreadyPatched)
        {
            using (var site = new PatchSite())
            {
                File.WriteAllText(Path.Combine(site.Client, "LayerDescription.xml"), site.Manifest(installedRevision, "installed", installedVersion));
                LayerDescription patch = Read(site.Manifest(4, "patch"));

                bool alreadyPatched;
                Assert.Equal(isCompatible, Patcher.IsTargetDirectoryHasCompatibleLayer(patch, new DirectoryInfo(site.Client), out alreadyPatched));
                Assert.Equal(isAlreadyPatched, alreadyPatched);
            }
        }

        [Fact]
        public void TheCommandLineTheApplicationWritesIsRead()
        {
            var options = new CommandLineOptions(new[] { "-App=C:\\Porc\\Porc.exe", "-Dir=C:\\Porc\\Patch", "-CultureInfo=fr-FR", "C:\\P2\\Patch.exe", "C:\\P3\\Patch.exe", "-Q", "-F" });

            Assert.True(options.QuietMode);
            Assert.True(options.ForcedMode);
            Assert.Equal("fr-FR", options.CultureInfo);
            Assert.Equal("C:\\Porc\\Patch", options.ConfigDirectoryPath);
            Assert.Equal("C:\\Porc\\Porc.exe", options.ApplicationPath);
            Assert.Equal(new[] { "C:\\P2\\Patch.exe", "C:\\P3\\Patch.exe" }, options.Parameters);
            Assert.Null(new CommandLineOptions(new[] { "-Q" }).Parameters);
        }
    }
}
