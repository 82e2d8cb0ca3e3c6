/*
 * Serves the heat-return worksheet. It takes the page loaded by WorkSheetBreedingHeatReturnDal for
 * the current context's domain. It then adds each sow's career statistics and her
 * last-weaned-litter statistics, computed from her breeding events and from the breeding limit
 * preferences of the given specification. Every stage merges into one paginated result and runs
 * only while that result is still successful. NextKey is carried over at once, while the list is
 * attached to the returned value at the end and only on success.
 */
using System;

using System.Collections.Generic;




using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns
{
    public class WorkSheetBreedingHeatReturnService : ServiceBase, IWorkSheetBreedingHeatReturnService
    {
        /// <summary>
        /// firstBreederId and nbRecord drive the keyset paging exactly as in the data layer. today
        /// is passed to the career counters as their reference date.
        /// </summary>
        public PaginatedBusinessResult<Guid?, List<WorkSheetBreedingHeatReturn>> LoadWorkSheetBreedingHeatReturnPaginated(int specificationId, Guid farmId, Guid productionUnitId, Guid? firstBreederId, int nbRecord, DateTime today)
        {
            var businessResult = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingHeatReturn>>();
            var loadHeatReturnsResult = WorkSheetBreedingHeatReturnDal.LoadWorkSheetBreedingHeatReturnPaginated(ServiceContext.Current.DomainId, farmId, productionUnitId, nbRecord, firstBreederId);
            businessResult.Merge(loadHeatReturnsResult);
            // NextKey is copied before any success check, so it is set even when later steps fail.
            businessResult.NextKey = loadHeatReturnsResult.NextKey;
            if (businessResult.IsSuccess)
            {
                // Chargement des stats de la truie
                PreferenceService preferenceService = new PreferenceService();
                // The limits come from specificationId, not from the farm or the production unit.
                var loadPreferenceLimitBusinessResult = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                businessResult.Merge(loadPreferenceLimitBusinessResult);


                if (businessResult.IsSuccess)
                {
                    // CHargement des carrière des truies chez le producteur
                    List<BatchesFollowUpSowParity> heatSowBatchFollowUps = new List<BatchesFollowUpSowParity>();
                    foreach (WorkSheetBreedingHeatReturn heatReturn in loadHeatReturnsResult.Value)
                    {
                        // Only the id, additional number and birth date are filled in; these
                        // entries name the sows whose career events are loaded.
                        heatSowBatchFollowUps.Add(new BatchesFollowUpSowParity()
                                                        {
                                                            SowId = heatReturn.SowId,
                                                            AdditionalNo = heatReturn.AdditionalNo,
                                                            BirthDate = heatReturn.BirthDate
                                                        });
                    }
                    var loadCareerResultBusinessResult = WorkSheetBreedingCoveringDal.LoadSowCareerResultBreedingEvents(ServiceContext.Current.DomainId, productionUnitId, heatSowBatchFollowUps);
                    businessResult.Merge(loadCareerResultBusinessResult);

                    // When no career events come back, the calculation is skipped and this method
                    // leaves SowCareerCriterion and SowLitterCriterion unassigned.
                    if (businessResult.IsSuccess && loadCareerResultBusinessResult.Value.IsNullOrEmpty() != true)
                    {
                        // A limit not set in the preferences is passed as 0 through
                        // GetValueOrDefault; for example, a missing CoveringFarrowingIntervalMax
                        // becomes 0.
                        var counters = Porc.Core.Breeding.Results.SowCareerCriterionRule.CalculationCareerCriteriaCounters(
                            loadCareerResultBusinessResult.Value,
                            today,
                            loadPreferenceLimitBusinessResult.Value.CoveringFarrowingIntervalMax.GetValueOrDefault(),
                            loadPreferenceLimitBusinessResult.Value.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(),
                            loadPreferenceLimitBusinessResult.Value.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault(),
                            true);

                        // Alimentation des carrières des truies
                        var careerCriteria = Porc.Core.Breeding.Results.SowCareerCriterionRule.CalculationCareerResults(counters);
                        foreach (WorkSheetBreedingHeatReturn heatReturn in loadHeatReturnsResult.Value)
                        {
                            // The entry keyed by Parity 0 supplies the career-wide averages and
                            // per-parity figures, as well as the last weaned litter parity. A new
                            // SowCareerCriterion is created for each row and filled from that
                            // entry.
                            var careerResults = careerCriteria[new SowCareerResultCriterionKey { BreederId = heatReturn.SowId, Parity = 0 }];
                            heatReturn.SowCareerCriterion = new SowCareerResultCriterion();
                            heatReturn.SowCareerCriterion.AverageIntervalWeaningFirstCovering = careerResults.AverageIntervalWeaningFirstCovering;
                            heatReturn.SowCareerCriterion.AverageIntervalWeaningFertilizingCovering = careerResults.AverageIntervalWeaningFertilizingCovering;
                            heatReturn.SowCareerCriterion.AverageIntervalBetweenFarrowings = careerResults.AverageIntervalBetweenFarrowings;
                            heatReturn.SowCareerCriterion.TotalBornByParity = careerResults.TotalBornByParity;
                            heatReturn.SowCareerCriterion.StillBornByParity = careerResults.StillBornByParity;
                            heatReturn.SowCareerCriterion.LivebornByParity = careerResults.LivebornByParity;
                            heatReturn.SowCareerCriterion.LiveBornWeightAverageValue = careerResults.LiveBornWeightAverageValue;
                            heatReturn.SowCareerCriterion.PercentageOfStillBornOnTotalBorn = careerResults.PercentageOfStillBornOnTotalBorn;
                            heatReturn.SowCareerCriterion.LossRateOnLiveBorn = careerResults.LossRateOnLiveBorn;
                            heatReturn.SowCareerCriterion.LossRateOnTotalBorn = careerResults.LossRateOnTotalBorn;
                            heatReturn.SowCareerCriterion.WeanedByByParity = careerResults.WeanedByByParity;
                            heatReturn.SowCareerCriterion.WeanedByWeightAverageValue = careerResults.WeanedByWeightAverageValue;
                            heatReturn.SowCareerCriterion.WeanedByAgeAverageValue = careerResults.WeanedByAgeAverageValue;
                            heatReturn.SowCareerCriterion.WeanedByByYear = careerResults.WeanedByByYear;
                            heatReturn.SowCareerCriterion.UnproductiveDaysByParity = careerResults.UnproductiveDaysByParity;
                            heatReturn.SowCareerCriterion.AveragePregnancyDuration = careerResults.AveragePregnancyDuration;
                            heatReturn.SowCareerCriterion.UnproductiveDaysNumber = careerResults.UnproductiveDaysNumber;

                            // When the sow has weaned a litter, the entry for that parity fills a
                            // new SowLitterCriterion with single-litter figures;
                            // LastWeanedLitterParity 3 reads the key (SowId, 3). Without a weaned
                            // litter, SowLitterCriterion is left unassigned.
                            if (careerResults.LastWeanedLitterParity.HasValue)
                            {
                                var lastWeanedLitterCareerResults = careerCriteria[new SowCareerResultCriterionKey { BreederId = heatReturn.SowId, Parity = careerResults.LastWeanedLitterParity.Value }];
                                heatReturn.SowLitterCriterion = new SowCareerResultCriterion();
                                heatReturn.SowLitterCriterion.IntervalWeaningFertilizingCovering = lastWeanedLitterCareerResults.IntervalWeaningFertilizingCovering;
                                heatReturn.SowLitterCriterion.PregnancyDuration = lastWeanedLitterCareerResults.PregnancyDuration;
                                heatReturn.SowLitterCriterion.TotalBornNumber = lastWeanedLitterCareerResults.TotalBornNumber;
                                heatReturn.SowLitterCriterion.LivebornNumber = lastWeanedLitterCareerResults.LivebornNumber;
                                heatReturn.SowLitterCriterion.StillBornNumber = lastWeanedLitterCareerResults.StillBornNumber;
                                heatReturn.SowLitterCriterion.MummifiedNumber = lastWeanedLitterCareerResults.MummifiedNumber;
                                heatReturn.SowLitterCriterion.WeanedByTotalNumber = lastWeanedLitterCareerResults.WeanedByTotalNumber;
                                heatReturn.SowLitterCriterion.WeanedByWeightAverageValue = lastWeanedLitterCareerResults.WeanedByWeightAverageValue;
                                heatReturn.SowLitterCriterion.WeanedByAgeAverageValue = lastWeanedLitterCareerResults.WeanedByAgeAverageValue;
                                heatReturn.SowLitterCriterion.UnproductiveDaysNumber = lastWeanedLitterCareerResults.UnproductiveDaysNumber;
                            }
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    // The list is attached only on success. On failure the caller gets the merged
                    // errors and NextKey, but not the loaded rows.
                    businessResult.Value = loadHeatReturnsResult.Value;
                }
            }
            return businessResult;
        }
    }
}
