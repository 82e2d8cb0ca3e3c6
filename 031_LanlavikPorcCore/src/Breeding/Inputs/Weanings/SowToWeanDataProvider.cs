using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings
{
    public class SowToWeanDataProvider : BusinessDataProviderBase
    {
        #region Champs
        private Guid _productionUnit = Guid.Empty;

        /// <summary>
        /// Description du data provider.
        /// </summary>
        public static readonly BusinessDataProviderDescription<SowToWeanDataProvider> Description = new BusinessDataProviderDescription<SowToWeanDataProvider>(ObjectScope.Application);

        /// <summary>
        /// This cache is shared by every instance within the session.
        /// </summary>
        private static CacheDescription<Guid, SowToWean> _sowCacheDescription = new CacheDescription<Guid, SowToWean>(ObjectScope.Application);
        #endregion

        #region Properties

        private Cache<Guid, SowToWean> SowCache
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
        public SowToWean LoadSow(Guid sowId)
        {
            // Only sows from the last LoadSowsToWean search can be found. A miss returns null
            // without calling the service.
            SowToWean sow = null;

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
        public IEnumerable<SowToWean> LoadSowsToWeanFromCache()
        {
            return SowCache.Values;
        }

        /// <summary>
        /// Récupérer la liste des truies à sevrer dans une période pour une UP.
        /// </summary>
        /// <param name="userId">Id de l'utilisateur</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="filter">Paramètre de filtrage</param>
        /// <returns>Liste des truies.</returns>
        public BusinessResult<List<SowToWean>> LoadSowsToWean(Guid userId, Guid productionUnitId, SowToWeanParams filter)
        {
            // The service is called before the cache is cleared. Today's local date is passed as
            // the reference date.
            var result = ServiceProviderHelper<IBreedingWeaningService>.Instance.LoadSowsToWean(userId, productionUnitId, filter, DateTime.Today);

            //Clear cache
            SowCache.Clear();

            // On failure the cache stays empty and the result is returned unchanged so the caller
            // can see its messages.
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
