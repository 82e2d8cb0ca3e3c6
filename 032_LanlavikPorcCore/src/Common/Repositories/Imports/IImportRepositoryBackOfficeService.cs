/*
 * Declares a WCF contract that refreshes all repositories, either directly or as a task.
 */
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    [StandardFaults]
    [ServiceContract]
    public interface IImportRepositoryBackOfficeService : IServiceBase
    {
        [OperationContract]
        BusinessResult UpdateAllRepositories();

        /// <summary>
        /// It returns void with no BusinessResult, but because it is not marked one-way, the caller
        /// still waits for the reply.
        /// </summary>
        [OperationContract]
        void UpdateAllRepositoriesTask(Guid taskId, Guid taskQueueId);
    }
}
