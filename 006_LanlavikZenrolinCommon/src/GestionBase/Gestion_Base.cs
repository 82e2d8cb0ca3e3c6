/*
 * Holds the settings of one database administration action: which action to run, the SQL Server
 * host and instance, the physical and logical base names, the data and log folders, the script and
 * backup file paths, and the database files. It is a plain data carrier with no behaviour, and
 * SQLNotification keeps one as its ServerDataBase.
 */
using System;
using System.Collections.ObjectModel;

namespace Lanlavik.Zenrolin.Common.GestionBase
{
    /// <summary>
    /// Entity shown by <see cref="Gestion_BaseView"/>: the database administration's action, its server, base, files
    /// and folders.
    /// </summary>
    public class Gestion_Base
    {
        public Guid Id { get; set; }
        public GestionBaseAction Action { get; set; }
        public bool? MustDeleteParadox { get; set; }
        public string HostName { get; set; }
        public string PhysicalBaseName { get; set; }
        public string LogicalBaseName { get; set; }
        public string BaseDataDir { get; set; }
        public string BaseLogDir { get; set; }
        public bool? AttachRebuildLog { get; set; }
        public string InstanceName { get; set; }
        public string FileListTableToReIndex { get; set; }
        public string FileBellatroSQL { get; set; }
        public string FileListAllTableDestination { get; set; }
        public string FileBackUp { get; set; }
        public string BackupFolder { get; set; }
        public string SqlServerFolder { get; set; }
        /// <summary>
        /// Starts as an empty collection, so readers can enumerate it without a null check unless a
        /// caller assigns null.
        /// </summary>
        public Collection<GestionDataBaseFile> DatabaseFiles { get; set; } = new Collection<GestionDataBaseFile>();
    }
}
