/*
 * Message contract for the setFaxOps reply. With IsWrapped false, the setFaxOpsResponse element of
 * the SOAP body is read directly into Body, and the parameterless constructor leaves Body null
 * until it is set.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation setFaxOps
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setFaxOpsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setFaxOpsResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.setFaxOpsResponseBody Body;
        
        public setFaxOpsResponse() {
        }
        
        public setFaxOpsResponse(Lanlavik.Messaging.setFaxOpsResponseBody Body) {
            this.Body = Body;
        }
    }
}
