/*
 * Holds the four parameters of a SupprDestiMailing call, serialized as child elements in Order 0
 * to 3.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation SupprDestiMailing
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class SupprDestiMailingRequestBody {
        
        /// <summary>
        /// Null strings here are left out of the XML because EmitDefaultValue is false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        /// <summary>
        /// intIdMlg is a 32-bit int and is always written, including when it is 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intIdMlg;

        /// <summary>
        /// intIdDesti is declared long, so it accepts 64-bit values; it too is always written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public long intIdDesti;

        public SupprDestiMailingRequestBody() {
        }
        
        public SupprDestiMailingRequestBody(string strIdent, string strPwd, int intIdMlg, long intIdDesti) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intIdMlg = intIdMlg;
            this.intIdDesti = intIdDesti;
        }
    }
}
