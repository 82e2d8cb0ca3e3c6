using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Genetic.Lists
{
    /// <summary>
    /// Fournisseur de données client de la liste des croisements.
    /// </summary>
    public class CrossBreedDataProvider : BusinessDataProviderBase
    {
        #region propriétés

        /// <summary>
        /// Description du fournisseur de données client de la liste des croisements.
        /// </summary>
        public static readonly BusinessDataProviderDescription<CrossBreedDataProvider> Description =
            new BusinessDataProviderDescription<CrossBreedDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Description du cache de données client de la liste des croisements.
        /// </summary>
        private static CacheDescription<Guid, Dictionary<Guid, CrossBreed>> _crossBreedCacheDescription =
            new CacheDescription<Guid, Dictionary<Guid, CrossBreed>>(ObjectScope.Application);

        /// <summary>
        /// Cache de données client de la liste des croisements.
        /// </summary>
        private Cache<Guid, Dictionary<Guid, CrossBreed>> CrossBreedCache
        {
            get
            {
                return InstanceFor(_crossBreedCacheDescription);
            }
        }
        
        #endregion

        #region méthodes
        
        /// <summary>
        /// Méthode de réinitialisation du cache de données client de la liste des croisements.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        public void Clear(Guid productionUnitId)
        {
            // Log
            Trace.WriteLine("Reset du cache des croisements", TraceLevel.Info);

            // Clears one production unit only; the application-wide cache keeps other units'
            // crossings.
            if (CrossBreedCache.ContainsByTechnicalKey(productionUnitId))
            {
                CrossBreedCache.RemoveByTechnicalKey(productionUnitId);
            }
        }

        /// <summary>
        /// Méthode de chargement des couples dans le cache de données client de la liste des croisements.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité de production pour laquelle les croisements doivent être récupérés.</param>
        /// <returns>Résultat du chargement en cache des couples.</returns>
        private BusinessResult LoadCrossBreedsCache(Guid productionUnitId)
        {
            var resultLoadCrossBreeds = new BusinessResult();

            // The old entry is dropped before calling the service, so a failed load leaves no
            // cache for this unit and the next call retries.
            if (CrossBreedCache.ContainsByTechnicalKey(productionUnitId))
            {
                CrossBreedCache.RemoveByTechnicalKey(productionUnitId);
            }

            var result = ServiceProviderHelper<ICrossBreedService>.Instance.LoadCrossBreeds(productionUnitId, true);

            resultLoadCrossBreeds.Merge(result);

            if (resultLoadCrossBreeds.IsSuccess)
            {
                var dicCrossBreed = new Dictionary<Guid, CrossBreed>();
                foreach (var crossBreed in result.Value)
                {
                    // Dictionary.Add throws if the service returns two crossings with the same
                    // identifier.
                    dicCrossBreed.Add(crossBreed.Id, crossBreed);
                }
                // Each production unit maps to a dictionary keyed by crossing identifier, giving
                // direct lookup in LoadCrossBreed.
                CrossBreedCache.Add(productionUnitId, dicCrossBreed);
            }

            return resultLoadCrossBreeds;
        }

        /// <summary>
        /// Méthode de récupération de la liste des croisements.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité de production pour laquelle les croisement doivent être récupérés.</param>
        /// <param name="forceCacheUpdate">Indique si on force la mise à jour du cache.</param>
        /// <returns>Liste des couples.</returns>
        public BusinessResult<IEnumerable<CrossBreed>> LoadCrossBreeds(Guid productionUnitId, bool forceCacheUpdate = false)
        {
            // On évite les pb de null
            var resultLoadCrossBreeds = new BusinessResult<IEnumerable<CrossBreed>>();
            // The value starts as an empty list so callers get a non-null sequence even when
            // loading fails.
            resultLoadCrossBreeds.Value = new List<CrossBreed>();

            // on vérifie si le cache doit être rechargé
            if (forceCacheUpdate || !CrossBreedCache.ContainsByTechnicalKey(productionUnitId))
            {
                // A forced update reloads even a cached unit; otherwise the service is called only
                // the first time a unit is asked for.
                resultLoadCrossBreeds.Merge(LoadCrossBreedsCache(productionUnitId));
            }

            if (resultLoadCrossBreeds.IsSuccess)
            {
                // on vérifie l'existence d'un cache
                if (CrossBreedCache.ContainsByTechnicalKey(productionUnitId))
                {
                    // Returns a copied list of the cached values, so callers adding or removing
                    // items do not alter the cache.
                    resultLoadCrossBreeds.Value = CrossBreedCache.GetByTechnicalKey(productionUnitId).Values.ToList();
                }
            }

            return resultLoadCrossBreeds;
        }

        /// <summary>
        /// Méthode de récupération du croisement par son identifiant.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité de production pour laquelle le couple doit être récupéré.</param>
        /// <param name="id">Identifiant du croisement à retourner.</param>
        /// <returns>Croisement résultant de la recherche par son identifiant.</returns>
        public BusinessResult<CrossBreed> LoadCrossBreed(Guid productionUnitId, Guid id)
        {
            var resultLoadCrossBreed = new BusinessResult<CrossBreed>();

            // on vérifie l'existence d'un cache
            if (!CrossBreedCache.ContainsByTechnicalKey(productionUnitId))
            {
                resultLoadCrossBreed.Merge(LoadCrossBreedsCache(productionUnitId));
            }

            if (resultLoadCrossBreed.IsSuccess)
            {
                // on vérifie l'existence d'un cache
                if (CrossBreedCache.ContainsByTechnicalKey(productionUnitId))
                {
                    var dicCrossBreed = CrossBreedCache.GetByTechnicalKey(productionUnitId);
                    // An unknown identifier leaves the value null with a successful result.
                    if (dicCrossBreed.ContainsKey(id))
                    {
                        resultLoadCrossBreed.Value = dicCrossBreed[id];
                    }
                }
            }

            return resultLoadCrossBreed;
        }

        /// <summary>
        /// Méthode de récupération de la liste des croisements.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité de production pour laquelle les croisement doivent être récupérés.</param>
        /// <param name="childBreedId">Identifiant de la race des descendants du croisement.</param>
        /// <param name="fatherBreedId">Identifiant de la race du père du croisement.</param>
        /// <param name="motherBreedId">Identifiant de la race de la mère du croisement.</param>
        /// <returns>Croisement résultant de la recherche par son identifiant.</returns>
        public BusinessResult<CrossBreed> LoadCrossBreed(Guid productionUnitId, Guid childBreedId, Guid fatherBreedId, Guid motherBreedId)
        {
            var resultLoadCrossBreed = new BusinessResult<CrossBreed>();

            // on vérifie l'existence d'un cache
            if (!CrossBreedCache.ContainsByTechnicalKey(productionUnitId))
            {
                resultLoadCrossBreed.Merge(LoadCrossBreedsCache(productionUnitId));
            }

            if (resultLoadCrossBreed.IsSuccess && CrossBreedCache.ContainsByTechnicalKey(productionUnitId))
            {
                var dicCrossBreed = CrossBreedCache.GetByTechnicalKey(productionUnitId);

                // The first crossing matching all three breeds is returned, or null; dictionary
                // order decides which one if several match.
                resultLoadCrossBreed.Value = dicCrossBreed.Values.FirstOrDefault(item => GuidHelper.IsEqual(item.ChildBreedId, childBreedId)
                                                                                      && GuidHelper.IsEqual(item.FatherBreedId, fatherBreedId)
                                                                                      && GuidHelper.IsEqual(item.MotherBreedId, motherBreedId));
            }

            return resultLoadCrossBreed;
        }

        /// <summary>
        /// Méthode de récupération de la possibilité d'un croisement.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité de production pour laquelle les croisement doivent être récupérés.</param>
        /// <param name="fatherBreedId">Identifiant de la race du père du croisement.</param>
        /// <param name="motherBreedId">Identifiant de la race de la mère du croisement.</param>
        /// <returns>Croisement résultant de la recherche par son identifiant.</returns>
        public BusinessResult<bool> LoadCrossBreedsPossibles(Guid productionUnitId, Guid fatherBreedId, Guid motherBreedId)
        {
            var resultLoadCrossBreed = new BusinessResult<bool>();

            // on vérifie l'existence d'un cache
            if (!CrossBreedCache.ContainsByTechnicalKey(productionUnitId))
            {
                resultLoadCrossBreed.Merge(LoadCrossBreedsCache(productionUnitId));
            }

            if (resultLoadCrossBreed.IsSuccess && CrossBreedCache.ContainsByTechnicalKey(productionUnitId))
            {
                var dicCrossBreed = CrossBreedCache.GetByTechnicalKey(productionUnitId);

                // Only father and mother breeds matter here; any child breed makes the pairing
                // possible.
                resultLoadCrossBreed.Value = dicCrossBreed.Values.Any(item => GuidHelper.IsEqual(item.FatherBreedId, fatherBreedId)
                    && GuidHelper.IsEqual(item.MotherBreedId, motherBreedId));
            }

            return resultLoadCrossBreed;
        }

        /// <summary>
        /// Méthode de mise à jour du cache de données client de la liste des couples.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité de production des couples.</param>
        /// <param name="crossBreeds">Liste des couples à mettre à niveau dans le cache.</param>
        /// <returns>Résultat de la mise à jour du cache.</returns>
        public BusinessResult UpdateToCache(Guid productionUnitId, List<CrossBreed> crossBreeds)
        {
            var result = new BusinessResult();

            if (crossBreeds == null)
            {
                throw new ArgumentNullException("crossBreeds");
            }

            if (!CrossBreedCache.ContainsByTechnicalKey(productionUnitId))
            {
                result.Merge(LoadCrossBreedsCache(productionUnitId));
            }

            if (result.IsSuccess)
            {
                // Reached only after a successful load, which guarantees the unit's dictionary
                // exists.
                var dicCrossBreed = CrossBreedCache.GetByTechnicalKey(productionUnitId);

                foreach (var crossBreed in crossBreeds)
                {
                    // Replace-or-insert per crossing; the list is applied in order, so a later
                    // duplicate identifier wins.
                    if (dicCrossBreed.ContainsKey(crossBreed.Id))
                    {
                        dicCrossBreed.Remove(crossBreed.Id);
                    }
                    dicCrossBreed.Add(crossBreed.Id, crossBreed);
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode de suppression du cache des couples pour une unité de productions.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité de production des couples.</param>
        /// <param name="crossBreedIds">Liste des identifiants des couples à mettre supprimé dans le cache.</param>
        /// <returns>Résultat de la mise à jour du cache.</returns>
        public BusinessResult DeleteToCache(Guid productionUnitId, List<Guid> crossBreedIds)
        {
            var result = new BusinessResult();

            if (crossBreedIds == null)
            {
                throw new ArgumentNullException("crossBreedIds");
            }

            // Loading a unit that is not cached yet fetches it from the service, which may already
            // lack the deleted crossings; missing identifiers are then just skipped.
            if (!CrossBreedCache.ContainsByTechnicalKey(productionUnitId))
            {
                result.Merge(LoadCrossBreedsCache(productionUnitId));
            }

            if (result.IsSuccess)
            {
                var dicCrossBreed = CrossBreedCache.GetByTechnicalKey(productionUnitId);

                foreach (var crossBreedId in crossBreedIds)
                {
                    if (dicCrossBreed.ContainsKey(crossBreedId))
                    {
                        dicCrossBreed.Remove(crossBreedId);
                    }
                }
            }

            return result;
        }

        #endregion

    }
}
