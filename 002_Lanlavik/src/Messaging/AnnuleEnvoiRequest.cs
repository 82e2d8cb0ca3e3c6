/*
 * Unwrapped WCF message contract for the AnnuleEnvoi request. Body goes directly into the SOAP
 * body as the AnnuleEnvoi element in the lanlavik namespace.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation AnnuleEnvoi
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AnnuleEnvoiRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AnnuleEnvoi", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.AnnuleEnvoiRequestBody Body;
        
        /// <summary>
        /// Body is null after this constructor.
        /// </summary>
        public AnnuleEnvoiRequest() {
        }
        
        public AnnuleEnvoiRequest(Lanlavik.Messaging.AnnuleEnvoiRequestBody Body) {
            this.Body = Body;
        }
    }
}
