using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Accès aux données des protocoles.
    /// </summary>
    public class HealthProtocolDataProvider : BusinessDataProviderBase
    {
        #region Description du cache
        /// <summary>
        /// Description du cache.
        /// </summary>
        public static readonly BusinessDataProviderDescription<HealthProtocolDataProvider> Description = new BusinessDataProviderDescription<HealthProtocolDataProvider>(Lanlavik.ComponentModel.ObjectScope.Application);

        /// <summary>
        /// Description du cache principal.
        /// </summary>
        static CacheDescription<Guid, HealthProtocol> _protocolCacheDescription = new CacheDescription<Guid, HealthProtocol>(Lanlavik.ComponentModel.ObjectScope.Application);
        #endregion Description du cache

        /// <summary>
        /// Cache de liste de protocoles.
        /// </summary>
        private Cache<Guid, HealthProtocol> _protocolCache
        {
            get
            {
                // The cache instance is taken from the request scope on every access.
                return InstanceFor(_protocolCacheDescription);
            }
        }

        /// <summary>
        /// Identifiant de l'unité de production des Protocoles chargés.
        /// </summary>
        private Guid _productionUnit = Guid.Empty;

        /// <summary>
        /// Cette méthode permet de vérifier si le cache est chargée.
        /// </summary>
        /// <param name="productionUnitId">Une méthode passant l'ID de Production unit</param>
        /// <returns>Retourne le résultat</returns>
        private BusinessResult LoadCache(Guid productionUnitId)
        {
            BusinessResult result = new BusinessResult();

            //Si l'unité de production change ou si le cache est déchargé, on lance le chargement.
            if (!_productionUnit.IsEqual(productionUnitId) || _protocolCache.State == CacheState.Unloaded)
            {
                _protocolCache.Clear();
                // The state stays Unloaded while paging, so a failure part way leaves the cache
                // marked as not loaded.
                _protocolCache.State = CacheState.Unloaded;
                Guid? nextKey = null;
                PaginatedBusinessResult<Guid?, List<HealthProtocol>> serviceResult = new PaginatedBusinessResult<Guid?, List<HealthProtocol>>();
                do
                {
                    // Protocols are fetched in pages of 300, each call continuing from the key
                    // returned by the previous one.
                    serviceResult = ServiceProviderHelper<IHealthProtocolService>.Instance.LoadHealthProtocols(productionUnitId, 300, nextKey);
                    result.Merge(serviceResult);
                    if (result.IsSuccess && serviceResult.Value.IsNotNullOrEmpty())
                    {
                        foreach (HealthProtocol protocol in serviceResult.Value)
                        {
                            _protocolCache.Add(protocol.Id, protocol);
                        }
                        nextKey = serviceResult.NextKey;
                    }
                    // On failure the loop stops at once instead of requesting the next page.
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                } while (serviceResult.NextKey.HasValue);

                if (result.IsSuccess)
                {
                    // The unit is recorded only after a full successful load, so a failed load is
                    // retried on the next call.
                    _productionUnit = productionUnitId;
                    _protocolCache.State = CacheState.Loaded;
                }
                else
                {
                    // Clears the pages already received so a partial list is never served.
                    _protocolCache.Clear();
                }
            }

            return result;
        }

        /// <summary>
        /// Renvoi le protocole correspondant à l'identifiant.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité de production sélectionné.</param>
        /// <param name="protocolId">Identifiant du protocole.</param>
        /// <returns>Résultat métier.</returns>
        public BusinessResult<HealthProtocol> GetHealthProtocol(Guid productionUnitId, Guid protocolId)
        {
            BusinessResult<HealthProtocol> result = new BusinessResult<HealthProtocol>();
            HealthProtocol healthProtocol = null;

            result.Merge(LoadCache(productionUnitId));

            // The lookup runs even when the load failed; the cache is then empty and the value is
            // null.
            if (_protocolCache.ContainsByTechnicalKey(protocolId))
            {
                healthProtocol = _protocolCache.GetByTechnicalKey(protocolId);
            }
            result.Value = healthProtocol;

            return result;
        }

        /// <summary>
        /// Renvoi la liste des protocoles suivant des critères de recherche.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité de production sélectionné.</param>
        /// <param name="filter">Filtre d'affichage.</param>
        /// <returns>Résultat métier.</returns>
        public BusinessResult<List<HealthProtocol>> LoadHealthProtocols(Guid productionUnitId, HealthProtocolParams filter)
        {
            BusinessResult<List<HealthProtocol>> result = new BusinessResult<List<HealthProtocol>>();
            result.Value = new List<HealthProtocol>();

            result.Merge(LoadCache(productionUnitId));

            if (result.IsSuccess)
            {
                // The filter argument is not used: all protocols of the unit are returned, sorted
                // by name.
                result.Value = _protocolCache.Values.OrderBy(item => item.Name).ToList();
            }

            return result;
        }

        /// <summary>
        /// Ajoute un protocole de soin.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité de production sélectionné.</param>
        /// <param name="specificationId">Espèce sélectionnée.</param>
        /// <param name="healthProtocol">Protocole de soin à ajouter.</param>
        /// <returns>Résultat métier.</returns>
        public BusinessResult AddHealthProtocol(Guid productionUnitId, Int32 specificationId, HealthProtocol healthProtocol)
        {
            if (healthProtocol == null)
            {
                throw new ArgumentNullException("healthProtocol");
            }

            BusinessResult result = ServiceProviderHelper<IHealthProtocolService>.Instance.AddHealthProtocol(productionUnitId, specificationId, healthProtocol);
            if (result.IsSuccess)
            {
                // The protocol is added even when the cache currently belongs to another
                // production unit or is not loaded.
                _protocolCache.Add(healthProtocol.Id, healthProtocol);
            }

            return result;
        }

        /// <summary>
        /// Met à jour un protocole de soin.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité de production sélectionné.</param>
        /// <param name="specificationId">Espèce sélectionnée.</param>
        /// <param name="healthProtocol">Protocole de soin à mettre à jour.</param>
        /// <returns>Résultat métier.</returns>
        public BusinessResult UpdateHealthProtocol(Guid productionUnitId, Int32 specificationId, HealthProtocol healthProtocol)
        {
            if (healthProtocol == null)
            {
                throw new ArgumentNullException("healthProtocol");
            }

            BusinessResult result = ServiceProviderHelper<IHealthProtocolService>.Instance.UpdateHealthProtocol(productionUnitId, specificationId, healthProtocol);

            if (result.IsSuccess)
            {
                // Removed then added again so the cached instance is replaced by the one just
                // sent.
                _protocolCache.RemoveByTechnicalKey(healthProtocol.Id);
                _protocolCache.Add(healthProtocol.Id, healthProtocol);
            }

            return result;
        }

        /// <summary>
        /// Supprime des protocoles de soin.
        /// </summary>
        /// <param name="ids">Identifiant des protocoles de soin à supprimer.</param>
        /// <returns>Résultat métier.</returns>
        public BusinessResult DeleteHealthProtocols(List<Guid> ids)
        {
            if (ids == null)
            {
                throw new ArgumentNullException("ids");
            }

            BusinessResult result = ServiceProviderHelper<IHealthProtocolService>.Instance.DeleteHealthProtocols(ids);
            if (result.IsSuccess)
            {
                foreach (Guid item in ids)
                {
                    // Every requested id is removed once the service reports success.
                    _protocolCache.RemoveByTechnicalKey(item);
                }
            }

            return result;
        }

        /// <summary>
        /// Vide le cache.
        /// </summary>
        public void Clear()
        {
            _protocolCache.Clear();
            // Marking the cache Unloaded forces a full reload on the next read.
            _protocolCache.State = CacheState.Unloaded;
        }
    }
}
