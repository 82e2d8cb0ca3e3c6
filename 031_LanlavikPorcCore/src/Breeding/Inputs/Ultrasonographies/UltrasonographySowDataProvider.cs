namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Fournisseur de données de la truie pour l'échographie
    /// </summary>
    public class UltrasonographySowDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Description du fournisseur de données liées à la truie pour l'échographie
        /// </summary>
        public static readonly BusinessDataProviderDescription<UltrasonographySowDataProvider> Description = new BusinessDataProviderDescription<UltrasonographySowDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Cache des identifiants de la ferme courante.
        /// <para>
        /// Ce cache est ACTIF POUR LA SESSION GLOBALE (SCOPE GLOBAL)
        /// </para>
        /// </summary>
        private static readonly CacheDescription<Guid, UltrasonographySow> _sowCacheDescription = new CacheDescription<Guid, UltrasonographySow>(ObjectScope.Application);

        /// <summary>
        /// ProductionUnit en cours
        /// </summary>
        private Guid _productionUnit = Guid.Empty;

        /// <summary>
        /// Cache des truies
        /// </summary>
        private Cache<Guid, UltrasonographySow> SowCache
        {
            // Global scope: the instance is shared by every caller of this provider.
            get { return InstanceFor(_sowCacheDescription); }
        }

        /// <summary>
        /// Renvoi une liste de truies depuis un texte et un lot de production
        /// </summary>
        /// <param name="productionUnitId">Identifiant du lot de production</param>
        /// <param name="text">Texte à recherche dans les boucles des truies</param>
        /// <param name="nb">Nombre de truies à remonter maximum</param>
        /// <returns>liste de truies</returns>
        public BusinessResult<List<UltrasonographySow>> LoadSows(Guid productionUnitId, string text, int nb)
        {
            // A unit change empties the cache before the search, even if the search then fails.
            if (!GuidHelper.IsEqual(productionUnitId, _productionUnit))
            {
                this.SowCache.Clear();
            }

            var result = ServiceProviderHelper<IBreedingUltrasonographyService>.Instance.LoadSows(productionUnitId, text, nb);

            if (result.IsSuccess)
            {
                foreach (var sow in result.Value)
                {
                    AddToCache(productionUnitId, sow);
                }

                // The unit is recorded only on success, so a failed call for a new unit leaves the
                // old unit recorded over an already emptied cache.
                this._productionUnit = productionUnitId;
            }

            return result;
        }

        /// <summary>
        /// Renvoi une liste de truies depuis un lot de production et une liste d'identifiants (ids)
        /// </summary>
        /// <param name="productionUnitId">Identifiant du lot de production</param>
        /// <param name="ids">Identifiants des truies à remonter</param>
        /// <returns>liste de truies</returns>
        public BusinessResult<List<UltrasonographySow>> LoadSows(Guid productionUnitId, List<Guid> ids)
        {
            if (!GuidHelper.IsEqual(productionUnitId, _productionUnit))
            {
                this.SowCache.Clear();
            }

            var result = ServiceProviderHelper<IBreedingUltrasonographyService>.Instance.LoadSows(productionUnitId, ids);

            if (result.IsSuccess)
            {
                foreach (var sow in result.Value)
                {
                    AddToCache(productionUnitId, sow);
                }

                this._productionUnit = productionUnitId;
            }

            return result;
        }

        /// <summary>
        /// Charge la truie identifié par sowId et productionUnitId
        /// </summary>
        /// <param name="productionUnitId">identité du lot de production</param>
        /// <param name="sowId">Identifiant de la truie à charger</param>        
        /// <returns>Objet truie</returns>
        public UltrasonographySow LoadSow(Guid productionUnitId, Guid sowId)
        {
            UltrasonographySow value = null;

            if (this.SowCache.ContainsByTechnicalKey(sowId))
            {
                value = this.SowCache.GetByTechnicalKey(sowId);
            }
            else
            {
                var ids = new List<Guid>();
                ids.Add(sowId);

                // The result is ignored; the sow is read back from the cache, so null is returned
                // on failure or when the server does not know the id.
                this.LoadSows(productionUnitId, ids);
 
                if (this.SowCache.ContainsByTechnicalKey(sowId))
                {
                    value = this.SowCache.GetByTechnicalKey(sowId);
                }
            }

            return value;
        }

        /// <summary>
        /// Charge la truie identifié par sowId
        /// </summary>
        /// <param name="sowId">Identifiant de la truie à charger</param>        
        /// <returns>Objet truie</returns>
        public UltrasonographySow LoadSow(Guid sowId)
        {
            // Cache-only lookup, it never reaches the server.
            UltrasonographySow value = null;

            if (this.SowCache.ContainsByTechnicalKey(sowId))
            {
                value = this.SowCache.GetByTechnicalKey(sowId);
            }

            return value;
        }

        /// <summary>
        /// Ajoute la truie en cache
        /// </summary>
        /// <param name="productionUnitId">identité du lot de production</param>
        /// <param name="sow">Truie à ajouter au cache</param>
        public void AddToCache(Guid productionUnitId, UltrasonographySow sow)
        {
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }

            // A sow for another unit empties the cache first, so entries from one unit only are
            // kept.
            if (!GuidHelper.IsEqual(productionUnitId, _productionUnit))
            {
                this.SowCache.Clear();
            }

            if (this.SowCache.ContainsByTechnicalKey(sow.Id))
            {
                this.SowCache.RemoveByTechnicalKey(sow.Id);
            }

            this.SowCache.Add(sow.Id, sow);

            this._productionUnit = productionUnitId;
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
