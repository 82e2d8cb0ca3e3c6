/*
 * Holds the three parameters of a SupprDoc call, serialized as child elements in Order 0 to 2.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation SupprDoc
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class SupprDocRequestBody {
        
        /// <summary>
        /// A null strIdent or strPwd is left out of the XML because EmitDefaultValue is false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        /// <summary>
        /// iIdDoc is a 32-bit int and is always written, so an unset value goes out as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int iIdDoc;

        public SupprDocRequestBody() {
        }
        
        public SupprDocRequestBody(string strIdent, string strPwd, int iIdDoc) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.iIdDoc = iIdDoc;
        }
    }
}
