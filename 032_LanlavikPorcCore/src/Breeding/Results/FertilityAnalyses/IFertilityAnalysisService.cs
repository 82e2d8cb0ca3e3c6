using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Service concernant l'analyse de fécondité.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IFertilityAnalysisService: IServiceBase
    {
        /// <summary>
        /// Charger l'analyse de fécondité
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage.</param>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="filter">Filtre de recherche.</param>
        /// <param name="today">Date du jours</param>
        [OperationContract]
        BusinessResult<SowFertilityAnalysisLoaded> LoadSowFertilityAnalysis(int specificationId, Guid farmId, FilterSowFertilityAnalysis filter, DateTime today);

        /// <summary>
        /// Charger les couvertures de l'analyse de fécondité
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage.</param>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="filter">Filtre de recherche.</param>
        /// <param name="today">Date du jours</param>
        /// <param name="nbMax">Nombre d'enregistrements chargés par page</param>
        /// <param name="lastSowId">ID Dernière truie de la page précédente</param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, SowFertilityAnalysisLoaded> LoadSowFertilityAnalysisCoverings(int specificationId, Guid farmId, FilterSowFertilityAnalysis filter, DateTime today, int nbMax, Guid? lastSowId);

    }
}
