using System.Runtime.Serialization;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Description of a backup location (its kind tells which one: a path, ...).
    /// </summary>
    [DataContract]
    [KnownType(typeof(BackupLocationDescriptionPath))]
    [KnownType(typeof(BackupLocationDescriptionWeb))]
    public abstract class BackupLocationDescription
    {
        /// <summary>Label shown for the location.</summary>
        [DataMember]
        public string Label { get; set; }
    }
}
