/*
 * Message contract for the VideGroupe reply. IsWrapped is false, so the VideGroupeResponse element
 * sits directly in the SOAP body and is read into Body as a VideGroupeResponseBody.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation VideGroupe
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class VideGroupeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VideGroupeResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.VideGroupeResponseBody Body;
        
        public VideGroupeResponse() {
        }
        
        public VideGroupeResponse(Lanlavik.Messaging.VideGroupeResponseBody Body) {
            this.Body = Body;
        }
    }
}
