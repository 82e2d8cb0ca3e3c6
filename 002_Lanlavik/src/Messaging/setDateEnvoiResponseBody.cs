/*
 * Carries the integer result of setDateEnvoi as a data contract; the field has no EmitDefaultValue
 * setting, so a result of 0 is still written to the XML.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation setDateEnvoi
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class setDateEnvoiResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int setDateEnvoiResult;
        
        public setDateEnvoiResponseBody() {
        }
        
        public setDateEnvoiResponseBody(int setDateEnvoiResult) {
            this.setDateEnvoiResult = setDateEnvoiResult;
        }
    }
}
