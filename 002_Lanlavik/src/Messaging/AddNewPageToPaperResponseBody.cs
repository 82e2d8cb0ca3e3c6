/*
 * Data contract for the AddNewPageToPaper reply. It carries one integer result that is serialized
 * even when it is zero.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation AddNewPageToPaper
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class AddNewPageToPaperResponseBody {
        
        /// <summary>
        /// Stays 0 when the reply contains no result element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int AddNewPageToPaperResult;
        
        public AddNewPageToPaperResponseBody() {
        }
        
        public AddNewPageToPaperResponseBody(int AddNewPageToPaperResult) {
            this.AddNewPageToPaperResult = AddNewPageToPaperResult;
        }
    }
}
