/*
 * Carries the integer result of SupprDestiMailing as a data contract; since the field has no
 * EmitDefaultValue setting, a result of 0 is still written to the XML.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation SupprDestiMailing
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class SupprDestiMailingResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int SupprDestiMailingResult;
        
        public SupprDestiMailingResponseBody() {
        }
        
        public SupprDestiMailingResponseBody(int SupprDestiMailingResult) {
            this.SupprDestiMailingResult = SupprDestiMailingResult;
        }
    }
}
