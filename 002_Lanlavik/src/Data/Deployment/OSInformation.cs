using System.Runtime.Serialization;
using Lanlavik.Platform;

namespace Lanlavik.Data.Deployment
{
    /// <summary>
    /// A machine's operating system: version number, platform, service pack, server or workstation.
    /// </summary>
    [DataContract]
    public class OSInformation
    {
        /// <summary>Version number of the system.</summary>
        [DataMember]
        public string NumVersion { get; set; }

        /// <summary>Platform of the system.</summary>
        [DataMember]
        public OSPlatformEnum Platform { get; set; }

        /// <summary>Service pack of the system.</summary>
        [DataMember]
        public string ServicePack { get; set; }

        /// <summary>Whether the system is a server one.</summary>
        [DataMember]
        public bool IsServerOS { get; set; }
    }
}
