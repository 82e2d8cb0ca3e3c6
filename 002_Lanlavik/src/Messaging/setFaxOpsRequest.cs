/*
 * Message contract for a setFaxOps call. Body is written as the setFaxOps element in the service
 * namespace, directly in the SOAP body, since IsWrapped is false and no wrapper element is added.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation setFaxOps
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setFaxOpsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setFaxOps", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.setFaxOpsRequestBody Body;
        
        public setFaxOpsRequest() {
        }
        
        public setFaxOpsRequest(Lanlavik.Messaging.setFaxOpsRequestBody Body) {
            this.Body = Body;
        }
    }
}
