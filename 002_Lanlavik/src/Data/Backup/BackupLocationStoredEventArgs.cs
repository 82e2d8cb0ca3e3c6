using System;
using Lanlavik.Data.Package;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// A backup has been stored in its location.
    /// </summary>
    public class BackupLocationStoredEventArgs : EventArgs
    {
        /// <summary>Initializes the data with the backup stored.</summary>
        public BackupLocationStoredEventArgs(PackageFileInfo packageFileInfo)
        {
            PackageFileInfo = packageFileInfo;
            BR = new BusinessResult();
        }

        /// <summary>Initializes the data with the stored backup and the result of the storing.</summary>
        public BackupLocationStoredEventArgs(PackageFileInfo packageFileInfo, BusinessResult br)
        {
            PackageFileInfo = packageFileInfo;
            BR = br ?? new BusinessResult();
        }

        /// <summary>Result of the storing.</summary>
        public BusinessResult BR { get; private set; }

        /// <summary>The backup stored, as found in its location.</summary>
        public PackageFileInfo PackageFileInfo { get; private set; }
    }
}
