/*
 * Serves a page of the breeding output worksheet together with each sow's career figures. The DAL
 * supplies the page and its next key. When the page holds rows, the breeding limit preferences for
 * specificationId are loaded, and the page's sows become the list used to load their career
 * breeding events. SowCareerCriterionRule first counts those events, then turns the counts into
 * criteria keyed by sow and parity. Each worksheet row receives a copy of selected career figures
 * and, when the sow has a last weaned litter, of that litter's figures. Every step merges into one
 * result and runs only while it reports success.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs
{
    /// <summary>
    /// Holds no state; each call works from ServiceContext.Current and its own arguments.
    /// </summary>
    public class WorkSheetBreedingOutputService : ServiceBase, IWorkSheetBreedingOutputService
    {
        #region IWorkSheetBreedingOutputService Members

        /// <summary>
        /// The page always comes from ServiceContext.Current.DomainId. specificationId chooses the
        /// preference limits, and today is the reference date handed to the career calculation.
        /// </summary>
        public PaginatedBusinessResult<Guid?, List<WorkSheetBreedingOutput>> LoadWorksheetBreedingOutputPaginated(int specificationId, Guid productionUnitId, Guid? firstBreederId, int? nbRecord, DateTime today)
        {
            PaginatedBusinessResult<Guid?, List<WorkSheetBreedingOutput>> result = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingOutput>>();
            PaginatedBusinessResult<Guid?, List<WorkSheetBreedingOutput>> intermediaryResult = null;
            BusinessResult<PreferenceLimit> businessResultPreference = null;
            BusinessResult<List<SowCareerResultBreedingEvent>> businessResultBreedingEvents = null;
            PreferenceService preferenceService = null;
            List<BatchesFollowUpSowParity> sows = null;
            Dictionary<SowCareerResultCriterionKey, SowCareerResultCriterion> sowCriteria = null;
            SowCareerResultCriterion sowLastParityCriterion = null;
            SowCareerResultCriterion sowLastWeanedLitterCriterion = null;

            intermediaryResult = WorkSheetBreedingOutputDal.LoadWorksheetBreedingOutputPaginated(ServiceContext.Current.DomainId, productionUnitId, nbRecord, firstBreederId);
            result.Merge(intermediaryResult);
            // NextKey is copied before any success or emptiness check, so the caller gets the
            // DAL's key whatever happens afterwards.
            result.NextKey = intermediaryResult.NextKey;

            // A null or empty page skips the preference and career loading entirely, and Value is
            // then never assigned from the DAL list.
            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(intermediaryResult.Value))
            {
                preferenceService = new PreferenceService();
                businessResultPreference = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                result.Merge(businessResultPreference);

                if (result.IsSuccess)
                {
                    // Only the id, additional number and birth date of each row are passed on; the
                    // event load receives just these sows.
                    sows = new List<BatchesFollowUpSowParity>();
                    foreach (var currentWorksheetBreedingOutput in intermediaryResult.Value)
                    {
                        sows.Add(new BatchesFollowUpSowParity
                        {
                            SowId = currentWorksheetBreedingOutput.SowId,
                            AdditionalNo = currentWorksheetBreedingOutput.AdditionalNo,
                            BirthDate = currentWorksheetBreedingOutput.BirthDate
                        });
                    }

                    //Chargement des événements nécessaires au calcul de carrière
                    businessResultBreedingEvents = WorkSheetBreedingCoveringDal.LoadSowCareerResultBreedingEvents(ServiceContext.Current.DomainId, productionUnitId, sows);
                    result.Merge(businessResultBreedingEvents);

                    // When no events come back, the criteria step is skipped and the rows are
                    // returned with their career criteria unset; this still counts as success.
                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(businessResultBreedingEvents.Value))
                    {
                        //Comptage principal par truie
                        var sowCriteriaCounter = SowCareerCriterionRule.CalculationCareerCriteriaCounters(businessResultBreedingEvents.Value,
                                                                                                                        today,
                                                                                                                        businessResultPreference.Value.CoveringFarrowingIntervalMax.GetValueOrDefault(),
                                                                                                                        businessResultPreference.Value.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(),
                                                                                                                        businessResultPreference.Value.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault(),
                                                                                                                        true);

                        //Calcul des critères de carrière
                        sowCriteria = SowCareerCriterionRule.CalculationCareerResults(sowCriteriaCounter);
                        foreach (var currentWorksheetBreedingOutput in intermediaryResult.Value)
                        {
                            //Sauvegarde des carrières de truies
                            sowLastParityCriterion = sowCriteria[new SowCareerResultCriterionKey() { BreederId = currentWorksheetBreedingOutput.SowId, Parity = 0 }];

                            // A new criterion object receives only the listed career averages and
                            // totals, so the row never shares the dictionary's instance. Other
                            // members keep their defaults.
                            currentWorksheetBreedingOutput.SowCareerCriterion = new SowCareerResultCriterion();
                            currentWorksheetBreedingOutput.SowCareerCriterion.AverageIntervalWeaningFirstCovering = sowLastParityCriterion.AverageIntervalWeaningFirstCovering;
                            currentWorksheetBreedingOutput.SowCareerCriterion.AverageIntervalWeaningFertilizingCovering = sowLastParityCriterion.AverageIntervalWeaningFertilizingCovering;
                            currentWorksheetBreedingOutput.SowCareerCriterion.AverageIntervalBetweenFarrowings = sowLastParityCriterion.AverageIntervalBetweenFarrowings;
                            currentWorksheetBreedingOutput.SowCareerCriterion.TotalBornByParity = sowLastParityCriterion.TotalBornByParity;
                            currentWorksheetBreedingOutput.SowCareerCriterion.StillBornByParity = sowLastParityCriterion.StillBornByParity;
                            currentWorksheetBreedingOutput.SowCareerCriterion.LivebornByParity = sowLastParityCriterion.LivebornByParity;
                            currentWorksheetBreedingOutput.SowCareerCriterion.LiveBornWeightAverageValue = sowLastParityCriterion.LiveBornWeightAverageValue;
                            currentWorksheetBreedingOutput.SowCareerCriterion.PercentageOfStillBornOnTotalBorn = sowLastParityCriterion.PercentageOfStillBornOnTotalBorn;
                            currentWorksheetBreedingOutput.SowCareerCriterion.LossRateOnLiveBorn = sowLastParityCriterion.LossRateOnLiveBorn;
                            currentWorksheetBreedingOutput.SowCareerCriterion.LossRateOnTotalBorn = sowLastParityCriterion.LossRateOnTotalBorn;
                            currentWorksheetBreedingOutput.SowCareerCriterion.WeanedByByParity = sowLastParityCriterion.WeanedByByParity;
                            currentWorksheetBreedingOutput.SowCareerCriterion.WeanedByWeightAverageValue = sowLastParityCriterion.WeanedByWeightAverageValue;
                            currentWorksheetBreedingOutput.SowCareerCriterion.WeanedByAgeAverageValue = sowLastParityCriterion.WeanedByAgeAverageValue;
                            currentWorksheetBreedingOutput.SowCareerCriterion.WeanedByByYear = sowLastParityCriterion.WeanedByByYear;
                            currentWorksheetBreedingOutput.SowCareerCriterion.UnproductiveDaysByParity = sowLastParityCriterion.UnproductiveDaysByParity;
                            currentWorksheetBreedingOutput.SowCareerCriterion.AveragePregnancyDuration = sowLastParityCriterion.AveragePregnancyDuration;
                            currentWorksheetBreedingOutput.SowCareerCriterion.UnproductiveDaysNumber = sowLastParityCriterion.UnproductiveDaysNumber;

                            //Sauvegarde des carrières de portées
                            if (sowLastParityCriterion.LastWeanedLitterParity != null)
                            {
                                sowLastWeanedLitterCriterion = sowCriteria[new SowCareerResultCriterionKey() { BreederId = currentWorksheetBreedingOutput.SowId, Parity = (int)sowLastParityCriterion.LastWeanedLitterParity }];

                                // Only the single-litter figures are copied here, again into a new
                                // object.
                                currentWorksheetBreedingOutput.SowLitterCriterion = new SowCareerResultCriterion();
                                currentWorksheetBreedingOutput.SowLitterCriterion.IntervalWeaningFertilizingCovering = sowLastWeanedLitterCriterion.IntervalWeaningFertilizingCovering;
                                currentWorksheetBreedingOutput.SowLitterCriterion.PregnancyDuration = sowLastWeanedLitterCriterion.PregnancyDuration;
                                currentWorksheetBreedingOutput.SowLitterCriterion.TotalBornNumber = sowLastWeanedLitterCriterion.TotalBornNumber;
                                currentWorksheetBreedingOutput.SowLitterCriterion.LivebornNumber = sowLastWeanedLitterCriterion.LivebornNumber;
                                currentWorksheetBreedingOutput.SowLitterCriterion.StillBornNumber = sowLastWeanedLitterCriterion.StillBornNumber;
                                currentWorksheetBreedingOutput.SowLitterCriterion.MummifiedNumber = sowLastWeanedLitterCriterion.MummifiedNumber;
                                currentWorksheetBreedingOutput.SowLitterCriterion.WeanedByTotalNumber = sowLastWeanedLitterCriterion.WeanedByTotalNumber;
                                currentWorksheetBreedingOutput.SowLitterCriterion.WeanedByWeightAverageValue = sowLastWeanedLitterCriterion.WeanedByWeightAverageValue;
                                currentWorksheetBreedingOutput.SowLitterCriterion.WeanedByAgeAverageValue = sowLastWeanedLitterCriterion.WeanedByAgeAverageValue;
                                currentWorksheetBreedingOutput.SowLitterCriterion.UnproductiveDaysNumber = sowLastWeanedLitterCriterion.UnproductiveDaysNumber;
                            }
                        }
                    }
                }

                // Value is assigned only when every step succeeded, so a failure after the DAL
                // load leaves Value unassigned even though the rows were read.
                if (result.IsSuccess)
                {
                    result.Value = intermediaryResult.Value;
                }
            }

            return result;
        }
        #endregion
    }
}
