using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    public class SowToFarrowDataProvider : BusinessDataProviderBase
    {
        #region Champs

        /// <summary>
        /// Description du data provider.
        /// </summary>
        public static readonly BusinessDataProviderDescription<SowToFarrowDataProvider> Description = new BusinessDataProviderDescription<SowToFarrowDataProvider>(ObjectScope.Application);

        /// <summary>
        /// The cache is session-scoped and static, and is shared by all instances in the session.
        /// </summary>
        private static CacheDescription<Guid, SowToFarrow> _sowCacheDescription = new CacheDescription<Guid, SowToFarrow>(ObjectScope.Application);

        #endregion

        #region Properties

        private Cache<Guid, SowToFarrow> SowCache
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
        public SowToFarrow LoadSow(Guid sowId)
        {
            // This lookup never calls the service. Ids missing from the last search return null.
            SowToFarrow sow = null;

            if (SowCache.ContainsByTechnicalKey(sowId))
            {
                sow = SowCache.GetByTechnicalKey(sowId);
            }

            return sow;
        }

        /// <summary>
        /// Permet de charger les truies à partir du cache alimenté lors de la recherche
        /// </summary>
        /// <returns>Enumération des truies à mettre bas.</returns>
        public IEnumerable<SowToFarrow> LoadSowsToFarrowFromCache()
        {
            return SowCache.Values;
        }

        /// <summary>
        /// Récupérer la liste des truies à mettre bas dans une période pour une UP.
        /// </summary>
        /// <param name="userId">Id de l'utilisateur</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="filter">Paramètre de filtrage</param>
        /// <returns>Liste des truies.</returns>
        public BusinessResult<List<SowToFarrow>> LoadSowsToFarrow(Guid userId, Guid productionUnitId, SowToFarrowParams filter)
        {
            // A null filter throws before the service is called and before the cache is cleared,
            // so the current contents remain.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // Today's local date is passed, so results depend on the day the call is made.
            var result = ServiceProviderHelper<IBreedingFarrowingService>.Instance.LoadSowsToFarrow(userId, productionUnitId, filter, DateTime.Today);

            //Clear cache
            SowCache.Clear();

            // After a failure the cache stays empty, because it has just been cleared.
            if (result.IsSuccess)
            {
                foreach (var sow in result.Value)
                {
                    SowCache.Add(sow.Id, sow);
                }
            }
            return result;
        }

        #endregion
    }
}
