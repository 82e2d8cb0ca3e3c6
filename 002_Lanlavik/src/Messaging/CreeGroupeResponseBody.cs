/*
 * Data contract for the CreeGroupe reply. It carries one integer result that is always serialized,
 * including when it is zero.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation CreeGroupe
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class CreeGroupeResponseBody {
        
        /// <summary>
        /// Keeps its default of 0 if the reply lacks the element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int CreeGroupeResult;
        
        public CreeGroupeResponseBody() {
        }
        
        public CreeGroupeResponseBody(int CreeGroupeResult) {
            this.CreeGroupeResult = CreeGroupeResult;
        }
    }
}
