/*
 * Carries the integer result of SupprDesti as a data contract; without EmitDefaultValue=false on
 * the field, a result of 0 is still written to the XML.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation SupprDesti
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class SupprDestiResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int SupprDestiResult;
        
        public SupprDestiResponseBody() {
        }
        
        public SupprDestiResponseBody(int SupprDestiResult) {
            this.SupprDestiResult = SupprDestiResult;
        }
    }
}
