/*
 * Message contract for a SupprAnnu call. It writes the SupprAnnuRequestBody straight into the SOAP
 * body as the SupprAnnu element, with no wrapper because IsWrapped is false.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation SupprAnnu
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SupprAnnuRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SupprAnnu", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.SupprAnnuRequestBody Body;
        
        public SupprAnnuRequest() {
        }
        
        public SupprAnnuRequest(Lanlavik.Messaging.SupprAnnuRequestBody Body) {
            this.Body = Body;
        }
    }
}
