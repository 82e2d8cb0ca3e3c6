/*
 * Wraps the InitEnvoiMonoWithExp reply as an unwrapped message contract with the
 * InitEnvoiMonoWithExpResponse element as its single part.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation InitEnvoiMonoWithExp
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class InitEnvoiMonoWithExpResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InitEnvoiMonoWithExpResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.InitEnvoiMonoWithExpResponseBody Body;
        
        public InitEnvoiMonoWithExpResponse() {
        }
        
        /// <summary>
        /// Stores the body reference as passed; the parameterless constructor leaves Body null
        /// instead.
        /// </summary>
        public InitEnvoiMonoWithExpResponse(Lanlavik.Messaging.InitEnvoiMonoWithExpResponseBody Body) {
            this.Body = Body;
        }
    }
}
