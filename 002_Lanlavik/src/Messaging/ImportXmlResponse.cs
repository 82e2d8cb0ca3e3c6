/*
 * Carries the reply of the ImportXml operation as an unwrapped message, so its one body member is
 * written directly as the ImportXmlResponse element, with no extra wrapper element around it.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation ImportXml
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ImportXmlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ImportXmlResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.ImportXmlResponseBody Body;
        
        /// <summary>
        /// Leaves Body null until it is set.
        /// </summary>
        public ImportXmlResponse() {
        }
        
        public ImportXmlResponse(Lanlavik.Messaging.ImportXmlResponseBody Body) {
            this.Body = Body;
        }
    }
}
