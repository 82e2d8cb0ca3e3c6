/*
 * Unwrapped WCF message contract for the CreeDesti request. Body goes directly into the SOAP body
 * as the CreeDesti element in the lanlavik namespace.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation CreeDesti
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreeDestiRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreeDesti", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.CreeDestiRequestBody Body;
        
        /// <summary>
        /// Body is null after this constructor.
        /// </summary>
        public CreeDestiRequest() {
        }
        
        public CreeDestiRequest(Lanlavik.Messaging.CreeDestiRequestBody Body) {
            this.Body = Body;
        }
    }
}
