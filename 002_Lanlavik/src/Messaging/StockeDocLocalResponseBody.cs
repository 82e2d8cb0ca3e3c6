/*
 * Carries the integer result of StockeDocLocal as a data contract; the field has no
 * EmitDefaultValue setting, so a result of 0 is still written to the XML.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation StockeDocLocal
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class StockeDocLocalResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int StockeDocLocalResult;
        
        public StockeDocLocalResponseBody() {
        }
        
        public StockeDocLocalResponseBody(int StockeDocLocalResult) {
            this.StockeDocLocalResult = StockeDocLocalResult;
        }
    }
}
