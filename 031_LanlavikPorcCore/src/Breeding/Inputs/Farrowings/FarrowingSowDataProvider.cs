using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    public class FarrowingSowDataProvider : BusinessDataProviderBase
    {
        #region Champs

        /// <summary>
        /// This is the unit the cached farrowing sows belong to. AddToCache clears the cache when a
        /// different unit arrives.
        /// </summary>
        private Guid _productionUnit = Guid.Empty;

        /// <summary>
        /// Description du data provider.
        /// </summary>
        public static readonly BusinessDataProviderDescription<FarrowingSowDataProvider> Description = new BusinessDataProviderDescription<FarrowingSowDataProvider>(ObjectScope.Application);

        private static CacheDescription<Guid, FarrowingSow> _sowCacheDescription = new CacheDescription<Guid, FarrowingSow>(ObjectScope.Application);
        #endregion

        #region Properties

        private Cache<Guid, FarrowingSow> SowCache
        {
            get { return InstanceFor(_sowCacheDescription); }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Ajout de la truie dans le cache.
        /// </summary>
        /// <param name="productionUnitId">PU Id</param>
        /// <param name="sow">Sow</param>
        public void AddToCache(Guid productionUnitId, FarrowingSow sow)
        {
            // A null sow throws here, unlike the weaning provider. There is no check for an empty
            // id.
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }

            // Vider le cache si l'unité de production n'est pas celle déjà chargée
            if (!GuidHelper.IsEqual(productionUnitId, _productionUnit))
            {
                // Clear only empties the cache. The new unit is recorded below, after the sow has
                // been added.
                Clear();
            }

            // An existing entry is removed before adding, so re-adding a sow replaces it instead
            // of duplicating the key.
            if (SowCache.ContainsByTechnicalKey(sow.Id))
            {
                SowCache.RemoveByTechnicalKey(sow.Id);
            }
            SowCache.Add(sow.Id, sow);
            _productionUnit = productionUnitId;
        }

        /// <summary>
        /// Chargement la truie désirée
        /// </summary>
        /// <param name="sowId">Id de la truie</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <returns>Truie</returns>
        public FarrowingSow LoadSow(Guid productionUnitId, Guid sowId)
        {
            FarrowingSow sow = null;

            // Only a cache miss calls the service. Its result is not inspected, so a failure shows
            // up only as a null return.
            if (SowCache.ContainsByTechnicalKey(sowId))
            {
                sow = SowCache.GetByTechnicalKey(sowId);
            }
            else
            {
                var ids = new List<Guid> { sowId };
                LoadSows(productionUnitId, ids);

                if (SowCache.ContainsByTechnicalKey(sowId))
                {
                    sow = SowCache.GetByTechnicalKey(sowId);
                }
            }
            return sow;
        }

        /// <summary>
        /// Charge une truie à partir de son Ids.
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="ids">Ids des truies</param>
        /// <returns>Liste des truies</returns>
        public BusinessResult<List<FarrowingSow>> LoadSows(Guid productionUnitId, List<Guid> ids)
        {
            // A null id list throws before any service call.
            if (ids == null)
            {
                throw new ArgumentNullException("ids");
            }

            var result = ServiceProviderHelper<IBreedingFarrowingService>.Instance.LoadSows(productionUnitId, ids);
            // A null list leaves the cache untouched. The result is returned either way.
            if (result.IsSuccess && result.Value != null)
            {
                // Mise à jour du cache
                foreach (var sw in result.Value)
                {
                    AddToCache(productionUnitId, sw);
                }
            }
            return result;
        }

        /// <summary>
        /// Retourne les nb première truies commençant par le texte text pour une UP donné pour une mise bas.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="text">Numéro à rechercher</param>
        /// <param name="nb">Nombre de truies à retourner</param>
        /// <returns></returns>
        public BusinessResult<List<FarrowingSow>> LoadSows(Guid productionUnitId, string text, int nb)
        {
            // Each search merges into the cache for the unit. Earlier matches are kept unless the
            // unit changes.
            var result = ServiceProviderHelper<IBreedingFarrowingService>.Instance.LoadSows(productionUnitId, text, nb);
            if (result.IsSuccess && result.Value != null)
            {
                // Mise à jour du cache
                foreach (var sw in result.Value)
                {
                    AddToCache(productionUnitId, sw);
                }
            }
            return result;
        }

        /// <summary>
        /// Vide le cache
        /// </summary>
        public void Clear()
        {
            SowCache.Clear();
        }
        #endregion
    }
}
