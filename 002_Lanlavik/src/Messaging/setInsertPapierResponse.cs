/*
 * Message contract for the setInsertPapier reply. Because IsWrapped is false, the
 * setInsertPapierResponse element in the SOAP body is bound directly to Body. A Body created with
 * the parameterless constructor stays null until it is assigned.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation setInsertPapier
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class setInsertPapierResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="setInsertPapierResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.setInsertPapierResponseBody Body;
        
        public setInsertPapierResponse() {
        }
        
        public setInsertPapierResponse(Lanlavik.Messaging.setInsertPapierResponseBody Body) {
            this.Body = Body;
        }
    }
}
