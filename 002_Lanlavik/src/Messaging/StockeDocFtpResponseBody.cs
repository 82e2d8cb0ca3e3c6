/*
 * Carries the single integer result of the StockeDocFtp operation as a data contract; the field
 * has no EmitDefaultValue setting, so a result of 0 is still written to the XML.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation StockeDocFtp
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class StockeDocFtpResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int StockeDocFtpResult;
        
        public StockeDocFtpResponseBody() {
        }
        
        public StockeDocFtpResponseBody(int StockeDocFtpResult) {
            this.StockeDocFtpResult = StockeDocFtpResult;
        }
    }
}
