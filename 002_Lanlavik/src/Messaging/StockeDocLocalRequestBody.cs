namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation StockeDocLocal
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class StockeDocLocalRequestBody {
        
        /// <summary>
        /// Like the other strings here, a null value is left out of the XML because
        /// EmitDefaultValue is false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string strNom;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string strComm;

        /// <summary>
        /// This field has no EmitDefaultValue=false, so bOverWrite is always written and false is
        /// sent explicitly.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool bOverWrite;

        /// <summary>
        /// fullPath goes out as the raw string it was given; nothing here checks or normalizes it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string fullPath;

        public StockeDocLocalRequestBody() {
        }
        
        public StockeDocLocalRequestBody(string strIdent, string strPwd, string strNom, string strComm, bool bOverWrite, string fullPath) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.strNom = strNom;
            this.strComm = strComm;
            this.bOverWrite = bOverWrite;
            this.fullPath = fullPath;
        }
    }
}
