/*
 * Data contract for the AddNewPageToPaper request body: strIdent, strPwd, the integer intIdMailing
 * and strAddPage, serialized in Order 0 to 3.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation AddNewPageToPaper
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class AddNewPageToPaperRequestBody {
        
        /// <summary>
        /// The strings have EmitDefaultValue false, so a null strIdent, strPwd or strAddPage is
        /// left out of the XML entirely.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        /// <summary>
        /// Always written, even when it is 0, because the int keeps the default EmitDefaultValue.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intIdMailing;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string strAddPage;

        public AddNewPageToPaperRequestBody() {
        }
        
        public AddNewPageToPaperRequestBody(string strIdent, string strPwd, int intIdMailing, string strAddPage) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intIdMailing = intIdMailing;
            this.strAddPage = strAddPage;
        }
    }
}
