namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Fournisseur de données de la truie pour le changement de localisation
    /// </summary>
    public class ChangeLocalizationSowDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Description du fournisseur de données liées à la truie pour la changement de localisation
        /// </summary>
        public static readonly BusinessDataProviderDescription<ChangeLocalizationSowDataProvider> Description = new BusinessDataProviderDescription<ChangeLocalizationSowDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Cache des identifiants de la ferme courante.
        /// <para>
        /// Ce cache est ACTIF POUR LA SESSION GLOBALE (SCOPE GLOBAL)
        /// </para>
        /// </summary>
        private static readonly CacheDescription<Guid, ChangeLocalizationSow> _sowCacheDescription = new CacheDescription<Guid, ChangeLocalizationSow>(ObjectScope.Application);

        /// <summary>
        /// ProductionUnit en cours
        /// </summary>
        private Guid _productionUnit = Guid.Empty;

        /// <summary>
        /// Cache des truies
        /// </summary>
        private Cache<Guid, ChangeLocalizationSow> SowCache
        {
            // Global scope: the instance is shared by every caller of this provider.
            get { return InstanceFor(_sowCacheDescription); }
        }

        /// <summary>
        /// Renvoi une liste de truies depuis un texte et un lot de production
        /// </summary>
        /// <param name="productionUnitId">Identifiant du lot de production</param>
        /// <param name="text">Texte à recherche dans la localisation des truies</param>
        /// <param name="nb">Nombre de truies à remonter maximum</param>
        /// <returns>liste de truies</returns>
        public BusinessResult<List<ChangeLocalizationSow>> LoadSows(Guid productionUnitId, string text, int nb)
        {
            // A unit change empties the cache before the search, even if the search then fails.
            if (!GuidHelper.IsEqual(productionUnitId, _productionUnit))
            {
                SowCache.Clear();
            }

            var result = ServiceProviderHelper<IChangeLocalizationService>.Instance.LoadSows(productionUnitId, text, nb);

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
        /// Charge la truie identifiée par sowId
        /// </summary>
        /// <param name="productionUnitId">identité du lot de production</param>
        /// <param name="sowId">Identifiant de la truie à charger</param>        
        /// <returns>Objet truie</returns>
        public ChangeLocalizationSow LoadSow(Guid productionUnitId, Guid sowId)
        {
            ChangeLocalizationSow value = null;

            if (this.SowCache.ContainsByTechnicalKey(sowId))
            {
                value = this.SowCache.GetByTechnicalKey(sowId);
            }
            else
            {
                var ids = new List<Guid>();
                ids.Add(sowId);

                // The result is ignored; null is returned when the server failed or does not know
                // the id.
                LoadSows(productionUnitId, ids);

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
        public ChangeLocalizationSow LoadSow(Guid sowId)
        {
            // Cache-only lookup, it never reaches the server.
            ChangeLocalizationSow value = null;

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
        public void AddToCache(Guid productionUnitId, ChangeLocalizationSow sow)
        {
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }

            // A sow for another unit empties the whole cache so units are never mixed.
            if (!GuidHelper.IsEqual(productionUnitId, _productionUnit))
            {
                this.SowCache.Clear();
            }

            if (SowCache.ContainsByTechnicalKey(sow.Id))
            {
                this.SowCache.RemoveByTechnicalKey(sow.Id);
            }

            this.SowCache.Add(sow.Id, sow);

            this._productionUnit = productionUnitId;
        }

        /// <summary>
        /// Renvoi une liste de truies depuis un lot de production et une liste d'identifiants (ids)
        /// </summary>
        /// <param name="productionUnitId">Identifiant du lot de production</param>
        /// <param name="ids">Identifiants des truies à remonter</param>
        /// <returns>liste de truies</returns>
        public BusinessResult<List<ChangeLocalizationSow>> LoadSows(Guid productionUnitId, List<Guid> ids)
        {
            // No clear up front; clearing on a unit change happens in AddToCache, only when at
            // least one sow is returned.
            var result = ServiceProviderHelper<IChangeLocalizationService>.Instance.LoadSows(productionUnitId, ids);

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
        /// Réinitialisation du cache
        /// </summary>
        public void Clear()
        {
            this.SowCache.Clear();
        }
    }
}
