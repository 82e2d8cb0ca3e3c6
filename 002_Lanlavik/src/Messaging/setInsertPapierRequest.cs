/*
 * Message contract for a setInsertPapier call. Body is written as the setInsertPapier element in
 * the service namespace, and because IsWrapped is false it sits directly in the SOAP body with no
 * surrounding wrapper element.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation setInsertPapier
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setInsertPapierRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setInsertPapier", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.setInsertPapierRequestBody Body;
        
        public setInsertPapierRequest() {
        }
        
        public setInsertPapierRequest(Lanlavik.Messaging.setInsertPapierRequestBody Body) {
            this.Body = Body;
        }
    }
}
