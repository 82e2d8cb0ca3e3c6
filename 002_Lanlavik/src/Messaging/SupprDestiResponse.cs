/*
 * Message contract for the SupprDesti reply. With IsWrapped false, the SupprDestiResponse element
 * sits directly in the SOAP body and is read into Body as a SupprDestiResponseBody.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation SupprDesti
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SupprDestiResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SupprDestiResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.SupprDestiResponseBody Body;
        
        public SupprDestiResponse() {
        }
        
        public SupprDestiResponse(Lanlavik.Messaging.SupprDestiResponseBody Body) {
            this.Body = Body;
        }
    }
}
