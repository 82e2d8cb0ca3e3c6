using System.Runtime.Serialization;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Contract form of the last authentication of an application to the update server.
    /// </summary>
    [DataContract]
    public class LastAuthenticateInformationsV1
    {
    }
}
