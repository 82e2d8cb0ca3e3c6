using System.Runtime.Serialization;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// A backup location that is a folder of a machine.
    /// </summary>
    [DataContract]
    public class BackupLocationDescriptionPath : BackupLocationDescription
    {
        /// <summary>Initializes an empty description.</summary>
        public BackupLocationDescriptionPath()
        {
        }

        /// <summary>Initializes the description of a folder of a machine.</summary>
        public BackupLocationDescriptionPath(string label, string machineName, string path)
        {
            Label = label;
            ComputerName = machineName;
            Path = path;
        }

        /// <summary>Name of the machine the folder is on.</summary>
        [DataMember]
        public string ComputerName { get; set; }

        /// <summary>Path of the folder.</summary>
        [DataMember]
        public string Path { get; set; }
    }
}
