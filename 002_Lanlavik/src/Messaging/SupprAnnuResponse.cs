/*
 * Message contract for the SupprAnnu reply. With IsWrapped false, the SOAP body holds the
 * SupprAnnuResponse element directly, and that element is deserialized into Body as a
 * SupprAnnuResponseBody.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation SupprAnnu
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SupprAnnuResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SupprAnnuResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.SupprAnnuResponseBody Body;
        
        public SupprAnnuResponse() {
        }
        
        public SupprAnnuResponse(Lanlavik.Messaging.SupprAnnuResponseBody Body) {
            this.Body = Body;
        }
    }
}
