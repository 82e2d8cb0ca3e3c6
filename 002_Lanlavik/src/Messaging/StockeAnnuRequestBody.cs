namespace Lanlavik.Messaging {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation StockeAnnu
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class StockeAnnuRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string strNom;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string strComm;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public byte intType;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public byte[] varContenu;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool bOverWrite;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string strChamps;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool bSauteLigne;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string strSepar;
        
        public StockeAnnuRequestBody() {
        }
        
        public StockeAnnuRequestBody(string strIdent, string strPwd, string strNom, string strComm, byte intType, byte[] varContenu, bool bOverWrite, string strChamps, bool bSauteLigne, string strSepar) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.strNom = strNom;
            this.strComm = strComm;
            this.intType = intType;
            this.varContenu = varContenu;
            this.bOverWrite = bOverWrite;
            this.strChamps = strChamps;
            this.bSauteLigne = bSauteLigne;
            this.strSepar = strSepar;
        }
    }
}
