using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Deployment
{
    /// <summary>
    /// An update known to the updater: its package, how to run it, whether it is valid.
    /// </summary>
    [DataContract]
    public class PackageUpdate
    {
        /// <summary>How to run the package.</summary>
        [DataMember]
        public PackageExecutionInfos ExecutionInfos { get; set; }

        /// <summary>Description of the package.</summary>
        [DataMember]
        public SetupDescription PackageDescription { get; set; }

        /// <summary>Whether the package may be installed.</summary>
        [DataMember]
        public bool IsValid { get; set; }

        /// <summary>Free properties of the update.</summary>
        [DataMember]
        public Dictionary<string, string> Properties { get; set; }
    }
}
