/*
 * Unwrapped WCF message contract for the AddGroupsToMailing request. Because IsWrapped is false,
 * Body is written straight into the SOAP body as the AddGroupsToMailing element in the lanlavik
 * namespace.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation AddGroupsToMailing
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddGroupsToMailingRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddGroupsToMailing", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.AddGroupsToMailingRequestBody Body;
        
        /// <summary>
        /// Leaves Body null until it is assigned.
        /// </summary>
        public AddGroupsToMailingRequest() {
        }
        
        public AddGroupsToMailingRequest(Lanlavik.Messaging.AddGroupsToMailingRequestBody Body) {
            this.Body = Body;
        }
    }
}
