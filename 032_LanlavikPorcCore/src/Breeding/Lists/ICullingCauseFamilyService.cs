/*
 * Declares a WCF service contract for culling cause families, scoped either to a farm or to a
 * repository. Every operation except the repository read returns its data or outcome inside a
 * BusinessResult.
 */
namespace Lanlavik.Porc.Core.Breeding.Lists {

    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des familles de causes de réforme.
    /// </summary>
    public interface ICullingCauseFamilyService : IServiceBase {

        [OperationContract]
        BusinessResult<List<CullingCauseFamily>> LoadCullingCauseFamilies(Guid farmId);

        [OperationContract]
        BusinessResult<CullingCauseFamily> LoadCullingCauseFamily(Guid id);

        [OperationContract]
        BusinessResult AddCullingCauseFamily(Guid farmId, CullingCauseFamily family);

        /// <summary>
        /// Unlike the add operation, update takes no farm id, only the family itself.
        /// </summary>
        [OperationContract]
        BusinessResult UpdateCullingCauseFamily(CullingCauseFamily family);

        [OperationContract]
        BusinessResult<List<Guid>> DeleteCullingCauseFamilies(List<Guid> ids);

        /// <summary>
        /// Reads families from a repository identified by its own id rather than from a farm, and
        /// returns the repository's own family type.
        /// </summary>
        [OperationContract]
        BusinessResult<List<RepositoryCullingCauseFamily>> LoadRepositoryCullingCauseFamilies(Guid repositoryId);
    }
}
