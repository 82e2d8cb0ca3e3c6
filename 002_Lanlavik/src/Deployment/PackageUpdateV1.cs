using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data.Deployment;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Contract form of an update known to the updater: its package, how to run it, whether it is valid.
    /// </summary>
    [DataContract]
    public class PackageUpdateV1
    {
        /// <summary>How to run the package.</summary>
        [DataMember]
        public PackageExecutionInfosV1 ExecutionInfos { get; set; }

        /// <summary>Description of the package.</summary>
        [DataMember]
        public SetupDescriptionV1 PackageDescription { get; set; }

        /// <summary>Whether the package may be installed.</summary>
        [DataMember]
        public bool IsValid { get; set; }

        /// <summary>Free properties of the update.</summary>
        [DataMember]
        public Dictionary<string, string> Properties { get; set; }
    }
}
