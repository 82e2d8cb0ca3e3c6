using System;
using Lanlavik.Data.Package;
using Lanlavik.Data.Process;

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
            BR = new BusinessResult();
        }

        /// <summary>The backup to store.</summary>
        public PackageFileInfo PackageFileInfo { get; private set; }

        /// <summary>Where it goes.</summary>
        public BackupLocation Destination { get; private set; }

        /// <summary>Result of the start of the storing.</summary>
        public BusinessResult BR { get; set; }

        /// <summary>Status of the storing while it runs.</summary>
        public ProcessStatus ProcessStatus { get; set; }
    }
}
