using System;
using Lanlavik.Data.Package;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// A backup is about to be stored in a location.
    /// </summary>
    public class BackupLocationStoringEventArgs : EventArgs
    {
        /// <summary>Initializes the data with the backup and its destination.</summary>
        public BackupLocationStoringEventArgs(PackageFileInfo packageFileInfo, BackupLocation destination)
        {
            PackageFileInfo = packageFileInfo;
            Destination = destination;
        }

        /// <summary>The backup to store.</summary>
        public PackageFileInfo PackageFileInfo { get; private set; }

        /// <summary>Where it goes.</summary>
        public BackupLocation Destination { get; private set; }
    }
}
