/*
 * Message contract for a setDocsNotRemove call. Since IsWrapped is false, the
 * setDocsNotRemoveRequestBody goes directly into the SOAP body as the setDocsNotRemove element,
 * and the constructor stores the body reference as given.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation setDocsNotRemove
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setDocsNotRemoveRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setDocsNotRemove", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.setDocsNotRemoveRequestBody Body;
        
        public setDocsNotRemoveRequest() {
        }
        
        public setDocsNotRemoveRequest(Lanlavik.Messaging.setDocsNotRemoveRequestBody Body) {
            this.Body = Body;
        }
    }
}
