using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ParameterStorage;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Messaging
{
    /// <summary>
    /// Service des paramètres de messagerie d'un domaine.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IMessagingService
    {
        /// <summary>
        /// Adds messaging parameters.
        /// </summary>
        [OperationContract]
        BusinessResult<Guid> AddMessagingParameter(int domainId, MessagingParametersStorage parameters);

        /// <summary>
        /// Deletes an entry by concept guid
        /// </summary>
        [OperationContract]
        BusinessResult DeleteMessagingParameters(int domainId, Guid messagingParameterId);

        /// <summary>
        /// Gets an entry by concept guid id
        /// </summary>
        [OperationContract]
        BusinessResult<MessagingParametersStorage> GetMessagingParameters(int domainId, Guid messagingParametersId);

        /// <summary>
        /// Gets all the messaging parameters currently stored.
        /// </summary>
        [OperationContract]
        BusinessResult<List<MessagingParametersStorage>> GetAllMessagingParameters(int domainId);

        /// <summary>
        /// Saves a messaging parameter identified by a guid
        /// </summary>
        [OperationContract]
        BusinessResult SetMessagingParameters(int domainId, Guid messagingParametersId, MessagingParametersStorage messagingParameters);
    }
}
