/*
 * Serves the remark categories of a repository through a query cache that keeps one full list per
 * repository. Every query is reduced to its RepositoryId for caching; LoadEntities fetches that
 * list from the remark-category service, and ConvertToPublicResult then filters it by code, name
 * and the show/hide key lists. LoadEntity first looks among loaded entities and, if the key is not
 * there, loads its repository before a second lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Remarks
{
  public class RepositoryRemarksCategoryDataProvider : QueryBusinessDataProviderBase<RepositoryRemarksCategoryDataProvider, RepositoryConceptEntityKey, RepositoryRemarksCategory, RepositoryRemarksCategoryParams>
  {
    /// <summary>
    /// Executes once before first use and registers the cache description and the equality handler
    /// that the base class queries rely on.
    /// </summary>
    static RepositoryRemarksCategoryDataProvider()
    {
      Description.QueryCacheDescription = new QueryCacheDescription<RepositoryConceptEntityKey, RepositoryRemarksCategory, RepositoryRemarksCategoryParams>(Lanlavik.ComponentModel.ObjectScope.Application);
      Description.QueryCacheDescription.AreEqualsEvent += QueryCacheDescription_AreEqualsEvent;
    }

    /// <summary>
    /// Five criteria are compared; unlike remarks, there is no category key in these parameters.
    /// </summary>
    private static bool QueryCacheDescription_AreEqualsEvent(RepositoryRemarksCategoryParams publicQuery, RepositoryRemarksCategoryParams cachedQuery)
    {
      return publicQuery.RepositoryId.IsEqual(cachedQuery.RepositoryId) &&
        publicQuery.Code == cachedQuery.Code &&
        publicQuery.Name == cachedQuery.Name &&
        publicQuery.ElementsToShow.Compare(cachedQuery.ElementsToShow) &&
        publicQuery.ElementsToHide.Compare(cachedQuery.ElementsToHide);
    }

    /// <summary>
    /// Throws on a null query; the service receives only the repository id.
    /// </summary>
    protected override BusinessResult<IEnumerable<RepositoryRemarksCategory>> LoadEntities(RepositoryRemarksCategoryParams query)
    {
      if (query == null)
        throw new ArgumentNullException("query");

      BusinessResult<IEnumerable<RepositoryRemarksCategory>> result = new BusinessResult<IEnumerable<RepositoryRemarksCategory>>();

      BusinessResult<List<RepositoryRemarksCategory>> remarksCategories = ServiceProviderHelper<IRemarksCategoryService>.Instance.LoadRepositoryRemarksCategories(query.RepositoryId);
      result.Merge(remarksCategories);
      result.Value = remarksCategories.Value;

      return result;
    }

    /// <summary>
    /// Charge une catégorie de remarques d'entrepôt dont on connait la clé
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public BusinessResult<RepositoryRemarksCategory> LoadEntity(RepositoryConceptEntityKey key)
    {
      BusinessResult<RepositoryRemarksCategory> result = new BusinessResult<RepositoryRemarksCategory>();
      result.Value = KeyToEntity(key);
      // On a miss, loading the whole repository then retrying lets callers ask by key without
      // knowing the repository is loaded; Value remains null if the key does not exist.
      if (result.Value == null)
      {
        RepositoryRemarksCategoryParams query = new RepositoryRemarksCategoryParams();
        query.RepositoryId = key.RepositoryId;
        BusinessResult innerResult = new BusinessResult();
        GetEntities(query, out innerResult);

        result.Merge(innerResult);
        result.Value = KeyToEntity(key);
      }
      return result;
    }

    /// <summary>
    /// Dropping every filter means queries differing only in code or name reuse one cached
    /// repository list.
    /// </summary>
    protected override RepositoryRemarksCategoryParams ConvertToCachedQuery(RepositoryRemarksCategoryParams publicQuery)
    {
      if (publicQuery == null)
        throw new ArgumentNullException("publicQuery");

      return new RepositoryRemarksCategoryParams
      {
        RepositoryId = publicQuery.RepositoryId
      };
    }

    /// <summary>
    /// A filter applies only when its criterion is set: a non-empty Code or Name, or a non-empty
    /// show or hide list. A key present in both lists is excluded.
    /// </summary>
    protected override IEnumerable<RepositoryRemarksCategory> ConvertToPublicResult(RepositoryRemarksCategoryParams publicQuery, IEnumerable<RepositoryRemarksCategory> cachedResult)
    {
      return cachedResult.Where(item => (string.IsNullOrEmpty(publicQuery.Code) || POStringHelper.Contains(item.Code, publicQuery.Code))
                                        && (string.IsNullOrEmpty(publicQuery.Name) || POStringHelper.Contains(item.Name, publicQuery.Name))
                                        && (publicQuery.ElementsToShow.Count == 0 || publicQuery.ElementsToShow.Contains(item.Key))
                                        && (publicQuery.ElementsToHide.Count == 0 || !publicQuery.ElementsToHide.Contains(item.Key)));
    }
  }
}
