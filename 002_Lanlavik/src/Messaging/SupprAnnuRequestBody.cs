/*
 * Holds the three parameters of a SupprAnnu call, serialized as child elements in Order 0 to 2.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation SupprAnnu
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class SupprAnnuRequestBody {
        
        /// <summary>
        /// A null strIdent or strPwd is omitted from the XML because EmitDefaultValue is false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        /// <summary>
        /// iIdAnnu is always written, so an unset value goes out as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int iIdAnnu;

        public SupprAnnuRequestBody() {
        }
        
        public SupprAnnuRequestBody(string strIdent, string strPwd, int iIdAnnu) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.iIdAnnu = iIdAnnu;
        }
    }
}
