/*
 * Holds the integer result of InitEnvoi.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation InitEnvoi
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class InitEnvoiResponseBody {
        
        /// <summary>
        /// This member is written even when 0 and is left at 0 when a reply omits the element, so
        /// those two cases cannot be told apart here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int InitEnvoiResult;
        
        public InitEnvoiResponseBody() {
        }
        
        public InitEnvoiResponseBody(int InitEnvoiResult) {
            this.InitEnvoiResult = InitEnvoiResult;
        }
    }
}
