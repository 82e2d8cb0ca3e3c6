/*
 * Chooses behaviour by package type for turning a source file into a deployable package and for
 * removing the source afterwards. SetupPackageManagerFactory maps each of four SetupPackageType
 * values to its own subclass. Params, Program and Patch return the given path unchanged, and Test
 * returns null. Each subclass deletes the source file if it exists, and Test also deletes its
 * checksum companion. The base class's two-argument overload instead writes a package file into
 * the temp folder from a SetupDescription.
 */
#nullable disable
using Lanlavik.Data.Deployment;
using System;
using System.IO;

namespace Lanlavik.UpdaterService.Packages
{
    // Ignore Spelling: Checksum
    internal abstract class SetupPackageManagerBase
    {
        internal abstract string TransformToPackage(string filePath);

        internal abstract void CleanPackageSource(string filePath);

        /// <summary>
        /// Creates the package file of the given file, named after it, in the <see cref="Path.GetTempPath"/> folder.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="description"></param>
        /// <returns>
        /// the path of the created package file.
        /// </returns>
        internal virtual string TransformToPackage(string filePath, SetupDescription description)
        {
            // Only the file name is kept, so sources with the same name in different folders
            // produce the same output path.
            string name = Path.GetFileName(filePath);
            // The package extension is appended after the existing one. For example, a source
            // app.exe becomes app.exe plus DeploymentConst.SetupPackageExtention inside the temp
            // folder.
            string outputFile = Path.Combine(Path.GetTempPath(), name + DeploymentConst.SetupPackageExtention);
            SetupPackageHelper.CreatePackage(description, name, outputFile);
            return outputFile;
        }
    }

    internal static class SetupPackageManagerFactory
    {
        /// <summary>
        /// The manager is chosen by the package type alone, and each call creates a new instance.
        /// </summary>
        internal static SetupPackageManagerBase GetSetupPackageManager(SetupPackageType type)
        {
            switch (type)
            {
                case SetupPackageType.Params:
                    return new SetupPackageManagerParams();
                case SetupPackageType.Program:
                    return new SetupPackageManagerProgram();
                case SetupPackageType.Test:
                    return new SetupPackageManagerTest();
                case SetupPackageType.Patch:
                    return new SetupPackageManagerPatch();
                // Any other value, including an int cast to an undefined SetupPackageType, throws
                // ArgumentException with a localized message.
                default:
                    throw new ArgumentException(FrameworkResources.Instance.GetString("PackageTypeErrorMEssage"));
            }
        }
    }

    internal class SetupPackageManagerParams : SetupPackageManagerBase
    {
        internal override string TransformToPackage(string filePath)
        {
            // Params packages are used as they are, so the input path is returned as the package
            // path.
            return filePath;
        }
        internal override void CleanPackageSource(string filePath)
        {
            // The source is deleted only when it still exists.
            if (File.Exists(filePath))
                File.Delete(filePath);
        }
    }

    internal class SetupPackageManagerPatch : SetupPackageManagerBase
    {
        internal override string TransformToPackage(string filePath)
        {
            return filePath;
        }

        internal override void CleanPackageSource(string filePath)
        {
            if (File.Exists(filePath))
                File.Delete(filePath);
        }
    }

    internal class SetupPackageManagerProgram : SetupPackageManagerBase
    {
        internal override string TransformToPackage(string filePath)
        {
            return filePath;
        }
        internal override void CleanPackageSource(string filePath)
        {
            if (File.Exists(filePath))
                File.Delete(filePath);
        }
    }

    internal class SetupPackageManagerTest : SetupPackageManagerBase
    {
        internal override string TransformToPackage(string filePath)
        {
            // Test packages produce no package path, so callers of this override receive null.
            return null;
        }
        internal override void CleanPackageSource(string filePath)
        {
            if (File.Exists(filePath))
                File.Delete(filePath);
            // The checksum file sits beside the source and is named as the source path followed by
            // DeploymentConst.SetupCheckSumExtention; it is removed in the same way.
            if (File.Exists(filePath + DeploymentConst.SetupCheckSumExtention))
                File.Delete(filePath + DeploymentConst.SetupCheckSumExtention);
        }
    }
}
