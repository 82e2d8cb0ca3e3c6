/*
 * Carries the ImportXml inputs: strIdent, strPwd, intIdGroupe, intIdAnnu and bolEcrase. Unlike
 * ImportXmlExpressRequestBody, it sends the integer intIdAnnu in place of XML bytes.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation ImportXml
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class ImportXmlRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        /// <summary>
        /// The three value-type members lack EmitDefaultValue=false, so 0 and false are always sent
        /// rather than omitted.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intIdGroupe;

        /// <summary>
        /// Order=3 places intIdAnnu after intIdGroupe and before bolEcrase, and this sequence must
        /// follow the service's schema.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int intIdAnnu;

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool bolEcrase;

        public ImportXmlRequestBody() {
        }
        
        public ImportXmlRequestBody(string strIdent, string strPwd, int intIdGroupe, int intIdAnnu, bool bolEcrase) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intIdGroupe = intIdGroupe;
            this.intIdAnnu = intIdAnnu;
            this.bolEcrase = bolEcrase;
        }
    }
}
