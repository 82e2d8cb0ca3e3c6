using System.Runtime.Serialization;

namespace Lanlavik.Data.Deployment
{
    /// <summary>
    /// Contract form of how to run an update package.
    /// </summary>
    [DataContract]
    public class PackageExecutionInfosV1
    {
        /// <summary>Application the package runs for.</summary>
        [DataMember]
        public string ApplicationDescription { get; set; }

        /// <summary>Command line that runs the package.</summary>
        [DataMember]
        public string CommandLine { get; set; }

        /// <summary>Version the package brings.</summary>
        [DataMember]
        public string Version { get; set; }
    }
}
