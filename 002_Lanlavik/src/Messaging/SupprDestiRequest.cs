/*
 * Message contract for a SupprDesti call. It places the SupprDestiRequestBody directly in the SOAP
 * body as the SupprDesti element, with no wrapper because IsWrapped is false.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation SupprDesti
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SupprDestiRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SupprDesti", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.SupprDestiRequestBody Body;
        
        public SupprDestiRequest() {
        }
        
        public SupprDestiRequest(Lanlavik.Messaging.SupprDestiRequestBody Body) {
            this.Body = Body;
        }
    }
}
