using System;
using System.IO;

namespace Lanlavik.Data.IO
{
    /// <summary>
    /// Folder operations that report their failures as errors of a <see cref="BusinessResult"/> instead of throwing.
    /// </summary>
    public static class DirectoryInfoHelper
    {
        /// <summary>
        /// Gets the folder of a special folder of the system (an error when the system has none).
        /// </summary>
        public static BusinessResult<DirectoryInfo> GetDirectoryInfo(Environment.SpecialFolder folder)
        {
            var result = new BusinessResult<DirectoryInfo>();
            try
            {
                string path = Environment.GetFolderPath(folder);
                if (string.IsNullOrEmpty(path))
                {
                    result.AddError(BusinessErrorKinds.IORef.ArgumentError, folder.ToString());
                }
                else
                {
                    result.Value = new DirectoryInfo(path);
                }
            }
            catch (Exception ex)
            {
                result.AddError(BusinessErrorKinds.IORef.ThrownError, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Creates (if needed) the sub-folder <paramref name="name"/> of <paramref name="parent"/> and gets it.
        /// </summary>
        public static BusinessResult<DirectoryInfo> CreateSubDirectory(DirectoryInfo parent, string name)
        {
            var result = new BusinessResult<DirectoryInfo>();
            if (parent == null || string.IsNullOrEmpty(name))
            {
                result.AddError(BusinessErrorKinds.IORef.ArgumentNullError, parent == null ? "parent" : "name");
                return result;
            }
            try
            {
                result.Value = parent.CreateSubdirectory(name);
            }
            catch (ArgumentException ex)
            {
                result.AddError(BusinessErrorKinds.IORef.ArgumentError, ex.Message);
            }
            catch (Exception ex)
            {
                result.AddError(BusinessErrorKinds.IORef.ThrownError, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Creates the folder of that path and its parents when they do not exist.
        /// </summary>
        public static BusinessResult CreateDirectory(string path)
        {
            var result = new BusinessResult();
            if (string.IsNullOrEmpty(path))
            {
                result.AddError(BusinessErrorKinds.IORef.ArgumentNullError, "path");
                return result;
            }
            try
            {
                Directory.CreateDirectory(path);
            }
            catch (ArgumentException ex)
            {
                result.AddError(BusinessErrorKinds.IORef.ArgumentError, ex.Message);
            }
            catch (Exception ex)
            {
                result.AddError(BusinessErrorKinds.IORef.ThrownError, ex.Message);
            }
            return result;
        }
    }
}
