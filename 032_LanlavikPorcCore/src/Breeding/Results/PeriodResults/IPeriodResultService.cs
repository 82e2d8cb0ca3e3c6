using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>
    /// Service concernant les résultats sur période
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IPeriodResultService : IServiceBase
    {
        /// <summary>
        /// Charger les résultats périodes de type truies.
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification.</param>      
        /// <param name="filter">Filtre résultats périodes.</param>      
        /// <param name="calculationKind">Type de calcul (Réalisé ou Cible)</param>
        /// <param name="parityMax">Parité max affichée.</param>       
        /// <param name="userId">Identifiant de l'utilisateur.</param>      
        /// <param name="today">Date du jour</param>
        [OperationContract]
        BusinessResult<Dictionary<int, List<PeriodResultCriterion>>> LoadG3TPeriodResults(int specificationId, FilterPeriodResult filter, BreedingCalculationKind calculationKind, int? parityMax, Guid userId, DateTime today);

        /// <summary>
        /// Charger les résultats périodes semi-elaborés de type truies.
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification.</param>        
        /// <param name="filterColumn">Filtre résultats périodes.</param>        
        /// <param name="calculationKind">Type de calcul (Réalisé ou Cible)</param>
        /// <param name="parityMax">Parité max affichée.</param>        
        /// <param name="today">Date du jour</param>
        [OperationContract]
        BusinessResult<List<PeriodResultSemiElaboratedCriterion>> LoadG3TPeriodResultSemiElaborated(int specificationId, FilterPeriodResultColumn filterColumn, BreedingCalculationKind calculationKind, int? parityMax, DateTime today);

        /// <summary>
        /// Charger les valeurs par défaut résultat période.
        /// </summary>
        /// <param name="productionUnitIds">Identifiants des élevages.</param>
        /// <param name="userId">Identifiant de l'utilisateur.</param>
        [OperationContract]
        BusinessResult<FilterPeriodResult> LoadDefaultValue(List<Guid> productionUnitIds, Guid userId);
    }
}
