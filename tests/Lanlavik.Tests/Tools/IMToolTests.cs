using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanlavik.Zenrolin.Common;
using Xunit;

namespace Lanlavik.Tests.Tools
{
    /// <summary>
    /// The IM maintenance tool's jobs whose code runs without WPF: its config file (im.config beside the entry
    /// program) and the temporary cleaning's search of the Paradox lock files. (The plug-in manager finds the
    /// support plug-in's class, but creating it loads its WPF toolbar type, which Mono cannot.)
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
    }
}
