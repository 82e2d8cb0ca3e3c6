/*
 * Wraps the InitEnvoiMono reply as an unwrapped message contract whose only part is the
 * InitEnvoiMonoResponse element.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation InitEnvoiMono
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class InitEnvoiMonoResponse {
        
        /// <summary>
        /// Renaming this element or changing its namespace stops the reply part from being matched
        /// when it is read.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InitEnvoiMonoResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.InitEnvoiMonoResponseBody Body;
        
        public InitEnvoiMonoResponse() {
        }
        
        public InitEnvoiMonoResponse(Lanlavik.Messaging.InitEnvoiMonoResponseBody Body) {
            this.Body = Body;
        }
    }
}
