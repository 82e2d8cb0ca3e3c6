/*
 * Carries the InitEnvoiMonoWithExp inputs: the same seven members as InitEnvoiMonoRequestBody in
 * the same order, followed by the strings sNomExp and sAdrExp. The integers are always sent, while
 * the strings are sent only when they are not null.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation InitEnvoiMonoWithExp
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class InitEnvoiMonoWithExpRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        /// <summary>
        /// intIdGroupe and the four intP members carry no default suppression, so 0 is sent as an
        /// explicit value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intIdGroupe;

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int intPFax;

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int intPInet;

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int intPLet;

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int intPSms;

        /// <summary>
        /// sNomExp and sAdrExp take Order 7 and 8 so they follow the seven shared members, and a
        /// null value for either leaves its element out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string sNomExp;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string sAdrExp;

        public InitEnvoiMonoWithExpRequestBody() {
        }
        
        /// <summary>
        /// The parameters follow the Order sequence 0 to 8, so positional callers fill members in
        /// wire order; nothing is validated here.
        /// </summary>
        public InitEnvoiMonoWithExpRequestBody(string strIdent, string strPwd, int intIdGroupe, int intPFax, int intPInet, int intPLet, int intPSms, string sNomExp, string sAdrExp) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intIdGroupe = intIdGroupe;
            this.intPFax = intPFax;
            this.intPInet = intPInet;
            this.intPLet = intPLet;
            this.intPSms = intPSms;
            this.sNomExp = sNomExp;
            this.sAdrExp = sAdrExp;
        }
    }
}
