/*
 * Message contract for a StockeDoc call. It places the StockeDocRequestBody directly in the SOAP
 * body as the StockeDoc element, since IsWrapped is false and no wrapper is added.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation StockeDoc
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class StockeDocRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StockeDoc", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.StockeDocRequestBody Body;
        
        public StockeDocRequest() {
        }
        
        public StockeDocRequest(Lanlavik.Messaging.StockeDocRequestBody Body) {
            this.Body = Body;
        }
    }
}
