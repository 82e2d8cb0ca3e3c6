/*
 * Message contract for the SupprDoc reply. IsWrapped is false, so the SupprDocResponse element is
 * read straight from the SOAP body into Body as a SupprDocResponseBody.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation SupprDoc
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SupprDocResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SupprDocResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.SupprDocResponseBody Body;
        
        public SupprDocResponse() {
        }
        
        public SupprDocResponse(Lanlavik.Messaging.SupprDocResponseBody Body) {
            this.Body = Body;
        }
    }
}
