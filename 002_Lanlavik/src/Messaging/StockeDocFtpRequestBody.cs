/*
 * Carries the StockeDocFtp inputs: strIdent, strPwd, strNom, strComm, the flag bOverWrite, and the
 * five strings ftpServer, ftpMode, ftpLogin, ftpPwd and ftpFolder. Every member except bOverWrite
 * is a string with EmitDefaultValue=false, so any member left null is absent from the XML.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation StockeDocFtp
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class StockeDocFtpRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string strNom;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string strComm;

        /// <summary>
        /// bOverWrite is the only value-type member and has no default suppression, so false is
        /// always sent explicitly.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool bOverWrite;

        /// <summary>
        /// The five ftp members take Order 5 to 9, after bOverWrite. Changing an Order value
        /// changes the element sequence, which must stay as the service expects.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string ftpServer;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string ftpMode;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string ftpLogin;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string ftpPwd;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string ftpFolder;

        public StockeDocFtpRequestBody() {
        }
        
        /// <summary>
        /// The ten parameters map positionally onto Order 0 to 9. Because nine of them are strings,
        /// two adjacent arguments swapped at a call site still compile and end up in the wrong
        /// elements.
        /// </summary>
        public StockeDocFtpRequestBody(string strIdent, string strPwd, string strNom, string strComm, bool bOverWrite, string ftpServer, string ftpMode, string ftpLogin, string ftpPwd, string ftpFolder) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.strNom = strNom;
            this.strComm = strComm;
            this.bOverWrite = bOverWrite;
            this.ftpServer = ftpServer;
            this.ftpMode = ftpMode;
            this.ftpLogin = ftpLogin;
            this.ftpPwd = ftpPwd;
            this.ftpFolder = ftpFolder;
        }
    }
}
