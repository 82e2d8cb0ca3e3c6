/*
 * Loads the repository thirds from IThirdService and caches them at application scope, with one
 * cached query per repository id. Before caching, each public query is reduced to its
 * RepositoryId. Two queries match a cache entry when their ids are equal, and cached results are
 * filtered back by that id. LoadEntity looks the key up first and loads the key's repository only
 * on a miss.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Thirds
{
    public class RepositoryThirdDataProvider : QueryBusinessDataProviderBase<RepositoryThirdDataProvider, RepositoryConceptEntityKey, RepositoryThird, RepositoryThirdParams>
    {
        static RepositoryThirdDataProvider()
        {
            Description.QueryCacheDescription = new QueryCacheDescription<RepositoryConceptEntityKey, RepositoryThird, RepositoryThirdParams>(Lanlavik.ComponentModel.ObjectScope.Application);
            Description.QueryCacheDescription.AreEqualsEvent += new QueryEqualsDelegate<RepositoryThirdParams>(QueryCacheDescription_AreEqualsEvent);
        }

        /// <summary>
        /// A cache hit is decided by repository id alone, which matches the reduced query built by
        /// ConvertToCachedQuery, so other fields of RepositoryThirdParams never split the cache.
        /// </summary>
        private static bool QueryCacheDescription_AreEqualsEvent(RepositoryThirdParams publicQuery, RepositoryThirdParams cachedQuery)
        {
            return publicQuery.RepositoryId.Equals(cachedQuery.RepositoryId);
        }

        protected override RepositoryThirdParams ConvertToCachedQuery(RepositoryThirdParams publicQuery)
        {
            // Only RepositoryId is copied, so the cached query carries no other filter; a null
            // query is returned as it is.
            if (publicQuery != null)
            {
                return new RepositoryThirdParams { RepositoryId = publicQuery.RepositoryId };
            }
            return publicQuery;
        }

        protected override BusinessResult<IEnumerable<RepositoryThird>> LoadEntities(RepositoryThirdParams query)
        {
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }
            var result = new BusinessResult<IEnumerable<RepositoryThird>>();

            var data = ServiceModel.ServiceProviderHelper<IThirdService>.Instance.LoadRepositoryThirds(query.RepositoryId);
            result.Merge(data);
            result.Value = data.Value;
            return result;
        }

        public BusinessResult<RepositoryThird> LoadEntity(RepositoryConceptEntityKey key)
        {
            BusinessResult<RepositoryThird> result = new BusinessResult<RepositoryThird>();

            result.Value = KeyToEntity(key);
            // On a miss, GetEntities loads the key's whole repository into the cache and the
            // lookup is retried; Value stays null if the key is still absent, with any load errors
            // merged into the result.
            if (result.Value == null)
            {
                RepositoryThirdParams repositoryParams = new RepositoryThirdParams();
                repositoryParams.RepositoryId = key.RepositoryId;
                BusinessResult blr = new BusinessResult();
                GetEntities(repositoryParams, out blr);
                result.Merge(blr);
                result.Value = KeyToEntity(key);
            }
            return result;
        }

        protected override IEnumerable<RepositoryThird> ConvertToPublicResult(RepositoryThirdParams publicQuery, IEnumerable<RepositoryThird> cachedResult)
        {
            return cachedResult.Where(item => item.Key.RepositoryId.Equals(publicQuery.RepositoryId));
        }
    }
}
