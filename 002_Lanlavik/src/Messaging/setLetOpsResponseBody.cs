/*
 * Holds the single int returned by setLetOps, read from the setLetOpsResult element. The member is
 * not marked required, so an absent element leaves the field at 0.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation setLetOps
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class setLetOpsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int setLetOpsResult;
        
        public setLetOpsResponseBody() {
        }
        
        public setLetOpsResponseBody(int setLetOpsResult) {
            this.setLetOpsResult = setLetOpsResult;
        }
    }
}
