namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.ServiceModel;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;

    /// <summary>
    /// Implémentation d'un fournisseur de données métier pour <see cref="RepositoryCullingCauseFamily"/>.
    /// </summary>
    public class RepositoryCullingCauseFamilyDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Défini le cache en charge des familles de cause de réforme par dépôt.
        /// </summary>
        private Cache<Guid, Dictionary<RepositoryConceptEntityKey, RepositoryCullingCauseFamily>> RepositoryCullingCauseFamilyCache
        {
            get
            {
                return this.InstanceFor(_repositoryCullingCauseFamilyCacheDescription);
            }
        }

        /// <summary>
        /// Description du cache en charge des familles de cause de réforme par dépôt.
        /// </summary>
        private static CacheDescription<Guid, Dictionary<RepositoryConceptEntityKey, RepositoryCullingCauseFamily>> _repositoryCullingCauseFamilyCacheDescription = new CacheDescription<Guid, Dictionary<RepositoryConceptEntityKey, RepositoryCullingCauseFamily>>(ObjectScope.Application);

        /// <summary>
        /// Gestionnaire du cycle de vie <see cref="RepositoryCullingCauseFamilyDataProvider"/>
        /// </summary>
        public static readonly BusinessDataProviderDescription<RepositoryCullingCauseFamilyDataProvider> Description = new BusinessDataProviderDescription<RepositoryCullingCauseFamilyDataProvider>(ObjectScope.Application);
        /// <summary>
        /// Charge les familles de cause de réforme associées au dépôt indiqué
        /// </summary>
        /// <param name="repositoryId">Dépôt associé</param>
        /// <returns>Le résultat de l'opération</returns>
        private BusinessResult LoadRepository(Guid repositoryId)
        {
            BusinessResult result = new BusinessResult();
            // Loads a repository only once; after a successful load later calls skip the service.
            // A failed load caches nothing, so the next call retries.
            if (!RepositoryCullingCauseFamilyCache.ContainsByTechnicalKey(repositoryId))
            {
                BusinessResult<List<RepositoryCullingCauseFamily>> serviceResult = ServiceProviderHelper<ICullingCauseFamilyService>.Instance.LoadRepositoryCullingCauseFamilies(repositoryId);
                result.Merge(serviceResult);
                if (result.IsSuccess)
                {
                    Dictionary<RepositoryConceptEntityKey, RepositoryCullingCauseFamily> repositoryFamilies =
                        new Dictionary<RepositoryConceptEntityKey, RepositoryCullingCauseFamily>();
                    foreach (RepositoryCullingCauseFamily family in serviceResult.Value)
                    {
                        // Add throws on a duplicate key, so the service must not return two
                        // families with the same key.
                        repositoryFamilies.Add(family.Key, family);
                    }

                    RepositoryCullingCauseFamilyCache.Add(repositoryId, repositoryFamilies);
                }
            }

            return result;
        }

        /// <summary>
        /// Charge une famille de cause de réforme associée au dépôt indiqué dans la clef
        /// </summary>
        /// <param name="key">Clef de production de la famille de la cause de réforme</param>
        /// <returns>Le résultat de l'opération</returns>
        public BusinessResult<RepositoryCullingCauseFamily> LoadRepositoryCullingCauseFamily(RepositoryConceptEntityKey key)
        {
            BusinessResult<RepositoryCullingCauseFamily> result = new BusinessResult<RepositoryCullingCauseFamily>();
            result.Merge(this.LoadRepository(key.RepositoryId));
            // The contains check guards reads if the cache entry is absent even after a successful
            // load; Value then stays null, as it does for an unknown key.
            if (result.IsSuccess && RepositoryCullingCauseFamilyCache.ContainsByTechnicalKey(key.RepositoryId))
            {
                if (RepositoryCullingCauseFamilyCache.GetByTechnicalKey(key.RepositoryId).ContainsKey(key))
                {
                    result.Value = RepositoryCullingCauseFamilyCache.GetByTechnicalKey(key.RepositoryId)[key];
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les familles de cause de réforme associées au dépôt indiqué
        /// </summary>
        /// <param name="repositoryId">Dépôt associé</param>
        /// <returns>Le résultat de l'opération</returns>
        public BusinessResult<IEnumerable<RepositoryCullingCauseFamily>> LoadRepositoryCullingCauseFamilies(Guid repositoryId)
        {
            BusinessResult<IEnumerable<RepositoryCullingCauseFamily>> result = new BusinessResult<IEnumerable<RepositoryCullingCauseFamily>>();
            // Starts with an empty list so callers get an empty sequence, not null, when the load
            // fails.
            result.Value = new List<RepositoryCullingCauseFamily>();
            result.Merge(this.LoadRepository(repositoryId));
            if (result.IsSuccess && RepositoryCullingCauseFamilyCache.ContainsByTechnicalKey(repositoryId))
            {
                // Returns the live Values collection of the cached dictionary, not a copy.
                result.Value = RepositoryCullingCauseFamilyCache.GetByTechnicalKey(repositoryId).Values;
            }

            return result;
        }
    }
}
