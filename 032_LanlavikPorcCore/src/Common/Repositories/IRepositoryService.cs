/*
 * Declares a WCF contract for repositories: load those for a farm group, farm or production unit
 * scope, load all repositories, load their editors, load one repository by kind and editor id, and
 * store or read the last repository used per farm and RepositoryKind.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Repositories
{
    [StandardFaults]
    [ServiceContract]
    public interface IRepositoryService : IServiceBase
    {
        /// <summary>
        /// The null default of productionUnitId is supplied by the C# compiler at the call site,
        /// not by the service contract; LoadRepository uses the same pattern.
        /// </summary>
        [OperationContract]
        BusinessResult<List<Repository>> LoadRepositories(Guid? farmGroupId, Guid? farmId, Guid? productionUnitId = null);

        [OperationContract]
        BusinessResult<List<Repository>> LoadAllRepositories();

        [OperationContract]
        BusinessResult<List<RepositoryEditor>> LoadRepositoryEditors();

        [OperationContract]
        BusinessResult<Repository> LoadRepository(RepositoryKind repositoryKind, int repositoryEditorId, Guid? farmGroupId, Guid? farmId, Guid? productionUnitId = null);

        [OperationContract]
        BusinessResult SaveLastRepository(Guid farmId, Guid repositoryId, RepositoryKind kind);

        [OperationContract]
        BusinessResult<Guid?> LoadLastRepository(Guid farmId, RepositoryKind kind);
    }
}
