/*
 * Message contract for a SupprDoc call. It writes the SupprDocRequestBody straight into the SOAP
 * body as the SupprDoc element, with no wrapper because IsWrapped is false.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation SupprDoc
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SupprDocRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SupprDoc", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.SupprDocRequestBody Body;
        
        public SupprDocRequest() {
        }
        
        public SupprDocRequest(Lanlavik.Messaging.SupprDocRequestBody Body) {
            this.Body = Body;
        }
    }
}
