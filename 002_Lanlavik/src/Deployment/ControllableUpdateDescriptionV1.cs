using System.Runtime.Serialization;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Contract form of an update registered by the updater, with its state (ControllableUpdateState) and last error.
    /// </summary>
    [DataContract]
    public class ControllableUpdateDescriptionV1
    {
        /// <summary>The update.</summary>
        [DataMember]
        public PackageUpdateV1 PackageDescription { get; set; }

        /// <summary>State of the update (ControllableUpdateState).</summary>
        [DataMember]
        public int UpdateState { get; set; }

        /// <summary>Last error met by the update.</summary>
        [DataMember]
        public string ErrorMessage { get; set; }
    }
}
