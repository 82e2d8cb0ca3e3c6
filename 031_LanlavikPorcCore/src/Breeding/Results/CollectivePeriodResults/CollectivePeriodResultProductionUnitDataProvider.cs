/*
 * Keeps an in-memory cache of collective period result production units, keyed by
 * ProductionInitId, and fills it from the collective period result service. LoadCache fetches the
 * list only while the cache state is Loading. It adds site, farm and farm group details to each
 * unit from the farm and farm group providers, and then marks the cache Complete.
 * LoadCollectivePeriodResultProductionUnits runs LoadCache and returns the cached values. Clear
 * empties the cache and sets the state back to Loading, so the next load calls the service again.
 * AddToCache replaces any entry that has the same key.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.ServiceModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// CollectivePeriodResultProductionUnitDataProvider managing Cache for CollectivePeriodResultProductionUnit
    /// </summary>
    public class CollectivePeriodResultProductionUnitDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Provides an instance of the <see cref="CollectivePeriodResultProductionUnitDataProvider"/> class.
        /// </summary>
        public static readonly BusinessDataProviderDescription<CollectivePeriodResultProductionUnitDataProvider> Description = new BusinessDataProviderDescription<CollectivePeriodResultProductionUnitDataProvider>();

        /// <summary>
        /// Description de la source de données pour le cache des CollectivePeriodResultProductionUnits (clé Id).
        /// </summary>
        private static CacheDescription<Guid, CollectivePeriodResultProductionUnit> _ProductionUnitCacheDescription = new CacheDescription<Guid, CollectivePeriodResultProductionUnit>();

        /// <summary>
        /// Gets the production unit cache.
        /// </summary>
        private Cache<Guid, CollectivePeriodResultProductionUnit> _productionUnitCache
        {
            get
            {
                // Each access resolves the cache instance bound to the static description through
                // InstanceFor.
                return InstanceFor(_ProductionUnitCacheDescription);
            }
        }

        /// <summary>
        /// Load la CollectivePeriodResultProductionUnit
        /// </summary>
        /// <param name="productionUnitId">productionUnit id.</param>
        /// <returns>Entite</returns>
        public CollectivePeriodResultProductionUnit LoadCollectivePeriodResultProductionUnit(Guid productionUnitId)
        {
            // On a cache miss the caller gets a new, empty entity rather than null, so a null
            // check cannot detect a missing unit.
            CollectivePeriodResultProductionUnit collectivePeriodResultProductionUnitResult = new CollectivePeriodResultProductionUnit();
            if (this._productionUnitCache.ContainsByTechnicalKey(productionUnitId))
            {
                collectivePeriodResultProductionUnitResult = this._productionUnitCache.GetByTechnicalKey(productionUnitId);
            }

            return collectivePeriodResultProductionUnitResult;
        }

        /// <summary>
        /// Add the given CollectivePeriodResultProductionUnit to the cache.
        /// </summary>
        /// <param name="productionUnit">CollectivePeriodResultProductionUnit function elements to add.</param>
        public void AddToCache(CollectivePeriodResultProductionUnit productionUnit)
        {
            if (productionUnit == null)
            {
                throw new ArgumentNullException("productionUnit");
            }

            // Removing the existing entry first lets Add overwrite it, so a second unit with the
            // same ProductionInitId replaces the first.
            if (this._productionUnitCache.ContainsByTechnicalKey(productionUnit.ProductionInitId))
            {
                this._productionUnitCache.RemoveByTechnicalKey(productionUnit.ProductionInitId);
            }

            this._productionUnitCache.Add(productionUnit.ProductionInitId, productionUnit);
        }

        /// <summary>
        /// Retourne la liste des CollectivePeriodResultProductionUnits chargées dans la cache
        /// </summary>
        /// <returns>Liste des CollectivePeriodResultProductionUnits.</returns>
        public IEnumerable<CollectivePeriodResultProductionUnit> LoadCollectivePeriodResultProductionUnitsFromCache()
        {
            // No load is triggered here, so this returns only what LoadCache or AddToCache has
            // already stored.
            return this._productionUnitCache.Values;
        }

        /// <summary>
        /// Chargement du cache
        /// </summary>
        /// <param name="context">context.</param>
        /// <param name="userId">user Id.</param>
        /// <param name="profileId">profile Id.</param>
        /// <returns>CollectivePeriodResultProductionUnits.</returns>
        public BusinessResult LoadCache(POContext context, Guid userId, Guid profileId)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            BusinessResult cacheResult = new BusinessResult();

            // The service is called only in the Loading state. After a successful fill the state
            // is Complete, and later calls return an empty successful result without calling the
            // service until Clear sets Loading again.
            if (this._productionUnitCache.State == CacheState.Loading)
            {
                // The cache is emptied before the rebuild so that units from an earlier load do
                // not remain alongside the new ones.
                this._productionUnitCache.Clear();

                List<CollectivePeriodResultProductionUnit> unitProductionsList = new List<CollectivePeriodResultProductionUnit>();
                // The list is scoped by the context's FarmGroupId plus the user and profile, and
                // merging it carries any service errors into the returned result.
                BusinessResult<List<CollectivePeriodResultProductionUnit>> result = ServiceProviderHelper<ICollectivePeriodResultService>.Instance.LoadCollectivePeriodResultProductionUnits(context.FarmGroupId, userId, profileId);
                cacheResult.Merge(result);

                if (result.IsSuccess && result.Value != null)
                {
                    foreach (CollectivePeriodResultProductionUnit fg in result.Value)
                    {
                        // A unit whose production unit fails to load or comes back null is dropped
                        // from the list, while its errors are still merged into cacheResult.
                        BusinessResult<ProductionUnit> productionUnitBusinessResult = this.InstanceFor(FarmDataProvider.Description).LoadProductionUnit(context, fg.ProductionInitId);
                        cacheResult.Merge(productionUnitBusinessResult);
                        if (productionUnitBusinessResult.IsSuccess && productionUnitBusinessResult.Value != null)
                        {
                            fg.SiteNumber = productionUnitBusinessResult.Value.SiteNumber;
                            fg.SiteName = productionUnitBusinessResult.Value.Name;
                            fg.ProductionUnitActivities = productionUnitBusinessResult.Value.Activities;
                            fg.ProductionUnitSpecialization = productionUnitBusinessResult.Value.Specialization;
                            fg.SiteAddress = productionUnitBusinessResult.Value.Address;
                            fg.FarmId = productionUnitBusinessResult.Value.FarmId;

                            BusinessResult<Farm> farmBusinessResult = this.InstanceFor(FarmDataProvider.Description).LoadFarm(context, fg.FarmId);
                            cacheResult.Merge(farmBusinessResult);
                            // A unit is kept only when both its production unit and its farm
                            // loaded successfully.
                            if (farmBusinessResult.IsSuccess)
                            {
                                fg.FarmName = farmBusinessResult.Value.Name;
                                fg.FarmGroupId = farmBusinessResult.Value.FarmGroupId;
                                fg.FarmActivity = farmBusinessResult.Value.Activity;
                                fg.FarmAddress = farmBusinessResult.Value.Address;
                                fg.CompanyNumber = farmBusinessResult.Value.CompanyNumber;
                                fg.MemberNumber = farmBusinessResult.Value.MemberNumber;

                                // The main site number comes from the first production unit
                                // flagged IsMain on the farm; if none is flagged, MainSiteNumber
                                // keeps its existing value.
                                ProductionUnit productionUnitMain = farmBusinessResult.Value.ProductionUnits.Where(item => item.IsMain).FirstOrDefault();
                                if (productionUnitMain != null)
                                {
                                    fg.MainSiteNumber = productionUnitMain.SiteNumber;
                                }

                                // A failed farm group load only leaves FarmGroupName unset, so the
                                // unit is still added, but the merged error still blocks the cache
                                // fill below.
                                BusinessResult<FarmGroup> farmGroupBusinessResult = this.InstanceFor(FarmGroupDataProvider.Description).LoadFarmGroup(farmBusinessResult.Value.FarmGroupId);
                                cacheResult.Merge(farmGroupBusinessResult);
                                if (farmGroupBusinessResult.IsSuccess)
                                {
                                    fg.FarmGroupName = farmGroupBusinessResult.Value.Name;
                                }

                                unitProductionsList.Add(fg);
                            }
                        }
                    }
                }

                // The cache is filled only when every merged call succeeded and at least one unit
                // was kept. For example, if one of ten farm group loads fails, the cache stays
                // empty, the state stays Loading, and the next call retries the whole load.
                if (cacheResult.IsSuccess && unitProductionsList.Any())
                {
                    List<CollectivePeriodResultProductionUnit> tries = new List<CollectivePeriodResultProductionUnit>();
                    // Units are passed to AddToCache in ascending SiteName order.
                    tries.AddRange(unitProductionsList.OrderBy(item => item.SiteName));
                    foreach (CollectivePeriodResultProductionUnit fg in tries)
                    {
                        this.AddToCache(fg);
                    }

                    // Complete stops further loads, so new server data is fetched only after
                    // Clear.
                    this._productionUnitCache.State = CacheState.Complete;
                }
            }

            return cacheResult;
        }

        /// <summary>
        /// Load CollectivePeriodResultProductionUnits
        /// </summary>
        /// <param name="context">context.</param>
        /// <param name="userId">user Id.</param>
        /// <param name="profileId">profile Id.</param>
        /// <returns>CollectivePeriodResultProductionUnits.</returns>
        public BusinessResult<IEnumerable<CollectivePeriodResultProductionUnit>> LoadCollectivePeriodResultProductionUnits(POContext context, Guid userId, Guid profileId)
        {
            // Value starts as an empty list so that a failed load returns an empty collection
            // instead of null.
            BusinessResult<IEnumerable<CollectivePeriodResultProductionUnit>> result = new BusinessResult<IEnumerable<CollectivePeriodResultProductionUnit>>();
            IEnumerable<CollectivePeriodResultProductionUnit> value = new List<CollectivePeriodResultProductionUnit>();
            result.Value = new List<CollectivePeriodResultProductionUnit>();
            // This load may do nothing if the state is already Complete, in which case the values
            // already cached are returned.
            result.Merge(this.LoadCache(context, userId, profileId));
            if (result.IsSuccess)
            {
                // Values are read only when the merged result succeeded; otherwise the empty list
                // is returned with the errors.
                value = this._productionUnitCache.Values;
            }

            result.Value = value;
            return result;
        }

        /// <summary>
        /// Clear the CollectivePeriodResultProductionUnit's cache
        /// </summary>
        public void Clear()
        {
            // Clearing and then setting the state to Loading is what makes the next LoadCache call
            // the service again; Clear on its own would not cause a reload.
            _productionUnitCache.Clear();
            _productionUnitCache.State = CacheState.Loading;
        }
    }
}
