/*
 * Carries a setInsertPapier request in Order 0 to 5: strIdent and strPwd, then intIdMailing, then
 * the three strings sRefInsert, sRefPrestation and sCustomRef. Every string member is left out of
 * the XML while null. intIdMailing is always written, even when it is 0.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation setInsertPapier
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class setInsertPapierRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intIdMailing;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string sRefInsert;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string sRefPrestation;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string sCustomRef;

        public setInsertPapierRequestBody() {
        }
        
        /// <summary>
        /// Stores the six arguments unchanged; passing null for sCustomRef, for example, makes the
        /// serialized request carry no sCustomRef element at all.
        /// </summary>
        public setInsertPapierRequestBody(string strIdent, string strPwd, int intIdMailing, string sRefInsert, string sRefPrestation, string sCustomRef) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intIdMailing = intIdMailing;
            this.sRefInsert = sRefInsert;
            this.sRefPrestation = sRefPrestation;
            this.sCustomRef = sCustomRef;
        }
    }
}
