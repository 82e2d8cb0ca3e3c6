/*
 * Holds the four parameters of a setDateEnvoi call, serialized as child elements in Order 0 to 3.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation setDateEnvoi
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class setDateEnvoiRequestBody {
        
        /// <summary>
        /// Null strings in this contract, dteEnvoi included, are omitted because EmitDefaultValue
        /// is false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        /// <summary>
        /// intIdMailing is always written, so an unset value goes out as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intIdMailing;

        /// <summary>
        /// dteEnvoi is a string, not a DateTime, so its text is sent exactly as the caller formats
        /// it; nothing here parses it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string dteEnvoi;

        public setDateEnvoiRequestBody() {
        }
        
        public setDateEnvoiRequestBody(string strIdent, string strPwd, int intIdMailing, string dteEnvoi) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intIdMailing = intIdMailing;
            this.dteEnvoi = dteEnvoi;
        }
    }
}
