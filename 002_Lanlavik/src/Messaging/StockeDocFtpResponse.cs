/*
 * Wraps the StockeDocFtp reply as an unwrapped message contract whose single part is the
 * StockeDocFtpResponse element.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation StockeDocFtp
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class StockeDocFtpResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StockeDocFtpResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.StockeDocFtpResponseBody Body;
        
        public StockeDocFtpResponse() {
        }
        
        /// <summary>
        /// Stores the given body reference; the parameterless constructor leaves Body null until it
        /// is assigned.
        /// </summary>
        public StockeDocFtpResponse(Lanlavik.Messaging.StockeDocFtpResponseBody Body) {
            this.Body = Body;
        }
    }
}
