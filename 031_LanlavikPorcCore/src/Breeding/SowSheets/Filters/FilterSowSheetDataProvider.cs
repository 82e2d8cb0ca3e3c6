namespace Lanlavik.Porc.Core.Breeding.SowSheets.Filters
{
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Sow sheet DataProvider
    /// </summary>
    public class FilterSowSheetDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Provides an instance of the <see cref="FilterSowSheetDataProvider"/> class.
        /// </summary>
        public static readonly BusinessDataProviderDescription<FilterSowSheetDataProvider> Description = new BusinessDataProviderDescription<FilterSowSheetDataProvider>();

        /// <summary>
        /// Description de la source de données pour le cache des FilteredSow.
        /// </summary>
        private static CacheDescription<Guid, FilteredSow> _sowCacheDescription = new CacheDescription<Guid, FilteredSow>();

        /// <summary>
        /// Garde l'id de l'UP accede pour la derniere fois au cache des truies
        /// Permet de vider le cache s'il contient encore des données même si il n'y a plus d'UP charger 
        /// (par exemple : chargement des résultats depuis le web qui met le cache à jour)
        /// </summary>
        private Guid _productionUnit = Guid.Empty;

        /// <summary>
        /// Gets the sow cache.
        /// </summary>
        private Cache<Guid, FilteredSow> SowCache
        {
            get
            {
                return InstanceFor(_sowCacheDescription);
            }
        }

        /// <summary>
        /// Load Sow
        /// </summary>
        /// <param name="productionUnitId">productionUnitId.</param>
        /// <param name="sowId">sowId.</param>
        /// <returns>Sow</returns>
        public BusinessResult<FilteredSow> LoadSow(Guid productionUnitId, Guid sowId)
        {
            BusinessResult<FilteredSow> result = new BusinessResult<FilteredSow>();
            BusinessResult<List<FilteredSow>> listResult = new BusinessResult<List<FilteredSow>>();

            result.Value = null;
            // Only a cache miss calls the server, and then with a single-id list.
            if (this.SowCache.ContainsByTechnicalKey(sowId))
            {
                result.Value = this.SowCache.GetByTechnicalKey(sowId);
            }
            else
            {
                List<Guid> ids = new List<Guid>();
                ids.Add(sowId);
                listResult = this.LoadSows(productionUnitId, ids);
                // Merge carries the server errors into the result, which keeps a null Value when
                // the sow was not returned.
                result.Merge(listResult);
                // The cache is checked again because LoadSows fills it; a sow absent from the
                // server reply stays a null Value.
                if (this.SowCache.ContainsByTechnicalKey(sowId))
                {
                    result.Value = this.SowCache.GetByTechnicalKey(sowId);
                }
            }

            return result;
        }

        /// <summary>
        /// Load Sow from the Cache
        /// </summary>
        /// <param name="sowId">SowId.</param>
        /// <returns>Sow</returns>
        public FilteredSow LoadSow(Guid sowId)
        {
            FilteredSow result = null;

            if (this.SowCache.ContainsByTechnicalKey(sowId))
            {
                result = this.SowCache.GetByTechnicalKey(sowId);
            }

            return result;
        }

        /// <summary>
        /// Add the given Sow to the Cache
        /// </summary>
        /// <param name="productionUnitId">ProductionUnitId of criterias used to load given sow</param>
        /// <param name="sow">A sow element.</param>
        public void AddToCache(Guid productionUnitId, FilteredSow sow)
        {
            // A null sow throws here, so a null item in a service list aborts the whole loading
            // loop.
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }

            // A sow from another production unit empties the cache first, so it only ever holds
            // one unit's sows.
            if (!GuidHelper.IsEqual(productionUnitId, this._productionUnit))
            {
                this.SowCache.Clear();
            }

            // Removing before Add makes a reload of the same sow replace the older copy instead of
            // duplicating the key.
            if (this.SowCache.ContainsByTechnicalKey(sow.SowId))
            {
                this.SowCache.RemoveByTechnicalKey(sow.SowId);
            }

            this.SowCache.Add(sow.SowId, sow);
            this._productionUnit = productionUnitId;
        }

        /// <summary>
        /// Load Sows from the server
        /// </summary>
        /// <param name="productionUnitId">productionUnitId.</param>
        /// <param name="ids">sow ids.</param>
        /// <returns>Sows</returns>
        public BusinessResult<List<FilteredSow>> LoadSows(Guid productionUnitId, List<Guid> ids)
        {
            BusinessResult<List<FilteredSow>> result = ServiceProviderHelper<IFilterSowService>.Instance.LoadSows(productionUnitId, ids);
            if (result.IsSuccess)
            {
                foreach (FilteredSow sow in result.Value)
                {
                    this.AddToCache(productionUnitId, sow);
                }

                // On success with an empty list no AddToCache runs, so this line still records the
                // unit.
                this._productionUnit = productionUnitId;
            }

            return result;
        }

        /// <summary>
        /// Load Sow which have number containing pNb, in criterias of UP endingDate
        /// </summary>
        /// <param name="productionUnitId">Production Unit Id.</param>
        /// <param name="text">Text search for number.</param>
        /// <param name="nb">Num of Sow retrieve.</param>
        /// <param name="onlyPresent">Indicates if only present Sow have be get</param>
        /// <param name="onlySows">onlySows doit on charger les femelles adultes ?</param>
        /// <returns>Sows</returns>
        public BusinessResult<List<FilteredSow>> LoadSows(Guid productionUnitId, string text, int nb, bool onlyPresent, bool onlySows = false)
        {
            // Clearing here as well as in AddToCache also covers a search that returns no sow,
            // which would otherwise leave another unit's sows behind.
            if (!GuidHelper.IsEqual(productionUnitId, this._productionUnit))
            {
                this.SowCache.Clear();
            }

            BusinessResult<List<FilteredSow>> result = ServiceProviderHelper<IFilterSowService>.Instance.LoadSearchedSows(productionUnitId, text, nb, onlyPresent, onlySows);
            if (result.IsSuccess)
            {
                foreach (FilteredSow sow in result.Value)
                {
                    this.AddToCache(productionUnitId, sow);
                }

                this._productionUnit = productionUnitId;
            }

            return result;
        }

        /// <summary>
        /// Clear the sows cache
        /// </summary>
        public void Clear()
        {
            this.SowCache.Clear();
        }
    }
}
