/*
 * Carries the nine values of a setDocs request, written by the data contract serializer in the
 * service namespace in the sequence of their Order numbers, 0 to 8. The string members are marked
 * EmitDefaultValue=false, so any of them that is null is left out of the XML. The four int members
 * have no such flag and are always written, so an unset intDocF goes out as 0.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation setDocs
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class setDocsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        /// <summary>
        /// Always emitted, like intDocF, intDocI and intDocL, because EmitDefaultValue keeps its
        /// default here; a value of 0 is sent as an explicit element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intIdMailing;

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int intDocF;

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int intDocI;

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int intDocL;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string strMailObj;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string strMailTxt;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string strSms;

        public setDocsRequestBody() {
        }
        
        /// <summary>
        /// Copies each argument into the field of the same name unchanged and checks none of them;
        /// passing null for strSms, for example, leaves that element out of the request.
        /// </summary>
        public setDocsRequestBody(string strIdent, string strPwd, int intIdMailing, int intDocF, int intDocI, int intDocL, string strMailObj, string strMailTxt, string strSms) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intIdMailing = intIdMailing;
            this.intDocF = intDocF;
            this.intDocI = intDocI;
            this.intDocL = intDocL;
            this.strMailObj = strMailObj;
            this.strMailTxt = strMailTxt;
            this.strSms = strSms;
        }
    }
}
