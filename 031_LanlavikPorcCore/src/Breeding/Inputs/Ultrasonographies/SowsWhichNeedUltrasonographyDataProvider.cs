namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Fournisseurs de données des truies qui nécessitent une échographie
    /// </summary>
    public class SowsWhichNeedUltrasonographyDataProvider : BusinessDataProviderBase
    {
       /// <summary>
       /// Description du fournisseur de données liées à la truie pour l'échographie
       /// </summary>
       public static readonly BusinessDataProviderDescription<SowsWhichNeedUltrasonographyDataProvider> Description = new BusinessDataProviderDescription<SowsWhichNeedUltrasonographyDataProvider>(ObjectScope.Application);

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
           // Global scope: the same cache instance is shared by every user of this provider.
           get { return InstanceFor(_sowCacheDescription); }
       }

        /// <summary>
        /// Charge la truie identifié par sowId
        /// </summary>
        /// <param name="sowId">Identifiant de la truie à charger</param>        
        /// <returns>Objet truie</returns>
        public UltrasonographySow LoadSow(Guid sowId)
        {
            // Cache-only lookup, null when the sow was not part of the last loaded list.
            UltrasonographySow value = null;

            if (this.SowCache.ContainsByTechnicalKey(sowId))
            {
                value = this.SowCache.GetByTechnicalKey(sowId);
            }

            return value;
        }

        /// <summary>
        /// Charge les truies à échographier depuis le cache de la ferme pour l'utilisateur et la période en cours.        
        /// </summary>
        /// <returns>Liste de truies, si une erreur survient une exception est levée</returns>
        public IEnumerable<UltrasonographySow> LoadSowsWhichNeedUltrasonographyFromCache()
        {
            // Empty after a failed load, because the cache is cleared before the result is
            // checked.
            return this.SowCache.Values;
        }
       
         /// <summary>
         /// Charges les truies à echographier de la ferme pour l'utilisateur et la période en cours.
         /// </summary>
         /// <para>
         /// Conserve le résultat en cache pour éviter de le recharger à chaque écran.
         /// </para>
         /// <param name="userId">Identifiant de l'utilisateur</param>
         /// <param name="productionUnitId">identité du lot de production</param>
         /// <param name="filter">Filtre de recherche des truies à échographier</param>
         /// <returns>Liste de truies, si une erreur survient une exception est levée</returns>
        public BusinessResult<UltrasonographySowFilter> LoadSowsWhichNeedUltrasonography(Guid userId, Guid productionUnitId, UltrasonographySowParams filter)
        {            
            var result = ServiceProviderHelper<IBreedingUltrasonographyService>.Instance.LoadSowsWhichNeedUltrasonography(userId, productionUnitId, filter, DateTime.Today);

            // Cleared after the call but regardless of success, so a failed load drops the
            // previous list.
            this.SowCache.Clear();

            if (result.IsSuccess)
            {
                // The sows come from the UltrasonographySows property of the returned value, which
                // also carries the filter result.
                foreach (var item in result.Value.UltrasonographySows)
                {
                    this.SowCache.Add(item.Id, item);
                }

                this._productionUnit = productionUnitId;
            }

            return result;
        }
    }
}
