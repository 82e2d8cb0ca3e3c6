/*
 * Holds the integer returned by InitEnvoiMono as a single ordered data member.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation InitEnvoiMono
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class InitEnvoiMonoResponseBody {
        
        /// <summary>
        /// This member is written even when 0, and on reading, an absent element also leaves it at
        /// 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int InitEnvoiMonoResult;
        
        public InitEnvoiMonoResponseBody() {
        }
        
        public InitEnvoiMonoResponseBody(int InitEnvoiMonoResult) {
            this.InitEnvoiMonoResult = InitEnvoiMonoResult;
        }
    }
}
