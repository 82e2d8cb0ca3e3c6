using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.SowsGroups;

namespace Lanlavik.Porc.Core.Breeding.Inputs
{
    /// <summary>
    /// Data provider des sélections des truies allaitantes hors sevrages.
    /// </summary>
public class SowsOtherSelectionDataProvider : BusinessDataProviderBase
    {
        #region Champs

        /// <summary>
        /// Description du data provider.
        /// </summary>
        public static readonly BusinessDataProviderDescription<SowsOtherSelectionDataProvider> Description = new BusinessDataProviderDescription<SowsOtherSelectionDataProvider>(ObjectScope.Application);

        /// <summary>
        /// The cache description is static and session-scoped, so every instance of this provider
        /// in a session resolves to the same cache.
        /// </summary>
        private static CacheDescription<Guid, SowsGroupBreeder> _sowCacheDescription = new CacheDescription<Guid, SowsGroupBreeder>(ObjectScope.Application);

        #endregion

        #region Properties
        private Cache<Guid, SowsGroupBreeder> SowCache
        {
            get { return InstanceFor(_sowCacheDescription); }
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Retourne la truie à partir de son Id
        /// </summary>
        /// <param name="sowId">Id de la truie</param>
        /// <returns>Truie</returns>
        public SowsGroupBreeder LoadSow(Guid sowId)
        {
            SowsGroupBreeder sow = null;

            // A missing id returns null instead of throwing. This method never calls the service,
            // so only sows found by the last LoadSows search can be returned.
            if (SowCache.ContainsByTechnicalKey(sowId))
            {
                sow = SowCache.GetByTechnicalKey(sowId);
            }

            return sow;
        }

        /// <summary>
        /// Permet de charger les truies à partir du cache alimenté lors de la recherche
        /// </summary>
        /// <returns></returns>
        public IEnumerable<SowsGroupBreeder> LoadSowsFromCache()
        {
            // This returns the cache's live values, not a copy. A later LoadSows clears and
            // refills that collection.
            return SowCache.Values;
        }

        /// <summary>
        /// Récupérer la liste des truies pour une UP.
        /// </summary>
        /// <param name="farmId">Id de l'élevage</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="filter">Paramètre de filtrage</param>
        /// <returns>Liste des truies.</returns>
        public BusinessResult<List<SowsGroupBreeder>> LoadSows(Guid farmId, Guid productionUnitId, SowFilter filter)
        {
            //Clear cache
            SowCache.Clear();

            // The service receives today's local date as its reference date, so the same filter
            // can return different sows on different days.
            var result = ServiceProviderHelper<ISowsGroupService>.Instance.LoadBreeders(farmId, productionUnitId, filter, DateTime.Today);
            // On failure the cache stays empty because it was cleared above. The failed result is
            // still returned so the caller can read its messages.
            if (result.IsSuccess)
            {
                foreach (var sow in result.Value)
                {
                    // Keys come from sow.Id. A duplicate id in the service result depends on how
                    // Cache.Add handles an existing key.
                    SowCache.Add(sow.Id, sow);
                }
            }
            return result;
        }
        #endregion
    }
}
