/*
 * Serves the remarks of a repository through a query cache that holds one full list per
 * repository. ConvertToCachedQuery reduces any query to its RepositoryId, LoadEntities fills that
 * entry from the remark service, and ConvertToPublicResult narrows the cached list by code, name,
 * category key and show/hide key lists. LoadEntity looks a key up among loaded entities and, if it
 * is not found, loads the key's repository and looks again.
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
  public class RepositoryRemarkDataProvider : QueryBusinessDataProviderBase<RepositoryRemarkDataProvider, RepositoryConceptEntityKey, RepositoryRemark, RepositoryRemarkParams>
  {
    /// <summary>
    /// Runs once before the type is first used, so the cache description and its equality handler
    /// are in place before any query.
    /// </summary>
    static RepositoryRemarkDataProvider()
    {
      Description.QueryCacheDescription = new QueryCacheDescription<RepositoryConceptEntityKey, RepositoryRemark, RepositoryRemarkParams>(Lanlavik.ComponentModel.ObjectScope.Application);
      Description.QueryCacheDescription.AreEqualsEvent += QueryCacheDescription_AreEqualsEvent;
    }

    /// <summary>
    /// Two queries count as equal only if all six criteria match; strings use ordinal == and the
    /// key lists use Compare.
    /// </summary>
    private static bool QueryCacheDescription_AreEqualsEvent(RepositoryRemarkParams publicQuery, RepositoryRemarkParams cachedQuery)
    {
      return publicQuery.RepositoryId.IsEqual(cachedQuery.RepositoryId) &&
        publicQuery.Code == cachedQuery.Code &&
        publicQuery.Name == cachedQuery.Name &&
        publicQuery.RepositoryRemarksCategoryKey.Equals(cachedQuery.RepositoryRemarksCategoryKey) &&
        publicQuery.ElementsToShow.Compare(cachedQuery.ElementsToShow) &&
        publicQuery.ElementsToHide.Compare(cachedQuery.ElementsToHide);
    }

    /// <summary>
    /// Only RepositoryId reaches the service; the other criteria are applied afterwards in
    /// ConvertToPublicResult.
    /// </summary>
    protected override BusinessResult<IEnumerable<RepositoryRemark>> LoadEntities(RepositoryRemarkParams query)
    {
      if (query == null)
        throw new ArgumentNullException("query");

      BusinessResult<IEnumerable<RepositoryRemark>> result = new BusinessResult<IEnumerable<RepositoryRemark>>();

      BusinessResult<List<RepositoryRemark>> remarks = ServiceProviderHelper<IRemarkService>.Instance.LoadRepositoryRemarks(query.RepositoryId);
      result.Merge(remarks);
      result.Value = remarks.Value;

      return result;
    }

    /// <summary>
    /// Charge une remarque d'entrepôt dont on connait la clé
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public BusinessResult<RepositoryRemark> LoadEntity(RepositoryConceptEntityKey key)
    {
      BusinessResult<RepositoryRemark> result = new BusinessResult<RepositoryRemark>();
      result.Value = KeyToEntity(key);
      // On a miss, a query carrying only RepositoryId loads that repository's whole list; Value
      // stays null if the key is still absent afterwards.
      if (result.Value == null)
      {
        RepositoryRemarkParams query = new RepositoryRemarkParams();
        query.RepositoryId = key.RepositoryId;
        BusinessResult innerResult = new BusinessResult();
        GetEntities(query, out innerResult);

        result.Merge(innerResult);
        result.Value = KeyToEntity(key);
      }
      return result;
    }

    /// <summary>
    /// Example: queries {R, Code "A"} and {R, Name "B"} both become {R}, so they share one service
    /// load.
    /// </summary>
    protected override RepositoryRemarkParams ConvertToCachedQuery(RepositoryRemarkParams publicQuery)
    {
      if (publicQuery == null)
        throw new ArgumentNullException("publicQuery");

      return new RepositoryRemarkParams
      {
        RepositoryId = publicQuery.RepositoryId
      };
    }

    /// <summary>
    /// An empty Code or Name, an absent category key or one with an empty Id, and an empty
    /// ElementsToShow each disable their filter. Example: show {K1, K2} with hide {K2} leaves only
    /// K1.
    /// </summary>
    protected override IEnumerable<RepositoryRemark> ConvertToPublicResult(RepositoryRemarkParams publicQuery, IEnumerable<RepositoryRemark> cachedResult)
    {
      return cachedResult.Where(item => (string.IsNullOrEmpty(publicQuery.Code) || POStringHelper.Contains(item.Code, publicQuery.Code))
                                       && (string.IsNullOrEmpty(publicQuery.Name) || POStringHelper.Contains(item.Name, publicQuery.Name))
                                       && (!publicQuery.RepositoryRemarksCategoryKey.HasValue || publicQuery.RepositoryRemarksCategoryKey.Value.Id.IsNullOrEmpty() || item.RemarksCategoryKey.Equals(publicQuery.RepositoryRemarksCategoryKey))
                                       && (publicQuery.ElementsToShow.Count == 0 || publicQuery.ElementsToShow.Contains(item.Key))
                                       && (publicQuery.ElementsToHide.Count == 0 || !publicQuery.ElementsToHide.Contains(item.Key)));
    }
  }
}
