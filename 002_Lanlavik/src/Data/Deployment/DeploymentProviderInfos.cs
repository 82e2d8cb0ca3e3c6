using System.Runtime.Serialization;

namespace Lanlavik.Data.Deployment
{
    /// <summary>
    /// What a deployment provider tells the update server: the application and its installed layers.
    /// </summary>
    [DataContract]
    public class DeploymentProviderInfos
    {
        /// <summary>The application to update.</summary>
        [DataMember]
        public ApplicationDescription ApplicationInfos { get; set; }

        /// <summary>The layers installed on this machine.</summary>
        [DataMember]
        public SetupInfos SetupInfos { get; set; }
    }
}
