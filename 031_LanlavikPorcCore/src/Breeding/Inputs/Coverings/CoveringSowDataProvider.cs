namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Fournisseurs de données de la truie pour la saillie
    /// </summary>
    public class CoveringSowDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Description du fournisseur de données liées à la truie pour la saillie
        /// </summary>
        public static readonly BusinessDataProviderDescription<CoveringSowDataProvider> Description = new BusinessDataProviderDescription<CoveringSowDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Cache des identifiants de la ferme courante.
        /// <para>
        /// Ce cache est ACTIF POUR LA SESSION GLOBALE (SCOPE GLOBAL)
        /// </para>
        /// </summary>
        private static readonly CacheDescription<Guid, CoveringSow> _sowCacheDescription = new CacheDescription<Guid, CoveringSow>(ObjectScope.Application);

        /// <summary>
        /// Cache des truies à saillir pour la session en cours
        /// </summary>
        private static readonly CacheDescription<Guid, SowToCover> _sowToCoverCacheDescription = new CacheDescription<Guid, SowToCover>(ObjectScope.Application);

        /// <summary>
        /// ProductionUnit en cours
        /// </summary>
        private Guid _productionUnit = Guid.Empty;

        /// <summary>
        /// Cache des truies
        /// </summary>
        private Cache<Guid, CoveringSow> SowCache
        {
            // The cache instance is resolved on every access from a global-scope description, so
            // all callers of this provider share the same set of sows.
            get { return InstanceFor(_sowCacheDescription); }
        }

        /// <summary>
        /// Charge la truie identifiée par sowId
        /// </summary>
        /// <param name="productionUnitId">identité du lot de production</param>
        /// <param name="sowId">Identifiant de la truie à charger</param>        
        /// <returns>Objet truie saillie</returns>
        public CoveringSow LoadSow(Guid productionUnitId, Guid sowId)
        {
            CoveringSow value = null;

            // On a hit the cached sow is returned even when productionUnitId differs from the unit
            // the cache was filled for; a unit change only empties the cache on the next add or
            // text search.
            if (this.SowCache.ContainsByTechnicalKey(sowId))
            {
                value = this.SowCache.GetByTechnicalKey(sowId);
            }
            else
            {
                var ids = new List<Guid>();
                ids.Add(sowId);

                // The result of LoadSows is ignored; on a server failure or an unknown id the
                // cache stays without the sow and null is returned.
                LoadSows(productionUnitId, ids);

                if (this.SowCache.ContainsByTechnicalKey(sowId))
                {
                    value = this.SowCache.GetByTechnicalKey(sowId);
                }
            }

            return value;
        }

        /// <summary>
        /// Charge la truie identifiée par sowId
        /// </summary>
        /// <param name="sowId">Identifiant de la truie à charger</param>        
        /// <returns>Objet truie saillie</returns>
        public CoveringSow LoadSow(Guid sowId)
        {
            // Cache-only lookup: it never calls the server and returns null for any sow not loaded
            // earlier.
            CoveringSow value = null;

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
        public void AddToCache(Guid productionUnitId, CoveringSow sow)
        {
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }

            // Switching production unit empties the whole sow cache, so it never mixes sows from
            // two units.
            if (!GuidHelper.IsEqual(productionUnitId, _productionUnit))
            {
                this.SowCache.Clear();
            }

            // An existing entry is removed first so that the fresh server copy replaces it instead
            // of colliding on the same key.
            if (this.SowCache.ContainsByTechnicalKey(sow.Id))
            {
                this.SowCache.RemoveByTechnicalKey(sow.Id);
            }

            this.SowCache.Add(sow.Id, sow);

            // The current unit is recorded only after the add, so the first add for a new unit
            // clears and every later add for that unit keeps the others.
            this._productionUnit = productionUnitId;
        }

        /// <summary>
        /// Renvoi une liste de truies saillies par lot de production
        /// </summary>
        /// <param name="productionUnitId">Identifiant du lot de production</param>
        /// <param name="ids">listes des identifiants de Sow</param>
        /// <returns>liste de truies saillies/saillir</returns>
        public BusinessResult<List<CoveringSow>> LoadSows(Guid productionUnitId, List<Guid> ids)
        {
            // Unlike the text search, this overload does not clear up front; clearing on a unit
            // change happens inside AddToCache, and only if at least one sow comes back.
            var result = ServiceProviderHelper<IBreedingCoveringService>.Instance.LoadCoveringSows(productionUnitId, ids);

            // On failure the cache and the current unit are left as they were and the failed
            // result is handed back to the caller.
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
        /// Renvoi une liste de truies pré-pubère saillies par lot de production
        /// <para>Résultat recherché avec un maximum de 'nb' de résutlat, pour les propriété commençants 
        /// par les charactères contenus dans 'text'</para>
        /// <para>Tri des résultats sur les identifiants innaccessibles par l'utilisateur en dernier</para>
        /// </summary>
        /// <param name="productionUnitId">Identifiant du lot de production</param>
        /// <param name="text">Texte à rechercher sur les N° de puces si une puce est défini dans les donénes du lot de prod,
        /// ou sur le N° de boucle de la femell sinon</param>
        /// <param name="nb">Limitation du nombre de résultat souhaité</param>
        /// <returns>liste de truies saillies/saillir</returns>
        public BusinessResult<List<CoveringSow>> LoadSows(Guid productionUnitId, string text, int nb)
        {
            // Clearing before the call means a unit change empties the cache even when the search
            // fails or returns nothing.
            if (!GuidHelper.IsEqual(productionUnitId, _productionUnit))
            {
                this.SowCache.Clear();
            }

            var result = ServiceProviderHelper<IBreedingCoveringService>.Instance.LoadCoveringSows(productionUnitId, text, nb);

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
        /// Cache des truies à saillir
        /// </summary>
        private Cache<Guid, SowToCover> SowToCoverCache
        {
            get { return InstanceFor(_sowToCoverCacheDescription); }
        }

        /// <summary>
        /// Charge les truies à saillir de la ferme pour l'utilisateur et la période en cours.
        /// </summary>
        /// <para>
        /// Conserve le résultat en cache pour éviter de le recharger à chaque écran.
        /// </para>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="productionUnitId">identité du lot de production</param>
        /// <param name="filter">Filtre de recherche des truies à saillir</param>
        /// <returns>Liste de truies à saillir, si une erreur survient une exception est levée</returns>
        public BusinessResult<List<SowToCover>> LoadSowsToCover(Guid userId, Guid productionUnitId, CoveringSowParams filter)
        {
            // The sows to cover are replaced on each load, not merged; a failed or empty load
            // leaves this cache empty.
            this.SowToCoverCache.Clear();

            var result = ServiceProviderHelper<IBreedingCoveringService>.Instance.LoadSowsToCover(userId, productionUnitId, filter, DateTime.Today);

            // An empty or null list adds nothing but the result is still returned as is.
            if (result.IsSuccess && !result.Value.IsNullOrEmpty())
            {
                foreach (var item in result.Value)
                {
                    this.SowToCoverCache.Add(item.Id, item);
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les truies à saillir de la ferme pour l'utilisateur et la période en cours depuis le cache.        
        /// </summary>
        /// <returns>Liste de truies à saillir, si une erreur survient une exception est levée</returns>
        public IEnumerable<SowToCover> LoadSowsToCoverFromCache()
        {
            // Returns whatever the last LoadSowsToCover stored, or an empty set if it has not run.
            return this.SowToCoverCache.Values;
        }

        /// <summary>
        /// Charge une truie à saillir correspondant à un identifiant
        /// </summary>
        /// <para>
        /// Recherche la truie à saillir souhaitée dans le cache.
        /// </para>
        /// <param name="id">Identifiant de la truie à saillir</param>
        /// <returns>La truie à saillir correspondant à l'identifiant ou null si inexistant</returns>        
        public SowToCover LoadSowToCover(Guid id)
        {
            SowToCover value = null;
            if (this.SowToCoverCache.ContainsByTechnicalKey(id))
            {
                value = this.SowToCoverCache.GetByTechnicalKey(id);
            }
            return value;
        }

        /// <summary>
        /// Réinitialisation du cache
        /// </summary>
        public void Clear()
        {
            // Only the sow cache is reset; the cache of sows to cover is untouched.
            this.SowCache.Clear();
        }
    }
}
