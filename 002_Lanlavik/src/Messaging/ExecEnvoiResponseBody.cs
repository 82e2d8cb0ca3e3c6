/*
 * Holds the integer result returned by ExecEnvoi as a data contract in the same XML namespace as
 * its message element.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation ExecEnvoi
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class ExecEnvoiResponseBody {
        
        /// <summary>
        /// This member has no EmitDefaultValue=false, so 0 is still written, and a reply without
        /// this element also reads back as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int ExecEnvoiResult;
        
        public ExecEnvoiResponseBody() {
        }
        
        public ExecEnvoiResponseBody(int ExecEnvoiResult) {
            this.ExecEnvoiResult = ExecEnvoiResult;
        }
    }
}
