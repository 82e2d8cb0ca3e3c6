using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings
{
    public class WeaningSowDataProvider : BusinessDataProviderBase
    {
        #region Champs

        /// <summary>
        /// This is the production unit that currently owns the cache. It is set by each successful
        /// add.
        /// </summary>
        private Guid _productionUnit = Guid.Empty;

        /// <summary>
        /// Description du data provider.
        /// </summary>
        public static readonly BusinessDataProviderDescription<WeaningSowDataProvider> Description = new BusinessDataProviderDescription<WeaningSowDataProvider>(ObjectScope.Application);

        private static CacheDescription<Guid, WeaningSow> _sowCacheDescription = new CacheDescription<Guid, WeaningSow>(ObjectScope.Application);

        #endregion

        #region Properties

        private Cache<Guid, WeaningSow> SowCache
        {
            get { return InstanceFor(_sowCacheDescription); }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Ajout de la truie dans le cache
        /// </summary>
        /// <param name="productionUnitId">PU Id</param>
        /// <param name="sow">Truie</param>
        public void AddToCache(Guid productionUnitId, WeaningSow sow)
        {
            // A null sow or one with an empty id is skipped silently. Such a sow could not serve
            // as a cache key.
            if (sow == null) return;
            if (GuidHelper.IsNullOrEmpty(sow.Id)) return;

            // Vider le cache si l'unité de production n'est pas celle déjà chargée
            if (!GuidHelper.IsEqual(productionUnitId, _productionUnit))
            {
                // Switching production unit drops every cached sow, so lookups never return sows
                // from another unit.
                SowCache.Clear();
            }

            // The entry is replaced so the latest data from the service wins for a sow that is
            // already cached.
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
        /// <param name="sowId">Sow id</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <returns>Truie</returns>
        public WeaningSow LoadSow(Guid productionUnitId, Guid sowId)
        {
            WeaningSow sow = null;

            // On a miss, the sow is fetched by id and the cache is checked again. If the fetch
            // fails or the sow is unknown, null is returned.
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
        public BusinessResult<List<WeaningSow>> LoadSows(Guid productionUnitId, List<Guid> ids)
        {
            var result = ServiceProviderHelper<IBreedingWeaningService>.Instance.LoadWeaningSows(productionUnitId, ids);
            // A null list is treated like an empty one: the cache is left unchanged and the result
            // is still returned.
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
        /// Retourne les nb première truies commençant par le texte text pour une UP donné pour le sevrage.
        /// </summary>
        /// <param name="specificationId">Id de spécification de la truie.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="text">Numéro à rechercher</param>
        /// <param name="nb">Nombre de truies à retourner</param>
        /// <returns></returns>
        public BusinessResult<List<WeaningSow>> LoadSows(int specificationId, Guid productionUnitId, string text, int nb)
        {
            // Search results are added to the cache so that a later LoadSow(productionUnitId, id)
            // for a listed sow needs no service call.
            var result = ServiceProviderHelper<IBreedingWeaningService>.Instance.LoadWeaningSows(specificationId, productionUnitId, text, nb);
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
        #endregion
    }
}
