/*
 * Serves a page of the breeding ultrasonography worksheet with each sow's career figures,
 * following the same steps as the output worksheet service. The DAL call also takes farmId and a
 * non-nullable record count. Once the page loads successfully, the breeding limit preferences for
 * specificationId are loaded and the page's sows feed the career event load.
 * SowCareerCriterionRule counts the events and turns them into criteria keyed by sow and parity.
 * Each row receives selected career figures and, when a last weaned litter exists, that litter's
 * figures. The preference and event loads run here even when the page returned no rows.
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

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies
{
    /// <summary>
    /// Stateless; every call reads the domain from ServiceContext.Current and otherwise works only
    /// on its arguments.
    /// </summary>
    public class WorkSheetBreedingUltrasonographyService : ServiceBase, IWorkSheetBreedingUltrasonographyService
    {
        #region IWorkSheetBreedingUltrasonographyService Members

        /// <summary>
        /// firstBreederId and nbRecord go to the DAL for paging, and the DAL's NextKey is handed
        /// back. specificationId selects the preference limits, and today is the reference date for
        /// the career counts.
        /// </summary>
        public PaginatedBusinessResult<Guid?, List<WorkSheetBreedingUltrasonography>> LoadWorkSheetBreedingUltrasonographyPaginated(int specificationId, Guid farmId, Guid productionUnitId, Guid? firstBreederId, int nbRecord, DateTime today)
        {
            PaginatedBusinessResult<Guid?, List<WorkSheetBreedingUltrasonography>> result = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingUltrasonography>>();
            PaginatedBusinessResult<Guid?, List<WorkSheetBreedingUltrasonography>> intermediaryResult = null;
            BusinessResult<PreferenceLimit> businessResultPreference = null;
            BusinessResult<List<SowCareerResultBreedingEvent>> businessResultBreedingEvents = null;
            PreferenceService preferenceService = null;
            List<BatchesFollowUpSowParity> sows = null;
            Dictionary<SowCareerResultCriterionKey, SowCareerResultCriterion> sowCriteria = null;
            SowCareerResultCriterion sowLastParityCriterion = null;
            SowCareerResultCriterion sowLastWeanedLitterCriterion = null;

            intermediaryResult = WorkSheetBreedingUltrasonographyDal.LoadWorkSheetBreedingUltrasonographyPaginated(ServiceContext.Current.DomainId, farmId, productionUnitId, nbRecord, firstBreederId);
            result.Merge(intermediaryResult);
            // NextKey is copied before any success check, so it is returned even when a later step
            // fails.
            result.NextKey = intermediaryResult.NextKey;

            // Only the DAL status is checked here, not whether rows came back. With an empty page,
            // the preferences are still loaded and the event load receives an empty sow list.
            if (result.IsSuccess)
            {
                preferenceService = new PreferenceService();
                businessResultPreference = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                result.Merge(businessResultPreference);

                if (result.IsSuccess)
                {
                    // Each sow is reduced to its id, additional number and birth date for the
                    // event load.
                    sows = new List<BatchesFollowUpSowParity>();
                    foreach (var currentWorksheetBreedingUltrasonography in intermediaryResult.Value)
                    {
                        sows.Add(new BatchesFollowUpSowParity
                        {
                            SowId = currentWorksheetBreedingUltrasonography.SowId,
                            AdditionalNo = currentWorksheetBreedingUltrasonography.AdditionalNo,
                            BirthDate = currentWorksheetBreedingUltrasonography.BirthDate
                        });
                    }

                    //Chargement des événements nécessaires au calcul de carrière
                    businessResultBreedingEvents = WorkSheetBreedingCoveringDal.LoadSowCareerResultBreedingEvents(ServiceContext.Current.DomainId, productionUnitId, sows);
                    result.Merge(businessResultBreedingEvents);

                    // No events means no criteria: the rows keep their career members unset and
                    // the call still succeeds.
                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(businessResultBreedingEvents.Value))
                    {
                        //Comptage principal par truie
                        List<SowCareerResultSemiElaboratedCriterion> sowCriteriaCounter = SowCareerCriterionRule.CalculationCareerCriteriaCounters(businessResultBreedingEvents.Value,
                                                                                                                        today,
                                                                                                                        businessResultPreference.Value.CoveringFarrowingIntervalMax.GetValueOrDefault(),
                                                                                                                        businessResultPreference.Value.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(),
                                                                                                                        businessResultPreference.Value.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault(),
                                                                                                                        true);

                        //Calcul des critères de carrière
                        sowCriteria = SowCareerCriterionRule.CalculationCareerResults(sowCriteriaCounter);
                        foreach (var currentWorksheetBreedingUltrasonography in intermediaryResult.Value)
                        {
                            //Sauvegarde des carrières de truies
                            sowLastParityCriterion = sowCriteria[new SowCareerResultCriterionKey() { BreederId = currentWorksheetBreedingUltrasonography.SowId, Parity = 0 }];

                            // Copying into a new object keeps each row independent of the
                            // dictionary entries; members not listed stay at their defaults.
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion = new SowCareerResultCriterion();
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.AverageIntervalWeaningFirstCovering = sowLastParityCriterion.AverageIntervalWeaningFirstCovering;
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.AverageIntervalWeaningFertilizingCovering = sowLastParityCriterion.AverageIntervalWeaningFertilizingCovering;
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.AverageIntervalBetweenFarrowings = sowLastParityCriterion.AverageIntervalBetweenFarrowings;
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.TotalBornByParity = sowLastParityCriterion.TotalBornByParity;
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.StillBornByParity = sowLastParityCriterion.StillBornByParity;
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.LivebornByParity = sowLastParityCriterion.LivebornByParity;
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.LiveBornWeightAverageValue = sowLastParityCriterion.LiveBornWeightAverageValue;
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.PercentageOfStillBornOnTotalBorn = sowLastParityCriterion.PercentageOfStillBornOnTotalBorn;
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.LossRateOnLiveBorn = sowLastParityCriterion.LossRateOnLiveBorn;
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.LossRateOnTotalBorn = sowLastParityCriterion.LossRateOnTotalBorn;
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.WeanedByByParity = sowLastParityCriterion.WeanedByByParity;
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.WeanedByWeightAverageValue = sowLastParityCriterion.WeanedByWeightAverageValue;
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.WeanedByAgeAverageValue = sowLastParityCriterion.WeanedByAgeAverageValue;
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.WeanedByByYear = sowLastParityCriterion.WeanedByByYear;
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.UnproductiveDaysByParity = sowLastParityCriterion.UnproductiveDaysByParity;
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.AveragePregnancyDuration = sowLastParityCriterion.AveragePregnancyDuration;
                            currentWorksheetBreedingUltrasonography.SowCareerCriterion.UnproductiveDaysNumber = sowLastParityCriterion.UnproductiveDaysNumber;

                            //Sauvegarde des carrières de portées
                            if (sowLastParityCriterion.LastWeanedLitterParity != null)
                            {
                                sowLastWeanedLitterCriterion = sowCriteria[new SowCareerResultCriterionKey() { BreederId = currentWorksheetBreedingUltrasonography.SowId, Parity = (int)sowLastParityCriterion.LastWeanedLitterParity }];

                                // Only the single-litter figures are copied, into a new object.
                                currentWorksheetBreedingUltrasonography.SowLitterCriterion = new SowCareerResultCriterion();
                                currentWorksheetBreedingUltrasonography.SowLitterCriterion.IntervalWeaningFertilizingCovering = sowLastWeanedLitterCriterion.IntervalWeaningFertilizingCovering;
                                currentWorksheetBreedingUltrasonography.SowLitterCriterion.PregnancyDuration = sowLastWeanedLitterCriterion.PregnancyDuration;
                                currentWorksheetBreedingUltrasonography.SowLitterCriterion.TotalBornNumber = sowLastWeanedLitterCriterion.TotalBornNumber;
                                currentWorksheetBreedingUltrasonography.SowLitterCriterion.LivebornNumber = sowLastWeanedLitterCriterion.LivebornNumber;
                                currentWorksheetBreedingUltrasonography.SowLitterCriterion.StillBornNumber = sowLastWeanedLitterCriterion.StillBornNumber;
                                currentWorksheetBreedingUltrasonography.SowLitterCriterion.MummifiedNumber = sowLastWeanedLitterCriterion.MummifiedNumber;
                                currentWorksheetBreedingUltrasonography.SowLitterCriterion.WeanedByTotalNumber = sowLastWeanedLitterCriterion.WeanedByTotalNumber;
                                currentWorksheetBreedingUltrasonography.SowLitterCriterion.WeanedByWeightAverageValue = sowLastWeanedLitterCriterion.WeanedByWeightAverageValue;
                                currentWorksheetBreedingUltrasonography.SowLitterCriterion.WeanedByAgeAverageValue = sowLastWeanedLitterCriterion.WeanedByAgeAverageValue;
                                currentWorksheetBreedingUltrasonography.SowLitterCriterion.UnproductiveDaysNumber = sowLastWeanedLitterCriterion.UnproductiveDaysNumber;
                            }
                        }
                    }
                }
                
                // Value is filled only after every step succeeded. On any failure the caller still
                // gets the merged status and NextKey, but no assigned list.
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
