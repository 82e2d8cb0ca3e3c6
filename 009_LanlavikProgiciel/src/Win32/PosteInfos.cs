/*
 * Describes one workstation record of the lock file: machine name, user name, extension and folder
 * name, each stored in a fixed-width byte field.
 */
#region Usings
#endregion

namespace Lanlavik.Progiciel.Win32
{
    /// <summary>
    /// Class PosteInfos
    /// </summary>
    public class PosteInfos
    {
#pragma warning disable CA1051 // Ne pas déclarer de champs d'instance visibles

        /// <summary>
        /// The total bytes poste infos
        /// </summary>
        public const int TotalBytesPosteInfos = 78;
        /// <summary>
        /// The four widths add up to the record size: 32 + 32 + 4 + 10 = 78 bytes. Longer values
        /// are truncated when a record is built and written.
        /// </summary>
        public const int TotalBytesMachineNumber = 32; 
        public const int TotalBytesUserName = 32;
        public const int TotalBytesExtension = 4; 
        public const int TotalBytesFolderName = 10;

        #region Properties

        public string MachineNumber { get; set; }

        public string UserName { get; set; }

        public string Extension { get; set; }

        public string FolderName { get; set; }

#pragma warning restore CA1051 // Ne pas déclarer de champs d'instance visibles
        #endregion
    }
}
