/*
 * Carries out file checks and operations directly and reports problems through a BusinessResult
 * instead of exceptions. Each method starts a fresh result. It records an IORef error kind along
 * with the offending name or the exception message, and it returns the result whether or not
 * anything failed. The methods are virtual so that derived services can wrap or replace single
 * operations.
 */
using System;
using System.IO;

namespace Lanlavik.Data.IO
{
    /// <summary>
    /// Does the file operations as they are, asking nothing; failures become IORef errors.
    /// </summary>
    public class FileInfoService : IFileInfoService
    {
        /// <inheritdoc/>
        public virtual BusinessResult CheckExists(FileInfo info)
        {
            var result = new BusinessResult();
            if (info == null)
            {
                result.AddError(BusinessErrorKinds.IORef.ArgumentNullError, "info");
                return result;
            }
            // FileInfo caches its state, so Refresh is needed for Exists to reflect the disk now.
            info.Refresh();
            if (!info.Exists)
            {
                result.AddError(BusinessErrorKinds.IORef.ArgumentError, info.FullName);
            }
            return result;
        }

        /// <inheritdoc/>
        public virtual BusinessResult CheckEquals(FileInfo info1, FileInfo info2)
        {
            var result = new BusinessResult();
            if (info1 == null || info2 == null)
            {
                // Only one null is reported: info1 if both are null.
                result.AddError(BusinessErrorKinds.IORef.ArgumentNullError, info1 == null ? "info1" : "info2");
            }
            else if (!string.Equals(Path.GetFullPath(info1.FullName), Path.GetFullPath(info2.FullName), StringComparison.OrdinalIgnoreCase))
            {
                result.AddError(BusinessErrorKinds.IORef.ArgumentError, info2.FullName);
            }
            return result;
        }

        /// <inheritdoc/>
        public virtual BusinessResult Delete(string fullName)
        {
            var result = new BusinessResult();
            if (string.IsNullOrEmpty(fullName))
            {
                result.AddError(BusinessErrorKinds.IORef.ArgumentNullError, "fullName");
                return result;
            }
            try
            {
                File.Delete(fullName);
            }
            catch (DirectoryNotFoundException ex)
            {
                result.AddError(BusinessErrorKinds.IORef.DeleteDirectoryNotFoundError, ex.Message);
            }
            catch (IOException ex)
            {
                result.AddError(BusinessErrorKinds.IORef.DeleteIOError, ex.Message);
            }
            catch (Exception ex)
            {
                result.AddError(BusinessErrorKinds.IORef.ThrownError, ex.Message);
            }
            return result;
        }

        /// <inheritdoc/>
        public virtual BusinessResult<FileInfo> Copy(FileInfo source, FileInfo destination)
        {
            var result = new BusinessResult<FileInfo>();
            try
            {
                // Overwrite is false, so an existing destination fails. A null source or
                // destination also ends up as a ThrownError.
                result.Value = source.CopyTo(destination.FullName, false);
            }
            catch (Exception ex)
            {
                result.AddError(BusinessErrorKinds.IORef.ThrownError, ex.Message);
            }
            return result;
        }

        /// <inheritdoc/>
        public virtual BusinessResult<FileInfo> Move(FileInfo source, FileInfo destination)
        {
            var result = new BusinessResult<FileInfo>();
            try
            {
                File.Move(source.FullName, destination.FullName);
                // The result is a new FileInfo on the destination path.
                result.Value = new FileInfo(destination.FullName);
            }
            catch (Exception ex)
            {
                result.AddError(BusinessErrorKinds.IORef.ThrownError, ex.Message);
            }
            return result;
        }
    }
}
