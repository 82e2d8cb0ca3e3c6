/*
 * Loads the breeds that a repository uses in cross breeds through the cross-breed service and
 * keeps them in an application-scoped query cache. Before caching, a query is cut down to its
 * RepositoryId, the service is called with that id alone, and the cached list is handed back
 * without filtering. LoadEntity first looks a key up through KeyToEntity and, on a miss, requests
 * the key's whole repository and looks again.
 */
namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.ServiceModel;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;

    public class RepositoryBreedInCrossBreedDataProvider : QueryBusinessDataProviderBase<RepositoryBreedInCrossBreedDataProvider, RepositoryConceptEntityKey, RepositoryBreed, RepositoryBreedsParams>
    {
        /// <summary>
        /// The base class is generic over this class, so Description and its query cache belong to
        /// this provider alone and are not shared with the sibling providers. C# runs this
        /// constructor once, before the type is first used.
        /// </summary>
        static RepositoryBreedInCrossBreedDataProvider()
        {
            Description.QueryCacheDescription = new QueryCacheDescription<RepositoryConceptEntityKey, RepositoryBreed, RepositoryBreedsParams>(ObjectScope.Application);
            Description.QueryCacheDescription.AreEqualsEvent += QueryCacheDescription_AreEqualsEvent;
        }

        /// <summary>
        /// Returns true only when every listed criterion matches. A public query whose
        /// PigBreedingOrganization is null never matches, whatever its other fields hold. The two
        /// element lists are compared through ListHelper.Compare and the other fields with ==.
        /// </summary>
        private static bool QueryCacheDescription_AreEqualsEvent(RepositoryBreedsParams publicQuery, RepositoryBreedsParams cachedQuery)
        {
            return GuidHelper.IsEqual(publicQuery.RepositoryId, cachedQuery.RepositoryId)
                && publicQuery.Availability == cachedQuery.Availability
                && publicQuery.Code == cachedQuery.Code
                && publicQuery.Name == cachedQuery.Name
                && publicQuery.PigBreedingOrganization != null
                && publicQuery.PigBreedingOrganization == cachedQuery.PigBreedingOrganization
                && ListHelper.Compare(publicQuery.ElementsToShow, cachedQuery.ElementsToShow)
                && ListHelper.Compare(publicQuery.ElementsToHide, cachedQuery.ElementsToHide);
        }

        #region Convert

        /// <summary>
        /// Convertit le paramètre public en paramètre en cache.
        /// </summary>
        /// <param name="publicQuery">Paramètre public.</param>
        /// <returns>Paramètre interne.</returns>
        protected override RepositoryBreedsParams ConvertToCachedQuery(RepositoryBreedsParams publicQuery)
        {
            if (publicQuery == null)
            {
                throw new ArgumentNullException("publicQuery");
            }

            // Only RepositoryId is copied, so queries that differ only in Code, Name, Availability
            // or their element lists all map to the same per-repository cached query.
            return new RepositoryBreedsParams
            {
                RepositoryId = publicQuery.RepositoryId
            };
        }

        #endregion

        #region Load

        /// <summary>
        /// Permet de charger les races dans un dépôt depuis un critère de recherche.
        /// </summary>
        /// <param name="query">Critère de recherche.</param>
        /// <returns>Les races correspondantes.</returns>
        protected override BusinessResult<IEnumerable<RepositoryBreed>> LoadEntities(RepositoryBreedsParams query)
        {
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }

            var queryResult = new BusinessResult<IEnumerable<RepositoryBreed>>();
            // The service receives the repository id and nothing else, so no other criterion of
            // the query affects what is loaded.
            var serviceResult = ServiceProviderHelper<Porc.Core.Genetic.Lists.ICrossBreedService>.Instance.LoadRepositoryBreedsInCrossBreed(query.RepositoryId);
            // Merge carries the service call's outcome into the new result, and the value is
            // copied on the next line. Without either line the caller would lose the status or the
            // list.
            queryResult.Merge(serviceResult);
            queryResult.Value = serviceResult.Value;
            return queryResult;
        }

        #endregion

        #region Convert

        /// <summary>
        /// Converti les résultats en cache en résultats publics.
        /// </summary>
        /// <param name="publicQuery">Paramètre public.</param>
        /// <param name="cachedResult">Résultat interne.</param>
        /// <returns>Résultat public.</returns>
        protected override IEnumerable<RepositoryBreed> ConvertToPublicResult(RepositoryBreedsParams publicQuery, IEnumerable<RepositoryBreed> cachedResult)
        {
            // The cached list is returned as it is, and no criterion of the public query narrows
            // it here.
            return cachedResult;
        }

        /// <summary>
        /// Charge une race dans un dépôt depuis sa clef.
        /// </summary>
        /// <param name="key">Clef de la race.</param>
        /// <returns>La race correspondante.</returns>
        public BusinessResult<RepositoryBreed> LoadEntity(RepositoryConceptEntityKey key)
        {
            BusinessResult<RepositoryBreed> result = new BusinessResult<RepositoryBreed>();
            // The repository reload below runs only when this lookup returns null.
            result.Value = this.KeyToEntity(key);

            if (result.Value == null)
            {
                // On a miss, an otherwise empty query for the key's repository is sent through
                // GetEntities. The second KeyToEntity call depends on that load having made the
                // repository's entities reachable by key.
                var queryParams = new RepositoryBreedsParams();
                queryParams.RepositoryId = key.RepositoryId;
                
                BusinessResult innerResult;
                this.GetEntities(queryParams, out innerResult);
                result.Merge(innerResult);
                // If the key is still unknown after the load, Value stays null and the result
                // carries only the load's outcome merged on the line above.
                result.Value = this.KeyToEntity(key);
            }

            return result;
        }
        #endregion
    }
}
