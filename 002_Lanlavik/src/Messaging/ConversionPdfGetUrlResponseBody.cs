/*
 * Data contract for the ConversionPdfGetUrl reply, holding a single string result.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation ConversionPdfGetUrl
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class ConversionPdfGetUrlResponseBody {
        
        /// <summary>
        /// Because EmitDefaultValue is false, a null result is not written. A missing element and a
        /// null result both read back as null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string ConversionPdfGetUrlResult;
        
        public ConversionPdfGetUrlResponseBody() {
        }
        
        public ConversionPdfGetUrlResponseBody(string ConversionPdfGetUrlResult) {
            this.ConversionPdfGetUrlResult = ConversionPdfGetUrlResult;
        }
    }
}
