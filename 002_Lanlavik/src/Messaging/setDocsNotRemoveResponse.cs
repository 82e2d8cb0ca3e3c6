/*
 * Message contract for the setDocsNotRemove reply. IsWrapped is false, so the
 * setDocsNotRemoveResponse element sits directly in the SOAP body and is read into Body as a
 * setDocsNotRemoveResponseBody.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation setDocsNotRemove
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setDocsNotRemoveResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setDocsNotRemoveResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.setDocsNotRemoveResponseBody Body;
        
        public setDocsNotRemoveResponse() {
        }
        
        public setDocsNotRemoveResponse(Lanlavik.Messaging.setDocsNotRemoveResponseBody Body) {
            this.Body = Body;
        }
    }
}
