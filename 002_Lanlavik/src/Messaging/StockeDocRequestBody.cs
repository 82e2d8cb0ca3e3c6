/*
 * Holds the parameters of a StockeDoc call, whose document content travels inline as bytes. The
 * fields are serialized as child elements in Order 0 to 5.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation StockeDoc
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class StockeDocRequestBody {
        
        /// <summary>
        /// Null strings in this contract are dropped from the XML because EmitDefaultValue is
        /// false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string strNom;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string strComm;

        /// <summary>
        /// The data contract serializer writes varContenu as base64 text, and a null array is
        /// omitted. The constructor stores the caller's array reference, not a copy of it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public byte[] varContenu;

        /// <summary>
        /// bOverWrite is always written, including when it is false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool bOverWrite;

        public StockeDocRequestBody() {
        }
        
        public StockeDocRequestBody(string strIdent, string strPwd, string strNom, string strComm, byte[] varContenu, bool bOverWrite) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.strNom = strNom;
            this.strComm = strComm;
            this.varContenu = varContenu;
            this.bOverWrite = bOverWrite;
        }
    }
}
