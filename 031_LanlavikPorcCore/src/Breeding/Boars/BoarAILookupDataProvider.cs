namespace Lanlavik.Porc.Core.Breeding.Boars
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;

    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Internal;
    using Lanlavik.Diagnostics;    
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Liste des verrats d'IA sur la ferme.
    /// </summary>
    public class BoarAILookupDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Description du fournisseur de données
        /// </summary>
        public static readonly BusinessDataProviderDescription<BoarAILookupDataProvider> Description = new BusinessDataProviderDescription<BoarAILookupDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Cache des verrats d'IA de la ferme  courante .
        /// <para>
        /// Ce cache est ACTIF POUR UNE FERME
        /// </para>        
        /// </summary> 
        private static AsyncFullCacheDescription<Guid, BoarAILookup> _boarAICacheDescription =
            new AsyncFullCacheDescription<Guid, BoarAILookup>(ObjectScope.Application, LoadBoars);

        /// <summary>
        /// Cache des verrats d'IA en cours
        /// </summary>    
        private AsyncFullCache<Guid, BoarAILookup> BoarAICache
        {
            // Farm scope: the cache is kept per farm, unlike the global caches of the other
            // providers.
            get { return InstanceFor(_boarAICacheDescription); }
        }

        /// <summary>
        /// Méthode de chargement des verrats d'IA dans le cache depuis le serveur
        /// </summary>
        /// <param name="e">Paramètre de chargement (id de la ferme en cours)</param>
        /// <returns>Liste des verrats d'IA</returns>
        private static BusinessResult<List<BoarAILookup>> LoadBoars(AsyncFullCacheCallBackEventArgs e)
        {
            Guid farmId;
            // The farm id is the parameter handed to PreloadAsync.
            e.GetParameter(out farmId);

            return ServiceProviderHelper<IBoarService>.Instance.LoadBoarsAILookup(farmId);
        }

        /// <summary>
        /// Chargement asynchrone des verrats d'IA
        /// </summary>
        /// <param name="farmId">L'id de la ferme en cours</param>
        public void PreloadAsync(Guid farmId)
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Demande de chargement du cache des verrats d'IA - {0} ", farmId), TraceLevel.Verbose);
            // The load runs in the background through LoadBoars; readers go through the same cache
            // instance.
            this.BoarAICache.PreloadAsync(farmId);
        }

        /// <summary>
        /// Renvoi la liste des verrats d'IA de la ferme en cours
        /// </summary>
        /// <returns>La liste des verrats d'IA avec leurs statuts</returns>
        public BusinessResult<IEnumerable<BoarAILookup>> LoadBoars()
        {
            // Every cache access returns a BusinessResult, so a load failure reaches callers as a
            // result, not as an exception.
            return BoarAICache.Values;
        }

        /// <summary>
        /// Renvoi le verrat d'IA correspondant à un identifiant.
        /// <para>
        /// Recherche le verrat d'IA souhaité dans le cache.
        /// </para>
        /// </summary>
        /// <param name="id">Identifiant du verrat d'IA souhaité</param>
        /// <returns>
        /// Le verrat d'IA correspondant à l'identifiant
        /// </returns>
        public BusinessResult<BoarAILookup> LoadBoar(Guid id)
        {
            // The result carries the outcome of the lookup, including a missing id, instead of
            // null.
            return BoarAICache.TryGetByTechnicalKey(id);
        }

        /// <summary>
        /// Ajoute le verrat d'IA à la liste en cache.
        /// <para>
        /// Le verrat d'IA déjà présent dans le cache est remplacé.
        /// </para>
        /// </summary>
        /// <param name="boar">Verrat d'IA à placer dans le cache</param>
        public void AddToCache(BoarAILookup boar)
        {
            if (boar == null)
            {
                throw new ArgumentNullException("boar");
            }

            // Removed unconditionally before the add so that an existing boar is replaced; the
            // outcome of the removal is not checked.
            BoarAICache.RemoveByTechnicalKey(boar.Id);
            BoarAICache.Add(boar.Id, boar);
        }

        /// <summary>
        /// Réinitialise le cache
        /// </summary>        
        public void Clear()
        {
            Trace.WriteLine("Reset du cache des verrat d'IA", TraceLevel.Verbose);
            BoarAICache.Clear();
        }

        /// <summary>
        /// Met à jour dans le cache des états utilisés de la liste des verrats
        /// </summary>
        /// <param name="boarIds">liste des ids de verrats à mettre à jour</param>
        /// <param name="isUse">état utilisé de la liste des verrats</param>
        public void UpdateIsUseStatistics(List<Guid> boarIds, bool isUse)
        {
            if (boarIds == null)
            {
                throw new ArgumentNullException("boarIds");
            }

            foreach (var id in boarIds)
            {
                // Both the presence check and the read return results; a boar is updated only when
                // both succeed.
                var checkBusinessResult = BoarAICache.ContainsByTechnicalKey(id);

                if (checkBusinessResult.IsSuccess && checkBusinessResult.Value)
                {
                    var businessValue = BoarAICache.GetByTechnicalKey(id);

                    if (businessValue.IsSuccess && businessValue.Value != null)
                    {
                        // The cached object is changed in place, so every holder of this instance
                        // sees the new state without reloading.
                        businessValue.Value.IsUse = isUse;
                    }
                }
            }
        }
    }
}
