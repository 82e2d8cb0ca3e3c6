using System.Runtime.Serialization;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Contract form of what a deployment provider tells the update server.
    /// </summary>
    [DataContract]
    public class DeploymentProviderInfosV1
    {
        /// <summary>The application to update.</summary>
        [DataMember]
        public ApplicationDescriptionV1 ApplicationInfos { get; set; }

        /// <summary>The layers installed on the machine.</summary>
        [DataMember]
        public SetupInfosV1 SetupInfos { get; set; }
    }
}
