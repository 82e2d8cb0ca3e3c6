/*
 * Holds the integer result of InitEnvoiMonoWithExp as a data contract in the service's XML
 * namespace.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation InitEnvoiMonoWithExp
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class InitEnvoiMonoWithExpResponseBody {
        
        /// <summary>
        /// This member is always serialized, including when it is 0, and it reads as 0 when the
        /// element is missing from a reply.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int InitEnvoiMonoWithExpResult;
        
        public InitEnvoiMonoWithExpResponseBody() {
        }
        
        public InitEnvoiMonoWithExpResponseBody(int InitEnvoiMonoWithExpResult) {
            this.InitEnvoiMonoWithExpResult = InitEnvoiMonoWithExpResult;
        }
    }
}
