using System.IO;
using Lanlavik.Data.Package;
using Lanlavik.IO;

namespace Lanlavik.Data.Deployment
{
    /// <summary>
    /// Reads and writes setup packages: file sets whose description entry holds their <see cref="SetupDescription"/>.
    /// </summary>
    public static class SetupPackageHelper
    {
        /// <summary>
        /// The description of the package file; throws <see cref="PackageException"/> when the file is no package.
        /// </summary>
        public static SetupDescription GetDescription(string packageFile)
        {
            return (SetupDescription)ContainerRootHelper.LoadDescriptionFromPackage(packageFile);
        }

        /// <summary>
        /// Writes the package file <paramref name="outputFile"/>: the file <paramref name="fileName"/> and the description.
        /// </summary>
        public static void CreatePackage(SetupDescription description, string fileName, string outputFile)
        {
            using (IFileSetWriter writer = FileSetHelper.CreateFileSetWriter(outputFile, FileSetMode.Create, FileSetCompressionLevel.Normal))
            {
                writer.AddFile(Path.GetFileName(fileName), fileName);
                ContainerRootHelper.SaveDescriptionToPackage(description, writer);
                writer.Save();
            }
        }

        /// <summary>
        /// Extracts every file of the package file into the folder (created when missing).
        /// </summary>
        public static void ExtractPackage(string packageFile, string extractFolder)
        {
            Directory.CreateDirectory(extractFolder);
            using (IFileSetReader reader = FileSetHelper.CreateFileSetReader(packageFile))
            {
                reader.ExtractAll(extractFolder);
            }
        }
    }
}
