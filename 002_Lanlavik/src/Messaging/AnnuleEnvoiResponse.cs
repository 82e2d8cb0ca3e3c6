/*
 * Unwrapped WCF message contract for the AnnuleEnvoi reply. Body is read from the
 * AnnuleEnvoiResponse element in the lanlavik namespace.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation AnnuleEnvoi
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AnnuleEnvoiResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AnnuleEnvoiResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.AnnuleEnvoiResponseBody Body;
        
        /// <summary>
        /// Body stays null until it is set.
        /// </summary>
        public AnnuleEnvoiResponse() {
        }
        
        public AnnuleEnvoiResponse(Lanlavik.Messaging.AnnuleEnvoiResponseBody Body) {
            this.Body = Body;
        }
    }
}
