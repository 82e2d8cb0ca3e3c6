/*
 * Holds the integer result of ImportXmlExpress as a data contract in the service's XML namespace.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation ImportXmlExpress
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class ImportXmlExpressResponseBody {
        
        /// <summary>
        /// This member is always written, even as 0. A reply lacking this element also reads back
        /// as 0, so the two cases look the same.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int ImportXmlExpressResult;
        
        public ImportXmlExpressResponseBody() {
        }
        
        public ImportXmlExpressResponseBody(int ImportXmlExpressResult) {
            this.ImportXmlExpressResult = ImportXmlExpressResult;
        }
    }
}
