using System;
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
        public BackupLocation(Guid id, BackupLocationKind locationKind, BackupLocationDescription locationDescription)
        {
            Id = id;
            LocationKind = locationKind;
            LocationDescription = locationDescription;
        }

        /// <summary>Identifier of the location.</summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>Kind of the location.</summary>
        [DataMember]
        public BackupLocationKind LocationKind { get; set; }

        /// <summary>Description of the location.</summary>
        [DataMember]
        public BackupLocationDescription LocationDescription { get; set; }

        /// <summary>
        /// Checks the location can be used: a folder location (server, client) names its folder.
        /// </summary>
        public void Control(BusinessResult br)
        {
            if (br == null)
            {
                throw new ArgumentNullException("br");
            }
            var path = LocationDescription as BackupLocationDescriptionPath;
            bool isFolder = LocationKind == BackupLocationKind.Server || LocationKind == BackupLocationKind.Client;
            if ((isFolder && LocationDescription == null) || (path != null && string.IsNullOrEmpty(path.Path)))
            {
                br.Violations.Add(BusinessErrorKinds.BackupServices.DataBackupLocationError, BusinessViolationLevel.Error, ResourceTypes.Global1, "Backup.ServerErrors.DataBackupLocationError");
            }
        }
    }
}
