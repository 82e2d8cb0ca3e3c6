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
        }

        /// <summary>The backup stored, as found in its location.</summary>
        public PackageFileInfo PackageFileInfo { get; private set; }
    }
}
