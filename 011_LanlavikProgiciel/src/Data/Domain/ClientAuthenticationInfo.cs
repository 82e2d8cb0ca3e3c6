using System.Runtime.Serialization;
using Lanlavik.Security;

namespace Lanlavik.Progiciel.Data.Domain
{
    /// <summary>
    /// Authentication details that also carry the client id.
    /// </summary>
    [DataContract]
    public class ClientAuthenticationInfo : AuthenticationInfo
    {
        /// <summary>
        /// Gets or sets the client id.
        /// </summary>
        /// <value>The client id.</value>
        [DataMember]
        public string ClientId { get; set; }
    }
}
