/*
 * Carries the RelanceEnvoi inputs, which are strIdent, strPwd and intIdMailing: the same leading
 * members as LanceEnvoiRequestBody, without the four strDesac strings.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation RelanceEnvoi
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class RelanceEnvoiRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        /// <summary>
        /// This member is sent even when 0, since it has no EmitDefaultValue=false, whereas the
        /// strings before it are omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intIdMailing;

        public RelanceEnvoiRequestBody() {
        }
        
        public RelanceEnvoiRequestBody(string strIdent, string strPwd, int intIdMailing) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intIdMailing = intIdMailing;
        }
    }
}
