/*
 * Unwrapped WCF message contract for the ExecEnvoi request. Body goes directly into the SOAP body
 * as the ExecEnvoi element in the lanlavik namespace.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation ExecEnvoi
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ExecEnvoiRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ExecEnvoi", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.ExecEnvoiRequestBody Body;
        
        /// <summary>
        /// Body is null after this constructor.
        /// </summary>
        public ExecEnvoiRequest() {
        }
        
        public ExecEnvoiRequest(Lanlavik.Messaging.ExecEnvoiRequestBody Body) {
            this.Body = Body;
        }
    }
}
