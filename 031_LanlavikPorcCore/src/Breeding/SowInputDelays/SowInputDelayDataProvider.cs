namespace Lanlavik.Porc.Core.Breeding.SowInputDelays
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;
    using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays;
    using Lanlavik.ServiceModel;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Sheet sow DataProvider
    /// </summary>
    public class SowInputDelayDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Provides an instance of the <see cref="SowInputDelayDataProvider"/> class.
        /// </summary>
        public static readonly BusinessDataProviderDescription<SowInputDelayDataProvider> Description = new BusinessDataProviderDescription<SowInputDelayDataProvider>();

        /// <summary>
        /// Description de la source de données pour le cache des Sow.
        /// </summary>
        private static CacheDescription<Guid, SowInputDelay> _sowCacheDescription = new CacheDescription<Guid, SowInputDelay>();
        /// <summary>
        /// Identifiant de l'UP dont les données sont dans le cache.
        /// </summary>
        private Guid _productionUnit = Guid.Empty;

        /// <summary>
        /// Gets the sow cache.
        /// </summary>
        private Cache<Guid, SowInputDelay> SowCache
        {
            get
            {
                // The cache instance is resolved through InstanceFor on each access, so the static
                // description is shared while each provider instance gets its own cache.
                return InstanceFor(_sowCacheDescription);
            }
        }

        /// <summary>
        /// Add the given SowSheet to the Cache
        /// </summary>
        /// <param name="productionUnitId">productionUnitId.</param>
        /// <param name="sowInputDelay">A sowInputDelay element.</param>
        public void AddToCache(Guid productionUnitId, SowInputDelay sowInputDelay)
        {
            // Entries with no breeder id are skipped silently, because the breeder id is the cache
            // key.
            if (sowInputDelay != null && !sowInputDelay.BreederId.IsNullOrEmpty())
            {
                // Adding an entry for a different production unit first empties the cache, so it
                // never mixes delays from two units.
                if (!GuidHelper.IsEqual(productionUnitId,this._productionUnit))
                {
                    this.SowCache.Clear();
                }

                // An existing entry for the same breeder is removed before Add, so re-adding a sow
                // replaces the older delay.
                if (this.SowCache.ContainsByTechnicalKey(sowInputDelay.BreederId))
                {
                    this.SowCache.RemoveByTechnicalKey(sowInputDelay.BreederId);
                }

                this.SowCache.Add(sowInputDelay.BreederId, sowInputDelay);
                // The unit is recorded only after a successful add, so a skipped null entry leaves
                // the tracked unit unchanged.
                this._productionUnit = productionUnitId;
            }
        }

        /// <summary>
        /// Load Sow specified sow
        /// </summary>
        /// <param name="productionUnitId">productionUnitId.</param>
        /// <param name="sowId">sowId.</param>
        /// <returns>Délai d'entrée de la truie demandée</returns>
        public SowInputDelay LoadSowInputDelay(Guid productionUnitId, Guid sowId)
        {
            // A lookup for another unit empties the cache, so a later lookup for that same unit
            // finds nothing until LoadSowInputDelays runs again.
            if (!GuidHelper.IsEqual(productionUnitId, this._productionUnit))
            {
                this.SowCache.Clear();
            }

            // A miss returns an empty SowInputDelay rather than null, so callers cannot tell a
            // miss from a real entry by a null check.
            SowInputDelay sowInputDelay = new SowInputDelay();
            if (this.SowCache.ContainsByTechnicalKey(sowId))
            {
                sowInputDelay = this.SowCache.GetByTechnicalKey(sowId);
            }

            return sowInputDelay;
        }

        /// <summary>
        /// Retourne la liste des Sow chargés dans la cache
        /// </summary>
        /// <returns>Liste des Sow.</returns>
        public IEnumerable<SowInputDelay> LoadSowInputDelaysFromCache()
        {
            return this.SowCache.Values;
        }

        /// <summary>
        /// Load All Sow
        /// </summary>
        /// <param name="specificationId">specificationId of current app</param>
        /// <param name="productionUnitId">productionUnitId.</param>
        /// <param name="filter">Filtre de recherche.</param>
        /// <returns>an busines result sow list</returns>
        public BusinessResult<List<SowInputDelay>> LoadSowInputDelays(int specificationId, Guid productionUnitId, SowInputDelayParams filter)
        {
            // The cache is always emptied before reloading, even when the filter and unit match
            // the current contents.
            this.SowCache.Clear();
            this.SowCache.State = CacheState.Loading;

            FilterSowInputDelay sowInputDelayfilter = new FilterSowInputDelay();
            sowInputDelayfilter.ProductionUnitId = productionUnitId;
            // A null filter falls back to InputDelayKind.AgeOnDate.
            sowInputDelayfilter.Kind = filter == null ? InputDelayKind.AgeOnDate : filter.Kind;

            BusinessResult<List<SowInputDelay>> result = ServiceProviderHelper<IBreedingResultService>.Instance.LoadSowInputDelays(specificationId, sowInputDelayfilter);
            if (result.IsSuccess && !result.Value.IsNullOrEmpty())
            {
                foreach (SowInputDelay sow in result.Value)
                {
                    this.AddToCache(productionUnitId, sow);
                }
            }

            // The state becomes Complete even when the service call fails, leaving an empty cache
            // marked complete.
            this.SowCache.State = CacheState.Complete;
            return result;
        }
    }
}
