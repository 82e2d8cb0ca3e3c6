using System.Runtime.Serialization;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Contract form of the setup service parameters of an application.
    /// </summary>
    [DataContract]
    public class DeploymentParametersV1
    {
    }
}
