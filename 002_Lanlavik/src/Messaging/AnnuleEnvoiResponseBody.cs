/*
 * Data contract for the AnnuleEnvoi reply. It carries a single integer result that is always
 * serialized, zero included.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation AnnuleEnvoi
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class AnnuleEnvoiResponseBody {
        
        /// <summary>
        /// Defaults to 0 when the element is absent from the reply.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int AnnuleEnvoiResult;
        
        public AnnuleEnvoiResponseBody() {
        }
        
        public AnnuleEnvoiResponseBody(int AnnuleEnvoiResult) {
            this.AnnuleEnvoiResult = AnnuleEnvoiResult;
        }
    }
}
