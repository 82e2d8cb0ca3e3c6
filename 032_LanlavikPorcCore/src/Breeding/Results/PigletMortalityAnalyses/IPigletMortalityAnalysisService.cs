using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    /// <summary>
    /// Service concernant l'analyse mortalité en maternité.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IPigletMortalityAnalysisService : IServiceBase
    {
        /// <summary>
        /// Charger l'analyse mortalité en maternité.
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification.</param>
        /// <param name="farmGroupId">Identifiant du groupe d'exploitations.</param>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="filter">Filtre analyse mortalité en maternité.</param>
        [OperationContract]
        BusinessResult<PigletMortalityAnalysis> LoadPigletMortalityAnalyses(int specificationId, Guid farmGroupId, Guid farmId, FilterPigletMortalityAnalysis filter);

        /// <summary>
        /// Charger les évènement d'allaitement analyse mortalité en maternité.
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="filter">Filtre analyse mortalité en maternité.</param>
        /// <param name="firstBreedingEventId">Id premier évènement d'élevage de la page précédente.</param>
        /// <param name="nbMax">Nombre max à charger par page.</param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, System.Collections.Generic.List<PigletMortalityAnalysisAnimal>> LoadPigletMortalityAnalysisAnimals(Guid farmGroupId, Guid farmId, FilterPigletMortalityAnalysis filter, Guid? firstBreedingEventId, int nbMax);

        /// <summary>
        /// Sauvegarder les préférences analyse mortalité en maternité.
        /// </summary>
        /// <param name="farmGroupId">Id du groupe d'exploitations. null si préférence de l'exploitation.</param>
        /// <param name="preference">Entité contenant les préférences.</param>
        [OperationContract]
        BusinessResult SavePreferencePigletMortality(Guid farmGroupId, PreferencePigletMortality preference);
    }
}
