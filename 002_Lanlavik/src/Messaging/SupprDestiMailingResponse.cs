/*
 * Message contract for the SupprDestiMailing reply. IsWrapped is false, so the
 * SupprDestiMailingResponse element sits directly in the SOAP body and is read into Body as a
 * SupprDestiMailingResponseBody.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation SupprDestiMailing
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SupprDestiMailingResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SupprDestiMailingResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.SupprDestiMailingResponseBody Body;
        
        public SupprDestiMailingResponse() {
        }
        
        public SupprDestiMailingResponse(Lanlavik.Messaging.SupprDestiMailingResponseBody Body) {
            this.Body = Body;
        }
    }
}
