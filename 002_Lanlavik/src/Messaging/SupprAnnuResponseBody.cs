/*
 * Carries the integer result of SupprAnnu as a data contract; the field lacks
 * EmitDefaultValue=false, so a result of 0 is still written to the XML.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation SupprAnnu
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class SupprAnnuResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int SupprAnnuResult;
        
        public SupprAnnuResponseBody() {
        }
        
        public SupprAnnuResponseBody(int SupprAnnuResult) {
            this.SupprAnnuResult = SupprAnnuResult;
        }
    }
}
