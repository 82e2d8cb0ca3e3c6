/*
 * Holds the two parameters of a TestFonctionnement call, strIdent then strPwd, serialized in that
 * Order.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation TestFonctionnement
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class TestFonctionnementRequestBody {
        
        /// <summary>
        /// Both strings use EmitDefaultValue=false, so a null value is left out of the XML rather
        /// than sent as an empty element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        public TestFonctionnementRequestBody() {
        }
        
        public TestFonctionnementRequestBody(string strIdent, string strPwd) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
        }
    }
}
