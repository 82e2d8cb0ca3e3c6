/*
 * Holds the single int result of setInsertPapier, read from the setInsertPapierResult element. The
 * member is optional to the serializer, so a reply without that element leaves the value at 0.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation setInsertPapier
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class setInsertPapierResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int setInsertPapierResult;
        
        public setInsertPapierResponseBody() {
        }
        
        public setInsertPapierResponseBody(int setInsertPapierResult) {
            this.setInsertPapierResult = setInsertPapierResult;
        }
    }
}
