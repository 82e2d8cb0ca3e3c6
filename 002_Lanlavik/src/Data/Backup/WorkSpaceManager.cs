using System;
using System.IO;
using System.Linq;
using Lanlavik.Data.Internal;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Folders backups are worked on and kept in: the server's working folders, local folders and
    /// removable media.
    /// </summary>
    public static class WorkSpaceManager
    {
        /// <summary>
        /// Gives the working folder of a backup process (created when missing), under the temporary folder.
        /// </summary>
        public static string GetBackupWorkPath(string idProcess)
        {
            if (string.IsNullOrEmpty(idProcess))
            {
                throw new ArgumentNullException("idProcess");
            }
            string path = Path.Combine(Path.Combine(Path.GetTempPath(), "LanlavikBackup"), idProcess);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Looks for the file on the other ready removable drives (the medium may have another drive
        /// letter now); gives its path there, or null.
        /// </summary>
        public static string LocateRemovableMedia(BackupLocation location, string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !Path.IsPathRooted(fileName))
            {
                return null;
            }
            string relative = fileName.Substring(Path.GetPathRoot(fileName).Length);
            foreach (DriveInfo drive in DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.Removable && d.IsReady))
            {
                string candidate = Path.Combine(drive.RootDirectory.FullName, relative);
                if (File.Exists(candidate))
                {
                    return candidate;
                }
            }
            return null;
        }

        /// <summary>
        /// Gives the full path of a local folder, creating it when missing; an error goes into
        /// <paramref name="br"/>.
        /// </summary>
        public static string CheckAndAdjustLocalPath(string path, BusinessResult br)
        {
            try
            {
                string fullPath = Path.GetFullPath(path);
                Directory.CreateDirectory(fullPath);
                return fullPath;
            }
            catch (Exception exception) when (exception is ArgumentException || exception is IOException || exception is UnauthorizedAccessException || exception is NotSupportedException)
            {
                br.Violations.Add(BusinessErrorKinds.BackupServices.WorkSpaceNoSuchDirectoryError, BusinessViolationLevel.Error, ResourceTypes.Global1, "Backup.ServerErrors.WorkSpaceNoSuchDirectoryError", path);
                return path;
            }
        }

        /// <summary>
        /// Gives the free space (bytes) of the drive of a folder location; -1 and an error in
        /// <paramref name="br"/> when it cannot be read.
        /// </summary>
        public static long GetFreeSpace(BackupLocation location, BusinessResult br)
        {
            var path = location == null ? null : location.LocationDescription as BackupLocationDescriptionPath;
            if (path != null && !string.IsNullOrEmpty(path.Path))
            {
                var drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path.Path)));
                if (drive.IsReady)
                {
                    return drive.AvailableFreeSpace;
                }
            }
            br.Violations.Add(BusinessErrorKinds.BackupServices.AvailableSpaceError, BusinessViolationLevel.Error, ResourceTypes.Global1, "Backup.ServerErrors.AvailableSpaceError");
            return -1L;
        }
    }
}
