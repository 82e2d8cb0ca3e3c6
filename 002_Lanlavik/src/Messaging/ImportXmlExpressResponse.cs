/*
 * Wraps the ImportXmlExpress reply as an unwrapped message contract whose single part is the
 * ImportXmlExpressResponse element.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation ImportXmlExpress
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ImportXmlExpressResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ImportXmlExpressResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.ImportXmlExpressResponseBody Body;
        
        /// <summary>
        /// Leaves Body null until it is assigned or filled from an incoming reply.
        /// </summary>
        public ImportXmlExpressResponse() {
        }
        
        public ImportXmlExpressResponse(Lanlavik.Messaging.ImportXmlExpressResponseBody Body) {
            this.Body = Body;
        }
    }
}
