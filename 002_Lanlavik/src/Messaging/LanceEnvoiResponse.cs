/*
 * Wraps the LanceEnvoi reply as an unwrapped message contract with LanceEnvoiResponse as its only
 * part.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation LanceEnvoi
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LanceEnvoiResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LanceEnvoiResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.LanceEnvoiResponseBody Body;
        
        public LanceEnvoiResponse() {
        }
        
        /// <summary>
        /// Stores the given body reference; the parameterless constructor leaves Body null.
        /// </summary>
        public LanceEnvoiResponse(Lanlavik.Messaging.LanceEnvoiResponseBody Body) {
            this.Body = Body;
        }
    }
}
