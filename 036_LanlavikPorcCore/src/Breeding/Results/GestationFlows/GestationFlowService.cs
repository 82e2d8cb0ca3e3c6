/*
 * Builds the gestation flow view for a production unit, either as aggregated results or as a
 * paginated list of sows. Both public load methods read the breeding target-alert preference and
 * replace today's date with the unit's last recorded observation date when one exists. They then
 * call LoadGestationFlowSemiElaboredCriteria, which picks the covered batches or weekly covering
 * windows, loads follow-ups, career events and artificial weanings, and passes them to
 * GestationFlowRule for counting. The filter is shared and changed along the way: when it holds
 * neither a batch nor a last covering date, InitFilter fills it from the batch schedule or from
 * the last covering. Most steps run only while the merged BusinessResult is still successful.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
using Lanlavik.Porc.Core.Breeding.Results.BatchResults;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    /// <summary>
    /// Service for the gestation flow results
    /// </summary>
    public class GestationFlowService : ServiceBase, IGestationFlowService
    {
        #region GestationFlow
        /// <summary>
        /// The gestation flow results view
        /// </summary>
        /// <param name="specificationId">The specification identifier</param>
        /// <param name="filter">The filter</param>
        /// <param name="today">Today's date (not time)</param>
        /// <returns>Business result with the view gestation flow</returns>
        public BusinessResult<GestationFlow> LoadGestationFlow(int specificationId, FilterGestationFlow filter, DateTime today)
        {
            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }

            //Variable
            BusinessResult<GestationFlow> result = new BusinessResult<GestationFlow>();
            // The value and both lists are created up front, so a caller always gets empty lists
            // rather than nulls when a later step fails or returns early.
            result.Value = new GestationFlow();
            result.Value.Filter = filter;
            result.Value.Results = new List<GestationFlowDetail>();
            result.Value.GestationExitParities = new List<GestationFlowExitParityGraph>();

            //Get preference
            PreferenceService preferenceService = new PreferenceService();
            BusinessResult<PreferenceTargetAlert> businessResultPreference = new BusinessResult<PreferenceTargetAlert>();
            // The target-alert preference is merged first. Its failure skips every following step,
            // and its value (including BatchPeriod) is passed on to the criteria load and the rule
            // calculation.
            businessResultPreference = preferenceService.LoadPreferenceBreedingTargetAlert(specificationId, filter.ProductionUnitId);
            result.Merge(businessResultPreference);

            //Check the last observation date in Following
            BusinessResult<GestationFlowSemiElaboredCriteria> businessResult = new BusinessResult<GestationFlowSemiElaboredCriteria>();
            DateTime observationDate = today;
            Guid? nextKey = null;
            if(result.IsSuccess)
            {
                // Asks the period results for the observation dates of this single production
                // unit. Only a successful, non-empty answer replaces today's date.
                BusinessResult<Dictionary<Guid, DateTime?>> businessResultPeriodObservationDate = PeriodResultDal.LoadObservationDate(ServiceContext.Current.DomainId, new List<Guid>() { filter.ProductionUnitId });
                if (businessResultPeriodObservationDate.IsSuccess && !businessResultPeriodObservationDate.Value.IsNullOrEmpty())
                {
                    // If the dictionary holds null for the unit, GetValueOrDefault yields
                    // default(DateTime) rather than today.
                    observationDate = businessResultPeriodObservationDate.Value[filter.ProductionUnitId].GetValueOrDefault();
                }
                result.Merge(businessResultPeriodObservationDate);
            }

            //Get GestationFlow calculation
            if (result.IsSuccess)
            {
                // Aggregate mode: isSowsDetail is false, no first breeder and no nbMax, so
                // pagination is skipped and nextKey stays null.
                businessResult = LoadGestationFlowSemiElaboredCriteria(observationDate, specificationId, result.Value.Filter, businessResultPreference.Value, false, null, ref nextKey);
                result.Merge(businessResult);
            }

            // The criteria value is null when the criteria load returned early (no batches, no
            // batch id or no last covering date). In that case the empty lists set above are
            // returned unchanged.
            if (result.IsSuccess && businessResult.Value != null)
            {
                // Turns the counted criteria into per-group detail rows, using the same
                // observation date and alert preference that drove the load.
                List<GestationFlowDetail> gestationFlowResults = GestationFlowRule.CalculationGestationFlowResults(observationDate, businessResultPreference.Value, businessResult.Value.SemiElaboredCriteria);
                // Rows are listed with the highest GroupId first.
                result.Value.Results = gestationFlowResults.OrderByDescending(item => item.GroupId).ToList();
                // Exit parity graph points are sorted by parity, then by batch exit kind within a
                // parity.
                result.Value.GestationExitParities = businessResult.Value.GestationExitParities.OrderBy(item => item.ExitParity).ThenBy(item => item.BatchExitKind).ToList();
            }

            return result;
        }
        /// <summary>
        /// Load gestation flow sows
        /// </summary>
        /// <param name="specificationId">The specification identifier</param>
        /// <param name="filter">The filter</param>
        /// <param name="nbMax">Maximum number of breeders to retrieve for the next page</param>
        /// <param name="firstBreederId">First breeder id which must be retrieved for the next page</param>
        /// <param name="today">Today's date (not time)</param>
        /// <returns>Business result with the view gestation flow</returns>
        public PaginatedBusinessResult<Guid?, List<GestationFlowSow>> LoadGestationFlowSows(int specificationId, FilterGestationFlow filter, int nbMax, Guid? firstBreederId, DateTime today)
        {
            //Check
            if (filter == null)
            {
                // Same null guard as the aggregate load. The filter's production unit is read
                // immediately below.
                throw new ArgumentNullException(nameof(filter));
            }

            //Variable
            PaginatedBusinessResult<Guid?, List<GestationFlowSow>> result = new PaginatedBusinessResult<Guid?, List<GestationFlowSow>>();
            // Starts with an empty list so a failed or early-ended load returns no sows instead of
            // null.
            result.Value = new List<GestationFlowSow>();
            BusinessResult<GestationFlowSemiElaboredCriteria> businessResult = new BusinessResult<GestationFlowSemiElaboredCriteria>();

            //Get preference
            PreferenceService preferenceService = new PreferenceService();
            BusinessResult<PreferenceTargetAlert> businessResultPreference = new BusinessResult<PreferenceTargetAlert>();
            // Unlike the observation date query below, this preference load is the only step whose
            // failure can stop the criteria load here.
            businessResultPreference = preferenceService.LoadPreferenceBreedingTargetAlert(specificationId, filter.ProductionUnitId);
            result.Merge(businessResultPreference);

            //Check the last observation date in Following
            Guid? nextKey = null;
            DateTime observationDate = today;
            // Runs without checking the preference result, so both failures can be merged into the
            // same result.
            BusinessResult<Dictionary<Guid, DateTime?>> businessResultPeriodObservationDate = PeriodResultDal.LoadObservationDate(ServiceContext.Current.DomainId, new List<Guid>() { filter.ProductionUnitId });
            if (businessResultPeriodObservationDate.IsSuccess && !businessResultPeriodObservationDate.Value.IsNullOrEmpty())
            {
                observationDate = businessResultPeriodObservationDate.Value[filter.ProductionUnitId].GetValueOrDefault();
            }
            result.Merge(businessResultPeriodObservationDate);

            //Get GestationFlow details calculation
            if (result.IsSuccess)
            {
                //Retrieving the results of the view Gestation
                businessResult = LoadGestationFlowSemiElaboredCriteria(observationDate, specificationId, filter, businessResultPreference.Value, true, firstBreederId, ref nextKey, nbMax);

                // NextKey is set before the criteria result is merged, so it reflects whatever the
                // pagination step produced, even if a later step in the criteria load failed.
                result.NextKey = nextKey;
                result.Merge(businessResult);
            }

            if (result.IsSuccess && businessResult.Value != null)
            {
                // Sows come from the criteria calculation run with isSowsDetail true. This list
                // replaces the empty one created above.
                result.Value = businessResult.Value.GestationFlowSows;

                // Each sow is queried once even if it appears in several rows.
                List<Guid> sowIds = result.Value.Select(sow => sow.BreederId).Distinct().ToList();
                // Returns, per sow id, the ids of the sows groups the sow belongs to in this
                // production unit.
                BusinessResult<Dictionary<Guid, List<Guid>>> businessResultSowsGroupsOfSows = SowsGroupDal.LoadSowsGroupsOfSows(ServiceContext.Current.DomainId, filter.ProductionUnitId, sowIds);
                result.Merge(businessResultSowsGroupsOfSows);

                foreach (GestationFlowSow sow in result.Value)
                {
                    // Sows missing from the lookup, or all sows when the lookup failed with a null
                    // value, keep their SowsGroupIds untouched.
                    if (businessResultSowsGroupsOfSows.Value != null && businessResultSowsGroupsOfSows.Value.ContainsKey(sow.BreederId))
                    {
                        sow.SowsGroupIds = businessResultSowsGroupsOfSows.Value[sow.BreederId];
                    }
                }
            }

            return result;
        }
        #endregion GestationFlow

        #region GestationFlowCriterias
        /// <summary>
        /// Method that loads and calculate GestationFlowSemiElaboredCriteria
        /// </summary>
        /// <param name="observationDate">The observation date</param>
        /// <param name="specificationId">Specification Id</param>
        /// <param name="filter">Filter</param>
        /// <param name="preferenceAlert">Preference targets alert</param>
        /// <param name="isSowsDetail">Is the SowsDetail option enabled</param>
        /// <param name="firstBreederId">First breeder Id when using pagination</param>
        /// <param name="nextKey">Next breeder to load when using pagination</param>
        /// <param name="nbMax">Maximum nb of results when using pagination</param>
        /// <returns>Business result with GestationFlowSemiElaboredCriteria</returns>
        private static BusinessResult<GestationFlowSemiElaboredCriteria> LoadGestationFlowSemiElaboredCriteria(DateTime observationDate, int specificationId, FilterGestationFlow filter, PreferenceTargetAlert preferenceAlert, bool isSowsDetail, Guid? firstBreederId, ref Guid? nextKey, int? nbMax = null)
        {
            if (filter == null)
            {
                // The filter is read and also written (through InitFilter), so it is required.
                throw new ArgumentNullException(nameof(filter));
            }

            //Variable
            BusinessResult<GestationFlowSemiElaboredCriteria> result = new BusinessResult<GestationFlowSemiElaboredCriteria>();
            // Preferences are loaded in sequence: batches management, then average values, then
            // breeding limits. Each load runs only if the previous ones succeeded.
            PreferenceService preferenceService = new PreferenceService();
            // Maps the start date of each covering window to its end date. It is filled only in
            // selected-batch mode and stays empty in batch mode.
            Dictionary<DateTime?, DateTime?> dicCoveringPeriod = new Dictionary<DateTime?, DateTime?>();

            //Get preferences
            BusinessResult<PreferenceBatchesManagement> businessResultPreferenceBatch = new BusinessResult<PreferenceBatchesManagement>();
            BusinessResult<PreferenceAverageValue> businessResultPreferenceAverageValue = new BusinessResult<PreferenceAverageValue>();
            BusinessResult<PreferenceLimit> businessResultPreferenceLimit = new BusinessResult<PreferenceLimit>();
            // The batches management mode read here decides between the batch path and the
            // covering-date path for the rest of the method.
            businessResultPreferenceBatch = preferenceService.LoadPreferenceBatchesManagement(specificationId, filter.ProductionUnitId);
            result.Merge(businessResultPreferenceBatch);

            //Get preference
            if (result.IsSuccess)
            {
                businessResultPreferenceAverageValue = preferenceService.LoadPreferenceAverageValue(specificationId, filter.ProductionUnitId);
                result.Merge(businessResultPreferenceAverageValue);
            }
            if (result.IsSuccess)
            {
                // The breeding limit preference is loaded by specification only, not by production
                // unit.
                businessResultPreferenceLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                result.Merge(businessResultPreferenceLimit);
            }

            BusinessResult<List<BatchesFollowUpSowParity>> businessResultBatchesFollowUpSowParity = new BusinessResult<List<BatchesFollowUpSowParity>>();
            BatchService batchService = new BatchService();
            BusinessResult<BatchSchedule> businessResultBatchSchedule = new BusinessResult<BatchSchedule>();
            List<BatchesFollowUpSowParity> batchesFollowUpSowParityView = new List<BatchesFollowUpSowParity>();
            // Batches chosen for the calculation. In selected-batch mode this list stays empty.
            List<Batch> batches = new List<Batch>();

            // Starts as Guid.Empty and is replaced only in batch mode when the filter needs
            // initialising.
            Guid? productionUnitBatchId = Guid.Empty;
            List<Guid> batchIds = new List<Guid>();

            //Variable to determine the concerned batches
            DateTime? fromCoveringDate = null;
            // Covering date bounds are set only in selected-batch mode. In batch mode both stay
            // null when passed to the artificial weaning load and the rule.
            DateTime? toCoveringDate = null;

            BusinessResult<List<SowCareerResultBreedingEvent>> businessResultEventCareer = new BusinessResult<List<SowCareerResultBreedingEvent>>();

            #region Load batches
            //Retrieving the list of the last production unit batch
            if (result.IsSuccess && businessResultPreferenceBatch.Value.BatchesManagementMode != BatchesManagementMode.SelectedBatch)
            {
                //Load batch schedule
                businessResultBatchSchedule = batchService.LoadBatchSchedule(specificationId, filter.ProductionUnitId, BatchPart.PartA);
                // The batch schedule (part A) is loaded only in batch modes, since the other
                // branches read its batches and group number.
                result.Merge(businessResultBatchSchedule);
                // An empty schedule ends the load with a successful result and a null value, which
                // the callers treat as nothing to show.
                if (result.IsSuccess && businessResultBatchSchedule.Value.Batches.Count == 0)
                {
                    //If no batch is retrieved, there is nothing to calculate
                    return result;
                }
            }

            //Filters initialization for the production unit last batches
            if (result.IsSuccess && !filter.LastCoveringDate.HasValue && filter.BatchId == null)
            {
                // Filter defaults are applied only when the caller supplied neither a last
                // covering date nor a batch id.
                if (businessResultPreferenceBatch.Value.BatchesManagementMode != BatchesManagementMode.SelectedBatch)
                {
                    // Picks the most recent batch by event date that has at least one covered sow.
                    // With none, FirstOrDefault gives Guid.Empty.
                    productionUnitBatchId = businessResultBatchSchedule.Value.Batches.Where(item => item.CoveredSow > 0).OrderByDescending(item => item.EventDate).Select(item => item.Id).FirstOrDefault();
                }

                //Initialize the covering mode filter
                BusinessResult businessResultInitFilter = null;

                //Get empty batch filter
                if (businessResultPreferenceBatch.Value.BatchesManagementMode == BatchesManagementMode.SelectedBatch)
                {
                    // In selected-batch mode there is no batch or group number to pass. InitFilter
                    // then looks up the last covering date instead.
                    businessResultInitFilter = InitFilter(preferenceBatchesManagement: businessResultPreferenceBatch.Value, batchId: null, groupNumber: 0, filter);
                }
                else
                {
                    // A missing group number becomes 0. InitFilter uses it only when the filter
                    // has no BatchesNumber yet.
                    businessResultInitFilter = InitFilter(preferenceBatchesManagement: businessResultPreferenceBatch.Value, batchId: productionUnitBatchId, groupNumber: businessResultBatchSchedule.Value.GroupNumber.GetValueOrDefault(), filter);
                }

                // InitFilter changes the filter in place, so the branches below read the filled
                // BatchId, BatchesNumber, LastCoveringDate or CoveringGroupNumber.
                result.Merge(businessResultInitFilter);
            }
            #endregion Load batches

            #region Recover retrieved batches
            //Recovery of the previous concerned batches depending if a batch id is set in the filters or if a lastCoveringDate
            if (result.IsSuccess)
            {
                // Batch modes select whole batches. Selected-batch mode instead selects dated
                // covering windows.
                if (businessResultPreferenceBatch.Value.BatchesManagementMode != BatchesManagementMode.SelectedBatch)
                {
                    //BatchId (filter or from ProductionUnitBatch) : array retrieving from the currently opened array
                    if (GuidHelper.IsNullOrEmpty(filter.BatchId))
                    {
                        // Without a batch id there is nothing to select, so the method returns
                        // with a null value.
                        return result;
                    }
                    // The event date of the filtered batch is the upper bound of the batch window.
                    DateTime batchEventDate = businessResultBatchSchedule.Value.Batches.FirstOrDefault(item => Guid.Equals(item.Id, filter.BatchId.GetValueOrDefault())).EventDate;
                    // Keeps batches on or before that date that have covered sows, newest first.
                    IOrderedEnumerable<Batch> evt = businessResultBatchSchedule.Value.Batches
                                                                               .Where(item => DateHelper.IsLessThanOrEqualTo(item.EventDate, batchEventDate)
                                                                                     && item.CoveredSow > 0)
                                                                               .OrderByDescending(item => item.EventDate);

                    //Inject batches retrieved in filter
                    batches = evt.Take(filter.BatchesNumber.Value).ToList();

                    // Example: with BatchesNumber 3, batches dated weeks 10, 8, 6 and 4, and week
                    // 8 selected, the ids of weeks 8, 6 and 4 are kept.
                    batchIds = batches.Select(item => item.Id).ToList();

                    // Loads the per-sow parity follow-up rows for exactly those batch ids.
                    businessResultBatchesFollowUpSowParity = BatchesFollowUpDal.LoadBatchesFollowUpBatch(ServiceContext.Current.DomainId, filter.ProductionUnitId, batchIds);
                    result.Merge(businessResultBatchesFollowUpSowParity);
                }
                else      //LastCoveringDate : retrieving of the btaches parametered in the production unit preference
                {
                    if (!filter.LastCoveringDate.HasValue)
                    {
                        // Without a last covering date (no covering found by InitFilter), no
                        // window can be built, so the method returns with a null value.
                        return result;
                    }

                    // BatchPeriod counts weeks per covering window and defaults to 1 when the
                    // preference leaves it unset.
                    int batchPeriod = preferenceAlert.BatchPeriod ?? 1;         //Number of weeks of a covering period
                    if (dicCoveringPeriod != null)
                    {
                        for (int i = 0; i < filter.CoveringGroupNumber; i++)
                        {
                            // Window i runs from LastCoveringDate - (i+1)*7*BatchPeriod + 1 day to
                            // LastCoveringDate - i*7*BatchPeriod. With a period of 1 and a last
                            // date D, i=0 gives D-6 to D and i=1 gives D-13 to D-7, so the windows
                            // are contiguous and go back in time.
                            dicCoveringPeriod.Add(filter.LastCoveringDate.Value.AddDays(((i + 1) * (-batchPeriod) * 7) + 1), filter.LastCoveringDate.Value.AddDays(i * ((-batchPeriod) * 7)));
                        }

                        //Initialise a valeur de début
                        fromCoveringDate = dicCoveringPeriod.Keys.ToList()[dicCoveringPeriod.Count - 1];
                        // The overall range starts at the last key in the dictionary's key order
                        // and ends at the filter's last covering date.
                        toCoveringDate = filter.LastCoveringDate.Value;
                    }

                    //Load production unit batches with followUps
                    businessResultBatchesFollowUpSowParity = BatchesFollowUpDal.LoadBatchesFollowUpPeriod(ServiceContext.Current.DomainId, filter.ProductionUnitId, fromCoveringDate, toCoveringDate, businessResultPreferenceAverageValue.Value.CoveringFarrowingAverageValue.GetValueOrDefault(), businessResultPreferenceLimit.Value.CoveringUltrasonIntervalMin.GetValueOrDefault(), businessResultPreferenceLimit.Value.CoveringUltrasonIntervalMax.GetValueOrDefault());
                    result.Merge(businessResultBatchesFollowUpSowParity);
                }
            }
            #endregion Recover retrieved batches

            #region Count coverings
            if (result.IsSuccess)
            {
                // The rows actually used for the event load: either one page or all rows.
                List<BatchesFollowUpSowParity> batchesFollowUpSowParityBySets = new List<BatchesFollowUpSowParity>();

                #region Pagination
                if (nbMax != null)
                {
                    // Without a first breeder, the page starts at the first follow-up row.
                    int startIndex = 0;
                    if (firstBreederId != null)
                    {
                        //Search index of the first breeder
                        startIndex = businessResultBatchesFollowUpSowParity.Value.FindIndex(item => Guid.Equals(item.SowId, firstBreederId.GetValueOrDefault()));
                    }
                    // Copies up to nbMax consecutive rows from startIndex and stops at the end of
                    // the list.
                    for (int i = 0; i < nbMax.GetValueOrDefault(); i++)
                    {
                        //If it is the last breeder
                        if (i + startIndex >= businessResultBatchesFollowUpSowParity.Value.Count)
                        {
                            break;
                        }

                        //Filling of the list for the counting counting loading
                        batchesFollowUpSowParityBySets.Add(businessResultBatchesFollowUpSowParity.Value[i + startIndex]);
                    }

                    //Determine if there are more results to retrieve
                    nextKey = batchesFollowUpSowParityBySets.Count == nbMax ? batchesFollowUpSowParityBySets.LastOrDefault().SowId : (Guid?)null;

                    //Delete last result required to check if there are more results
                    Guid? lastSowId = nextKey;
                    // Example: nbMax 3 and rows A, B, C, D give a page A, B, C, so nextKey is C
                    // and the page keeps A and B. The next call starts at C's first row, takes C
                    // and D, and returns a null key.
                    if (lastSowId != null)
                    {
                        // Every row of the key sow is removed, not only the last one, so that sow
                        // is delivered whole on the next page.
                        batchesFollowUpSowParityBySets = batchesFollowUpSowParityBySets.Where(item => !Guid.Equals(item.SowId, lastSowId)).ToList();
                    }
                }
                else
                {
                    // Without nbMax (aggregate mode), every follow-up row is used.
                    batchesFollowUpSowParityBySets = businessResultBatchesFollowUpSowParity.Value;
                }
                #endregion Pagination

                // The check is on the full follow-up list. When it is empty, no events are loaded
                // and the career event value stays null, which skips the calculation below.
                if (businessResultBatchesFollowUpSowParity.Value.Count > 0)
                {
                    //Retrieving of the batches calendar events
                    batchesFollowUpSowParityView = BatchesFollowUpService.LoadBatchesFollowUpSowParityAllEvents(batchesFollowUpSowParityBySets);
                    // Loads the sows' breeding career events matching the expanded follow-up
                    // calendar entries.
                    businessResultEventCareer = BatchesFollowUpDal.LoadBatchesFollowUpEvents(ServiceContext.Current.DomainId, filter.ProductionUnitId, batchesFollowUpSowParityView);
                    result.Merge(businessResultEventCareer);
                }
            }
            #endregion Count coverings

            #region Load artificial weanings of sows which are going to exit
            if (result.IsSuccess)
            {
                // Batch ids are empty in selected-batch mode, and covering dates are null in batch
                // mode. Each path therefore narrows this query only by its own criteria.
                BusinessResult<List<SowCareerResultBreedingEvent>> businessResultArtificialWeaning = BatchResultDal.LoadArtificialWeanings(ServiceContext.Current.DomainId, filter.ProductionUnitId, batchIds, fromCoveringDate, toCoveringDate, businessResultPreferenceAverageValue.Value.CoveringFarrowingAverageValue.GetValueOrDefault());
                result.Merge(businessResultArtificialWeaning);
                if (result.IsSuccess && businessResultArtificialWeaning.Value.Count > 0 && businessResultEventCareer.Value != null)
                {
                    // Artificial weanings are appended to the career events. If no follow-up
                    // events were loaded, Value is null and nothing is appended.
                    businessResultEventCareer.Value.AddRange(businessResultArtificialWeaning.Value);
                }
            }
            #endregion Load artificial weanings of sows which are going to exit

            #region Calculation of all coverings
            // The calculation runs only when career events were loaded. Otherwise the result stays
            // successful with a null value.
            if (result.IsSuccess && businessResultEventCareer.Value != null && result.IsSuccess)
            {
                //Calculation of the covering criterias by range of value
                result.Value = GestationFlowRule.CalculationGestationFlowCriteriaCounters(observationDate: observationDate, isBatchManagement: businessResultPreferenceBatch.Value.BatchesManagementMode != BatchesManagementMode.SelectedBatch, fromCoveringDate, toCoveringDate, businessResultEventCareer.Value, batches, dicCoveringPeriod, isSowsDetail, businessResultPreferenceLimit.Value, businessResultPreferenceAverageValue.Value);
            }
            #endregion Calculation of all coverings

            return result;
        }
        #endregion GestationFlowCriterias

        #region Filter
        /// <summary>
        /// Method that initialise the filter
        /// </summary>
        /// <param name="preferenceBatchesManagement">Breeding order preference</param>
        /// <param name="batchId">The batch identifier</param>
        /// <param name="groupNumber">The batch groups number</param>
        /// <param name="filter">Filter</param>
        /// <returns>Business result with the initialised filter</returns>
        public static BusinessResult InitFilter(PreferenceBatchesManagement preferenceBatchesManagement, Guid? batchId, int groupNumber, FilterGestationFlow filter)
        {
            if (filter == null)
            {
                // The filter is changed in place and also returned through the callers, so it is
                // required.
                throw new ArgumentNullException(nameof(filter));
            }
            if (preferenceBatchesManagement == null)
            {
                throw new ArgumentNullException(nameof(preferenceBatchesManagement));
            }

            BusinessResult result = new BusinessResult();

            // Batch modes take the given batch id as the filter batch, whatever the filter held
            // before.
            if (preferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.SelectedBatch)
            {
                filter.BatchId = batchId;
                // A caller-supplied BatchesNumber is kept. Only a missing one falls back to the
                // schedule's group number.
                filter.BatchesNumber = !filter.BatchesNumber.HasValue ? groupNumber : filter.BatchesNumber;
            }
            else
            {
                //Recovery the last covering
                BusinessResult<DateTime?> businessResultCovering = GestationFlowDal.GetLastCovering(ServiceContext.Current.DomainId, filter.ProductionUnitId);
                result.Merge(businessResultCovering);
                if (result.IsSuccess && businessResultCovering.Value.HasValue)
                {
                    // The date is moved to the last day of its week, using the installed licence's
                    // country, so the windows computed from it end on a week boundary.
                    filter.LastCoveringDate = PODateHelper.GetLastDayOfWeek(businessResultCovering.Value.Value, ServiceContext.Current.InstalledLicence.Country);

                    //Default number of periods to retrieve
                    filter.CoveringGroupNumber = !filter.CoveringGroupNumber.HasValue ? Constants.CoveringGroupNumber : filter.CoveringGroupNumber;
                }
                else
                {
                    //No last covering date: default number of periods
                    filter.CoveringGroupNumber = Constants.CoveringGroupNumber;
                }
            }

            return result;
        }

        /// <summary>
        /// Method that initialise the filter with its default values
        /// </summary>
        /// <param name="specificationId">The specification identifier</param>
        /// <param name="preferenceBatchesManagement">Breeding order preference</param>
        /// <param name="filter">The filter to initialise</param>
        /// <returns>Business result with the initialised filter</returns>
        public BusinessResult<FilterGestationFlow> InitFilter(int specificationId, PreferenceBatchesManagement preferenceBatchesManagement, FilterGestationFlow filter)
        {
            // Unlike the static overload, this one loads the batch schedule itself and returns the
            // filled filter as its value.
            if (preferenceBatchesManagement == null)
            {
                throw new ArgumentNullException(nameof(preferenceBatchesManagement));
            }
            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }

            BusinessResult<FilterGestationFlow> result = new BusinessResult<FilterGestationFlow>();

            Guid? batchId = null;
            // The schedule's group number is a byte?, and it is widened to int (0 when missing)
            // when passed on.
            byte? groupNumber = null;

            if (preferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.SelectedBatch)
            {
                //Get the batch schedule
                BusinessResult<BatchSchedule> businessEventResult = new BatchService().LoadBatchSchedule(specificationId, filter.ProductionUnitId, BatchPart.PartA);
                result.Merge(businessEventResult);

                //Default group number
                groupNumber = businessEventResult.Value.GroupNumber;

                if (!businessEventResult.Value.Batches.IsNullOrEmpty())
                {
                    // Same choice as the criteria load: the most recent batch by event date that
                    // has covered sows.
                    batchId = businessEventResult.Value.Batches.Where(item => item.CoveredSow > 0).OrderByDescending(item => item.EventDate).Select(item => item.Id).ToList().FirstOrDefault();
                }
            }

            //Get the filter empty batch filter
            BusinessResult businessResultInitFilter = InitFilter(preferenceBatchesManagement: preferenceBatchesManagement, batchId: preferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.SelectedBatch ? null : batchId, groupNumber: preferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.SelectedBatch ? 0 : groupNumber.GetValueOrDefault(), filter);
            result.Merge(businessResultInitFilter);
            if (result.IsSuccess)
            {
                // The filter was already changed in place. It is exposed as the value only on
                // success.
                result.Value = filter;
            }

            return result;
        }
        #endregion Filter
    }
}
