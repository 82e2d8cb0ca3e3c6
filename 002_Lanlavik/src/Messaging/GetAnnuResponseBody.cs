/*
 * Holds the string returned by GetAnnu, read from the reply as a single data member.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation GetAnnu
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class GetAnnuResponseBody {
        
        /// <summary>
        /// With EmitDefaultValue=false a null result is not written, and a reply lacking the
        /// element leaves GetAnnuResult null when read.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetAnnuResult;
        
        public GetAnnuResponseBody() {
        }
        
        public GetAnnuResponseBody(string GetAnnuResult) {
            this.GetAnnuResult = GetAnnuResult;
        }
    }
}
