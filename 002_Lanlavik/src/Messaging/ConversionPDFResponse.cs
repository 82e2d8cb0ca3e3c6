/*
 * Unwrapped WCF message contract for the ConversionPDF reply. Body is read from the
 * ConversionPDFResponse element of the SOAP body in the lanlavik namespace.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation ConversionPDF
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ConversionPDFResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConversionPDFResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.ConversionPDFResponseBody Body;
        
        /// <summary>
        /// Body stays null until it is assigned.
        /// </summary>
        public ConversionPDFResponse() {
        }
        
        public ConversionPDFResponse(Lanlavik.Messaging.ConversionPDFResponseBody Body) {
            this.Body = Body;
        }
    }
}
