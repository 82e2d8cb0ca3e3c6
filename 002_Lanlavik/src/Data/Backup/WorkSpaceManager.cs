using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Package;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Folders backups are worked on and kept in: the server's working folders, local folders and
    /// removable media.
    /// </summary>
    public class WorkSpaceManager
    {
        /// <summary>Extension of backup package files.</summary>
        public const string PackageExtension = ".svgx";

        /// <summary>
        /// Lists the backups of a folder location that the filter does not exclude.
        /// </summary>
        public PackageFileInfoCollection ResearchBackupsFrom(BackupLocation location, PackageFilter packageFilter)
        {
            return ResearchMatchBackupsFrom(location, packageFilter, null, false);
        }

        /// <summary>
        /// Lists the backups of a folder location (and of its sub-folders when recursive) that the filter does not exclude.
        /// </summary>
        public PackageFileInfoCollection ResearchBackupsFrom(BackupLocation location, PackageFilter packageFilter, bool recursiveSearch)
        {
            return ResearchMatchBackupsFrom(location, packageFilter, null, recursiveSearch);
        }

        /// <summary>
        /// Lists the backups of a folder location whose file name matches (wildcards * and ?) and that the filter does not exclude.
        /// </summary>
        public PackageFileInfoCollection ResearchMatchBackupsFrom(BackupLocation location, PackageFilter packageFilter, string matchFileName)
        {
            return ResearchMatchBackupsFrom(location, packageFilter, matchFileName, false);
        }

        /// <summary>
        /// Lists the backups of a folder location (and of its sub-folders when recursive) whose file name matches
        /// (wildcards * and ?; none: every package) and that the filter does not exclude (an error excludes; a file
        /// without warning is also in <see cref="PackageFileInfoCollection.NotFilteredPackages"/>). Files that are not
        /// packages are skipped. A missing folder throws <see cref="DirectoryNotFoundException"/>, a drive not ready
        /// <see cref="WorkSpaceNoSupportException"/>.
        /// </summary>
        public PackageFileInfoCollection ResearchMatchBackupsFrom(BackupLocation location, PackageFilter packageFilter, string matchFileName, bool recursiveSearch)
        {
            string folder = FolderOf(location);
            CheckDrive(folder);
            string pattern = string.IsNullOrEmpty(matchFileName) ? "*" + PackageExtension : matchFileName;
            var result = new PackageFileInfoCollection();
            foreach (string file in Directory.GetFiles(folder, pattern, recursiveSearch ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
            {
                ContainerRootDescription description;
                try
                {
                    description = ContainerRootHelper.LoadDescriptionFromPackage(file);
                }
                catch (PackageException)
                {
                    continue;
                }
                catch (IOException)
                {
                    continue;
                }
                BusinessResult filterResult = packageFilter == null ? new BusinessResult() : packageFilter.PassFilter(description);
                if (filterResult.IsSuccess)
                {
                    result.Add(new PackageFileInfo(description, location, file), !filterResult.HasViolations());
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the backup files (a file already gone is skipped); each file that cannot be deleted gives an
        /// error in <paramref name="br"/>.
        /// </summary>
        public void RemoveBackupsFrom(Collection<PackageFileInfo> backups, BusinessResult br)
        {
            if (br == null)
            {
                throw new ArgumentNullException("br");
            }
            if (backups == null)
            {
                return;
            }
            foreach (PackageFileInfo backup in backups.Where(b => b != null && !string.IsNullOrEmpty(b.FileName)))
            {
                string file = backup.FileName;
                var folder = backup.Location == null ? null : backup.Location.LocationDescription as BackupLocationDescriptionPath;
                if (!Path.IsPathRooted(file) && folder != null && !string.IsNullOrEmpty(folder.Path))
                {
                    file = Path.Combine(folder.Path, file);
                }
                try
                {
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                }
                catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
                {
                    br.Violations.Add(BusinessErrorKinds.BackupServices.BackupDeleteOldBackupError, BusinessViolationLevel.Error, ResourceTypes.Global1, "Backup.ServerErrors.RemoveError", exception.Message);
                }
            }
        }

        /// <summary>
        /// Checks the folder of a location can be used with the access asked: it exists, its drive is ready and it
        /// grants the access; each failure gives an error in <paramref name="br"/>.
        /// </summary>
        public static void ControlState(BackupLocation location, FileAccess access, BusinessResult br)
        {
            if (br == null)
            {
                throw new ArgumentNullException("br");
            }
            var path = location == null ? null : location.LocationDescription as BackupLocationDescriptionPath;
            if (path == null || string.IsNullOrEmpty(path.Path))
            {
                br.Violations.Add(BusinessErrorKinds.BackupServices.DataBackupLocationError, BusinessViolationLevel.Error, ResourceTypes.Global1, "Backup.ServerErrors.DataBackupLocationError");
                return;
            }
            try
            {
                CheckDrive(path.Path);
            }
            catch (WorkSpaceNoSupportException)
            {
                br.Violations.Add(BusinessErrorKinds.BackupServices.WorkingOnDriveNoSupportError, BusinessViolationLevel.Error, ResourceTypes.Global1, "Backup.ServerErrors.WorkSpaceNoSupportErrorMessage");
                return;
            }
            if (!Directory.Exists(path.Path))
            {
                br.Violations.Add(BusinessErrorKinds.BackupServices.WorkSpaceNoSuchDirectoryError, BusinessViolationLevel.Error, ResourceTypes.Global1, "Backup.ServerErrors.WorkSpaceNoSuchDirectoryError", path.Path);
                return;
            }
            FileAccess granted = GetDirectoryAccess(path.Path) ?? 0;
            if ((access & FileAccess.Read) == FileAccess.Read && (granted & FileAccess.Read) != FileAccess.Read)
            {
                br.Violations.Add(BusinessErrorKinds.BackupServices.WorkingOnDriveUnreadableError, BusinessViolationLevel.Error, ResourceTypes.Global1, "Backup.ServerErrors.WorkingOnDriveUnreadableError", path.Path);
            }
            if ((access & FileAccess.Write) == FileAccess.Write && (granted & FileAccess.Write) != FileAccess.Write)
            {
                br.Violations.Add(BusinessErrorKinds.BackupServices.WorkingOnDriveClosedSupportError, BusinessViolationLevel.Error, ResourceTypes.Global1, "Backup.ServerErrors.WorkingOnDriveClosedSupportError", path.Path);
            }
        }

        /// <summary>
        /// The access this process has to a folder: read when it can list it, write when it can create a file in it;
        /// null when it has none (or the folder does not exist).
        /// </summary>
        internal static FileAccess? GetDirectoryAccess(string path)
        {
            FileAccess access = 0;
            try
            {
                Directory.EnumerateFileSystemEntries(path).Any();
                access |= FileAccess.Read;
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is System.Security.SecurityException)
            {
            }
            try
            {
                string probe = Path.Combine(path, Guid.NewGuid().ToString("N") + ".tmp");
                using (new FileStream(probe, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose))
                {
                }
                access |= FileAccess.Write;
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is System.Security.SecurityException)
            {
            }
            return access == 0 ? (FileAccess?)null : access;
        }

        /// <summary>
        /// The access this process has to a file: the widest it can open it with; null when it has none (or the
        /// file does not exist).
        /// </summary>
        internal static FileAccess? GetFileAccess(string path)
        {
            foreach (FileAccess access in new[] { FileAccess.ReadWrite, FileAccess.Read, FileAccess.Write })
            {
                try
                {
                    using (new FileStream(path, FileMode.Open, access, FileShare.ReadWrite))
                    {
                        return access;
                    }
                }
                catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is System.Security.SecurityException)
                {
                }
            }
            return null;
        }

        /// <summary>The folder of a folder location; a location of another kind throws <see cref="WorkSpaceException"/>.</summary>
        private static string FolderOf(BackupLocation location)
        {
            var path = location == null ? null : location.LocationDescription as BackupLocationDescriptionPath;
            if (path == null || string.IsNullOrEmpty(path.Path))
            {
                throw new WorkSpaceException("The backup location is not a folder.");
            }
            return path.Path;
        }

        /// <summary>Throws <see cref="WorkSpaceNoSupportException"/> when the folder is on a known drive that is not ready.</summary>
        private static void CheckDrive(string folder)
        {
            string root = Path.GetPathRoot(Path.GetFullPath(folder));
            DriveInfo drive = DriveInfo.GetDrives().FirstOrDefault(d => string.Equals(d.Name, root, StringComparison.OrdinalIgnoreCase));
            if (drive != null && !drive.IsReady)
            {
                throw new WorkSpaceNoSupportException("The drive " + root + " is not ready.");
            }
        }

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
