/*
 * Unwrapped WCF message contract for the ConversionPDF request. Body goes directly into the SOAP
 * body as the ConversionPDF element in the lanlavik namespace.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation ConversionPDF
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ConversionPDFRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConversionPDF", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.ConversionPDFRequestBody Body;
        
        /// <summary>
        /// Body is left null by this constructor.
        /// </summary>
        public ConversionPDFRequest() {
        }
        
        public ConversionPDFRequest(Lanlavik.Messaging.ConversionPDFRequestBody Body) {
            this.Body = Body;
        }
    }
}
