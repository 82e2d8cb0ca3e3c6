/*
 * Message contract for the setDocs reply. Because IsWrapped is false, the setDocsResponse element
 * in the SOAP body maps straight onto Body. The parameterless constructor leaves Body null until
 * it is assigned.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation setDocs
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setDocsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setDocsResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.setDocsResponseBody Body;
        
        public setDocsResponse() {
        }
        
        public setDocsResponse(Lanlavik.Messaging.setDocsResponseBody Body) {
            this.Body = Body;
        }
    }
}
