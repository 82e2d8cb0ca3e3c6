/*
 * Wraps an ImportXmlRequestBody as the unwrapped ImportXml request, so its fields sit under one
 * ImportXml element in the SOAP body.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation ImportXml
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ImportXmlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ImportXml", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.ImportXmlRequestBody Body;
        
        public ImportXmlRequest() {
        }
        
        /// <summary>
        /// Stores the body reference unchanged, with no check for null.
        /// </summary>
        public ImportXmlRequest(Lanlavik.Messaging.ImportXmlRequestBody Body) {
            this.Body = Body;
        }
    }
}
