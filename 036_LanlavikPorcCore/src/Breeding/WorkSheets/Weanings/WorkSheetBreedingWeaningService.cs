/*
 * Builds the weaning work sheet page returned to clients by taking the sow list and next key from
 * the data access class for the caller's domain. When that page is successful and not empty, it
 * loads the breeding limit preferences for the given specification, then the breeding events of
 * each sow. It runs the career criterion rules on those events and copies the sow-wide and
 * last-weaned-litter figures onto each item. The career calculation needs the preferences loaded
 * first, and the page list becomes the result value only when the page is non-empty and every step
 * has succeeded.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Data;

using Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings
{
    /// <summary>
    /// Service implementation; the domain id always comes from the current service context, not
    /// from the caller.
    /// </summary>
    public class WorkSheetBreedingWeaningService : ServiceBase, IWorkSheetBreedingWeaningService
    {
        #region IWorkSheetBreedingWeaning Members
        /// <summary>
        /// specificationId selects the preference set, while firstBreederId and nbRecord are passed
        /// through to the data access call, whose parameter order puts the count before the key.
        /// The next key is copied before any enrichment, so it is returned even if a later step
        /// fails.
        /// </summary>
        public PaginatedBusinessResult<Guid?, List<WorkSheetBreedingWeaning>> LoadWorkSheetBreedingWeaningPaginated(int specificationId, Guid productionUnitId, Guid? firstBreederId, int nbRecord, DateTime today)
        {
            PaginatedBusinessResult<Guid?, List<WorkSheetBreedingWeaning>> result = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingWeaning>>();
            PaginatedBusinessResult<Guid?, List<WorkSheetBreedingWeaning>> dal = WorkSheetBreedingWeaningDal.LoadWorkSheetBreedingWeaningPaginated(ServiceContext.Current.DomainId, productionUnitId, nbRecord, firstBreederId, today);
            result.Merge(dal);
            result.NextKey = dal.NextKey;
            // Preferences, career criteria and the assignment of Value are reached only for a
            // successful, non-empty page; for an empty page Value is never set from the DAL list.
            if (result.IsSuccess && !dal.Value.IsNullOrEmpty())
            {
                // Chargement de la préférence des délais minimum avant la mise bas prévue
                PreferenceService preferenceService = new PreferenceService();
                // The preferences supply the three day intervals used by the career counters
                // below.
                BusinessResult<PreferenceLimit> preferencesPreferenceLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                result.Merge(preferencesPreferenceLimit);

                if (result.IsSuccess)
                {

                    // Chargement des informations critères de carrière de la truie et sur la dernière portée
                    List<BatchesFollowUpSowParity> sowParities = new List<BatchesFollowUpSowParity>();
                    // Only the sow id, additional number and birth date are passed to the career
                    // event load, one entry per item of the page.
                    foreach (WorkSheetBreedingWeaning weaningItem in dal.Value)
                    {
                        sowParities.Add(new BatchesFollowUpSowParity()
                        {
                            SowId = weaningItem.SowId,
                            AdditionalNo = weaningItem.AdditionalNo,
                            BirthDate = weaningItem.BirthDate,
                        });
                    }
                    // Breeding events are loaded through the covering work sheet's data access,
                    // for the same domain and production unit.
                    BusinessResult<List<SowCareerResultBreedingEvent>> resultSelectSowCareerResultBreedingEvent = WorkSheetBreedingCoveringDal.LoadSowCareerResultBreedingEvents(ServiceContext.Current.DomainId, productionUnitId, sowParities);
                    result.Merge(resultSelectSowCareerResultBreedingEvent);
                    // With no events returned, the items get no criteria but the page is still
                    // returned. Missing preference intervals become 0 through GetValueOrDefault,
                    // and the computed counters are turned into criteria keyed by breeder id and
                    // parity.
                    if (result.IsSuccess && !resultSelectSowCareerResultBreedingEvent.Value.IsNullOrEmpty())
                    {
                        // Critères de carrière sur l'état actuel, avec le calcul des décomptes a un parité (nombre de saillie, nombre de mises bas...)
                        Dictionary<SowCareerResultCriterionKey, SowCareerResultCriterion> resultCareerCriteria = SowCareerCriterionRule.CalculationCareerResults(
                            SowCareerCriterionRule.CalculationCareerCriteriaCounters(resultSelectSowCareerResultBreedingEvent.Value,
                            today, preferencesPreferenceLimit.Value.CoveringFarrowingIntervalMax.GetValueOrDefault(),
                            preferencesPreferenceLimit.Value.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(),
                            preferencesPreferenceLimit.Value.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault(), true));
                        
                        foreach (WorkSheetBreedingWeaning weaningItem in dal.Value)
                        {
                            // Critères de carrière truie
                            SowCareerResultCriterion careerCriterion = resultCareerCriteria[new SowCareerResultCriterionKey() { BreederId = weaningItem.SowId, Parity = 0 }];
                            // A new criterion object receives only the career fields listed below,
                            // so the other fields of the computed criterion are not passed on with
                            // the item.
                            weaningItem.SowCareerCriterion = new SowCareerResultCriterion();
                            weaningItem.SowCareerCriterion.AverageIntervalWeaningFirstCovering = careerCriterion.AverageIntervalWeaningFirstCovering;
                            weaningItem.SowCareerCriterion.AverageIntervalWeaningFertilizingCovering = careerCriterion.AverageIntervalWeaningFertilizingCovering;
                            weaningItem.SowCareerCriterion.AverageIntervalBetweenFarrowings = careerCriterion.AverageIntervalBetweenFarrowings;
                            weaningItem.SowCareerCriterion.TotalBornByParity = careerCriterion.TotalBornByParity;
                            weaningItem.SowCareerCriterion.StillBornByParity = careerCriterion.StillBornByParity;
                            weaningItem.SowCareerCriterion.LivebornByParity = careerCriterion.LivebornByParity;
                            weaningItem.SowCareerCriterion.LiveBornWeightAverageValue = careerCriterion.LiveBornWeightAverageValue;
                            weaningItem.SowCareerCriterion.PercentageOfStillBornOnTotalBorn = careerCriterion.PercentageOfStillBornOnTotalBorn;
                            weaningItem.SowCareerCriterion.LossRateOnLiveBorn = careerCriterion.LossRateOnLiveBorn;
                            weaningItem.SowCareerCriterion.LossRateOnTotalBorn = careerCriterion.LossRateOnTotalBorn;
                            weaningItem.SowCareerCriterion.WeanedByByParity = careerCriterion.WeanedByByParity;
                            weaningItem.SowCareerCriterion.WeanedByWeightAverageValue = careerCriterion.WeanedByWeightAverageValue;
                            weaningItem.SowCareerCriterion.WeanedByAgeAverageValue = careerCriterion.WeanedByAgeAverageValue;
                            weaningItem.SowCareerCriterion.WeanedByByYear = careerCriterion.WeanedByByYear;
                            weaningItem.SowCareerCriterion.UnproductiveDaysByParity = careerCriterion.UnproductiveDaysByParity;
                            weaningItem.SowCareerCriterion.UnproductiveDaysNumber = careerCriterion.UnproductiveDaysNumber;
                            weaningItem.SowCareerCriterion.AveragePregnancyDuration = careerCriterion.AveragePregnancyDuration;

                            // Critères de carrière sur la dernière portée
                            if (careerCriterion.LastWeanedLitterParity.HasValue)
                            {
                                // The entry keyed by the last weaned litter parity supplies the
                                // litter figures; with LastWeanedLitterParity 3 the key is (sow
                                // id, 3). Without such a parity, SowLitterCriterion is not
                                // assigned.
                                SowCareerResultCriterion criterion = resultCareerCriteria[new SowCareerResultCriterionKey() { BreederId = weaningItem.SowId, Parity = careerCriterion.LastWeanedLitterParity.Value }];
                                weaningItem.SowLitterCriterion = new SowCareerResultCriterion();

                                weaningItem.SowLitterCriterion.IntervalWeaningFertilizingCovering = criterion.IntervalWeaningFertilizingCovering;
                                weaningItem.SowLitterCriterion.PregnancyDuration = criterion.PregnancyDuration;
                                weaningItem.SowLitterCriterion.TotalBornNumber = criterion.TotalBornNumber;
                                weaningItem.SowLitterCriterion.LivebornNumber = criterion.LivebornNumber;
                                weaningItem.SowLitterCriterion.StillBornNumber = criterion.StillBornNumber;
                                weaningItem.SowLitterCriterion.MummifiedNumber = criterion.MummifiedNumber;
                                weaningItem.SowLitterCriterion.WeanedByTotalNumber = criterion.WeanedByTotalNumber;
                                weaningItem.SowLitterCriterion.WeanedByWeightAverageValue = criterion.WeanedByWeightAverageValue;
                                weaningItem.SowLitterCriterion.WeanedByAgeAverageValue = criterion.WeanedByAgeAverageValue;
                                weaningItem.SowLitterCriterion.UnproductiveDaysNumber = criterion.UnproductiveDaysNumber;
                            }
                        }
                    }
                }
                
                // Merge
                if (result.IsSuccess)
                {
                    // Value is assigned only here, so a failure in the preference or career
                    // loading returns the merged errors and the next key but not the list.
                    result.Value = dal.Value;
                }
            }
            return result;
        }
        #endregion
    }
}
