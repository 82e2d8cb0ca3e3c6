/*
 * Packs an ImportXmlExpressRequestBody into the unwrapped ImportXmlExpress request, placing its
 * fields under one ImportXmlExpress element directly in the SOAP body.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation ImportXmlExpress
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ImportXmlExpressRequest {
        
        /// <summary>
        /// The Name and Namespace here define the request element on the wire and must match what
        /// the service expects.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ImportXmlExpress", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.ImportXmlExpressRequestBody Body;
        
        public ImportXmlExpressRequest() {
        }
        
        public ImportXmlExpressRequest(Lanlavik.Messaging.ImportXmlExpressRequestBody Body) {
            this.Body = Body;
        }
    }
}
