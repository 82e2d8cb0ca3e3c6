/*
 * Wraps a LanceEnvoiRequestBody as the unwrapped LanceEnvoi request, so its members sit under one
 * LanceEnvoi element in the SOAP body.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation LanceEnvoi
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LanceEnvoiRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LanceEnvoi", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.LanceEnvoiRequestBody Body;
        
        public LanceEnvoiRequest() {
        }
        
        /// <summary>
        /// Keeps the caller's body reference without copying or checking it.
        /// </summary>
        public LanceEnvoiRequest(Lanlavik.Messaging.LanceEnvoiRequestBody Body) {
            this.Body = Body;
        }
    }
}
