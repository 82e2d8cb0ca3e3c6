/*
 * Keeps an application-scoped cache of farm boar lookups keyed by boar identifier. LoadBoars
 * always fetches the production unit's boars from the boar service. On success it replaces the
 * whole cache and marks it Initialized. LoadBoar triggers that load only while the cache is Empty
 * and otherwise reads whatever is cached. AddToCache and UpdateIsUseStatistics change cached
 * entries without calling the service.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    public class BoarFarmLookupDataProvider : BusinessDataProviderBase
    {
        public static readonly BusinessDataProviderDescription<BoarFarmLookupDataProvider> Description = new BusinessDataProviderDescription<BoarFarmLookupDataProvider>(ObjectScope.Application);

        private static readonly CacheDescription<Guid, BoarFarmLookup> _boarCacheDescription = new CacheDescription<Guid, BoarFarmLookup>(ObjectScope.Application);

        private Cache<Guid, BoarFarmLookup> BoarCache
        {
            get { return InstanceFor(_boarCacheDescription); }
        }

        /// <summary>
        /// Return all boars of the production unit
        /// </summary>
        /// <param name="productionUnitId">Identifier of the production unit</param>
        /// <returns>List of boar lookup or businessresult with error</returns>        
        public BusinessResult<List<BoarFarmLookup>> LoadBoars(Guid productionUnitId)
        {
            var loadResult = ServiceProviderHelper<IBoarService>.Instance.LoadBoarsFarmLookup(productionUnitId);
            
            if (loadResult.IsSuccess)
            {
                // Cleared only after a successful call, so a failed load leaves the previous boars
                // in place.
                BoarCache.Clear();
                foreach (var entity in loadResult.Value)
                {
                    BoarCache.Add(entity.Id, entity);
                }
                BoarCache.State = CacheState.Intialized;
            }

            return loadResult;
        }

        public BusinessResult<BoarFarmLookup> LoadBoar(Guid productionUnitId, Guid boarId)
        {
            var returnValue = new BusinessResult<BoarFarmLookup>();

            // The cache is not keyed by production unit, so once it is Initialized the
            // productionUnitId argument is not used.
            if (BoarCache.State == CacheState.Empty)
            {
                returnValue.Merge(LoadBoars(productionUnitId));
            }

            // An unknown boar or a failed load leaves Value null.
            if (returnValue.IsSuccess && BoarCache.ContainsByTechnicalKey(boarId))
            {
                returnValue.Value = BoarCache.GetByTechnicalKey(boarId);
            }
            return returnValue;
        }

        public void AddToCache(BoarFarmLookup boar)
        {
            if (boar == null)
            {
                throw new ArgumentNullException("boar");
            }
            // Rejects null before boar.Id is read.
            BoarCache.Add(boar.Id, boar);
        }

        public void UpdateIsUseStatistics(List<Guid> boarIds, bool isUse)
        {
            if (boarIds == null)
            {
                throw new ArgumentNullException("boarIds");
            }
            foreach (var boarId in boarIds)
            {
                if (BoarCache.ContainsByTechnicalKey(boarId))
                {
                    // Changes the cached object in place; identifiers not in the cache are
                    // skipped.
                    BoarCache.GetByTechnicalKey(boarId).IsUse = isUse;
                }
            }
        }
    }
}
