/*
 * Unwrapped WCF message contract for the CreeDesti reply. Body is read from the CreeDestiResponse
 * element in the lanlavik namespace.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation CreeDesti
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreeDestiResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreeDestiResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.CreeDestiResponseBody Body;
        
        /// <summary>
        /// Body stays null until it is set.
        /// </summary>
        public CreeDestiResponse() {
        }
        
        public CreeDestiResponse(Lanlavik.Messaging.CreeDestiResponseBody Body) {
            this.Body = Body;
        }
    }
}
