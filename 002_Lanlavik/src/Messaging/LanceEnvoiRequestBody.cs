/*
 * Carries the LanceEnvoi inputs: strIdent, strPwd, the integer intIdMailing, and the four strings
 * strDesacF, strDesacI, strDesacL and strDesacS. Only intIdMailing is always sent, and every
 * string is dropped from the XML when it is null.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation LanceEnvoi
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class LanceEnvoiRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        /// <summary>
        /// intIdMailing has no default suppression, so a value of 0 is still sent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intIdMailing;

        /// <summary>
        /// The four strDesac members take Order 3 to 6, and with EmitDefaultValue=false, setting
        /// any one of them to null removes its element from the request.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string strDesacF;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string strDesacI;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string strDesacL;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string strDesacS;

        public LanceEnvoiRequestBody() {
        }
        
        /// <summary>
        /// The parameters follow Order 0 to 6, so positional arguments land in wire order. Most of
        /// them are strings, so swapping two of them still compiles.
        /// </summary>
        public LanceEnvoiRequestBody(string strIdent, string strPwd, int intIdMailing, string strDesacF, string strDesacI, string strDesacL, string strDesacS) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intIdMailing = intIdMailing;
            this.strDesacF = strDesacF;
            this.strDesacI = strDesacI;
            this.strDesacL = strDesacL;
            this.strDesacS = strDesacS;
        }
    }
}
