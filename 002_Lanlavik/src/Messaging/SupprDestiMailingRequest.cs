/*
 * Message contract for a SupprDestiMailing call. Since IsWrapped is false, the
 * SupprDestiMailingRequestBody goes directly into the SOAP body as the SupprDestiMailing element,
 * and the constructor stores the body reference as given.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation SupprDestiMailing
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SupprDestiMailingRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SupprDestiMailing", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.SupprDestiMailingRequestBody Body;
        
        public SupprDestiMailingRequest() {
        }
        
        public SupprDestiMailingRequest(Lanlavik.Messaging.SupprDestiMailingRequestBody Body) {
            this.Body = Body;
        }
    }
}
