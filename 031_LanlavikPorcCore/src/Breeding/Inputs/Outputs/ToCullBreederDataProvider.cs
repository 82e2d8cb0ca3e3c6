using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
    /// <summary>
    /// Data provider des reproducteurs à réformer ou à cotiser.
    /// </summary>
    public class ToCullBreederDataProvider : BusinessDataProviderBase
    {
        #region Champs

        /// <summary>
        /// This holds the production unit whose sows to cull are in the cache. It is updated only
        /// after a successful load, so a failed load leaves the previous unit recorded.
        /// </summary>
        private Guid _productionUnit = Guid.Empty;

        /// <summary>
        /// Description du data provider.
        /// </summary>
        public static readonly BusinessDataProviderDescription<ToCullBreederDataProvider> Description = new BusinessDataProviderDescription<ToCullBreederDataProvider>(ObjectScope.Application);

        private static CacheDescription<Guid, ToCullBreeder> _breederCacheDescription = new CacheDescription<Guid, ToCullBreeder>(ObjectScope.Application);

        #endregion

        #region Propriétés

        /// <summary>
        /// Cache de reproducteurs à réformer ou à cotiser.
        /// </summary>
        private Cache<Guid, ToCullBreeder> BreederCache
        {
            get
            {
                return InstanceFor(_breederCacheDescription);
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Charge le cache à partir du service si ce n'est pas déjà le cas.
        /// </summary>
        /// <param name="productionUnit">Id de l'unité de production</param>
        /// <returns>BusinessResult</returns>
        private BusinessResult LoadCache(Guid productionUnit)
        {
            var result = new BusinessResult<List<ToCullBreeder>>();

            // The cache reloads when it is still marked as not up to date, or when another
            // production unit is requested. Otherwise the earlier result, which has no value, is
            // returned and callers read the cache instead.
            if (BreederCache.State == CacheState.Initializing || !GuidHelper.IsEqual(_productionUnit, productionUnit))
            {
                //Vider les caches
                BreederCache.Clear();

                //Initialisation du cache en tant que non à jour
                BreederCache.State = CacheState.Initializing;

                // If the cache is already loaded for this unit, the service is not called.
                result = ServiceProviderHelper<IBreedingOutputService>.Instance.LoadSowsToCull(productionUnit);
                // A successful result with a null list leaves the state at Initializing, so the
                // next call tries to load again.
                if (result.IsSuccess && result.Value != null)
                {
                    foreach (var breeder in result.Value)
                    {
                        BreederCache.Add(breeder.Id, breeder);

                        //Initialisation du cache OutputBreeder
                        InstanceFor(OutputBreederDataProvider.Description).AddToCache(productionUnit, ConvertTo(breeder));
                    }

                    //Indiquer que le cache est chargé
                    BreederCache.State = CacheState.IsSynchro;
                    // The unit is recorded only after every breeder has been added, together with
                    // the synchronised state.
                    _productionUnit = productionUnit;
                }
            }

            return result;
        }

        /// <summary>
        /// The sex is set to female for every converted breeder, whatever the source record holds.
        /// </summary>
        private static OutputBreeder ConvertTo(ToCullBreeder breeder)
        {
            var outputBreeder = new OutputBreeder
            {
                Id = breeder.Id,
                AdditionalNo = breeder.AdditionalNo,
                RegisterNo = breeder.RegisterNo,
                Sex = Sex.Female,
                LastEventDate = breeder.LastEventDate,
                LastEventKind = breeder.LastEventKind,
                LastEventNature = breeder.LastEventNature,
                LastEventParity = breeder.LastEventParity,
                EntryDate = breeder.EntryDate,
                EntryParity = breeder.EntryParity,
                HasCovering = breeder.HasCovering
            };
            return outputBreeder;
        }

        /// <summary>
        /// Retourne les reproducteurs à réformer ou à cotiser.
        /// </summary>
        /// <returns>Représentation des données en cache.</returns>
        public IEnumerable<ToCullBreeder> LoadSowsToCullFromCache()
        {
            return BreederCache.Values;
        }

        /// <summary>
        /// Charge la liste des reproducteurs à cotiser / réformer dès qu'on en a besoin.
        /// </summary>
        /// <param name="productionUnitId">Id de l'UP</param>
        /// <returns>Liste des reproducteurs</returns>
        public BusinessResult<List<ToCullBreeder>> LoadSowsToCull(Guid productionUnitId)
        {
            BreederCache.Clear();
            // The list starts empty so callers get an empty list, not null, when loading fails.
            var result = new BusinessResult<List<ToCullBreeder>> {Value = new List<ToCullBreeder>()};
            
            var loadCacheResult = LoadCache(productionUnitId);
            result.Merge(loadCacheResult);

            if (result.IsSuccess)
            {
                // The list is a copy of the cache values, so callers can change it without
                // touching the cache.
                result.Value = new List<ToCullBreeder>(BreederCache.Values);
            }

            return result;
        }

        /// <summary>
        /// Charge une truie à réformer ou à cotiser dès qu'on en a besoin.
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="breederId">Id reproducteur</param>
        /// <returns>Reproducteur</returns>
        public BusinessResult<ToCullBreeder> LoadSowToCull(Guid productionUnitId, Guid breederId)
        {
            var result = new BusinessResult<ToCullBreeder>();

            var loadCacheResult = LoadCache(productionUnitId);
            result.Merge(loadCacheResult);

            // An unknown id still gives a successful result with a null value.
            if (result.IsSuccess && BreederCache.ContainsByTechnicalKey(breederId))
            {
                result.Value = BreederCache.GetByTechnicalKey(breederId);
            }

            return result;
        }

        /// <summary>
        /// Nettoyage du cache.
        /// </summary>
        public void Clear()
        {
            BreederCache.Clear();
        }
        #endregion
    }
}
