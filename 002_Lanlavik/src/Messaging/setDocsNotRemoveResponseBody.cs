/*
 * Carries the integer result of setDocsNotRemove as a data contract; since the field has no
 * EmitDefaultValue setting, a result of 0 is still written to the XML.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation setDocsNotRemove
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class setDocsNotRemoveResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int setDocsNotRemoveResult;
        
        public setDocsNotRemoveResponseBody() {
        }
        
        public setDocsNotRemoveResponseBody(int setDocsNotRemoveResult) {
            this.setDocsNotRemoveResult = setDocsNotRemoveResult;
        }
    }
}
