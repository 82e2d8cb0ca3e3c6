/*
 * Serves a repository's pig breeding organizations from an application-scoped query cache that
 * holds one list per repository id, loaded through the breed service. Two queries are treated as
 * equal when their repository ids match, and a query is reduced to that id before caching.
 * LoadEntity resolves one key, reloading the key's repository only when the first lookup finds
 * nothing.
 */
namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.ServiceModel;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;

    /// <summary>
    /// Implémentation d'un fournisseur de données métier pour <see cref="RepositoryPigBreedingOrganization"/>.
    /// </summary>
    public 
        class RepositoryPigBreedingOrganizationDataProvider : QueryBusinessDataProviderBase<RepositoryPigBreedingOrganizationDataProvider, RepositoryConceptEntityKey, RepositoryPigBreedingOrganization, RepositoryPigBreedingOrganizationParams>
    {
        /// <summary>
        /// The generic base is closed over this class, so this Description and its cache are
        /// specific to this provider. The equality handler is attached once, before the type is
        /// first used.
        /// </summary>
        static RepositoryPigBreedingOrganizationDataProvider()
        {
            Description.QueryCacheDescription = new QueryCacheDescription<RepositoryConceptEntityKey, RepositoryPigBreedingOrganization, RepositoryPigBreedingOrganizationParams>(ObjectScope.Application);
            Description.QueryCacheDescription.AreEqualsEvent += QueryCacheDescription_AreEqualsEvent;
        }

        /// <summary>
        /// Only RepositoryId is compared, so any two queries for the same repository count as equal
        /// whatever else they carry.
        /// </summary>
        private static bool QueryCacheDescription_AreEqualsEvent(RepositoryPigBreedingOrganizationParams publicQuery, RepositoryPigBreedingOrganizationParams cachedQuery)
        {
            return GuidHelper.IsEqual(publicQuery.RepositoryId, cachedQuery.RepositoryId);
        }

        /// <summary>
        /// Charge les organisations de production liées à un dépôts.
        /// </summary>
        /// <param name="query">Paramètres de la recherche.</param>
        /// <returns>Les organisations de production correspondante à la recherche.</returns>
        protected override BusinessResult<IEnumerable<RepositoryPigBreedingOrganization>> LoadEntities(RepositoryPigBreedingOrganizationParams query)
        {
            // Only RepositoryId is used from the query.
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }

            BusinessResult<IEnumerable<RepositoryPigBreedingOrganization>> result = new BusinessResult<IEnumerable<RepositoryPigBreedingOrganization>>();
            // The breed service receives the repository id alone. Merge then carries the call's
            // outcome, and the list is copied into the result separately.
            BusinessResult<List<RepositoryPigBreedingOrganization>> businessResult = ServiceProviderHelper<IBreedService>.Instance.LoadRepositoryPigBreedingOrganizations(query.RepositoryId);
            result.Merge(businessResult);
            result.Value = businessResult.Value;
            return result;
        }


        /// <summary>
        /// Charge une organisation de production depuis la clef passée en paramètre.
        /// </summary>
        /// <param name="key">Clef de l'organisation de production.</param>
        /// <returns>L'organisation de production correspondante.</returns>
        public BusinessResult<RepositoryPigBreedingOrganization> LoadEntity(RepositoryConceptEntityKey key)
        {
            BusinessResult<RepositoryPigBreedingOrganization> result = new BusinessResult<RepositoryPigBreedingOrganization>();

            RepositoryPigBreedingOrganization item = new RepositoryPigBreedingOrganization();
            // The reload below runs only when this lookup returns null.
            item = this.KeyToEntity(key);

            if (item == null)
            {
                // A query holding only the key's repository is loaded through GetEntities. The
                // second KeyToEntity call depends on that load having made the repository's
                // organizations reachable by key.
                var queryParams = new RepositoryPigBreedingOrganizationParams();
                queryParams.RepositoryId = key.RepositoryId;
                
                BusinessResult innerResult;
                this.GetEntities(queryParams, out innerResult);
                result.Merge(innerResult);
                item = this.KeyToEntity(key);
            }

            // When the key is absent even after the reload, Value is null while the result carries
            // the load's outcome.
            result.Value = item;
            return result;
        }

        /// <summary>
        /// Convertit le paramètre public en paramètre en cache.
        /// </summary>
        /// <param name="publicQuery">Paramètre public.</param>
        /// <returns>Paramètre interne.</returns>
        protected override RepositoryPigBreedingOrganizationParams ConvertToCachedQuery(RepositoryPigBreedingOrganizationParams publicQuery)
        {
            if (publicQuery == null)
            {
                throw new ArgumentNullException("publicQuery");
            }

            // Only RepositoryId is copied, which matches the equality handler above, since that
            // handler compares nothing else.
            return new RepositoryPigBreedingOrganizationParams
            {
                RepositoryId = publicQuery.RepositoryId
            };
        }
    }
}
