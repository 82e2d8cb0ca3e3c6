/*
 * Wraps a StockeDocFtpRequestBody as the unwrapped StockeDocFtp request, so its members appear
 * under a StockeDocFtp element in the SOAP body.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation StockeDocFtp
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class StockeDocFtpRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StockeDocFtp", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.StockeDocFtpRequestBody Body;
        
        public StockeDocFtpRequest() {
        }
        
        /// <summary>
        /// Stores the body reference as given, without a null check.
        /// </summary>
        public StockeDocFtpRequest(Lanlavik.Messaging.StockeDocFtpRequestBody Body) {
            this.Body = Body;
        }
    }
}
