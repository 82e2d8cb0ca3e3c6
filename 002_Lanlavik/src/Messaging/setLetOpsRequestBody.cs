/*
 * Carries the sixteen values of a setLetOps request, written in the service namespace in Order 0
 * to 15. The fourteen string members are marked EmitDefaultValue=false, so each one is omitted
 * from the XML while it is null. intIdMailing and bolLogo carry no such flag and are always
 * written, as 0 or false when unset.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation setLetOps
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class setLetOpsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intIdMailing;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string strCouleur;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string strEnveloppe;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string strRecto;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string strAffranch;

        /// <summary>
        /// Always emitted, so a false bolLogo is sent as an explicit false element and is not
        /// dropped like a null string.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool bolLogo;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string strOrdreNPS;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string strCoordAff;

        /// <summary>
        /// strLigne1 to strLigne6 follow strCoordAff at Order 10 to 15. Each one left null is
        /// dropped on its own, so a request can carry, for example, only strLigne1 and strLigne2.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string strLigne1;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string strLigne2;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string strLigne3;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string strLigne4;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string strLigne5;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string strLigne6;

        public setLetOpsRequestBody() {
        }
        
        /// <summary>
        /// Takes all sixteen values by position, in the same sequence as their Order numbers, and
        /// stores them unchanged. Because most parameters are strings, two swapped string arguments
        /// still compile, so callers must keep the argument order in step with the field order.
        /// </summary>
        public setLetOpsRequestBody(string strIdent, string strPwd, int intIdMailing, string strCouleur, string strEnveloppe, string strRecto, string strAffranch, bool bolLogo, string strOrdreNPS, string strCoordAff, string strLigne1, string strLigne2, string strLigne3, string strLigne4, string strLigne5, string strLigne6) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intIdMailing = intIdMailing;
            this.strCouleur = strCouleur;
            this.strEnveloppe = strEnveloppe;
            this.strRecto = strRecto;
            this.strAffranch = strAffranch;
            this.bolLogo = bolLogo;
            this.strOrdreNPS = strOrdreNPS;
            this.strCoordAff = strCoordAff;
            this.strLigne1 = strLigne1;
            this.strLigne2 = strLigne2;
            this.strLigne3 = strLigne3;
            this.strLigne4 = strLigne4;
            this.strLigne5 = strLigne5;
            this.strLigne6 = strLigne6;
        }
    }
}
