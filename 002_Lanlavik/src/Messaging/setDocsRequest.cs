/*
 * Message contract for a setDocs call. Its one member, Body, is written as the setDocs element in
 * the service namespace, and because IsWrapped is false no extra wrapper element surrounds it in
 * the SOAP body.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation setDocs
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setDocsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setDocs", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.setDocsRequestBody Body;
        
        public setDocsRequest() {
        }
        
        public setDocsRequest(Lanlavik.Messaging.setDocsRequestBody Body) {
            this.Body = Body;
        }
    }
}
