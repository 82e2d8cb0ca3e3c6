using System;
using System.IO;
using System.Runtime.Serialization;
using Lanlavik.Data.Internal;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// A place where backups are kept: its kind and its description.
    /// </summary>
    [DataContract]
    public class BackupLocation
    {
        /// <summary>Initializes an empty location.</summary>
        public BackupLocation()
        {
        }

        /// <summary>Initializes a location.</summary>
        public BackupLocation(Guid id, BackupLocationKind backupLocationKind, BackupLocationDescription backupLocationDescriptionBase)
        {
            Id = id;
            LocationKind = backupLocationKind;
            LocationDescription = backupLocationDescriptionBase;
        }

        /// <summary>Identifier of the location.</summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// The location can be used now: a folder location's folder exists; another location has a description.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                var path = LocationDescription as BackupLocationDescriptionPath;
                if (path != null)
                {
                    return !string.IsNullOrEmpty(path.Path) && Directory.Exists(path.Path);
                }
                return LocationDescription != null;
            }
        }

        /// <summary>Kind of the location.</summary>
        [DataMember]
        public BackupLocationKind LocationKind { get; set; }

        /// <summary>Description of the location.</summary>
        [DataMember]
        public BackupLocationDescription LocationDescription { get; set; }

        /// <summary>
        /// Checks the location can be used by the server: a server location names its folder (a client location is only a
        /// workspace the client downloads from).
        /// </summary>
        public void Control(BusinessResult br)
        {
            if (br == null)
            {
                throw new ArgumentNullException("br");
            }
            var path = LocationDescription as BackupLocationDescriptionPath;
            bool isFolder = LocationKind == BackupLocationKind.Server;
            if ((isFolder && LocationDescription == null) || (path != null && string.IsNullOrEmpty(path.Path)))
            {
                br.Violations.Add(BusinessErrorKinds.BackupServices.DataBackupLocationError, BusinessViolationLevel.Error, ResourceTypes.Global1, "Backup.ServerErrors.DataBackupLocationError");
            }
        }
    }
}
