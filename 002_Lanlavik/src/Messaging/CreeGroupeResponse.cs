/*
 * Unwrapped WCF message contract for the CreeGroupe reply. Body is read from the
 * CreeGroupeResponse element of the SOAP body in the lanlavik namespace.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation CreeGroupe
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreeGroupeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreeGroupeResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.CreeGroupeResponseBody Body;
        
        /// <summary>
        /// Body remains null until it is assigned.
        /// </summary>
        public CreeGroupeResponse() {
        }
        
        public CreeGroupeResponse(Lanlavik.Messaging.CreeGroupeResponseBody Body) {
            this.Body = Body;
        }
    }
}
