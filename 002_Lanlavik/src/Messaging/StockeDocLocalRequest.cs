/*
 * Message contract for a StockeDocLocal call. Because IsWrapped is false, it puts the
 * StockeDocLocalRequestBody straight into the SOAP body as the StockeDocLocal element, with no
 * extra wrapper, and the constructor stores the body reference as given.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation StockeDocLocal
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class StockeDocLocalRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StockeDocLocal", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.StockeDocLocalRequestBody Body;
        
        public StockeDocLocalRequest() {
        }
        
        public StockeDocLocalRequest(Lanlavik.Messaging.StockeDocLocalRequestBody Body) {
            this.Body = Body;
        }
    }
}
