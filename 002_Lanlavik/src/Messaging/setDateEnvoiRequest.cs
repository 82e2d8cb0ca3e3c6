/*
 * Message contract for a setDateEnvoi call. It writes the setDateEnvoiRequestBody straight into
 * the SOAP body as the setDateEnvoi element, with no wrapper because IsWrapped is false.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation setDateEnvoi
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setDateEnvoiRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setDateEnvoi", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.setDateEnvoiRequestBody Body;
        
        public setDateEnvoiRequest() {
        }
        
        public setDateEnvoiRequest(Lanlavik.Messaging.setDateEnvoiRequestBody Body) {
            this.Body = Body;
        }
    }
}
