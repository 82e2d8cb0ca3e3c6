/*
 * Holds the one int returned by setDocs, read from the setDocsResult element. Because the member
 * has no IsRequired flag, a reply without that element leaves the field at 0.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation setDocs
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class setDocsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int setDocsResult;
        
        public setDocsResponseBody() {
        }
        
        public setDocsResponseBody(int setDocsResult) {
            this.setDocsResult = setDocsResult;
        }
    }
}
