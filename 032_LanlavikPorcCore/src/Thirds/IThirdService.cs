/*
 * WCF contract for managing a farm's thirds: loading, adding, updating and deleting them, and
 * copying existing thirds or repository thirds into a farm.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Thirds
{
    [ServiceContract]
    [StandardFaults]
    public interface IThirdService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<Third>> LoadThirds(Guid farmId);

        [OperationContract]
        BusinessResult<List<Third>> LoadThirdsFromIds(List<Guid> thirdIds, ThirdPart thirdPart);

        [OperationContract]
        BusinessResult UpdateThird(Guid farmId, Third third);

        /// <summary>
        /// Add and update take the same farmId and Third pair, so the caller must choose which one
        /// applies.
        /// </summary>
        [OperationContract]
        BusinessResult AddThird(Guid farmId, Third third);

        [OperationContract]
        BusinessResult<List<Guid>> DeleteThirds(List<Guid> ids);

        [OperationContract]
        BusinessResult<List<RepositoryThird>> LoadRepositoryThirds(Guid repositoryId);

        [OperationContract]
        BusinessResult<List<Third>> CopyThirds(Guid farmId, List<Guid> thirdIds);

        /// <summary>
        /// Unlike CopyThirds, the sources are given as RepositoryConceptEntityKey values instead of
        /// Guid ids, and both return the resulting Third list.
        /// </summary>
        [OperationContract]
        BusinessResult<List<Third>> CopyThirdsFromRepository(Guid farmId, List<RepositoryConceptEntityKey> thirdKeys);
    }
}
