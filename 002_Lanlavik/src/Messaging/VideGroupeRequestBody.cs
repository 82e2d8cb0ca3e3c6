/*
 * Holds the four parameters of a VideGroupe call, serialized as child elements in Order 0 to 3.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation VideGroupe
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class VideGroupeRequestBody {
        
        /// <summary>
        /// Null strings are omitted from the XML because EmitDefaultValue is false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        /// <summary>
        /// lngIdGrp is a 64-bit long and is always written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long lngIdGrp;

        /// <summary>
        /// bolDelete is always written too, so false is sent explicitly rather than left out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool bolDelete;

        public VideGroupeRequestBody() {
        }
        
        public VideGroupeRequestBody(string strIdent, string strPwd, long lngIdGrp, bool bolDelete) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.lngIdGrp = lngIdGrp;
            this.bolDelete = bolDelete;
        }
    }
}
