using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Lanlavik.Data.Internal;

namespace Lanlavik.Data.IO
{
    /// <summary>
    /// File operations that report their failures as errors of a <see cref="BusinessResult"/>; copying, moving and
    /// deleting go through the <see cref="IFileInfoService"/> registered on
    /// <see cref="InternalFileSystemInfoHelper{TInfo, TService, TDefaultService}"/>.
    /// </summary>
    public static class FileInfoHelper
    {
        /// <summary>
        /// The characters a file name may not hold.
        /// </summary>
        public static readonly string InvalidFileNameChars = new string(Path.GetInvalidFileNameChars());

        private static IFileInfoService Service
        {
            get { return InternalFileSystemInfoHelper<FileInfo, IFileInfoService, FileInfoService>.Service; }
        }

        /// <summary>
        /// Gets the file of that path (an error for an empty or invalid path; the file need not exist).
        /// </summary>
        public static BusinessResult<FileInfo> GetFileInfo(string fileName)
        {
            var result = new BusinessResult<FileInfo>();
            if (string.IsNullOrEmpty(fileName))
            {
                result.AddError(BusinessErrorKinds.IORef.ArgumentNullError, "fileName");
                return result;
            }
            try
            {
                result.Value = new FileInfo(fileName);
            }
            catch (Exception ex)
            {
                result.AddError(BusinessErrorKinds.IORef.ArgumentError, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Gets the files of those paths; unless <paramref name="ignoreMissingFiles"/>, a file that does not exist is an error.
        /// </summary>
        public static BusinessResult<IEnumerable<FileInfo>> GetFileInfo(IEnumerable<string> fileNames, bool ignoreMissingFiles)
        {
            var result = new BusinessResult<IEnumerable<FileInfo>>();
            var files = new List<FileInfo>();
            if (fileNames != null)
            {
                foreach (string fileName in fileNames)
                {
                    BusinessResult<FileInfo> file = GetFileInfo(fileName);
                    result.Merge(file);
                    if (file.IsSuccess)
                    {
                        if (!ignoreMissingFiles)
                        {
                            result.Merge(Service.CheckExists(file.Value));
                        }
                        files.Add(file.Value);
                    }
                }
            }
            result.Value = files;
            return result;
        }

        /// <summary>
        /// Copies the files into a folder and gets each file with its copy; a file already in that folder is
        /// its own copy, a name already taken there gets the next free index.
        /// </summary>
        public static BusinessResult<IDictionary<FileInfo, FileInfo>> Copy(IEnumerable<string> fileNames, string destDirectory)
        {
            var result = new BusinessResult<IDictionary<FileInfo, FileInfo>>();
            var copies = new Dictionary<FileInfo, FileInfo>();
            BusinessResult<IEnumerable<FileInfo>> sources = GetFileInfo(fileNames, false);
            result.Merge(sources);
            if (sources.IsSuccess)
            {
                foreach (FileInfo source in sources.Value)
                {
                    var destination = new FileInfo(Path.Combine(destDirectory, source.Name));
                    if (Service.CheckEquals(source, destination).IsSuccess)
                    {
                        copies.Add(source, source);
                        continue;
                    }
                    if (destination.Exists)
                    {
                        destination = GetNewIndexedFileName(destination).Value;
                    }
                    BusinessResult<FileInfo> copy = Service.Copy(source, destination);
                    result.Merge(copy);
                    if (copy.IsSuccess)
                    {
                        copies.Add(source, copy.Value);
                    }
                }
            }
            result.Value = copies;
            return result;
        }

        /// <summary>
        /// Deletes the file of that path.
        /// </summary>
        public static BusinessResult Delete(string fullName)
        {
            return Service.Delete(fullName);
        }

        /// <summary>
        /// Moves (renames) a file and gets it at its new place.
        /// </summary>
        public static BusinessResult<FileInfo> Move(string sourceFileName, string destFileName)
        {
            var result = new BusinessResult<FileInfo>();
            BusinessResult<FileInfo> source = GetFileInfo(sourceFileName);
            BusinessResult<FileInfo> destination = GetFileInfo(destFileName);
            result.Merge(source);
            result.Merge(destination);
            if (result.IsSuccess)
            {
                BusinessResult<FileInfo> moved = Service.Move(source.Value, destination.Value);
                result.Merge(moved);
                result.Value = moved.Value;
            }
            return result;
        }

        /// <summary>
        /// Gets the name of a file without its extension (an error when that is empty).
        /// </summary>
        public static BusinessResult<string> GetSafeFileName(FileInfo file)
        {
            var result = new BusinessResult<string>();
            string safeFileName = file == null ? null : Path.GetFileNameWithoutExtension(file.Name);
            if (string.IsNullOrWhiteSpace(safeFileName))
            {
                result.AddError(BusinessErrorKinds.IORef.SafeFileNameEmpty, ResourceTypes.DataAnnotations, "IO.FileInfoHelper.SafeFileNameEmpty");
            }
            else
            {
                result.Value = safeFileName;
            }
            return result;
        }

        /// <summary>
        /// Gets the first free name "name_N.ext" (N from 1) beside the file.
        /// </summary>
        public static BusinessResult<FileInfo> GetNewIndexedFileName(FileInfo file)
        {
            var result = new BusinessResult<FileInfo>();
            if (file == null)
            {
                result.AddError(BusinessErrorKinds.IORef.ArgumentNullError, "file");
                return result;
            }
            string name = Path.GetFileNameWithoutExtension(file.Name);
            FileInfo indexed;
            int index = 0;
            do
            {
                index++;
                indexed = new FileInfo(Path.Combine(file.DirectoryName, string.Format(CultureInfo.InvariantCulture, "{0}_{1}{2}", name, index, file.Extension)));
            }
            while (indexed.Exists);
            result.Value = indexed;
            return result;
        }
    }
}
