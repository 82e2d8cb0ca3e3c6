/*
 * Wraps the RelanceEnvoi reply as an unwrapped message contract whose single part is the
 * RelanceEnvoiResponse element.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation RelanceEnvoi
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RelanceEnvoiResponse {
        
        /// <summary>
        /// The element name and namespace must match the reply as sent, or the part is not read
        /// into Body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RelanceEnvoiResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.RelanceEnvoiResponseBody Body;
        
        public RelanceEnvoiResponse() {
        }
        
        public RelanceEnvoiResponse(Lanlavik.Messaging.RelanceEnvoiResponseBody Body) {
            this.Body = Body;
        }
    }
}
