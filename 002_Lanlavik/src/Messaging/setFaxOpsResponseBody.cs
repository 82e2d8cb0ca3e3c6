/*
 * Holds the single int returned by setFaxOps, taken from the setFaxOpsResult element. The member
 * is not marked required, so a reply that omits the element leaves it at 0.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation setFaxOps
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class setFaxOpsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int setFaxOpsResult;
        
        public setFaxOpsResponseBody() {
        }
        
        public setFaxOpsResponseBody(int setFaxOpsResult) {
            this.setFaxOpsResult = setFaxOpsResult;
        }
    }
}
