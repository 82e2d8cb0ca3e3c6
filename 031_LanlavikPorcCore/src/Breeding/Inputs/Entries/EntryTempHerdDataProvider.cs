/*
 * Keeps application-scoped caches of temporary-herd items and their parents, filled by
 * LoadTempHerdItems from IBreedingEntryService. LoadTempHerdItem and LoadTempHerdParent only read
 * those caches and return null for any id not yet loaded, so a search has to run first. Entries
 * build up across searches for the same production unit, and both caches are emptied when the unit
 * changes.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    public class EntryTempHerdDataProvider : BusinessDataProviderBase
    {
        #region Champs
        /// <summary>
        /// Production unit of the last successful search; a search for a different unit empties
        /// both caches before loading.
        /// </summary>
        private Guid _productionUnitId = Guid.Empty;

        /// <summary>
        /// Description du data provider.
        /// </summary>
        public static readonly BusinessDataProviderDescription<EntryTempHerdDataProvider> Description = new BusinessDataProviderDescription<EntryTempHerdDataProvider>(ObjectScope.Application);

        private static CacheDescription<Guid, EntryTempHerdItem> _cacheDescription = new CacheDescription<Guid, EntryTempHerdItem>(ObjectScope.Application);

        private static CacheDescription<Guid, EntryTempHerdParent> _parentCacheDescription = new CacheDescription<Guid, EntryTempHerdParent>(ObjectScope.Application);
        #endregion

        #region Properties

        private Cache<Guid, EntryTempHerdItem> Cache
        {
            get { return InstanceFor(_cacheDescription); }
        }


        private Cache<Guid, EntryTempHerdParent> ParentCache
        {
            get { return InstanceFor(_parentCacheDescription); }
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Recherche des éléments du troupeau temporaire à partir des critères passés en paramètre.
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="filter">Paramètres de filtrage</param>
        /// <returns>Liste des éléments du troupeau temporaire</returns>
        public BusinessResult<List<EntryTempHerdItem>> LoadTempHerdItems(Guid productionUnitId, EntryTempHerdParams filter)
        {
            var result = new BusinessResult<List<EntryTempHerdItem>>();

            // Clearing happens before the service call, so if the call fails both caches stay
            // empty while this field keeps the previous unit.
            if (!GuidHelper.IsEqual(productionUnitId, _productionUnitId))
            {
                Cache.Clear();
                ParentCache.Clear();
            }

            var entriesResult = ServiceProviderHelper<IBreedingEntryService>.Instance.LoadTempHerdItems(productionUnitId, filter);
            result.Merge(entriesResult);

            if (result.IsSuccess && entriesResult.Value != null)
            {
                if (!entriesResult.Value.Items.IsNullOrEmpty())
                {
                    foreach (var item in entriesResult.Value.Items)
                    {
                        // An id that is already cached keeps its first-loaded entry. For example,
                        // if search A caches item X and a later search B returns X with changed
                        // data, LoadTempHerdItem(X) still returns A's copy.
                        if (Cache.ContainsByTechnicalKey(item.Id) == false)
                        {
                            Cache.Add(item.Id, item);
                        }
                    }
                }

                if (!entriesResult.Value.Parents.IsNullOrEmpty())
                {
                    foreach (var item in entriesResult.Value.Parents)
                    {
                        if (ParentCache.ContainsByTechnicalKey(item.Id) == false)
                        {
                            ParentCache.Add(item.Id, item);
                        }
                    }
                }

                // Set only after a successful call, so a failed search for a new unit clears the
                // caches again on the next call.
                _productionUnitId = productionUnitId;

                // Only the items are returned; parents are reached through LoadTempHerdParent. If
                // the service value is null, Value is left unset.
                result.Value = entriesResult.Value.Items;
            }

            return result;
        }

        /// <summary>
        /// Récupération de l'élément du troupeau temporaire associé à un id.
        /// </summary>
        /// <param name="id">Id de l'élément</param>
        /// <returns>Information sur l'élément.</returns>
        public EntryTempHerdItem LoadTempHerdItem(Guid id)
        {
            EntryTempHerdItem entry = null;

            // Only the cache is checked, with no call to the service, so this returns null until a
            // search has returned the item.
            if (Cache.ContainsByTechnicalKey(id))
            {
                entry = Cache.GetByTechnicalKey(id);
            }

            return entry;
        }

        /// <summary>
        /// Récupération parent associée à un id.
        /// </summary>
        /// <param name="id">Id du parent</param>
        /// <returns>Information sur le parent.</returns>
        public EntryTempHerdParent LoadTempHerdParent(Guid id)
        {
            EntryTempHerdParent entry = null;

            if (ParentCache.ContainsByTechnicalKey(id))
            {
                entry = ParentCache.GetByTechnicalKey(id);
            }

            return entry;
        }
        #endregion
    }
}
