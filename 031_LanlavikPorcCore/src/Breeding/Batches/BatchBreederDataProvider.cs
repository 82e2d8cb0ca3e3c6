/*
 * Keeps an application-scoped cache of batch breeder lists keyed by batch identifier, filled from
 * the batch service for one production unit at a time. LoadCache is the only member that calls the
 * service. LoadBatchBreeders and LoadBatchBreeder check the cache first, and on a miss they set
 * the state to Empty so that LoadCache fetches the batch even when the production unit is
 * unchanged. The remembered production unit decides whether the whole cache is dropped before a
 * load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    public class BatchBreederDataProvider : BusinessDataProviderBase
    {
        public static readonly BusinessDataProviderDescription<BatchBreederDataProvider> Description = new BusinessDataProviderDescription<BatchBreederDataProvider>(ObjectScope.Application);

        private static CacheDescription<Guid, List<BatchBreeder>> _batchBreederCacheDescription = new CacheDescription<Guid, List<BatchBreeder>>(ObjectScope.Application);

        /// <summary>
        /// Production unit the cached lists belong to; set only after a successful, non-empty load,
        /// so it stays null until then.
        /// </summary>
        private Guid? _productionUnitId;

        private Cache<Guid, List<BatchBreeder>> _batchBreederCache
        {
            get { return InstanceFor(_batchBreederCacheDescription); }
        }

        /// <summary>
        /// Forces the next LoadCache to call the service; the remembered production unit is kept,
        /// so that load will not clear again.
        /// </summary>
        public void Clear()
        {
            this._batchBreederCache.Clear();
            this._batchBreederCache.State = CacheState.Empty;
        }

        public BusinessResult LoadCache(Guid productionUnitId, Guid batchId)
        {
            var returnResult = new BusinessResult();
            // With an Initialized state and the same unit, the service is not called and the new
            // result is returned as is; a change of unit also clears every cached batch first.
            if (_batchBreederCache.State == CacheState.Empty || !this._productionUnitId.HasValue || !GuidHelper.IsEqual(this._productionUnitId, productionUnitId))
            {
                if (!this._productionUnitId.HasValue || !GuidHelper.IsEqual(this._productionUnitId, productionUnitId))
                {
                    _batchBreederCache.Clear();
                }
                var batchBreederResult = ServiceProviderHelper<IBatchService>.Instance.LoadBatchBreeders(productionUnitId, batchId);
                returnResult.Merge(batchBreederResult);
                // A failed or empty load adds nothing and keeps the old state and unit, so the
                // next call asks the service again.
                if (returnResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(batchBreederResult.Value))
                {
                    _batchBreederCache.Add(batchId, batchBreederResult.Value);
                    _batchBreederCache.State = CacheState.Intialized;
                    this._productionUnitId = productionUnitId;
                }
            }

            return returnResult;
        }

        public BusinessResult<BatchBreeder> LoadBatchBreeder(Guid productionUnitId, Guid batchId, Guid key)
        {
            var returnResult = new BusinessResult<BatchBreeder>();

            List<BatchBreeder> batchBreeders = null;
            if (!_batchBreederCache.TryGetByTechnicalKey(batchId, out batchBreeders))
            {
                _batchBreederCache.State = CacheState.Empty;
                var loadBatchResult = this.LoadCache(productionUnitId, batchId);
                returnResult.Merge(loadBatchResult);
                _batchBreederCache.TryGetByTechnicalKey(batchId, out batchBreeders);
            }

            // A key absent from a non-empty list gives null, but a batch with no cached breeders
            // gives a new blank BatchBreeder; for example, key K missing from batch B's three
            // breeders returns null.
            if (!EnumerableHelper.IsNullOrEmpty(batchBreeders))
            {
                returnResult.Value = batchBreeders.Where(breederBatch => GuidHelper.IsEqual(breederBatch.Id, key)).FirstOrDefault();
            }
            else
            {
                returnResult.Value = new BatchBreeder();
            }

            return returnResult;
        }

        /// <summary>
        /// Load the batch breeder of the batch
        /// </summary>
        /// <param name="productionUnitId">Identifier of the production unit</param>
        /// <param name="batchId">Identifier of the batch</param>
        /// <returns>BusinessResult with the list of breeders of the batch</returns>
        public BusinessResult<List<BatchBreeder>> LoadBatchBreeders(Guid productionUnitId, Guid batchId)
        {
            var returnResult = new BusinessResult<List<BatchBreeder>>
            {
                Value = new List<BatchBreeder>()
            };

            List<BatchBreeder> breederValue = null; 
            if (!_batchBreederCache.TryGetByTechnicalKey(batchId, out breederValue))
            {
                _batchBreederCache.State = CacheState.Empty;
            }

            // Runs even on a cache hit, where a different production unit still clears and
            // reloads.
            returnResult.Merge(this.LoadCache(productionUnitId, batchId));
            // Value stays the empty list when the load fails or no breeders came back.
            if (returnResult.IsSuccess && _batchBreederCache.TryGetByTechnicalKey(batchId, out breederValue))
            {
                returnResult.Value = breederValue;
            }

            return returnResult;
        }
    }
}
