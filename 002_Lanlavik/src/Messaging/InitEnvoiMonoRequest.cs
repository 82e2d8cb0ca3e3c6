/*
 * Wraps an InitEnvoiMonoRequestBody as the unwrapped InitEnvoiMono request, placing its members
 * under an InitEnvoiMono element directly in the SOAP body.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation InitEnvoiMono
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class InitEnvoiMonoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InitEnvoiMono", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.InitEnvoiMonoRequestBody Body;
        
        public InitEnvoiMonoRequest() {
        }
        
        /// <summary>
        /// Keeps the caller's body instance as is rather than copying it.
        /// </summary>
        public InitEnvoiMonoRequest(Lanlavik.Messaging.InitEnvoiMonoRequestBody Body) {
            this.Body = Body;
        }
    }
}
