/*
 * Builds the batch follow-up result for one production unit. It loads four preference sets, then
 * takes one of two paths depending on whether batch management is disabled. The batch path picks
 * batches from the batch schedule; the period path builds weekly covering windows. Both paths then
 * load the sows' parities and expand each sow to every parity up to its highest one. It loads
 * their breeding events plus artificial weanings, and passes everything to BatchesFollowUpRule to
 * get per-batch criteria, a total and an average. Every load is merged into one shared
 * BusinessResult, and each later step runs only while IsSuccess still holds.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
using Lanlavik.Porc.Core.Breeding.Results.BatchResults;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    public class BatchesFollowUpService : ServiceBase, IBatchesFollowUpService
    {
        #region Methods

        #region Public

        #region LoadBatchesFollowUp

        /// <summary>
        /// Fills the caller's filter with defaults when it selects nothing, and returns it in the
        /// result. The result's criteria stay unset when no batch or no sow parity is found.
        /// </summary>
        public BusinessResult<BatchesFollowUp> LoadBatchesFollowUp(int specificationId, FilterBatchesFollowUp filter, DateTime today)
        {
            #region Controls

            // A null filter is rejected before any session is opened, so no data access happens
            // for it.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            #endregion

            #region Declarations

            BusinessResult<BatchesFollowUp> dataResult = new BusinessResult<BatchesFollowUp>();

            // Value and an empty Filter are created up front, so the early returns further down
            // still hand back a non-null result object.
            dataResult.Value = new BatchesFollowUp();
            dataResult.Value.Filter = new FilterBatchesFollowUp();

            PreferenceService preferenceService = new PreferenceService();
            BusinessResult<List<BatchesFollowUpSowParity>> batchesFollowUpSowParitiesResult = new BusinessResult<List<BatchesFollowUpSowParity>>();
            BusinessResult<List<Batch>> batchesResult = new BusinessResult<List<Batch>>();
            Dictionary<DateTime?, DateTime?> coveringPeriods = new Dictionary<DateTime?, DateTime?>();
            BatchService batchService = new BatchService();
            BusinessResult<BatchSchedule> batchScheduleResult = new BusinessResult<BatchSchedule>();
            BusinessResult<List<Results.SowCareerResultBreedingEvent>> sowCareerResultBreedingEventsResult = new BusinessResult<List<Results.SowCareerResultBreedingEvent>>();
            List<BatchesFollowUpSowParity> batchesFollowUpSowParities = new List<BatchesFollowUpSowParity>();
            BusinessResult<PreferenceBatchesManagement> preferenceBatchesManagementResult = new BusinessResult<PreferenceBatchesManagement>();
            BusinessResult<PreferenceTargetAlert> preferenceBreedingTargetAlertResult = new BusinessResult<PreferenceTargetAlert>();
            BusinessResult<PreferenceAverageValue> preferenceAverageValueResult = new BusinessResult<PreferenceAverageValue>();
            BusinessResult<PreferenceLimit> preferenceBreedingLimitResult = new BusinessResult<PreferenceLimit>();


            #endregion

            // All loads share this data access session. Complete is called before each early
            // return and once at the end.
            using (var p_transactionScope = new PODataAccessSession(dataResult))
            {
                #region Préférences

                // The four preference loads are chained: after the first failure the remaining
                // ones are skipped, and the merged errors travel back to the caller.
                preferenceBatchesManagementResult = preferenceService.LoadPreferenceBatchesManagement(specificationId, filter.ProductionUnitId);
                dataResult.Merge(preferenceBatchesManagementResult);

                if (dataResult.IsSuccess)
                {
                    preferenceBreedingTargetAlertResult = preferenceService.LoadPreferenceBreedingTargetAlert(specificationId, filter.ProductionUnitId);
                    dataResult.Merge(preferenceBreedingTargetAlertResult);
                }
                if (dataResult.IsSuccess)
                {
                    preferenceAverageValueResult = preferenceService.LoadPreferenceAverageValue(specificationId, filter.ProductionUnitId);
                    dataResult.Merge(preferenceAverageValueResult);
                }
                if (dataResult.IsSuccess)
                {
                    // The breeding limits are read per specification only, without the production
                    // unit.
                    preferenceBreedingLimitResult = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                    dataResult.Merge(preferenceBreedingLimitResult);
                }

                #endregion

                #region Récupérer la mise bas courante

                if (dataResult.IsSuccess && preferenceBatchesManagementResult.Value.BatchesManagementMode != BatchesManagementMode.BatchesDisabled)
                {
                    batchScheduleResult = batchService.LoadBatchSchedule(specificationId, filter.ProductionUnitId, BatchPart.Weanings | BatchPart.Coverings);
                    dataResult.Merge(batchScheduleResult);
                }

                #endregion

                #region Calcul du filtre par défaut si nécessaire

                if (dataResult.IsSuccess)
                {
                    // Defaults are computed only when the caller gave no covering group number, no
                    // batch count, and neither a weaned-date nor an explicit batch selection.
                    if (!filter.CoveringGroupNumber.HasValue)
                    {
                        if (!filter.BatchesNumber.HasValue && !(filter.IsWeanedSelected || filter.IsBatchSelected))
                        {
                            // In period mode the group number passed is 0. In batch mode it is the
                            // schedule's GroupNumber, or 0 when that is null.
                            var initFilterResult = this.InitFilter(preferenceBatchesManagementResult.Value, (preferenceBatchesManagementResult.Value.BatchesManagementMode == BatchesManagementMode.BatchesDisabled ? 0 : batchScheduleResult.Value.GroupNumber.GetValueOrDefault()), filter, today);
                            dataResult.Merge(initFilterResult);
                        }
                    }
                }

                #endregion

                if (dataResult.IsSuccess)
                {
                    // The returned filter is the caller's instance, including any defaults
                    // InitFilter wrote into it.
                    dataResult.Value.Filter = filter;

                    if (preferenceBatchesManagementResult.Value.BatchesManagementMode != BatchesManagementMode.BatchesDisabled)  // driven by batches
                    {
                        batchesResult = GetBatches(filter, batchScheduleResult.Value);
                        dataResult.Merge(batchesResult);

                        if (dataResult.IsSuccess)
                        {
                            // No matching batch means nothing to compute, so the result goes back
                            // with only its filter set.
                            if (batchesResult.Value.Count == 0)
                            {
                                p_transactionScope.Complete();
                                return dataResult;
                            }

                            var batchIds = batchesResult.Value.Select(item => item.Id).ToList();

                            //Retrouver les truies ayant une parité (lactation) dans la période du lot 
                            batchesFollowUpSowParitiesResult = BatchesFollowUpDal.LoadBatchesFollowUpBatch(ServiceContext.Current.DomainId, filter.ProductionUnitId, batchIds);
                            dataResult.Merge(batchesFollowUpSowParitiesResult);
                        }
                    }
                    else  // driven by periods
                    {
                        // Each covering window spans BatchPeriod weeks, or one week when that
                        // preference is null.
                        var numberOfWeeks = preferenceBreedingTargetAlertResult.Value.BatchPeriod ?? 1;

                        //calculer les périodes des vues
                        for (int i = 0; i < filter.CoveringGroupNumber; i++)
                        {
                            // Windows run backwards from LastCoveringDate and include both ends.
                            // With one week, i=0 gives day -6 to day 0 and i=1 gives day -13 to
                            // day -7. With two weeks, i=0 gives day -13 to day 0. The start date
                            // is the key and the end date the value.
                            coveringPeriods.Add(filter.LastCoveringDate.Value.AddDays((((i + 1) * -numberOfWeeks) * 7) + 1), filter.LastCoveringDate.Value.AddDays((i * (-numberOfWeeks * 7))));
                        }

                        // The range passed to the query runs from the key added last, the start of
                        // the oldest window, up to LastCoveringDate. The covering-farrowing
                        // average and the covering-ultrasound interval bounds default to 0 when
                        // unset.
                        batchesFollowUpSowParitiesResult = BatchesFollowUpDal.LoadBatchesFollowUpPeriod(ServiceContext.Current.DomainId, filter.ProductionUnitId, coveringPeriods.Keys.ToList()[coveringPeriods.Count - 1], filter.LastCoveringDate.Value, preferenceAverageValueResult.Value.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceBreedingLimitResult.Value.CoveringUltrasonIntervalMin.GetValueOrDefault(), preferenceBreedingLimitResult.Value.CoveringUltrasonIntervalMax.GetValueOrDefault());
                        dataResult.Merge(batchesFollowUpSowParitiesResult);
                    }
                }

                if (dataResult.IsSuccess)
                {
                    // With no sow parity found there are no events to load, so the method returns
                    // before any criteria are computed.
                    if (batchesFollowUpSowParitiesResult.Value.Count > 0)
                    {
                        // Comme il n'existe pas d'évènement dans la table BreedingResultSowCareer, on va récupérer toutes les lactations avec les filtres du lot et on rajoute le parity + 1 dans la liste sowparityEvents si end50 = 0
                        batchesFollowUpSowParities = LoadBatchesFollowUpSowParityAllEvents(batchesFollowUpSowParitiesResult.Value);
                    }
                    else
                    {
                        p_transactionScope.Complete();
                        return dataResult;
                    }
                }

                if (dataResult.IsSuccess)
                {
                    // Events are read for the expanded list, so parities outside the selection are
                    // included as well, flagged through AllEvents.
                    sowCareerResultBreedingEventsResult = BatchesFollowUpDal.LoadBatchesFollowUpEvents(ServiceContext.Current.DomainId, filter.ProductionUnitId, batchesFollowUpSowParities);
                    dataResult.Merge(sowCareerResultBreedingEventsResult);
                }

                if (dataResult.IsSuccess)
                {
                    // cas des saillie et sevrages artificiels
                    BusinessResult<List<Results.SowCareerResultBreedingEvent>> weaningsResult = null;
                    if (preferenceBatchesManagementResult.Value.BatchesManagementMode != BatchesManagementMode.BatchesDisabled)  // driven by batches
                    {
                        // On the batch path artificial weanings are looked up by batch ids with no
                        // dates. On the period path they are looked up by the same date range as
                        // the parities and with no ids.
                        weaningsResult = BatchResultDal.LoadArtificialWeanings(ServiceContext.Current.DomainId, filter.ProductionUnitId, batchesResult.Value.Select(item => item.Id).ToList(), null, null, preferenceAverageValueResult.Value.CoveringFarrowingAverageValue.GetValueOrDefault());
                    }
                    else   // driven by periods
                    {
                        weaningsResult = BatchResultDal.LoadArtificialWeanings(ServiceContext.Current.DomainId, filter.ProductionUnitId, null, coveringPeriods.Keys.ToList()[coveringPeriods.Count - 1], filter.LastCoveringDate.Value, preferenceAverageValueResult.Value.CoveringFarrowingAverageValue.GetValueOrDefault());
                    }
                    dataResult.Merge(weaningsResult);

                    if (dataResult.IsSuccess)
                    {
                        // The weanings are appended to the loaded events, so the rule below counts
                        // them together.
                        sowCareerResultBreedingEventsResult.Value.AddRange(weaningsResult.Value);
                    }
                }

                if (dataResult.IsSuccess)
                {
                    // The counters use the same mode flag, events, batches and covering windows
                    // gathered above. The false argument is passed the same way to
                    // CalculationBatchResults.
                    BatchResultSemiElaboratedCriteria batchResultSemiElaboratedCriteria = BatchesFollowUpRule.CalculationBatchCriteriaCounters(today, preferenceBatchesManagementResult.Value.BatchesManagementMode != BatchesManagementMode.BatchesDisabled, sowCareerResultBreedingEventsResult.Value, batchesResult == null ? null : batchesResult.Value, coveringPeriods, false, preferenceBreedingLimitResult.Value, preferenceAverageValueResult.Value);

                    BatchResultCriteria batchResultCriteria = BatchesFollowUpRule.CalculationBatchResults(today, batchResultSemiElaboratedCriteria.BatchSemiElaboratedCriteria, false);

                    if (preferenceBatchesManagementResult.Value.BatchesManagementMode != BatchesManagementMode.BatchesDisabled)  //Driven by batches
                    {
                        // Batch rows are sorted by their batch event date, while period rows are
                        // sorted by window start date.
                        dataResult.Value.BatchResultCriteria = batchResultCriteria.BatchCriteria.OrderBy(item => item.BatchEventDate).ToList();
                    }
                    else   //Driven by periods
                    {
                        dataResult.Value.BatchResultCriteria = batchResultCriteria.BatchCriteria.OrderBy(item => item.StartDate).ToList();
                    }

                    BatchResultCriteria batchCriteriaResultTotalAndAverage = BatchesFollowUpRule.ComputeTotalAverageBatchesFollowUp(today, batchResultSemiElaboratedCriteria.BatchSemiElaboratedCriteria);
                    // The total is the first criterion of the computed list. The average comes
                    // separately from AverageResultCriterion of the same call.
                    dataResult.Value.TotalAverageBatchResultCriterion = batchCriteriaResultTotalAndAverage.BatchCriteria[0];
                    dataResult.Value.AverageBatchResultCriterion = batchCriteriaResultTotalAndAverage.AverageResultCriterion;
                }

                p_transactionScope.Complete();
            }

            return dataResult;
        }

        #endregion

        #endregion

        #region Internal

        #region LoadBatchesFollowUpSowParityAllEvents

        /// <summary>
        /// Expands the selected sow parities to every parity from 1 up to each sow's highest one.
        /// The first pass records, per SowId, the maximum parity and all parities seen. The second
        /// pass emits one row per parity for each distinct sow, in order of first appearance,
        /// copying identity fields from that sow's first input row. Example: a sow listed with
        /// parities 3 and 5 yields parities 1 to 5, with AllEvents true only for 3 and 5. A sow
        /// whose highest parity is below 1 yields no row.
        /// </summary>
        internal static List<BatchesFollowUpSowParity> LoadBatchesFollowUpSowParityAllEvents(List<BatchesFollowUpSowParity> sows)
        {
            // Trouver parité max pour chaque truie
            var batchesFollowUpSowParityMax = new Dictionary<Guid, int>();
            var batchesFollowUpSowParityList = new Dictionary<Guid, List<int>>();

            foreach (BatchesFollowUpSowParity item in sows)
            {
                if (!batchesFollowUpSowParityMax.ContainsKey(item.SowId))
                {
                    batchesFollowUpSowParityMax.Add(item.SowId, item.Parity);
                    batchesFollowUpSowParityList.Add(item.SowId, new List<int> { item.Parity });
                }
                else
                {
                    if (batchesFollowUpSowParityMax[item.SowId] < item.Parity)
                        batchesFollowUpSowParityMax[item.SowId] = item.Parity;

                    // Duplicate parities are kept in the list; that does no harm because the list
                    // is only tested with Contains.
                    batchesFollowUpSowParityList[item.SowId].Add(item.Parity);
                }
            }

            var sowParityEvents = new List<BatchesFollowUpSowParity>();
            // Tracks sows already expanded, so a sow listed under several parities is emitted only
            // once.
            HashSet<Guid> keys = new HashSet<Guid>();
            foreach (var item in sows)
            {
                if (!keys.Contains(item.SowId))
                {
                    for (int selectedParity = 1; selectedParity <= batchesFollowUpSowParityMax[item.SowId]; selectedParity++)
                    {
                        var pSow = new BatchesFollowUpSowParity
                        {
                            AdditionalNo = item.AdditionalNo,
                            AllEvents = batchesFollowUpSowParityList[item.SowId].Contains(selectedParity),
                            BirthDate = item.BirthDate,
                            BreedId = item.BreedId,
                            EarTagNo = item.EarTagNo,
                            Parity = selectedParity,
                            RegisterNo = item.RegisterNo,
                            SowId = item.SowId,
                            ToCull = item.ToCull
                        };

                        sowParityEvents.Add(pSow);
                    }
                }
                keys.Add(item.SowId);
            }
            return sowParityEvents;
        }
        #endregion

        #endregion

        #region Private

        #region InitFilter

        /// <summary>
        /// Writes defaults straight into the caller's filter. The batch path selects the last
        /// groupNumber batches by weanings. The period path anchors on the last covering week and
        /// uses Constants.CoveringGroupNumber windows.
        /// </summary>
        private BusinessResult InitFilter(PreferenceBatchesManagement preferenceBatchesManagement, int groupNumber, FilterBatchesFollowUp filter, DateTime today)
        {
            BusinessResult dataResult = new BusinessResult();

            if (preferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.BatchesDisabled)
            {
                //Si driven by lot on prend le dernier lot
                filter.IsLastBatchSelected = true;
                filter.BatchesEvent = BatchesFollowUpEvent.Weanings;
                filter.BatchesNumber = groupNumber;
            }
            else
            {
                //Driven by pediods
                BusinessResult<DateTime> lastCoveringPeriodResult = this.GetLastCovering(filter.ProductionUnitId, today);
                // If finding the last covering fails, the filter is left untouched and the failure
                // is passed up through the returned result.
                dataResult.Merge(lastCoveringPeriodResult);
                if (dataResult.IsSuccess)
                {
                    filter.LastCoveringDate = lastCoveringPeriodResult.Value;
                    filter.CoveringGroupNumber = Constants.CoveringGroupNumber;
                }
            }

            return dataResult;
        }

        #endregion

        #region GetBatches

        /// <summary>
        /// Selects batches from the schedule using one of three mutually exclusive modes, checked
        /// in order: last batches, then weaning-date range, then explicit ids. When no flag is set,
        /// the result is an empty list.
        /// </summary>
        private static BusinessResult<List<Batch>> GetBatches(FilterBatchesFollowUp filter, BatchSchedule batchSchedule)
        {
            BusinessResult<List<Batch>> dataResult = new BusinessResult<List<Batch>>();
            dataResult.Value = new List<Batch>();

            if (filter.IsLastBatchSelected)
            {
                switch (filter.BatchesEvent)
                {
                    case BatchesFollowUpEvent.Coverings:
                        // Only batches with at least one covered sow count, newest event first,
                        // trimmed to BatchesNumber. BatchesNumber must have a value here.
                        dataResult.Value = batchSchedule.Batches.Where(item => item.CoveredSow > 0).OrderByDescending(item => item.EventDate).Take(filter.BatchesNumber.Value).ToList();
                        break;
                    case BatchesFollowUpEvent.Weanings:
                        // Only batches with at least one weaned sow count, newest event first,
                        // trimmed to BatchesNumber.
                        dataResult.Value = batchSchedule.Batches.Where(item => item.WeanedSow > 0).OrderByDescending(item => item.EventDate).Take(filter.BatchesNumber.Value).ToList();
                        break;
                }
            }
            else if (filter.IsWeanedSelected)
            {
                // Each date bound is optional and inclusive, and only batches with weaned sows are
                // kept.
                dataResult.Value = batchSchedule.Batches.Where(item => ((!filter.FirstDate.HasValue || DateHelper.IsGreaterThanOrEqualTo(item.WeaningDate, filter.FirstDate))
                                                                       &&
                                                                       (!filter.LastDate.HasValue || DateHelper.IsLessThanOrEqualTo(item.WeaningDate, filter.LastDate)))
                                                                       &&
                                                                       item.WeanedSow > 0).ToList();
            }

            else if (filter.IsBatchSelected)
                    dataResult.Value = batchSchedule.Batches.Where(item => filter.BatchIds.Contains(item.Id)).ToList();

            return dataResult;
        }

        #endregion

        #endregion

        #region LoadLastCoveringPeriod

        /// <summary>
        /// Returns the last day of the week holding the unit's latest covering, following the
        /// installed licence's country. With no covering recorded, or when the lookup fails, the
        /// week of today is used instead. A lookup failure is still merged into the result.
        /// </summary>
        public BusinessResult<DateTime> GetLastCovering(Guid productionUnitId, DateTime today)
        {
          
            BusinessResult<DateTime> dataResult = new BusinessResult<DateTime>();

            var findLastCovering = BatchesFollowUpDal.GetLastCovering(ServiceContext.Current.DomainId, productionUnitId);
            dataResult.Merge(findLastCovering);

            if (findLastCovering.IsSuccess && findLastCovering.Value != null)
            {
                dataResult.Value = PODateHelper.GetLastDayOfWeek(findLastCovering.Value.Value, ServiceContext.Current.InstalledLicence.Country);
            }
            else
                dataResult.Value = PODateHelper.GetLastDayOfWeek(today, ServiceContext.Current.InstalledLicence.Country);

            return dataResult;
        }

        #endregion

        #endregion
    }
}
