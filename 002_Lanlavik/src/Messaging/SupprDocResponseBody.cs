/*
 * Carries the integer result of SupprDoc as a data contract; the field has no EmitDefaultValue
 * setting, so a result of 0 is still serialized.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation SupprDoc
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class SupprDocResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int SupprDocResult;
        
        public SupprDocResponseBody() {
        }
        
        public SupprDocResponseBody(int SupprDocResult) {
            this.SupprDocResult = SupprDocResult;
        }
    }
}
