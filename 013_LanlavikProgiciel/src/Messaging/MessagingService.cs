namespace Lanlavik.Progiciel.Messaging
{
    using System;
    using System.Collections.Generic;

    using Lanlavik.Data;
    using Lanlavik.Progiciel.Data;
    using Lanlavik.Progiciel.ParameterStorage;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Messaging service
    /// </summary>
    public class MessagingService : ServiceBase, IMessagingService
    {
        /// <summary>
        /// Adds messaging parameters.
        /// </summary>
        /// <param name="domainId">Current domain id</param>
        /// <param name="parameters">Parameters to save</param>
        /// <returns>Guid set to Guid.Empty if it fails, otherwise the guid which can be used to retrieve parameters</returns>
        public BusinessResult<Guid> AddMessagingParameter(int domainId, MessagingParametersStorage parameters)
        {
            // Unlike the helper, this does not open its own session around the create call.
            if (parameters == null)
            {
                throw new System.ArgumentNullException("parameters");
            }

            BusinessResult<Guid> result = ParameterStorageAccessor.Create(ParameterStorageAccessor.MessagingAccountConcept, domainId, parameters.AccountName, parameters.Properties);

            return result;
        }

        /// <summary>
        /// Deletes an entry by concept guid
        /// </summary>
        /// <param name="domainId">Current domain id</param>
        /// <param name="messagingParameterId">Guid of parameter to delete</param>
        /// <returns>Success if no error</returns>
        public BusinessResult DeleteMessagingParameters(int domainId, Guid messagingParameterId)
        {
            BusinessResult result = ParameterStorageAccessor.Delete(domainId, messagingParameterId);
            return result;
        }

        /// <summary>
        /// Gets an entry by concept guid id
        /// </summary>
        /// <param name="domainId">Current domain id</param>
        /// <param name="messagingParametersId">Guid of the parameters</param>
        /// <returns>Messaging parameters</returns>
        public BusinessResult<MessagingParametersStorage> GetMessagingParameters(int domainId, Guid messagingParametersId)
        {
            // Value is null when no messaging entry exists for the id, even on success.
            var result = MessagingParameterAccessorHelper.GetMessagingParametersStorageEntity(domainId, messagingParametersId);
            return result;
        }

        /// <summary>
        /// Gets all the messaging parameters currently stored.
        /// </summary>
        /// <param name="domainId">Current domain id</param>
        /// <returns>MessagingParametersStorage values returned for a paramaters id</returns>
        public BusinessResult<List<MessagingParametersStorage>> GetAllMessagingParameters(int domainId)
        {
            // Can return a shortened list if an entry cannot be read; see the helper.
            var result = MessagingParameterAccessorHelper.GetAllMessagingParametersStorageEntities(domainId);
            return result;
        }

        /// <summary>
        /// Saves a messaging parameter identified by a guid
        /// </summary>
        /// <param name="domainId">Current domain id</param>
        /// <param name="messagingParametersId">Guid of the parameters</param>
        /// <param name="messagingParameters">Values to save</param>
        /// <returns>Success if no error</returns>
        public BusinessResult SetMessagingParameters(int domainId, Guid messagingParametersId, MessagingParametersStorage messagingParameters)
        {
            // Throws ArgumentNullException when messagingParameters is null.
            var result = MessagingParameterAccessorHelper.SetMessagingParametersStorage(domainId, messagingParametersId, messagingParameters);
            return result;
        }
    }
}
