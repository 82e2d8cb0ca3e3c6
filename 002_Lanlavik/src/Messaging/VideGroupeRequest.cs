/*
 * Message contract for a VideGroupe call. It places the VideGroupeRequestBody directly in the SOAP
 * body as the VideGroupe element, with no wrapper because IsWrapped is false.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation VideGroupe
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class VideGroupeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="VideGroupe", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.VideGroupeRequestBody Body;
        
        public VideGroupeRequest() {
        }
        
        public VideGroupeRequest(Lanlavik.Messaging.VideGroupeRequestBody Body) {
            this.Body = Body;
        }
    }
}
