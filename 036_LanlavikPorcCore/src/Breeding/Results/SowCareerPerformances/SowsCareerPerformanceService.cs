using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
namespace Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances
{
    /// <summary>
    /// Service Métier "SowsCareerPerformance"
    /// </summary>
    /// <remarks>
    /// Service pour afficher le détail des mises-bas, le nombre de nés totaux, nés vivants, mort-nés et momifiés
    /// </remarks>
    public class SowsCareerPerformanceService : ServiceBase, ISowsCareerPerformanceService
    {
        /// <summary>
        /// Chargement des perfomances pour chaque truie vivante sur l'élevage en fonction de critères
        /// </summary>
        /// <param name="specificationId">L'identifiant de l'élevage</param>
        /// <param name="farmId">L'identifiant unique du site en cours</param>
        /// <param name="sowFilterResult">Le filtre sur les truies</param>
        /// <param name="firstBreederId">Premier id dans la partie des résultats en cours que l'on souhaite récupérer</param>
        /// <param name="nbRecord">Nombre à récupérer à partir du premier id</param>
        /// <returns>Un BusinessResult contenant les perfomances des truies</returns>
        public PaginatedBusinessResult<Guid?, SowsCareerPerformance> LoadSowsCareerPerformances(int specificationId, Guid farmId, SowFilterResult sowFilterResult, Guid? firstBreederId, int nbRecord)
        {
            PaginatedBusinessResult<Guid?, SowsCareerPerformance> result = new PaginatedBusinessResult<Guid?, SowsCareerPerformance>();
            PreferenceService srvPreference = new PreferenceService();
            // The breeding limits come from the farm preferences for this specification id, so two
            // farms of one domain can get different intervals.
            BusinessResult<Lanlavik.Porc.Core.Breeding.Preferences.PreferenceLimit> resultPreferenceLimit = srvPreference.LoadPreferenceBreedingLimit(specificationId);
            result.Merge(resultPreferenceLimit);

            // Only a successful preference load carries a usable Value; reading
            // resultPreferenceLimit.Value without this check could dereference nothing.
            if (result.IsSuccess)
            {
                // This replaces the merged result, so messages gathered from the preference load
                // are not kept on success. Limits left unset reach the query as 0 through
                // GetValueOrDefault.
                result = SowsCareerPerformanceDal.LoadSowsCareerPerformances(ServiceContext.Current.DomainId, farmId, sowFilterResult, resultPreferenceLimit.Value.CoveringFarrowingIntervalMax.GetValueOrDefault(), resultPreferenceLimit.Value.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(), resultPreferenceLimit.Value.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault(), firstBreederId, nbRecord);
            }

            return result;
        }
    }
}
