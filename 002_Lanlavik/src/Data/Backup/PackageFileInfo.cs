using System;
using System.Runtime.Serialization;
using Lanlavik.Data.Package;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// A backup file: its description, its location and its file name.
    /// </summary>
    [DataContract]
    [KnownType(typeof(Lanlavik.Progiciel.Data.Backup.BackupFileInfo))]
    public class PackageFileInfo
    {
        /// <summary>Initializes an empty backup file information.</summary>
        public PackageFileInfo()
        {
        }

        /// <summary>Initializes the information of a backup file.</summary>
        public PackageFileInfo(ContainerRootDescription containerRootDescription, BackupLocation location)
            : this(containerRootDescription, location, null)
        {
        }

        /// <summary>Initializes the information of a backup file.</summary>
        public PackageFileInfo(ContainerRootDescription containerRootDescription, BackupLocation location, string fileName)
        {
            ContainerRootDescription = containerRootDescription;
            Location = location;
            FileName = fileName;
        }

        /// <summary>Description of the backup.</summary>
        [DataMember]
        public ContainerRootDescription ContainerRootDescription { get; set; }

        /// <summary>Where the backup is.</summary>
        [DataMember]
        public BackupLocation Location { get; set; }

        /// <summary>Name (full path on a server location) of the backup file.</summary>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>The restore of this backup needs a new data set label.</summary>
        [DataMember]
        public bool NeedNewDataSetLabel { get; set; }

        /// <summary>The search that found it let it through its filter without warning.</summary>
        [DataMember]
        public bool NotFiltered { get; set; }

        /// <summary>Identifier of the backup: the id of its description (empty without one).</summary>
        [Key]
        public Guid Id
        {
            get { return ContainerRootDescription == null || ContainerRootDescription.Id == null ? Guid.Empty : ContainerRootDescription.Id.Value; }
        }
    }
}
