/*
 * Message contract for the StockeDoc reply. IsWrapped is false, so the StockeDocResponse element
 * sits directly in the SOAP body and is read into Body as a StockeDocResponseBody.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation StockeDoc
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class StockeDocResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StockeDocResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.StockeDocResponseBody Body;
        
        public StockeDocResponse() {
        }
        
        public StockeDocResponse(Lanlavik.Messaging.StockeDocResponseBody Body) {
            this.Body = Body;
        }
    }
}
