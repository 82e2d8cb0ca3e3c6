namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Fournisseurs de données de la truie pour la mise bas et sevrage
    /// </summary>
    public class FarrowingWeaningSowDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Description du fournisseur de données liées à la truie pour la mise bas et sevrage
        /// </summary>
        public static readonly BusinessDataProviderDescription<FarrowingWeaningSowDataProvider> Description = new BusinessDataProviderDescription<FarrowingWeaningSowDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Cache des truies pour la mise bas et sevrage.
        /// <para>
        /// Ce cache est ACTIF POUR LA SESSION GLOBALE (SCOPE GLOBAL)
        /// </para>
        /// </summary>
        private static readonly CacheDescription<Guid, FarrowingWeaningSow> _sowCacheDescription = new CacheDescription<Guid, FarrowingWeaningSow>(ObjectScope.Application);

        /// <summary>
        /// ProductionUnit en cours
        /// </summary>
        private Guid _productionUnit = Guid.Empty;

        /// <summary>
        /// Cache des truies pour la mise bas et sevrage
        /// </summary>
        private Cache<Guid, FarrowingWeaningSow> SowCache
        {
            // Global scope: one shared cache instance.
            get { return InstanceFor(_sowCacheDescription); }
        }
        
        /// <summary>
        /// Ajoute la truie en cache
        /// </summary>
        /// <param name="productionUnitId">identité du lot de production</param>
        /// <param name="sow">Truie à ajouter au cache</param>
        public void AddToCache(Guid productionUnitId, FarrowingWeaningSow sow)
        {
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }

            if (!GuidHelper.IsEqual(productionUnitId, _productionUnit))
            {
                // Goes through Clear, which empties only this sow cache.
                this.Clear();
            }

            if (this.SowCache.ContainsByTechnicalKey(sow.Id))
            {
                this.SowCache.RemoveByTechnicalKey(sow.Id);
            }

            this.SowCache.Add(sow.Id, sow);

            // Recorded after the add, so only the first sow of a new unit triggers the clear.
            this._productionUnit = productionUnitId;
        }

        /// <summary>
        /// Charge la truie identifiée par sowId
        /// </summary>
        /// <param name="productionUnitId">identité du lot de production</param>
        /// <param name="sowId">Identifiant de la truie à charger</param>        
        /// <returns>Objet truie mise bas sevrage</returns>
        public FarrowingWeaningSow LoadSow(Guid productionUnitId, Guid sowId)
        {
            FarrowingWeaningSow value = null;

            // A hit is returned even if it was loaded for another production unit.
            if (this.SowCache.ContainsByTechnicalKey(sowId))
            {
                value = this.SowCache.GetByTechnicalKey(sowId);
            }
            else
            {
                var ids = new List<Guid>() { sowId };
                this.LoadSows(productionUnitId, ids);

                if (this.SowCache.ContainsByTechnicalKey(sowId))
                {
                    value = this.SowCache.GetByTechnicalKey(sowId);
                }
            }

            return value;
        }

        /// <summary>
        /// Renvoi une liste de truies depuis un lot de production et une liste d'identifiants (ids)
        /// </summary>
        /// <param name="productionUnitId">Identifiant du lot de production</param>
        /// <param name="ids">Identifiants des truies saillies à remonter</param>
        /// <returns>liste de truies</returns>
        public BusinessResult<List<FarrowingWeaningSow>> LoadSows(Guid productionUnitId, List<Guid> ids)
        {
            // A null list is rejected before any server call; an empty list is passed on to the
            // server.
            if (ids == null)
            {
                throw new ArgumentNullException("ids");
            }

            var result = ServiceProviderHelper<IBreedingFarrowingWeaningService>.Instance.LoadSows(productionUnitId, ids);

            // A success with a null value is treated as nothing to cache.
            if (result.IsSuccess && result.Value != null)
            {
                foreach (var sow in result.Value)
                {
                    this.AddToCache(productionUnitId, sow);
                }
            }

            return result;
        }

        /// <summary>
        /// Renvoi une liste de truies depuis un texte et un lot de production
        /// </summary>
        /// <param name="productionUnitId">Identifiant du lot de production</param>
        /// <param name="text">Texte à recherche dans les boucles des truies</param>
        /// <param name="nb">Nombre de truies à remonter maximum</param>
        /// <returns>liste de truies</returns>
        public BusinessResult<List<FarrowingWeaningSow>> LoadSows(Guid productionUnitId, string text, int nb)
        {
            // No clear up front: the cache is only emptied on a unit change when a sow comes back
            // and reaches AddToCache.
            var result = ServiceProviderHelper<IBreedingFarrowingWeaningService>.Instance.LoadSows(productionUnitId, text, nb);

            if (result.IsSuccess && result.Value != null)
            {
                foreach (var sow in result.Value)
                {
                    this.AddToCache(productionUnitId, sow);
                }
            }

            return result;
        }

        /// <summary>
        /// Réinitialisation du cache
        /// </summary>
        public void Clear()
        {
            this.SowCache.Clear();
        }
    }
}
