/*
 * Message contract for the setDateEnvoi reply. With IsWrapped false, the SOAP body holds the
 * setDateEnvoiResponse element directly, and that element is read into Body as a
 * setDateEnvoiResponseBody.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation setDateEnvoi
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setDateEnvoiResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setDateEnvoiResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.setDateEnvoiResponseBody Body;
        
        public setDateEnvoiResponse() {
        }
        
        public setDateEnvoiResponse(Lanlavik.Messaging.setDateEnvoiResponseBody Body) {
            this.Body = Body;
        }
    }
}
