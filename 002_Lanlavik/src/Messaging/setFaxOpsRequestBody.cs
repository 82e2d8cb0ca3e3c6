/*
 * Carries the six values of a setFaxOps request, written in Order 0 to 5. strIdent and strPwd are
 * dropped from the XML when null. intIdMailing, intNbRetFF, bolBanner and bolRetFC have no
 * EmitDefaultValue=false, so they are always written, and an unset bool goes out as false and an
 * unset int as 0 rather than being omitted.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation setFaxOps
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class setFaxOpsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intIdMailing;

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool bolBanner;

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int intNbRetFF;

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool bolRetFC;

        public setFaxOpsRequestBody() {
        }
        
        /// <summary>
        /// Assigns each argument to its matching field as given, without any range or null check.
        /// </summary>
        public setFaxOpsRequestBody(string strIdent, string strPwd, int intIdMailing, bool bolBanner, int intNbRetFF, bool bolRetFC) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intIdMailing = intIdMailing;
            this.bolBanner = bolBanner;
            this.intNbRetFF = intNbRetFF;
            this.bolRetFC = bolRetFC;
        }
    }
}
