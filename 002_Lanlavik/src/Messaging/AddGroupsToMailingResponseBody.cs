/*
 * Data contract for the AddGroupsToMailing reply. It carries a single integer result that is
 * always serialized, including when it is zero.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation AddGroupsToMailing
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class AddGroupsToMailingResponseBody {
        
        /// <summary>
        /// If the element is missing from the reply, the field keeps its default of 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int AddGroupsToMailingResult;
        
        public AddGroupsToMailingResponseBody() {
        }
        
        public AddGroupsToMailingResponseBody(int AddGroupsToMailingResult) {
            this.AddGroupsToMailingResult = AddGroupsToMailingResult;
        }
    }
}
