/*
 * Message contract for the StockeDocLocal reply. With IsWrapped false, the SOAP body holds the
 * StockeDocLocalResponse element directly, and that element is read into Body as a
 * StockeDocLocalResponseBody.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation StockeDocLocal
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class StockeDocLocalResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StockeDocLocalResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.StockeDocLocalResponseBody Body;
        
        public StockeDocLocalResponse() {
        }
        
        public StockeDocLocalResponse(Lanlavik.Messaging.StockeDocLocalResponseBody Body) {
            this.Body = Body;
        }
    }
}
