/*
 * Wraps the GetAnnu reply as an unwrapped message contract whose only part is the GetAnnuResponse
 * element holding the result body.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation GetAnnu
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetAnnuResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAnnuResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.GetAnnuResponseBody Body;
        
        public GetAnnuResponse() {
        }
        
        /// <summary>
        /// Keeps the given body reference; the parameterless constructor leaves Body null until it
        /// is assigned.
        /// </summary>
        public GetAnnuResponse(Lanlavik.Messaging.GetAnnuResponseBody Body) {
            this.Body = Body;
        }
    }
}
