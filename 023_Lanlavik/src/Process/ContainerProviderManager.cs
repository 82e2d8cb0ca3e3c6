/*
 * Builds a backup package from a tree of container descriptions and restores from one. Generation
 * walks the tree depth-first, gives each node a directory under Content, lets that node's provider
 * fill it, then zips the whole directory with the root description and deletes it. Restoring
 * extracts the package into a Restore directory beside it and walks the same tree, handing each
 * node's directory back to its provider. Providers are created per node from the registered type
 * names and receive ProviderContext.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanlavik.IO;

namespace Lanlavik.Data.Package
{
    /// <summary>
    /// Generates a backup package (a zip file set) from a container tree and restores one, each
    /// container through the provider registered for it.
    /// </summary>
    public class ContainerProviderManager
    {
        private const string ContentFolder = "Content";
        private const string RestoreFolder = "Restore";
        private readonly Dictionary<string, string> _registerOfProviders;

        /// <summary>
        /// Initializes the manager with the providers: provider identifier to the type name of the provider.
        /// </summary>
        public ContainerProviderManager(Dictionary<string, string> registerOfProviders)
        {
            // Copied into a case-insensitive dictionary because CreateProvider looks up
            // Guid.ToString(), which is lower case, so an id registered in upper case still
            // matches; keys differing only in case keep the last value, and a null register makes
            // every lookup fail.
            _registerOfProviders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (registerOfProviders != null)
            {
                foreach (KeyValuePair<string, string> provider in registerOfProviders)
                {
                    _registerOfProviders[provider.Key] = provider.Value;
                }
            }
        }

        /// <summary>Context of the generation or restore in progress, handed to the providers.</summary>
        public object ProviderContext { get; set; }

        /// <summary>
        /// Generates the containers of the description in the working directory and gathers them in a
        /// package file there; gives the path of the package.
        /// </summary>
        public string GenerateContainer(ContainerRootDescription containerRootDescription, string workingDirectory)
        {
            if (containerRootDescription == null)
            {
                throw new ArgumentNullException("containerRootDescription");
            }
            if (string.IsNullOrEmpty(workingDirectory))
            {
                throw new ArgumentException("No working directory.", "workingDirectory");
            }
            string contentPath = Path.Combine(workingDirectory, ContentFolder);
            // Node directories are numbered by position: the second child of the root's first
            // child fills Content\0\1, and Restore relies on the same order of
            // ContainerDescriptions to find it again.
            Generate(containerRootDescription, contentPath);

            string packagePath = Path.Combine(workingDirectory, containerRootDescription.Id + ".zip");
            using (IFileSetWriter writer = FileSetHelper.CreateFileSetWriter(packagePath, FileSetMode.Create, FileSetCompressionLevel.Normal))
            {
                foreach (string file in Directory.GetFiles(contentPath, "*", SearchOption.AllDirectories))
                {
                    // Entries are named relative to Content with '/' separators, so
                    // Content\0\1\data.bin becomes 0/1/data.bin; the +1 skips the separator after
                    // Content.
                    writer.AddFile(file.Substring(contentPath.Length + 1).Replace(Path.DirectorySeparatorChar, '/'), file);
                }
                // GeneratedDate, in local time, is set just before the description is saved into
                // the package, so the packaged copy carries it.
                containerRootDescription.GeneratedDate = DateTime.Now;
                ContainerRootHelper.SaveDescriptionToPackage(containerRootDescription, writer);
                writer.Save();
            }
            DirectoryHelper.Delete(contentPath, true);
            return packagePath;
        }

        /// <summary>
        /// Restores the containers of the description from the package file.
        /// </summary>
        public void RestoreContainer(ContainerRootDescription containerRootDescription, string packageFile)
        {
            if (containerRootDescription == null)
            {
                throw new ArgumentNullException("containerRootDescription");
            }
            if (string.IsNullOrEmpty(packageFile) || !File.Exists(packageFile))
            {
                throw new PackageException("The backup file to restore was not found.");
            }
            // Extraction goes into a Restore directory next to the package, the full path giving a
            // directory even for a relative file name; the finally deletes it whether or not the
            // restore succeeds.
            string contentPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(packageFile)), RestoreFolder);
            using (IFileSetReader reader = FileSetHelper.CreateFileSetReader(packageFile))
            {
                reader.ExtractAll(contentPath);
            }
            try
            {
                // The tree walked is the caller's description, not the copy saved in the package.
                Restore(containerRootDescription, contentPath);
            }
            finally
            {
                DirectoryHelper.Delete(contentPath, true);
            }
        }

        private void Generate(ContainerDescription description, string path)
        {
            Directory.CreateDirectory(path);
            // A node without a provider only groups its children and gets an empty directory.
            if (description.IdProvider != null)
            {
                ContainerProvider provider = CreateProvider(description.IdProvider.Value);
                // Complete receives the description before Create receives the container with its
                // directory.
                provider.Complete(description);
                provider.Create(new Container(description, path));
            }
            int index = 0;
            // The loop runs over a copy, so a provider changing the child collection during the
            // walk does not break the enumeration.
            foreach (ContainerDescription child in description.ContainerDescriptions.ToList())
            {
                Generate(child, Path.Combine(path, (index++).ToString(System.Globalization.CultureInfo.InvariantCulture)));
            }
        }

        private void Restore(ContainerDescription description, string path)
        {
            // No directory is created here: the numbered directories come from the extracted
            // package.
            if (description.IdProvider != null)
            {
                CreateProvider(description.IdProvider.Value).Restore(new Container(description, path));
            }
            int index = 0;
            foreach (ContainerDescription child in description.ContainerDescriptions.ToList())
            {
                Restore(child, Path.Combine(path, (index++).ToString(System.Globalization.CultureInfo.InvariantCulture)));
            }
        }

        private ContainerProvider CreateProvider(Guid idProvider)
        {
            string typeName;
            if (!_registerOfProviders.TryGetValue(idProvider.ToString(), out typeName))
            {
                throw new PackageException("No provider is registered for " + idProvider + ".");
            }
            // GetType does not throw, so an unknown type and a type that is not a
            // ContainerProvider end in the same PackageException; CreateInstance with true also
            // accepts a non-public parameterless constructor.
            Type type = Type.GetType(typeName, false);
            var provider = type == null ? null : Activator.CreateInstance(type, true) as ContainerProvider;
            if (provider == null)
            {
                throw new PackageException("The provider " + typeName + " of " + idProvider + " is not a container provider.");
            }
            // Each node gets a new provider instance, which takes the ProviderContext current at
            // that moment.
            provider.ProviderContext = ProviderContext;
            return provider;
        }
    }
}
