/*
 * Wraps a RelanceEnvoiRequestBody as the unwrapped RelanceEnvoi request, so the body's members are
 * serialized under a RelanceEnvoi element in the SOAP body.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation RelanceEnvoi
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RelanceEnvoiRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RelanceEnvoi", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.RelanceEnvoiRequestBody Body;
        
        public RelanceEnvoiRequest() {
        }
        
        /// <summary>
        /// Keeps the given body reference, and a null argument is not rejected.
        /// </summary>
        public RelanceEnvoiRequest(Lanlavik.Messaging.RelanceEnvoiRequestBody Body) {
            this.Body = Body;
        }
    }
}
