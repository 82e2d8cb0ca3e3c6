/*
 * Unwrapped WCF message contract for the AddNewPageToPaper reply. Body is read from the
 * AddNewPageToPaperResponse element of the SOAP body in the lanlavik namespace.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation AddNewPageToPaper
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddNewPageToPaperResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddNewPageToPaperResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.AddNewPageToPaperResponseBody Body;
        
        /// <summary>
        /// Body remains null until it is assigned.
        /// </summary>
        public AddNewPageToPaperResponse() {
        }
        
        public AddNewPageToPaperResponse(Lanlavik.Messaging.AddNewPageToPaperResponseBody Body) {
            this.Body = Body;
        }
    }
}
