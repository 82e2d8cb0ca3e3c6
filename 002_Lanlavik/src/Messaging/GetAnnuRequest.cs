/*
 * Wraps a GetAnnuRequestBody as the unwrapped GetAnnu message, so the body's fields serialize
 * directly under a GetAnnu element in the SOAP body.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation GetAnnu
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetAnnuRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAnnu", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.GetAnnuRequestBody Body;
        
        public GetAnnuRequest() {
        }
        
        /// <summary>
        /// Stores the given body reference as is; passing null leaves Body null.
        /// </summary>
        public GetAnnuRequest(Lanlavik.Messaging.GetAnnuRequestBody Body) {
            this.Body = Body;
        }
    }
}
