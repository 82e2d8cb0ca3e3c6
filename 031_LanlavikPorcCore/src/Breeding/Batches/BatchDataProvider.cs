/*
 * Keeps an in-memory cache of batch schedules, one per production unit, and of their batches by
 * batch id, and answers batch queries from it. Every public query first calls LoadCache, which
 * fetches a missing schedule from IBatchService, fills in each batch's date windows through
 * ComputeBatchIntervals and caches the schedule and its batches. Filtering and selection are left
 * to BatchRule. UpdateBatchSchedule saves a changed schedule, then drops the cached copy so that
 * the next read reloads it. Batch statistics are fetched one production unit at a time by a single
 * background worker, which takes its work from a queue and writes the results onto the cached
 * Batch objects.
 */
#region Namespaces

using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// This class describes methods available for Managing Batches.
    /// </summary>
    /// <remarks>
    /// BatchDataProvider is based on IBatchService
    /// </remarks>
    public class BatchDataProvider : BusinessDataProviderBase, IDisposable
    {
        #region Fields

        /// <summary>
        /// Public static description of this provider, created with application scope like the two
        /// cache descriptions below.
        /// </summary>
        public static readonly BusinessDataProviderDescription<BatchDataProvider> Description = new BusinessDataProviderDescription<BatchDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Both cache descriptions are static and application-scoped. Cached schedules and batches
        /// are therefore shared by every caller that resolves them, not held per call.
        /// </summary>
        private static CacheDescription<Guid, Batch> _batchCacheDescription = new CacheDescription<Guid, Batch>(ObjectScope.Application);
        private static CacheDescription<Guid, BatchSchedule> _batchScheduleCacheDescription = new CacheDescription<Guid, BatchSchedule>(ObjectScope.Application);
        /// <summary>
        /// Production unit ids waiting for a statistics load. The Contains check in
        /// UpdateStatisticsAsync keeps each id here at most once. An id leaves the queue when its
        /// load starts, so it can be queued again while that load is still running.
        /// </summary>
        private Queue<Guid> _statisticsQueue = new Queue<Guid>();
        /// <summary>
        /// used to calculate statistics in background
        /// </summary>
        private BackgroundWorker _statisticsBackgroundWorker = null;

        #endregion

        #region Properties

        /// <summary>
        /// Resolves the batch cache from its description through InstanceFor on every read. It is
        /// keyed by batch id only, so it holds the batches of every production unit that has been
        /// loaded.
        /// </summary>
        private Cache<Guid, Batch> _batchCache { get { return InstanceFor(_batchCacheDescription); } }

        /// <summary>
        /// Resolves the schedule cache on every read. It is keyed by production unit id, and each
        /// entry owns the list of batches that were also added to the batch cache.
        /// </summary>
        private Cache<Guid, BatchSchedule> _batchScheduleCache { get { return InstanceFor(_batchScheduleCacheDescription); } }

        #endregion

        #region Methods

        #region public

        /// <summary>
        /// Destroy cache.
        /// </summary>
        /// <param name="productionUnitId">Production Unit Id</param>
        public void Clear(Guid productionUnitId)
        {
            // If no schedule is cached for the unit, nothing happens. Cached batches are only
            // reachable through their schedule here.
            if (_batchScheduleCache.ContainsByTechnicalKey(productionUnitId))
            {
                // The schedule's batches are enumerated before the schedule itself is removed.
                // Removing the schedule first would leave its batch entries in the batch cache
                // with no way to find them.
                foreach (Batch b in _batchScheduleCache.GetByTechnicalKey(productionUnitId).Batches)
                {
                    _batchCache.RemoveByTechnicalKey(b.Id);
                }
                _batchScheduleCache.RemoveByTechnicalKey(productionUnitId);
            }
        }

        /// <summary>
        /// Load current cache.
        /// </summary>
        /// <param name="specificationId">Species Id</param>
        /// <param name="productionUnitId">Production Unit Id</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult LoadCache(int specificationId, Guid productionUnitId)
        {
            BusinessResult result = new BusinessResult();
            // Only a cache miss calls the service. On a hit, the returned result has no service
            // messages merged into it.
            if (!_batchScheduleCache.ContainsByTechnicalKey(productionUnitId))
            {
                // BatchPart.All asks the service for the whole schedule, including its batches.
                BusinessResult<BatchSchedule> resultBatchScheduleService = ServiceProviderHelper<IBatchService>.Instance.LoadBatchSchedule(specificationId, productionUnitId, BatchPart.All);
                result.Merge(resultBatchScheduleService);
                // On failure nothing is cached, so the next call to LoadCache tries the service
                // again.
                if (result.IsSuccess)
                {
                    // Date windows are computed once, before caching. Every later read sees
                    // batches whose covering, farrowing and weaning bounds are already set.
                    BatchSchedule batchSchedule = ComputeBatchIntervals(resultBatchScheduleService.Value);
                    _batchScheduleCache.Add(productionUnitId, batchSchedule);

                    foreach (Batch batch in batchSchedule.Batches)
                    {
                        // The same Batch objects go into both caches. A batch reached through its
                        // schedule and one reached by id are therefore the same instance, which is
                        // what lets UpdateStatisticsCompleted update both views at once.
                        _batchCache.Add(batch.Id, batch);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Update batch schedule
        /// </summary>
        /// <param name="batchSchedule">Batch schedule</param>
        /// <returns></returns>
        private static BatchSchedule ComputeBatchIntervals(BatchSchedule batchSchedule)
        {
            // Cober
            DateTime? nextBatchEventDate = null;
            // Parir
            DateTime? nextBatchEventDateFarrowing = null;

            Batch batch = new Batch();
            // The batch list is replaced by a copy sorted by EventDate. Neighbour dates read below
            // come from this order, and callers of LoadBatches see batches in date order.
            batchSchedule.Batches = batchSchedule.Batches.OrderBy(item => item.EventDate).ToList();
            for (int index = 0; index < batchSchedule.Batches.Count; index++)
            {
                batch = batchSchedule.Batches[index];

                //  Appel de la regle metier pour calculer le borne
                List<DateTimeInterval> intervalResultList;
                // Only the covering and farrowing schedules set nextBatchEventDateFarrowing. In every
                // other mode it stays null for all batches.
                if (batchSchedule.BatchesManagementMode == BatchesManagementMode.CoveringBatchSchedule
                    || batchSchedule.BatchesManagementMode == BatchesManagementMode.FarrowingBatchSchedule)
                {
                    // The neighbour date is the following batch's EventDate moved back by
                    // DayNumber, with a missing DayNumber counting as 0. For example, a next batch
                    // on 10 March with DayNumber 3 gives 7 March. The last batch has no follower
                    // and gets null.
                    if (index + 1 < batchSchedule.Batches.Count)
                    {
                        nextBatchEventDateFarrowing = batchSchedule.Batches[index + 1].EventDate.AddDays(-(batchSchedule.DayNumber ?? 0));
                    }
                    else
                    {
                        nextBatchEventDateFarrowing = null;
                    }
                }

                // In Free mode, nextBatchEventDate holds the EventDate of the previous batch in
                // sorted order, because it is assigned only after this call. It is null for the
                // first batch, and null for every batch in the other modes.
                intervalResultList = BatchRule.CalculateBatchInterval(batchSchedule.BatchesManagementMode,
                                                                      batch.EventDate,
                                                                      batchSchedule.DayNumber,
                                                                      batchSchedule.CoveringFarrowingAverageValue,
                                                                      batch.GroupNo,
                                                                      (batchSchedule.GroupNumber ?? 0),
                                                                      batchSchedule.IrregularGroupNo,
                                                                      (batchSchedule.RegularInterval ?? 0),
                                                                      batchSchedule.IrregularInterval,
                                                                      (batchSchedule.WeaningAgeRegular ?? 0), batchSchedule.AverageAgeInTheWeaning,
                                                                      nextBatchEventDate,
                                                                      nextBatchEventDateFarrowing);


                // The rule's list is read by position and must hold at least six intervals.
                // Entries 0 and 1 are covering expected and allowed, 2 and 3 farrowing, 4 and 5
                // weaning, each given as start and end. The batch is changed in place.
                batch.CoveringExpectedDateMin = intervalResultList[0].StartDate;
                batch.CoveringExpectedDateMax = intervalResultList[0].EndDate;
                batch.CoveringAllowedDateMin = intervalResultList[1].StartDate;
                batch.CoveringAllowedDateMax = intervalResultList[1].EndDate;

                batch.FarrowingExpectedDateMin = intervalResultList[2].StartDate;
                batch.FarrowingExpectedDateMax = intervalResultList[2].EndDate;
                batch.FarrowingAllowedDateMin = intervalResultList[3].StartDate;
                batch.FarrowingAllowedDateMax = intervalResultList[3].EndDate;

                batch.WeaningExpectedDateMin = intervalResultList[4].StartDate;
                batch.WeaningExpectedDateMax = intervalResultList[4].EndDate;
                batch.WeaningAllowedDateMin = intervalResultList[5].StartDate;
                batch.WeaningAllowedDateMax = intervalResultList[5].EndDate;

                if (batchSchedule.BatchesManagementMode == BatchesManagementMode.Free)
                {
                    // Set after the interval call, so it feeds the next iteration, not the current
                    // one.
                    nextBatchEventDate = batch.EventDate;
                }

            }

            // Returns the same schedule instance it was given, with its Batches list replaced and
            // the batches updated.
            return batchSchedule;
        }

        /// <summary>
        /// Load Batch
        /// </summary>
        /// <param name="specificationId">Specification identifier</param>
        /// <param name="productionUnitId">Production unit identfiier</param>
        /// <param name="key">batch key</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult<Batch> LoadBatch(int specificationId, Guid productionUnitId, Guid key)
        {
            BusinessResult<Batch> result = new BusinessResult<Batch>();
            result.Merge(LoadCache(specificationId, productionUnitId));
            if (result.IsSuccess)
            {
                // The lookup is by batch id across every cached unit, so a key belonging to
                // another already-cached unit is also found. An unknown key leaves Value unset
                // even though the result can still succeed.
                if (_batchCache.ContainsByTechnicalKey(key))
                {
                    result.Value = _batchCache.GetByTechnicalKey(key);
                }
            }
            return result;
        }

        /// <summary>
        /// Load batches
        /// </summary>
        /// <param name="specificationId">Specification identifier</param>
        /// <param name="productionUnitId">Production unit identfiier</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult<List<Batch>> LoadBatches(int specificationId, Guid productionUnitId)
        {
            BusinessResult<List<Batch>> result = new BusinessResult<List<Batch>>();
            result.Merge(LoadCache(specificationId, productionUnitId));
            if (result.IsSuccess)
            {
                // Returns the schedule's own Batches list, already sorted by event date in
                // ComputeBatchIntervals.
                result.Value = _batchScheduleCache.GetByTechnicalKey(productionUnitId).Batches;
            }
            return result;
        }

        /// <summary>
        /// Load batch schedule
        /// </summary>
        /// <param name="specificationId">Specification identifier</param>
        /// <param name="productionUnitId">Productoin unit identfiier</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult<BatchSchedule> LoadBatchSchedule(int specificationId, Guid productionUnitId)
        {
            BusinessResult<BatchSchedule> result = new BusinessResult<BatchSchedule>();
            result.Merge(LoadCache(specificationId, productionUnitId));
            if (result.IsSuccess)
            {
                result.Value = _batchScheduleCache.GetByTechnicalKey(productionUnitId);
            }
            return result;
        }

        /// <summary>
        /// Load possible batches according to breeding event.
        /// </summary>
        /// <param name="specificationId">Specification identifier</param>
        /// <param name="productionUnitId">Production unit identfiier</param>
        /// <param name="batchBreedingEventParams">batch breeding event params</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult<List<Batch>> LoadBatchesBreedingEvent(int specificationId, Guid productionUnitId, BatchBreedingEventParams batchBreedingEventParams)
        {
            // Null parameters are rejected before the cache is touched.
            if (batchBreedingEventParams == null) { throw new ArgumentNullException("batchBreedingEventParams"); }
            BusinessResult<List<Batch>> result = new BusinessResult<List<Batch>>();
            // cache
            result.Merge(LoadCache(specificationId, productionUnitId));
            // Rule
            if (result.IsSuccess && (batchBreedingEventParams.CoveringDate.HasValue ||
                batchBreedingEventParams.FarrowingDate.HasValue ||
                batchBreedingEventParams.WeaningDate.HasValue))
            {
                result.Value = BatchRule.LoadPossibleBatchesBreedingEvent(batchBreedingEventParams, _batchScheduleCache.GetByTechnicalKey(productionUnitId));
            }
            return result;
        }

        /// <summary>
        /// Load possible batches according to batch result criteria.
        /// </summary>
        /// <param name="specificationId">Specification identifier</param>
        /// <param name="productionUnitId">Production unit identfiier</param>
        /// <param name="batchResultParams">batch result params</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult<List<Batch>> LoadBatchesResult(int specificationId, Guid productionUnitId, BatchResultParams batchResultParams)
        {
            if (batchResultParams == null) { throw new ArgumentNullException("batchResultParams"); }

            // Value starts as an empty list. An early return below then yields an empty list
            // rather than null.
            BusinessResult<List<Batch>> result = new BusinessResult<List<Batch>> { Value = new List<Batch>() };

            // cache
            Guid scheduleProductionUnitId = productionUnitId;
            // If the parameters name a different, non-empty production unit, that unit's schedule
            // is loaded and used instead of the caller's.
            if (batchResultParams != null && !GuidHelper.IsNullOrEmpty(batchResultParams.ProductionUnitId) && !GuidHelper.IsEqual(batchResultParams.ProductionUnitId, productionUnitId))
            {
                scheduleProductionUnitId = batchResultParams.ProductionUnitId.Value;
                result.Merge(LoadCache(specificationId, scheduleProductionUnitId));
            }
            else
            {
                result.Merge(LoadCache(specificationId, productionUnitId));
            }

            //last batch used (for batchschedule free)
            BusinessResult<List<Guid>> resultLastBatchUsed = new BusinessResult<List<Guid>>();
            resultLastBatchUsed.Value = new List<Guid>();
            if (batchResultParams.OnlyLastBatches)
            {
                // Last-used batches are always requested for the caller's productionUnitId, even
                // when the schedule comes from the unit named in the parameters.
                resultLastBatchUsed = ServiceProviderHelper<IBatchService>.Instance.LoadLastBatchesUsed(productionUnitId);
                result.Merge(resultLastBatchUsed);
            }

            // If loading failed and no schedule is cached, the method returns with the empty list
            // and whatever errors were merged.
            if (!_batchScheduleCache.ContainsByTechnicalKey(scheduleProductionUnitId))
            {
                return result;
            }

            // Rule
            if (batchResultParams != null && resultLastBatchUsed.IsSuccess && resultLastBatchUsed.Value != null)
            {
                // The rule's result replaces the whole result, so messages merged earlier from
                // LoadCache and from the last-batches call are not carried over. Without
                // OnlyLastBatches, the list passed here is the empty one created above.
                result = BatchRule.LoadBatchesResult(batchResultParams, _batchScheduleCache.GetByTechnicalKey(scheduleProductionUnitId), resultLastBatchUsed.Value);
            }
            else
            {
                // Fallback when the last-batches call did not succeed: every batch of the schedule
                // is returned.
                result.Value = _batchScheduleCache.GetByTechnicalKey(scheduleProductionUnitId).Batches;
            }

            return result;
        }

        /// <summary>
        /// Get default batch number according to breeding event.
        /// </summary>
        /// <param name="specificationId">Specification identifier</param>
        /// <param name="productionUnitId">Production unit identfiier</param>
        /// <param name="batchBreedingEventParams">batch breeding event params</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult<Guid?> GetDefaultBatch(int specificationId, Guid productionUnitId, BatchBreedingEventParams batchBreedingEventParams)
        {
            BusinessResult<Guid?> result = new BusinessResult<Guid?>();
            // cache
            result.Merge(LoadCache(specificationId, productionUnitId));
            if (result.IsSuccess)
            {
                // On success the rule's own result is returned as is, without the messages merged
                // from LoadCache. Unlike LoadBatchesBreedingEvent, the parameters are not
                // null-checked here.
                return BatchRule.GetDefaultBatch(batchBreedingEventParams, _batchScheduleCache.GetByTechnicalKey(productionUnitId));
            }

            return result;
        }

        /// <summary>
        /// Update batch schedule.
        /// </summary>
        /// <param name="specificationId">Specification identifier</param>
        /// <param name="productionUnitId">Production unit identfiier</param>
        /// <param name="batchesManagementMode">batches management mode</param>
        /// <param name="coveringFarrowingAverageValue">covering farrowing average value</param>
        /// <param name="averageAgeInTheWeaning">average age in the weaning</param>
        /// <param name="batchBreedingEventParams">batch breeding event params</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult<Guid?> UpdateBatchSchedule(int specificationId, Guid productionUnitId, BatchesManagementMode batchesManagementMode, int coveringFarrowingAverageValue, int averageAgeInTheWeaning, BatchBreedingEventParams batchBreedingEventParams, string country)
        {
            BusinessResult<Guid?> result = new BusinessResult<Guid?> { Value = null };
            // The rule is given a horizon one year from today's date for applying the schedule's
            // frequency.
            DateTime systemDateNowPlusOneYear = DateTime.Today.AddMonths(12); // to apply frequency 
            // Reads the cached schedule without calling LoadCache first. It relies on the schedule
            // for this unit already being in the cache.
            BatchSchedule batchSchedule = BatchRule.UpdateBatchSchedule(batchesManagementMode, coveringFarrowingAverageValue, averageAgeInTheWeaning, _batchScheduleCache.GetByTechnicalKey(productionUnitId), systemDateNowPlusOneYear, country);
            result.Merge(ServiceProviderHelper<IBatchService>.Instance.SaveBatchSchedule(productionUnitId, batchSchedule, batchesManagementMode, coveringFarrowingAverageValue, averageAgeInTheWeaning));
            // Only a successful save drops the cached copy. After a failed save, the old schedule
            // stays cached and the save's messages are returned.
            if (result.IsSuccess)
            {
                // Clearing forces the GetDefaultBatch call below to reload the saved schedule from
                // the service and recompute its intervals.
                Clear(productionUnitId);
                // The result is replaced by GetDefaultBatch's result, so the save's messages are
                // not returned.
                result = GetDefaultBatch(specificationId, productionUnitId, batchBreedingEventParams);
                // An UpdatedBatchSchedule violation from the rule is swapped for a
                // CalledBatchSchedule error carrying the resource key shown.
                if (result.HasViolations(BusinessErrorKindsCore.UpdatedBatchSchedule))
                {
                    result.Clear(BusinessErrorKindsCore.UpdatedBatchSchedule);
                    result.AddError(BusinessErrorKindsCore.CalledBatchSchedule, "Core.Breeding.Errors.CalledBatchSchedule");
                }
            }
            return result;
        }

        /// <summary>
        /// Check batches and replace them if necessary.
        /// </summary>
        /// <param name="specificationId">Specification identifier</param>
        /// <param name="productionUnitId">Production unit identfiier</param>
        /// <param name="batchBreedingEventParams">batch breeding event params</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult<List<Guid>> CheckBatches(int specificationId, Guid productionUnitId, List<BatchBreedingEventParams> batchBreedingEventParams)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            // cache
            result.Merge(LoadCache(specificationId, productionUnitId));
            if (result.IsSuccess)
            {
                // As in GetDefaultBatch, a successful load returns the rule's result directly.
                return BatchRule.CheckBatches(batchBreedingEventParams, _batchScheduleCache.GetByTechnicalKey(productionUnitId));
            }
            return result;
        }

        /// <summary>
        /// Load batch log
        /// </summary>
        /// <param name="specificationId">Specification identifier</param>
        /// <param name="productionUnitId">Production unit identifier</param>
        /// <param name="logFirstDate">date min</param>
        /// <param name="logLastDate">date max</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult<List<Batch>> LoadBatchLog(int specificationId, Guid productionUnitId, DateTime logFirstDate, DateTime logLastDate)
        {
            BusinessResult<List<Batch>> result = new BusinessResult<List<Batch>>();
            // cache
            result.Merge(LoadCache(specificationId, productionUnitId));
            // Rule
            if (result.IsSuccess)
            {
                // The rule selects the batches for the given date range from the cached schedule,
                // and its result is returned directly.
                return BatchRule.LoadBatchesLog(logFirstDate, logLastDate, _batchScheduleCache.GetByTechnicalKey(productionUnitId));
            }
            return result;
        }

        /// <summary>
        /// Get last batch ended
        /// </summary>
        /// <param name="specificationId">Specification identifier</param>
        /// <param name="productionUnitId">Production Unit Id</param>
        /// <returns></returns>
        public BusinessResult<Guid?> GetLastBatchEnded(int specificationId, Guid productionUnitId)
        {
            BusinessResult<Guid?> result = new BusinessResult<Guid?>();
            //Cache
            result.Merge(LoadCache(specificationId, productionUnitId));
            if (result.IsSuccess)
            {
                BatchSchedule batchSchedule = _batchScheduleCache.GetByTechnicalKey(productionUnitId);
                if (!batchSchedule.Batches.IsNullOrEmpty())
                {
                    // The Any check ensures LastOrDefault below finds a batch, so dereferencing
                    // its Id is safe here.
                    if (batchSchedule.Batches.Any(item => item.IsEnded))
                    {
                        // Picks the ended batch with the latest EventDate. For example, ended
                        // batches dated 1 January and 1 February give the February batch's id.
                        // OrderBy is stable, so among equal dates the one later in the list wins.
                        // Value stays null when no batch has ended.
                        result.Value = batchSchedule.Batches.Where(item => item.IsEnded).OrderBy(item => item.EventDate).LastOrDefault().Id;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <value></value>
        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already released the worker, so any finalizer would have nothing
            // left to do.
            GC.SuppressFinalize(this);
        }

        ///
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the
        /// runtime from inside the finalizer and you should not reference
        /// other objects. Only unmanaged resources can be disposed.
        /// 
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The worker exists only while a statistics load is running or pending, so it is
                // often null here.
                if (_statisticsBackgroundWorker != null)
                {
                    _statisticsBackgroundWorker.Dispose();
                }
            }
        }

        /// <summary>
        /// Update statistics (do not wait for result).
        /// </summary>
        /// <param name="productionUnitId">The production unit identifier</param>
        public void UpdateStatisticsAsync(Guid productionUnitId)
        {
            // Requests for a unit that is already waiting are merged into the one queued entry.
            if (!_statisticsQueue.Contains(productionUnitId))
            {
                _statisticsQueue.Enqueue(productionUnitId);
            }

            // A non-null worker means a load is already running. The id just queued will be picked
            // up by UpdateStatisticsCompleted when that load finishes.
            if (_statisticsBackgroundWorker == null)
            {
                _statisticsBackgroundWorker = new BackgroundWorker();
                _statisticsBackgroundWorker.WorkerReportsProgress = false;
                _statisticsBackgroundWorker.WorkerSupportsCancellation = false;
                _statisticsBackgroundWorker.DoWork += new DoWorkEventHandler(LoadStatistics);
                _statisticsBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(UpdateStatisticsCompleted);
                // The first queued id is dequeued and started. This is usually the one just added,
                // unless earlier ids are still waiting.
                _statisticsBackgroundWorker.RunWorkerAsync(_statisticsQueue.Dequeue());
            }
        }

        #endregion

        #region private and protected

        /// <summary>
        /// Load batch statistics asynchronously (in a background worker).
        /// </summary>
        private void LoadStatistics(object sender, DoWorkEventArgs e)
        {
            // The argument is the production unit id dequeued in UpdateStatisticsAsync or
            // UpdateStatisticsCompleted. This runs on a worker thread.
            Guid productionUnitId = (Guid)e.Argument;

            // The service result is handed to UpdateStatisticsCompleted through e.Result. An
            // exception thrown here surfaces there as e.Error.
            e.Result = ServiceProviderHelper<IBatchService>.Instance.LoadBatchStatistics(productionUnitId);
        }

        /// <summary>
        /// Refresh statistics after loading completion.
        /// </summary>
        private void UpdateStatisticsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Error is checked before e.Result is read, because reading Result after a failed
            // DoWork throws. A failed or mistyped result becomes null, and that unit's statistics
            // are dropped without a retry.
            BusinessResult<Dictionary<Guid, BatchStatistics>> resultStatistics = e.Error == null ? e.Result as BusinessResult<Dictionary<Guid, BatchStatistics>> : null;

            if (resultStatistics != null && resultStatistics.IsSuccess)
            {
                // Statistics are keyed by batch id. Batches that are no longer in the batch cache,
                // for example after Clear, are skipped.
                foreach (KeyValuePair<Guid, BatchStatistics> keyStatistics in resultStatistics.Value)
                {
                    if (_batchCache.ContainsByTechnicalKey(keyStatistics.Key))
                    {
                        // Updating the cached instance also changes what the schedule cache
                        // returns, because both caches hold the same Batch objects.
                        Batch batch = _batchCache.GetByTechnicalKey(keyStatistics.Key);
                        batch.CoveredSow = keyStatistics.Value.CoveredSow;
                        batch.FarrowingSow = keyStatistics.Value.FarrowingSow;
                        batch.WeanedSow = keyStatistics.Value.WeanedSow;
                        batch.IsEnded = keyStatistics.Value.IsEnded;
                    }
                }
            }

            // With nothing left to load, handlers are detached and the worker is released. The
            // next UpdateStatisticsAsync call then builds a fresh worker.
            if (_statisticsQueue.Count == 0)
            {
                _statisticsBackgroundWorker.DoWork -= new DoWorkEventHandler(LoadStatistics);
                _statisticsBackgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(UpdateStatisticsCompleted);
                _statisticsBackgroundWorker.Dispose();
                _statisticsBackgroundWorker = null;
            }
            else
                _statisticsBackgroundWorker.RunWorkerAsync(_statisticsQueue.Dequeue());
            
        }

        #endregion

        #endregion

    }

}
