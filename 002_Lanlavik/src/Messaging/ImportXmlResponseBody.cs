/*
 * Holds the integer returned by ImportXml, declared in the same XML namespace as the body member
 * of ImportXmlResponse that carries it.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation ImportXml
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class ImportXmlResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int ImportXmlResult;
        
        /// <summary>
        /// Leaves ImportXmlResult at zero until it is set.
        /// </summary>
        public ImportXmlResponseBody() {
        }
        
        public ImportXmlResponseBody(int ImportXmlResult) {
            this.ImportXmlResult = ImportXmlResult;
        }
    }
}
