/*
 * Data contract for the CreeDesti reply. It carries a single integer result that is always
 * serialized, zero included.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation CreeDesti
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class CreeDestiResponseBody {
        
        /// <summary>
        /// Reads as 0 when the result element is missing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int CreeDestiResult;
        
        public CreeDestiResponseBody() {
        }
        
        public CreeDestiResponseBody(int CreeDestiResult) {
            this.CreeDestiResult = CreeDestiResult;
        }
    }
}
