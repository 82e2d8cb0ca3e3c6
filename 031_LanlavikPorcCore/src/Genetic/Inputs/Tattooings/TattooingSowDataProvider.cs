/*
 * Caches tattooing sow records keyed by breeding event id, the same value callers pass as a
 * farrowing id, and fills that cache from the tattooing service. Each service load goes through
 * AddToCache, which first drops the cached records of the incoming sows, so a sow's parities are
 * replaced as a set. Some lookups fall back to the service on a miss and others read only the
 * cache. Depending on the method, a miss gives null or an empty TattooingSow.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    public class TattooingSowDataProvider : BusinessDataProviderBase
    {
        #region Public Fields
        public static readonly BusinessDataProviderDescription<TattooingSowDataProvider> Description =
            new BusinessDataProviderDescription<TattooingSowDataProvider>(Lanlavik.ComponentModel.ObjectScope.Application);
        #endregion

        #region Private Fields
        private static CacheDescription<Guid, TattooingSow> _tattooingSowCacheDescription = new CacheDescription<Guid, TattooingSow>(Lanlavik.ComponentModel.ObjectScope.Application);
        #endregion

        #region Private Properties
        private Cache<Guid, TattooingSow> TattooingSowCache
        {
            get { return this.InstanceFor(_tattooingSowCacheDescription); }
        }
        #endregion

        #region Public Methods
        public void Clear()
        {
            TattooingSowCache.Clear();
        }

        public void Clear(List<Guid> sowIds)
        {
            // Removes every cached record whose SowId is in sowIds, whatever its parity; an empty
            // list removes nothing.
            var list = TattooingSowCache.Values
                .Where(item => sowIds.Any(sowId => item.SowId == sowId)).ToList();

            if (!list.IsNullOrEmpty())
            {
                foreach (var tattooingSow in list)
                {
                    TattooingSowCache.RemoveByTechnicalKey(tattooingSow.BreedingEventId);
                }
            }
        }

        public TattooingSow LoadTattooingSow(Guid farrowingId)
        {
            TattooingSow tattooingSow = null;

            // On a miss, loads just this id from the service, which caches it on success, then
            // checks the cache again; null means the service had no record.
            if (TattooingSowCache.ContainsByTechnicalKey(farrowingId))
            {
                tattooingSow = TattooingSowCache.GetByTechnicalKey(farrowingId);
            }
            else
            {
                LoadTattooingSows(new List<Guid> { farrowingId });
                if (TattooingSowCache.ContainsByTechnicalKey(farrowingId))
                {
                    tattooingSow = TattooingSowCache.GetByTechnicalKey(farrowingId);
                }
            }

            return tattooingSow;
        }

        public void AddToCache(List<TattooingSow> tattooingSows)
        {
            if (tattooingSows == null)
            {
                throw new ArgumentNullException("tattooingSows");
            }

            // Clearing by sow rather than by key drops stale parities too: with parities 1, 2 and
            // 3 cached for a sow and only parity 4 incoming, only 4 remains.
            var sowIds = tattooingSows.Select(item => item.SowId).Distinct().ToList();
            Clear(sowIds);

            foreach (var tattooingSow in tattooingSows)
            {
                TattooingSowCache.Add(tattooingSow.BreedingEventId, tattooingSow);
            }
        }

        public BusinessResult<List<TattooingSow>> LoadTattooingSows(List<Guid> farrowingIds)
        {
            // The service result is returned unchanged; its records are cached only on success
            // with a non-empty list.
            var result = ServiceProviderHelper<ITattooingService>.Instance.LoadTattooingSows(farrowingIds);
            if (result.IsSuccess && !result.Value.IsNullOrEmpty())
            {
                AddToCache(result.Value);
            }

            return result;
        }

        public BusinessResult<List<TattooingSow>> LoadTattooingSows(Guid productionUnitId, string text, int nb)
        {
            var result = ServiceProviderHelper<ITattooingService>.Instance.LoadTattooingSows(productionUnitId, text, nb);
            if (result.IsSuccess && !result.Value.IsNullOrEmpty())
            {
                AddToCache(result.Value);
            }
            return result;
        }

        /// <summary>
        /// Load Tattooing Sow for Last Parity
        /// </summary>
        /// <param name="farrowingId">The farrowing Id</param>
        /// <returns>Encapsulate tattooing sow</returns>
        public TattooingSow LoadTattooingSowLastParity(Guid farrowingId)
        {
            // Cache-only: unlike LoadTattooingSow, a miss gives a new empty TattooingSow instead
            // of null, with no service call.
            if (TattooingSowCache.ContainsByTechnicalKey(farrowingId))
            {
                return TattooingSowCache.GetByTechnicalKey(farrowingId);
            }
            return new TattooingSow();
        }

        public List<TattooingSow> LoadTattooingSowsLastParity(Guid productionUnitId, string text, int nbRecord, List<Guid> excludedFarrowingIds)
        {
            var result = new List<TattooingSow>();
            var sowLastParity = new List<TattooingSow>();

            var loadedSows = LoadTattooingSows(productionUnitId, text, nbRecord);
            if (loadedSows.IsSuccess && !loadedSows.Value.IsNullOrEmpty())
            {
                // Keeps records whose RegisterNo starts with text, ignoring case under the current
                // culture, and whose breeding event is not excluded. It then sorts them by
                // BreederRule.RegisterNoForSort with the highest parity first.
                // excludedFarrowingIds must not be null here.
                sowLastParity =
                    loadedSows.Value.Where(item => item.RegisterNo.StartsWith(text, StringComparison.CurrentCultureIgnoreCase) && !excludedFarrowingIds.Any(exclus => exclus.Equals(item.BreedingEventId)))
                    .OrderBy(item => BreederRule.RegisterNoForSort(item.RegisterNo))
                    .ThenByDescending(item => item.Parity)
                    .ToList();
            }

            // Keeps the first record of each run of equal SowId, which is the highest parity after
            // the sort: parities 3, 2, 1 of one sow give only 3. Because sowId starts null, the
            // first record is always kept, and only adjacent duplicates are dropped.
            Guid? sowId = null;
            foreach (var sow in sowLastParity)
            {
                if (!sowId.IsEqual(sow.SowId))
                {
                    result.Add(sow);
                }
                sowId = sow.SowId;
            }
            return result;
        }

        public List<TattooingSow> LoadTattooingSowsParity(Guid sowId)
        {
            // Reads only the cache, so it lists just the parities already loaded for the sow,
            // highest first.
            return TattooingSowCache.Values.Where(item => item.SowId == sowId).OrderByDescending(item => item.Parity).ToList();
        }

        public TattooingSow LoadTattooingSowsParity(string text, Guid sowId)
        {
            var tattooingSow = new TattooingSow();
            int parity = 0;
            // Text that is not an integer, or a sow with nothing cached, gives a new empty
            // TattooingSow. A parsed parity with no match gives null from FirstOrDefault, for
            // example text "2" with parities 3 and 1 cached.
            if (Int32.TryParse(text, out parity))
            {
                List<TattooingSow> list = TattooingSowCache.Values.Where(item => item.SowId == sowId).OrderByDescending(item => item.Parity).ToList();
                if (!list.IsNullOrEmpty())
                {
                    tattooingSow = list.FirstOrDefault(item => item.Parity == parity);
                }
            }
            return tattooingSow;
        }
        #endregion
    }
}
