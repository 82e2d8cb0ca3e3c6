/*
 * Carries the ImportXmlExpress inputs: the strings strIdent and strPwd, the integer intIdGroupe,
 * XML content as raw bytes in xmlContenu, and the flag bolEcrase. The Order values fix their
 * element sequence on the wire.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation ImportXmlExpress
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class ImportXmlExpressRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intIdGroupe;

        /// <summary>
        /// DataContractSerializer writes a byte array as base64 text, and a null array is left out
        /// because of EmitDefaultValue=false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public byte[] xmlContenu;

        /// <summary>
        /// bolEcrase is written even when false, since default-value suppression is not set on it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool bolEcrase;

        public ImportXmlExpressRequestBody() {
        }
        
        public ImportXmlExpressRequestBody(string strIdent, string strPwd, int intIdGroupe, byte[] xmlContenu, bool bolEcrase) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intIdGroupe = intIdGroupe;
            // The array is stored by reference, so changes the caller makes to it before sending
            // appear in the request.
            this.xmlContenu = xmlContenu;
            this.bolEcrase = bolEcrase;
        }
    }
}
