/*
 * Caches tattooing selections found by text search, for one production unit at a time.
 * LoadTattooeds queries the delivery service only when search text is given, caches each returned
 * selection by Id and returns them in a fresh list. LoadTattooeds and AddToCache both empty the
 * cache when the production unit differs from the one last seen, so entries from two units never
 * mix. LoadTattooed reads that cache without calling the service.
 */
#region

using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    public class TattooingSelectionDataProvider : BusinessDataProviderBase
    {
        #region Public Fields
        public static readonly BusinessDataProviderDescription<TattooingSelectionDataProvider> Description =
             new BusinessDataProviderDescription<TattooingSelectionDataProvider>(Lanlavik.ComponentModel.ObjectScope.Application);
        #endregion

        #region Private Fields
        private static CacheDescription<Guid, TattooingSelection> _tattooedCacheDescription =
            new CacheDescription<Guid, TattooingSelection>(Lanlavik.ComponentModel.ObjectScope.Application);

        /// <summary>
        /// Production unit the cached entries belong to; it starts as Guid.Empty, so the first call
        /// with another unit clears the cache before using it.
        /// </summary>
        private Guid _productionUnit = Guid.Empty;
        #endregion

        #region Private Properties
        private Cache<Guid, TattooingSelection> TattooedCache
        {
            get { return this.InstanceFor(_tattooedCacheDescription); }
        }
        #endregion

        #region Public Methods
        public BusinessResult<List<TattooingSelection>> LoadTattooeds(int specificationId, Guid farmId, Guid productionUnitId, string text, int nb, DateTime deliveryDate, List<Guid> ignoredTatooedIds)
        {
            if (!_productionUnit.IsEqual(productionUnitId))
            {
                TattooedCache.Clear();
                _productionUnit = productionUnitId;
            }
            BusinessResult<List<TattooingSelection>> result = new BusinessResult<List<TattooingSelection>>();
            result.Value = new List<TattooingSelection>();
            // Null or empty text skips the service call and returns an empty list.
            if (!string.IsNullOrEmpty(text))
            {
                var selections = ServiceProviderHelper<IDeliveryService>.Instance.LoadTattooingSelections(specificationId, farmId, productionUnitId, text,
                    nb, deliveryDate, ignoredTatooedIds);
                result.Merge(selections);
                // Service messages are merged even on failure, but entries are cached and returned
                // only when the call succeeds with a non-empty list.
                if (selections.IsSuccess && !selections.Value.IsNullOrEmpty())
                {
                    foreach (var tattooed in selections.Value)
                    {
                        AddToCache(tattooed, productionUnitId);
                        result.Value.Add(tattooed);
                    }
                }
            }

            return result;
        }

        public void AddToCache(TattooingSelection tattooed, Guid productionUnitId)
        {
            if (tattooed == null) throw new ArgumentNullException("tattooed");
            if (!_productionUnit.IsEqual(productionUnitId))
            {
                TattooedCache.Clear();
                _productionUnit = productionUnitId;
            }
            // Remove-then-add replaces an existing entry with the same Id instead of keeping the
            // old one.
            if (TattooedCache.ContainsByTechnicalKey(tattooed.Id))
            {
                TattooedCache.RemoveByTechnicalKey(tattooed.Id);
            }
            TattooedCache.Add(tattooed.Id, tattooed);
        }

        public TattooingSelection LoadTattooed(Guid tattooedId)
        {
            TattooingSelection result = null;

            // Returns null for an unknown Id; the production unit is not checked here, so this
            // reads whichever unit was cached last.
            if (TattooedCache.ContainsByTechnicalKey(tattooedId))
            {
                result = TattooedCache.GetByTechnicalKey(tattooedId);
            }
            return result;
        }
        #endregion
    }
}
