/*
 * Unwrapped WCF message contract for the AddNewPageToPaper request. Body is written directly into
 * the SOAP body as the AddNewPageToPaper element in the lanlavik namespace.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation AddNewPageToPaper
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddNewPageToPaperRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddNewPageToPaper", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.AddNewPageToPaperRequestBody Body;
        
        /// <summary>
        /// Body is null after this constructor.
        /// </summary>
        public AddNewPageToPaperRequest() {
        }
        
        public AddNewPageToPaperRequest(Lanlavik.Messaging.AddNewPageToPaperRequestBody Body) {
            this.Body = Body;
        }
    }
}
