using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Microsoft.Win32;

namespace Lanlavik.Tests.Patch
{
    /// <summary>
    /// A made-up install folder (registered under HKLM like the setup does), a folder holding the patch zips
    /// (made the current directory, where the installer looks for them) and a config folder; all removed at the end.
    /// </summary>
    sealed class PatchSite : IDisposable
    {
        readonly string _previousDirectory = Directory.GetCurrentDirectory();

        public PatchSite(int installedRevision = 3)
        {
            Application = "PT" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Root = Path.Combine(Path.GetTempPath(), Application);
            Client = Directory.CreateDirectory(Path.Combine(Root, "install", "Client")).FullName;
            Params = Directory.CreateDirectory(Path.Combine(Root, "install", "Params")).FullName;
            PatchFolder = Directory.CreateDirectory(Path.Combine(Root, "patch")).FullName;
            Config = Path.Combine(Root, "config");
            Write("App.exe", "old exe");
            Write("App.exe.config", "old config");
            Write("Core.dll", "old core");
            File.WriteAllText(Path.Combine(Client, "LayerDescription.xml"), Manifest(installedRevision, "Installed"));
            File.WriteAllText(Path.Combine(Client, "Parameter.Setup.Config"),
                "<settings><setting name=\"ApplicationParamsDirectoryPath\"><value>" + Params + "</value></setting></settings>");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Lanlavik\Applications\" + Application + @"W\InstallPaths"))
            {
                key.SetValue(Client, "5.2.1");
            }
            Directory.SetCurrentDirectory(PatchFolder);
        }

        public string Application { get; }
        public string Root { get; }
        public string Client { get; }
        public string Params { get; }
        public string PatchFolder { get; }
        public string Config { get; }

        public string LogXml => Path.Combine(Params, "Deployment", "Patch", "log.xml");

        public string Manifest(int revision, string description, string version = "5.2.1.0")
        {
            return "<LayerDescription Revision=\"" + revision + "\" Layer=\"Client\" Version=\"" + version + "\" Application=\"" + Application + "W\">"
                   + "<Patches><Patch Revision=\"" + revision + "\" MinRevision=\"1\"><Description>" + description + "</Description></Patch></Patches></LayerDescription>";
        }

        public void Write(string name, string content) => File.WriteAllText(Path.Combine(Client, name), content);

        public string Read(string name) => File.ReadAllText(Path.Combine(Client, name));

        /// <summary>Writes a patch zip holding the given entries (name, content), in that order.</summary>
        public void AddPackage(string zipName, params KeyValuePair<string, string>[] entries)
        {
            using (var zip = new ZipArchive(File.Create(Path.Combine(PatchFolder, zipName)), ZipArchiveMode.Create))
            {
                foreach (KeyValuePair<string, string> entry in entries)
                {
                    using (var writer = new StreamWriter(zip.CreateEntry(entry.Key).Open(), new UTF8Encoding(false)))
                    {
                        writer.Write(entry.Value);
                    }
                }
            }
        }

        public static KeyValuePair<string, string> Entry(string name, string content) => new KeyValuePair<string, string>(name, content);

        public void Dispose()
        {
            Directory.SetCurrentDirectory(_previousDirectory);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Lanlavik\Applications\" + Application + "W", false);
            Directory.Delete(Root, true);
        }
    }
}
