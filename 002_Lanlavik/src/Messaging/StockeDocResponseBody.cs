/*
 * Carries the integer result of StockeDoc as a data contract; because the field has no
 * EmitDefaultValue setting, a result of 0 is still serialized.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation StockeDoc
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class StockeDocResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int StockeDocResult;
        
        public StockeDocResponseBody() {
        }
        
        public StockeDocResponseBody(int StockeDocResult) {
            this.StockeDocResult = StockeDocResult;
        }
    }
}
