/*
 * Holds the three parameters of a SupprDesti call, serialized as child elements in Order 0 to 2.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation SupprDesti
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class SupprDestiRequestBody {
        
        /// <summary>
        /// A null strIdent or strPwd is omitted from the XML because EmitDefaultValue is false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        /// <summary>
        /// IdDesti is a 64-bit long and is always written, so an unset value is sent as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long IdDesti;

        public SupprDestiRequestBody() {
        }
        
        public SupprDestiRequestBody(string strIdent, string strPwd, long IdDesti) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.IdDesti = IdDesti;
        }
    }
}
