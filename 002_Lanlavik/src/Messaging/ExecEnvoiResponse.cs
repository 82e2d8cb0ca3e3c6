/*
 * Carries the ExecEnvoi reply as an unwrapped WCF message contract, so its single body part is the
 * outermost element inside the SOAP body.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation ExecEnvoi
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ExecEnvoiResponse {
        
        /// <summary>
        /// The part is read under the element name ExecEnvoiResponse and this namespace, and both
        /// must stay as the service sends them or the part is not recognised.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ExecEnvoiResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.ExecEnvoiResponseBody Body;
        
        public ExecEnvoiResponse() {
        }
        
        public ExecEnvoiResponse(Lanlavik.Messaging.ExecEnvoiResponseBody Body) {
            this.Body = Body;
        }
    }
}
