using System;
using System.IO;
using Lanlavik.Data.Package;
using Lanlavik.Data.Process;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Stores backup files in their locations.
    /// </summary>
    public class BackupLocationManager
    {
        /// <summary>Raised before a backup is stored.</summary>
        public event EventHandler<BackupLocationStoringEventArgs> Storing;

        /// <summary>Raised once the backup is stored (with its copy in the destination).</summary>
        public event EventHandler<BackupLocationStoredEventArgs> Stored;

        /// <summary>Raised when the backup could not be stored.</summary>
        public event EventHandler<BackupLocationErrorEventArgs> StoringError;

        /// <summary>True while a backup is being stored.</summary>
        public bool StoreInProcessing { get; private set; }

        /// <summary>
        /// Copies the backup file into the folder of the destination (a file of the same name is replaced), raising Storing, then Stored or StoringError.
        /// </summary>
        public void Store(PackageFileInfo packageFileInfo, BackupLocation destination)
        {
            if (packageFileInfo == null || string.IsNullOrEmpty(packageFileInfo.FileName))
            {
                throw new ArgumentNullException("packageFileInfo");
            }
            var path = destination == null ? null : destination.LocationDescription as BackupLocationDescriptionPath;
            if (path == null || string.IsNullOrEmpty(path.Path))
            {
                throw new BackupLocationException("The location to store the backup in is not a folder.");
            }
            StoreInProcessing = true;
            try
            {
                Storing?.Invoke(this, new BackupLocationStoringEventArgs(packageFileInfo, destination)
                {
                    ProcessStatus = new ProcessStatus { IdProcess = packageFileInfo.Id, State = WorkStateProcessus.Running },
                });
                Directory.CreateDirectory(path.Path);
                string stored = Path.Combine(path.Path, Path.GetFileName(packageFileInfo.FileName));
                File.Copy(packageFileInfo.FileName, stored, true);
                packageFileInfo.FileName = stored;
                Stored?.Invoke(this, new BackupLocationStoredEventArgs(new PackageFileInfo(packageFileInfo.ContainerRootDescription, destination, stored)));
            }
            catch (IOException exception)
            {
                StoringError?.Invoke(this, new BackupLocationErrorEventArgs(packageFileInfo, exception));
                throw new BackupLocationException(exception.Message, exception);
            }
            catch (UnauthorizedAccessException exception)
            {
                StoringError?.Invoke(this, new BackupLocationErrorEventArgs(packageFileInfo, exception));
                throw new BackupLocationException(exception.Message, exception);
            }
            finally
            {
                StoreInProcessing = false;
            }
        }
    }
}
