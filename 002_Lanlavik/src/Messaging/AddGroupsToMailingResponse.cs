/*
 * Unwrapped WCF message contract for the AddGroupsToMailing reply. Its Body is read from the
 * AddGroupsToMailingResponse element of the SOAP body in the lanlavik namespace.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation AddGroupsToMailing
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddGroupsToMailingResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddGroupsToMailingResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.AddGroupsToMailingResponseBody Body;
        
        /// <summary>
        /// Body stays null until it is set.
        /// </summary>
        public AddGroupsToMailingResponse() {
        }
        
        public AddGroupsToMailingResponse(Lanlavik.Messaging.AddGroupsToMailingResponseBody Body) {
            this.Body = Body;
        }
    }
}
