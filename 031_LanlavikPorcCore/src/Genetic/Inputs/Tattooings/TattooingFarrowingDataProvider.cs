using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    /// <summary>
    /// Fournisseur de données clients de portées de marquage.
    /// </summary>
    public class TattooingFarrowingDataProvider : BusinessDataProviderBase
    {
        #region propriétés

        /// <summary>
        /// Description du cache client de portées de marquage.
        /// </summary>
        private static CacheDescription<Guid, TattooingFarrowing> _tattooingFarrowingCacheDescription =
            new CacheDescription<Guid, TattooingFarrowing>(ObjectScope.Application);

        /// <summary>
        /// Cache de données client de portées de marquage.
        /// </summary>
        private Cache<Guid, TattooingFarrowing> TattooingFarrowingCache
        {
            get
            {
                return InstanceFor(_tattooingFarrowingCacheDescription);
            }
        }

        /// <summary>
        /// Description du fournisseur de données client de portées de marquage.
        /// </summary>
        public static readonly BusinessDataProviderDescription<TattooingFarrowingDataProvider> Description =
            new BusinessDataProviderDescription<TattooingFarrowingDataProvider>(ObjectScope.Application);

        #endregion

        #region méthodes

        /// <summary>
        /// Méthode d'ajout d'une portée de marquage au cache de données client de portées de marquage.
        /// </summary>
        /// <param name="tattooingFarrowing">Portée de marquage à ajouter au cache de données client de portées de marquage.</param>
        public void AddToCache(TattooingFarrowing tattooingFarrowing)
        {
            if (tattooingFarrowing == null)
            {
                throw new ArgumentNullException("tattooingFarrowing");
            }

            // Entries are keyed by BreedingEventId, which is the identifier used as farrowingId by
            // the removal and load methods.
            if (TattooingFarrowingCache.ContainsByTechnicalKey(tattooingFarrowing.BreedingEventId))
            {
                TattooingFarrowingCache.RemoveByTechnicalKey(tattooingFarrowing.BreedingEventId);
            }
            TattooingFarrowingCache.Add(tattooingFarrowing.BreedingEventId, tattooingFarrowing);
        }

        /// <summary>
        /// Méthode d'ajout de porées de marquage au cache de données client de portées de marquage.
        /// </summary>
        /// <param name="tattooingFarrowings">Portées de marquage à ajouter au cache de données client de portées de marquage.</param>
        public void AddToCache(List<TattooingFarrowing> tattooingFarrowings)
        {
            if (tattooingFarrowings == null)
            {
                throw new ArgumentNullException("tattooingFarrowings");
            }

            foreach (var tattooingFarrowing in tattooingFarrowings)
            {
                // Each portée replaces any cached one with the same key; a null element in the
                // list throws a NullReferenceException.
                if (TattooingFarrowingCache.ContainsByTechnicalKey(tattooingFarrowing.BreedingEventId))
                {
                    TattooingFarrowingCache.RemoveByTechnicalKey(tattooingFarrowing.BreedingEventId);
                }
                TattooingFarrowingCache.Add(tattooingFarrowing.BreedingEventId, tattooingFarrowing);
            }
        }

        /// <summary>
        /// Méthode de suppression d'une porée de marquage du cache de données client de portées de marquage.
        /// </summary>
        /// <param name="farrowingIds">Les identifiants des portées à supprimer du cache.</param>
        public void RemoveToCache(List<Guid> farrowingIds)
        {
            if (farrowingIds == null)
            {
                throw new ArgumentNullException("farrowingIds");
            }

            foreach (var farrowingId in farrowingIds)
            {
                // Identifiers that are not cached are ignored.
                if (TattooingFarrowingCache.ContainsByTechnicalKey(farrowingId))
                {
                    TattooingFarrowingCache.RemoveByTechnicalKey(farrowingId);
                }
            }
        }

        /// <summary>
        /// Méthode de récupération d'une portée de marquage.
        /// </summary>
        /// <param name="specificationId">Identifiant du paramétrage.</param>
        /// <param name="farmId">Identifiant de la ferme.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="farrowingId">Identifiant de la portée à marquer.</param>
        /// <param name="force">Booléen qui force la récupération de cette portée de marquage (recherhce massive).</param>
        /// <returns>Portée de marquage voulue.</returns>
        public BusinessResult<TattooingFarrowing> LoadTattooingFarrowing(
            int specificationId,
            Guid farmId,
            Guid productionUnitId,
            Guid farrowingId,
            bool force)
        {
            var businessResult = new BusinessResult<TattooingFarrowing>();

            // force skips the cache and always asks the service, then refreshes the cached copy.
            if (!force && TattooingFarrowingCache.ContainsByTechnicalKey(farrowingId))
            {
                businessResult.Value = TattooingFarrowingCache.GetByTechnicalKey(farrowingId);
            }
            else
            {
                // The service result replaces the prepared one, so failures and a null value come
                // back unchanged and nothing is cached for them.
                businessResult = ServiceProviderHelper<ITattooingService>.Instance.LoadTattooingFarrowing(
                    specificationId,
                    farmId,
                    productionUnitId,
                    farrowingId);

                if (businessResult.IsSuccess && businessResult.Value != null)
                {
                    AddToCache(businessResult.Value);
                }
            }

            return businessResult;
        }

        #endregion
    }
}
