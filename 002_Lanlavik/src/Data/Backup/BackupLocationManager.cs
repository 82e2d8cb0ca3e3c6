using System;
using System.IO;
using Lanlavik.Data.Package;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Stores backup files in their locations.
    /// </summary>
    public class BackupLocationManager
    {
        /// <summary>Raised before a backup is stored.</summary>
        public event EventHandler<BackupLocationStoringEventArgs> Storing;

        /// <summary>True while a backup is being stored.</summary>
        public bool StoreInProcessing { get; private set; }

        /// <summary>
        /// Copies the backup file into the folder of the destination (a file of the same name is replaced).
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
                Storing?.Invoke(this, new BackupLocationStoringEventArgs(packageFileInfo, destination));
                Directory.CreateDirectory(path.Path);
                File.Copy(packageFileInfo.FileName, Path.Combine(path.Path, Path.GetFileName(packageFileInfo.FileName)), true);
            }
            catch (IOException exception)
            {
                throw new BackupLocationException(exception.Message, exception);
            }
            catch (UnauthorizedAccessException exception)
            {
                throw new BackupLocationException(exception.Message, exception);
            }
            finally
            {
                StoreInProcessing = false;
            }
        }
    }
}
