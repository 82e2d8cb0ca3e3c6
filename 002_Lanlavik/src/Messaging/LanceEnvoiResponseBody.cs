/*
 * Holds the integer result of LanceEnvoi.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation LanceEnvoi
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class LanceEnvoiResponseBody {
        
        /// <summary>
        /// This member is always serialized, and it is left at 0 when a reply lacks the element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int LanceEnvoiResult;
        
        public LanceEnvoiResponseBody() {
        }
        
        public LanceEnvoiResponseBody(int LanceEnvoiResult) {
            this.LanceEnvoiResult = LanceEnvoiResult;
        }
    }
}
