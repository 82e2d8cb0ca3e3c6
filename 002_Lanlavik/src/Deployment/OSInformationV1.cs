using System.Runtime.Serialization;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Contract form of a machine's operating system (platform as its number).
    /// </summary>
    [DataContract]
    public class OSInformationV1
    {
        /// <summary>Version number of the system.</summary>
        [DataMember]
        public string NumVersion { get; set; }

        /// <summary>Platform of the system (OSPlatformEnum).</summary>
        [DataMember]
        public int Platform { get; set; }

        /// <summary>Service pack of the system.</summary>
        [DataMember]
        public string ServicePack { get; set; }

        /// <summary>Whether the system is a server one.</summary>
        [DataMember]
        public bool IsServerOS { get; set; }
    }
}
