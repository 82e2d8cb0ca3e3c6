/*
 * Wraps an InitEnvoiMonoWithExpRequestBody as the unwrapped InitEnvoiMonoWithExp request, so the
 * body's members appear under an InitEnvoiMonoWithExp element in the SOAP body.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation InitEnvoiMonoWithExp
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class InitEnvoiMonoWithExpRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InitEnvoiMonoWithExp", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.InitEnvoiMonoWithExpRequestBody Body;
        
        public InitEnvoiMonoWithExpRequest() {
        }
        
        /// <summary>
        /// Holds the given body reference; with the parameterless constructor, Body stays null.
        /// </summary>
        public InitEnvoiMonoWithExpRequest(Lanlavik.Messaging.InitEnvoiMonoWithExpRequestBody Body) {
            this.Body = Body;
        }
    }
}
