/*
 * Data contract for the CreeDesti request body: two leading strings, the integer intIdGroupe, and
 * thirteen further strings, sNom through sRefClient. Each member is serialized as an XML element
 * in its Order sequence, 0 to 15. Renumbering an Order value changes the element order on the
 * wire.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Request body of operation CreeDesti
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class CreeDestiRequestBody {
        
        /// <summary>
        /// Every string member in this class uses EmitDefaultValue false. Any of them left null is
        /// dropped from the XML, while an empty string is still sent as an empty element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;

        /// <summary>
        /// intIdGroupe is the only non-string member. It is always written, including when it is 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intIdGroupe;

        /// <summary>
        /// sNom through sRefClient follow the same rule: a null value is not sent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string sNom;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string sPrenom;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string sSociete;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string sAd1;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string sAd2;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string sAd3;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string sCP;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string sVille;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string sPays;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string sNFax;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string sNGsm;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string sEmail;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string sRefClient;

        public CreeDestiRequestBody() {
        }
        
        /// <summary>
        /// The constructor takes sixteen positional parameters, fifteen of them strings, and
        /// assigns them in Order sequence. Callers must pass the strings in exactly this order,
        /// because swapped strings still compile and simply put values in the wrong elements.
        /// </summary>
        public CreeDestiRequestBody(string strIdent, string strPwd, int intIdGroupe, string sNom, string sPrenom, string sSociete, string sAd1, string sAd2, string sAd3, string sCP, string sVille, string sPays, string sNFax, string sNGsm, string sEmail, string sRefClient) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intIdGroupe = intIdGroupe;
            this.sNom = sNom;
            this.sPrenom = sPrenom;
            this.sSociete = sSociete;
            this.sAd1 = sAd1;
            this.sAd2 = sAd2;
            this.sAd3 = sAd3;
            this.sCP = sCP;
            this.sVille = sVille;
            this.sPays = sPays;
            this.sNFax = sNFax;
            this.sNGsm = sNGsm;
            this.sEmail = sEmail;
            this.sRefClient = sRefClient;
        }
    }
}
