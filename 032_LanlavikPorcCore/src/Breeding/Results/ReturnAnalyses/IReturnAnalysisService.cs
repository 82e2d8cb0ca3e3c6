using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
    /// <summary>
    /// Service concernant les analyses de retours
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IReturnAnalysisService : IServiceBase
    {
        /// <summary>
        /// Charger l'analyse des retours en mode détail.
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="filter">Filtre retours en chalerus.</param>
        /// <param name="firstBreederId">Id de la première truie de la page</param>
        /// <param name="nbRecord">Nombre de truies par page de chargements ou null si toutes les truies</param>
        /// <param name="today">Date du jour</param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, ReturnAnalysisLoaded> LoadCoveringAnalysisDetail(int specificationId, Guid farmId, FilterReturnAnalysis filter, Guid? firstBreederId, int nbRecord, DateTime today);

        /// <summary>
        /// Charger l'analyse des retours en mode résultat.
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage.</param>
        /// <param name="farmGroupId">Identifiant du groupe d'exploitations.</param> 
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="filter">Filtre analyse de retours</param>
        /// <param name="today">Date du jour</param>
        [OperationContract]
        BusinessResult<ReturnAnalysisLoaded> LoadCoveringAnalysisResult(int specificationId, Guid farmGroupId, Guid farmId, FilterReturnAnalysis filter, DateTime today);

        /// <summary>
        /// Sauvegarder les préférences des analyses de retours.
        /// </summary>
        /// <param name="farmGroupId">Id du groupe d'exploitations. null si préférence de l'exploitation.</param>
        /// <param name="preferenceParity">Intervalle entre la parité actuelle et la fin de la parité de la période</param>
        /// <param name="preferenceIntervalCoveringOnCovering">Intervalle entre la fécondation et la couverture de retours</param>
        /// <param name="preferenceIntervalWeaningFirstCovering">Intervalle entre le sevrage et la première couverture après sevrage</param>
        [OperationContract]
        BusinessResult SavePreferences(Guid farmGroupId, PreferenceReturnAnalysis preferenceParity, PreferenceReturnAnalysis preferenceIntervalCoveringOnCovering, PreferenceReturnAnalysis preferenceIntervalWeaningFirstCovering);
    }
}
