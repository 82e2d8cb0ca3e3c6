/*
 * Carries the InitEnvoi inputs: strIdent, strPwd, intIdGroupe, and the four integers intPFax,
 * intPInet, intPLet and intPSms. It has the same members and order as InitEnvoiMonoRequestBody but
 * travels in the InitEnvoi message.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation InitEnvoi
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class InitEnvoiRequestBody {
        
        /// <summary>
        /// Null strings are omitted from the XML because of EmitDefaultValue=false, while the
        /// integers below are always written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intIdGroupe;

        /// <summary>
        /// The four intP members take Order 3 to 6 in the sequence intPFax, intPInet, intPLet,
        /// intPSms, and changing these values changes the element order sent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int intPFax;

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int intPInet;

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int intPLet;

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int intPSms;

        public InitEnvoiRequestBody() {
        }
        
        /// <summary>
        /// Arguments map positionally onto the Order sequence 0 to 6.
        /// </summary>
        public InitEnvoiRequestBody(string strIdent, string strPwd, int intIdGroupe, int intPFax, int intPInet, int intPLet, int intPSms) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intIdGroupe = intIdGroupe;
            this.intPFax = intPFax;
            this.intPInet = intPInet;
            this.intPLet = intPLet;
            this.intPSms = intPSms;
        }
    }
}
