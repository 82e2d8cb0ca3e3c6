/*
 * Data contract for the ConversionPDF reply. It carries one integer result that is always
 * serialized, zero included.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation ConversionPDF
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class ConversionPDFResponseBody {
        
        /// <summary>
        /// Keeps its default of 0 if the reply has no result element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int ConversionPDFResult;
        
        public ConversionPDFResponseBody() {
        }
        
        public ConversionPDFResponseBody(int ConversionPDFResult) {
            this.ConversionPDFResult = ConversionPDFResult;
        }
    }
}
