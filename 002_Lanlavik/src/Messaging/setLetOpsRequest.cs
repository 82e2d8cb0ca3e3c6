/*
 * Message contract for a setLetOps call. Body becomes the setLetOps element in the service
 * namespace and is placed directly in the SOAP body, since IsWrapped is false.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation setLetOps
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setLetOpsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setLetOps", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.setLetOpsRequestBody Body;
        
        public setLetOpsRequest() {
        }
        
        public setLetOpsRequest(Lanlavik.Messaging.setLetOpsRequestBody Body) {
            this.Body = Body;
        }
    }
}
