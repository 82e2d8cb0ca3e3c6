/*
 * Wraps an InitEnvoiRequestBody as the unwrapped InitEnvoi request, so its members appear under
 * one InitEnvoi element in the SOAP body.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation InitEnvoi
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class InitEnvoiRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InitEnvoi", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.InitEnvoiRequestBody Body;
        
        public InitEnvoiRequest() {
        }
        
        /// <summary>
        /// Keeps the given body, and null is accepted without a check.
        /// </summary>
        public InitEnvoiRequest(Lanlavik.Messaging.InitEnvoiRequestBody Body) {
            this.Body = Body;
        }
    }
}
