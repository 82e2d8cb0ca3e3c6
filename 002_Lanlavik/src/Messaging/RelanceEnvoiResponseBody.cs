/*
 * Holds the integer result of RelanceEnvoi.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation RelanceEnvoi
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class RelanceEnvoiResponseBody {
        
        /// <summary>
        /// This member is written even as 0, and a reply without the element also leaves it at 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int RelanceEnvoiResult;
        
        public RelanceEnvoiResponseBody() {
        }
        
        public RelanceEnvoiResponseBody(int RelanceEnvoiResult) {
            this.RelanceEnvoiResult = RelanceEnvoiResult;
        }
    }
}
