using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances
{
    /// <summary>
    /// Service concernant les performances carrières.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ISowsCareerPerformanceService : IServiceBase
    {
        /// <summary>
        /// Charger les performances carrière des truies.
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage.</param>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="sowFilterResult">critères d'analyse.</param>
        /// <param name="firstBreederId">Id du premier sujet de la page.</param>
        /// <param name="nbRecord">Nombre de sujet à charger par page.</param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, SowsCareerPerformance> LoadSowsCareerPerformances(int specificationId, Guid farmId, SowFilterResult sowFilterResult, Guid? firstBreederId, int nbRecord);
    }
}
