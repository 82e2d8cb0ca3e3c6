/*
 * Message contract for the setLetOps reply. With IsWrapped false, the setLetOpsResponse element of
 * the SOAP body maps straight onto Body, which the parameterless constructor leaves null until it
 * is set.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation setLetOps
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setLetOpsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setLetOpsResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.setLetOpsResponseBody Body;
        
        public setLetOpsResponse() {
        }
        
        public setLetOpsResponse(Lanlavik.Messaging.setLetOpsResponseBody Body) {
            this.Body = Body;
        }
    }
}
