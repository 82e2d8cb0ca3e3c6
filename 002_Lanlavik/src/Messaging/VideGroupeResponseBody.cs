/*
 * Carries the integer result of VideGroupe as a data contract; since the field lacks
 * EmitDefaultValue=false, a result of 0 is still serialized.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation VideGroupe
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class VideGroupeResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int VideGroupeResult;
        
        public VideGroupeResponseBody() {
        }
        
        public VideGroupeResponseBody(int VideGroupeResult) {
            this.VideGroupeResult = VideGroupeResult;
        }
    }
}
