/*
 * Builds one page of sows for the covering work sheet and attaches career-wide and
 * last-weaned-litter criteria to each sow. The sow page comes from WorkSheetBreedingCoveringDal.
 * The breeding limits come from PreferenceService for the given specification. The breeding events
 * of the page's sows are then loaded and passed through SowCareerCriterionRule to get criteria
 * keyed by sow and parity. Each step runs only while the merged result is still successful. The
 * sows reach the returned Value only when every step succeeded.
 */
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Results;
    using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
    using Lanlavik.ServiceModel;

    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Progiciel.ServiceModel;

    /// <summary>
    /// Classe implémentant la logique métier du service IWorkSheetBreedingCoveringService.
    /// </summary>
    public class WorkSheetBreedingCoveringService : ServiceBase, IWorkSheetBreedingCoveringService
    {
        /// <summary>
        /// Chargement paginé des truies de la feuille de travail saillie
        ///     avec leurs critères de carrière et de dernière portée
        /// </summary>
        /// <param name="specificationId">Identitifant de la specification</param>
        /// <param name="productionUnitId">Id de l'élevage courant</param>
        /// <param name="firstBreederId">Id du premier animal de la page courante</param>
        /// <param name="nbRecord">Nombre de ligne par page</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Liste de animaux</returns>
        public PaginatedBusinessResult<Guid?, List<WorkSheetBreedingCovering>> LoadWorkSheetBreedingCoveringPaginated(int specificationId, Guid productionUnitId, Guid? firstBreederId, int nbRecord, DateTime today)
        {
            var businessResult = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingCovering>>();

            // The domain comes from the ambient ServiceContext rather than a parameter.
            // firstBreederId is the paging cursor and nbRecord is the page size.
            var dalResult = WorkSheetBreedingCoveringDal.LoadWorkSheetBreedingCoveringPaginated(ServiceContext.Current.DomainId, productionUnitId, nbRecord, firstBreederId);
            businessResult.Merge(dalResult);
            // NextKey is copied before any success check, so a failed call still returns the DAL's
            // cursor even though Value is left unset.
            businessResult.NextKey = dalResult.NextKey;

            if (businessResult.IsSuccess)
            {
                var preferenceService = new PreferenceService();
                // The limits loaded here feed the interval thresholds of the criteria calculation
                // below. A failed load merges into businessResult and skips all criteria work.
                var breedingPreference = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                businessResult.Merge(breedingPreference);
                if (businessResult.IsSuccess)
                {
                    // Calcul critères sur carrière
                    var batchesFollowUpSowParities = new List<BatchesFollowUpSowParity>();
                    // Only identity fields (SowId, AdditionalNo, BirthDate) are copied, so the
                    // career query knows which sows of the page to load events for.
                    foreach (var item in dalResult.Value)
                    {
                        batchesFollowUpSowParities.Add(new BatchesFollowUpSowParity() { SowId = item.SowId, AdditionalNo = item.AdditionalNo, BirthDate = item.BirthDate });
                    }
                    var sowCareerResultBreedingEvents = WorkSheetBreedingCoveringDal.LoadSowCareerResultBreedingEvents(ServiceContext.Current.DomainId, productionUnitId, batchesFollowUpSowParities);

                    businessResult.Merge(sowCareerResultBreedingEvents);
                    // When no breeding events come back, this block is skipped. Each sow then
                    // keeps whatever SowCareerCriterion and SowLitterCriterion the DAL left, and
                    // the call still succeeds.
                    if (businessResult.IsSuccess && !sowCareerResultBreedingEvents.Value.IsNullOrEmpty())
                    {
                        // Limits missing from the preferences become 0 through GetValueOrDefault
                        // rather than stopping the calculation.
                        var sowCareerCriteriaCounters = SowCareerCriterionRule.CalculationCareerCriteriaCounters(sowCareerResultBreedingEvents.Value, today, breedingPreference.Value.CoveringFarrowingIntervalMax.GetValueOrDefault(), breedingPreference.Value.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(), breedingPreference.Value.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault(), true);
                        // The criteria are keyed by SowCareerResultCriterionKey, which pairs a
                        // breeder id with a parity.
                        var sowCareerResultCriteria = SowCareerCriterionRule.CalculationCareerResults(sowCareerCriteriaCounters);
                        foreach (var item in dalResult.Value)
                        {
                            // The entry with Parity 0 is the one whose averages and per-parity
                            // ratios are copied into the career criterion. A sow of the page with
                            // no such entry in sowCareerResultCriteria would make this indexer
                            // lookup fail.
                            var resultById = sowCareerResultCriteria[new SowCareerResultCriterionKey() { BreederId = item.SowId, Parity = 0 }];
                            // A new criterion object is created so that only the career-level
                            // fields listed below are filled and every other field keeps its
                            // default.
                            item.SowCareerCriterion = new SowCareerResultCriterion();

                            item.SowCareerCriterion.AverageIntervalWeaningFirstCovering = resultById.AverageIntervalWeaningFirstCovering;
                            item.SowCareerCriterion.AverageIntervalWeaningFertilizingCovering = resultById.AverageIntervalWeaningFertilizingCovering;
                            item.SowCareerCriterion.AverageIntervalBetweenFarrowings = resultById.AverageIntervalBetweenFarrowings;
                            item.SowCareerCriterion.TotalBornByParity = resultById.TotalBornByParity;
                            item.SowCareerCriterion.StillBornByParity = resultById.StillBornByParity;
                            item.SowCareerCriterion.LivebornByParity = resultById.LivebornByParity;
                            item.SowCareerCriterion.LiveBornWeightAverageValue = resultById.LiveBornWeightAverageValue;
                            item.SowCareerCriterion.PercentageOfStillBornOnTotalBorn = resultById.PercentageOfStillBornOnTotalBorn;
                            item.SowCareerCriterion.LossRateOnLiveBorn = resultById.LossRateOnLiveBorn;
                            item.SowCareerCriterion.LossRateOnTotalBorn = resultById.LossRateOnTotalBorn;
                            item.SowCareerCriterion.WeanedByByParity = resultById.WeanedByByParity;
                            item.SowCareerCriterion.WeanedByWeightAverageValue = resultById.WeanedByWeightAverageValue;
                            item.SowCareerCriterion.WeanedByAgeAverageValue = resultById.WeanedByAgeAverageValue;
                            item.SowCareerCriterion.WeanedByByYear = resultById.WeanedByByYear;
                            item.SowCareerCriterion.UnproductiveDaysByParity = resultById.UnproductiveDaysByParity;
                            item.SowCareerCriterion.AveragePregnancyDuration = resultById.AveragePregnancyDuration;
                            item.SowCareerCriterion.UnproductiveDaysNumber = resultById.UnproductiveDaysNumber;

                            // Per-litter figures come from a second lookup keyed by the last
                            // weaned litter's parity. For example, LastWeanedLitterParity = 3
                            // reads the entry (SowId, 3). Without a weaned litter,
                            // SowLitterCriterion stays unset.
                            if (resultById.LastWeanedLitterParity.HasValue)
                            {
                                var resultByIdLastParity = sowCareerResultCriteria[new SowCareerResultCriterionKey() { BreederId = item.SowId, Parity = resultById.LastWeanedLitterParity.Value }];
                                item.SowLitterCriterion = new SowCareerResultCriterion();
                                item.SowLitterCriterion.IntervalWeaningFertilizingCovering = resultByIdLastParity.IntervalWeaningFertilizingCovering;
                                item.SowLitterCriterion.PregnancyDuration = resultByIdLastParity.PregnancyDuration;
                                item.SowLitterCriterion.TotalBornNumber = resultByIdLastParity.TotalBornNumber;
                                item.SowLitterCriterion.LivebornNumber = resultByIdLastParity.LivebornNumber;
                                item.SowLitterCriterion.StillBornNumber = resultByIdLastParity.StillBornNumber;
                                item.SowLitterCriterion.MummifiedNumber = resultByIdLastParity.MummifiedNumber;
                                item.SowLitterCriterion.WeanedByTotalNumber = resultByIdLastParity.WeanedByTotalNumber;
                                item.SowLitterCriterion.WeanedByWeightAverageValue = resultByIdLastParity.WeanedByWeightAverageValue;
                                item.SowLitterCriterion.WeanedByAgeAverageValue = resultByIdLastParity.WeanedByAgeAverageValue;
                                item.SowLitterCriterion.UnproductiveDaysNumber = resultByIdLastParity.UnproductiveDaysNumber;
                            }
                        }
                    }
                }
            }

            // Value is assigned only on success, so callers get no partial sow list with a failed
            // result.
            if (businessResult.IsSuccess)
            {
                businessResult.Value = dalResult.Value;
            }
            return businessResult;
        }
    }
}
