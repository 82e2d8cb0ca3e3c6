/*
 * Wraps the InitEnvoi reply as an unwrapped message contract whose single part is the
 * InitEnvoiResponse element.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation InitEnvoi
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class InitEnvoiResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InitEnvoiResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.InitEnvoiResponseBody Body;
        
        public InitEnvoiResponse() {
        }
        
        /// <summary>
        /// Stores the body reference unchanged.
        /// </summary>
        public InitEnvoiResponse(Lanlavik.Messaging.InitEnvoiResponseBody Body) {
            this.Body = Body;
        }
    }
}
