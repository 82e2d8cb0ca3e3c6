/*
 * Caches sites and the site ids belonging to each farm group, both application-scoped.
 * LoadSiteCache fills the site cache from ISiteService in one call and marks it Complete. Every
 * public lookup calls it first, so the first lookup loads all sites and later ones read memory.
 * Farm-group membership is loaded lazily per group through LoadFarmGroupSiteCache and used to
 * filter the site list. Add and Clear change the caches directly, with no service write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Company
{
  public class SiteDataProvider : BusinessDataProviderBase
  {
    #region Description

    public static readonly BusinessDataProviderDescription<SiteDataProvider> Description = new BusinessDataProviderDescription<SiteDataProvider>(ObjectScope.Application);

    private static CacheDescription<Guid, Site> _siteCacheDescription = new CacheDescription<Guid, Site>(ObjectScope.Application);
    private static CacheDescription<Guid, List<Guid>> _farmGroupSiteCacheDescription = new CacheDescription<Guid, List<Guid>>(ObjectScope.Application);

    #endregion

    #region Properties

    private Cache<Guid, Site> SiteCache
    {
      get { return InstanceFor(_siteCacheDescription); }
    }
    private Cache<Guid, List<Guid>> FarmGroupSiteCache
    {
      get { return InstanceFor(_farmGroupSiteCacheDescription); }
    }

    #endregion

    public BusinessResult<Site> LoadSite(Guid id)
    {
      BusinessResult<Site> result = new BusinessResult<Site>();

      BusinessResult loadSiteCacheResult = LoadSiteCache();
      result.Merge(loadSiteCacheResult);

      // Value stays unset when the id is not cached, even though the result succeeds.
      if (result.IsSuccess && SiteCache.ContainsByTechnicalKey(id))
      {
        result.Value = SiteCache.GetByTechnicalKey(id);
      }

      return result;
    }

    public BusinessResult<Site> LoadSite(string number)
    {
      BusinessResult<Site> result = new BusinessResult<Site>();

      BusinessResult loadSiteCacheResult = LoadSiteCache();
      result.Merge(loadSiteCacheResult);

      if (result.IsSuccess)
      {
        // Linear scan of all cached sites comparing numbers with POStringHelper.AreEqual; the
        // first match wins and Value is null when none matches.
        result.Value = SiteCache.Values.FirstOrDefault(item => POStringHelper.AreEqual(number, item.Number));
      }

      return result;
    }

    public BusinessResult<List<Site>> LoadSites(Guid? farmGroupId)
    {
      BusinessResult<List<Site>> result = new BusinessResult<List<Site>>();

      BusinessResult loadSiteCacheResult = LoadSiteCache();
      result.Merge(loadSiteCacheResult);

      // A null or empty group id skips the membership load and returns every cached site.
      if (result.IsSuccess && !GuidHelper.IsNullOrEmpty(farmGroupId))
      {
        BusinessResult loadFarmGroupSiteCacheResult = LoadFarmGroupSiteCache(farmGroupId.Value);
        result.Merge(loadFarmGroupSiteCacheResult);
      }

      if (result.IsSuccess)
      {
        if (GuidHelper.IsNullOrEmpty(farmGroupId))
        {
          result.Value = SiteCache.Values.ToList();
        }
        else if (FarmGroupSiteCache.ContainsByTechnicalKey(farmGroupId.Value))
        {
          // Keeps the sites whose id is in the group's id list, e.g. ids {S1, S3} out of sites S1,
          // S2, S3 give S1 and S3; if the service returned no list for the group, Value stays
          // unset.
          result.Value = SiteCache.Values.Where(site => FarmGroupSiteCache.GetByTechnicalKey(farmGroupId.Value).Exists(item => Lanlavik.GuidHelper.IsEqual(item, site.Id))).ToList();
        }
      }

      return result;
    }

    private BusinessResult LoadFarmGroupSiteCache(Guid farmGroupId)
    {
      BusinessResult result = new BusinessResult();
      // Each group is requested from the service once; a null id list is not cached, so the
      // service is asked again on the next call.
      if (!FarmGroupSiteCache.ContainsByTechnicalKey(farmGroupId))
      {
        BusinessResult<List<Guid>> loadSiteIdsResult = ServiceProviderHelper<ISiteService>.Instance.LoadSiteIds(farmGroupId);
        result.Merge(loadSiteIdsResult);
        if (result.IsSuccess && loadSiteIdsResult.Value != null)
        {
          FarmGroupSiteCache.Add(farmGroupId, loadSiteIdsResult.Value);
        }
      }
      return result;
    }

    private BusinessResult LoadSiteCache()
    {
      BusinessResult result = new BusinessResult();
      // Loads only while the cache is Invalid; once filled it is reused until its state is set
      // back to Invalid.
      if (SiteCache.State == CacheState.Invalid)
      {
        SiteCache.Clear();
        // State is set to Invalid right after Clear, so a failed or null load leaves it Invalid
        // and the next lookup retries.
        SiteCache.State = CacheState.Invalid;
        BusinessResult<List<Site>> loadSitesResult = ServiceProviderHelper<ISiteService>.Instance.LoadSites();
        result.Merge(loadSitesResult);
        if (result.IsSuccess && loadSitesResult.Value != null)
        {
          foreach (Site item in loadSitesResult.Value)
          {
            SiteCache.Add(item.Id, item);
          }
          // Complete is set only after every returned site has been added.
          SiteCache.State = CacheState.Complete;
        }
      }
      return result;
    }

    /// <summary>
    /// Adds a site to the cache, and appends its id to the group's list when a group is given,
    /// loading that list from the service first when it is not yet cached.
    /// </summary>
    public void Add(Site site, Guid? farmGroupId)
    {
      if (site == null)
      {
        throw new ArgumentNullException("site");
      }
      SiteCache.Add(site.Id, site);
      // Sites par FarmGroup
      if (!GuidHelper.IsNullOrEmpty(farmGroupId))
      {
        if (FarmGroupSiteCache.ContainsByTechnicalKey(farmGroupId.Value))
        {
          FarmGroupSiteCache.GetByTechnicalKey(farmGroupId.Value).Add(site.Id);
        }
        else
        {
          // Loads the group's ids first so the new site is appended to the full list rather than
          // becoming its only member.
          BusinessResult loadFarmGroupSiteCacheResult = LoadFarmGroupSiteCache(farmGroupId.Value);
          if (loadFarmGroupSiteCacheResult.IsSuccess && FarmGroupSiteCache.ContainsByTechnicalKey(farmGroupId.Value))
          {
            List<Guid> siteIds = FarmGroupSiteCache.GetByTechnicalKey(farmGroupId.Value);
            if (!siteIds.Contains(site.Id))
            {
              siteIds.Add(site.Id);
            }
          }
          else if (loadFarmGroupSiteCacheResult.IsSuccess)
          {
            // The service succeeded but returned no list, so the group starts with just this site.
            FarmGroupSiteCache.Add(farmGroupId.Value, new List<Guid> {site.Id});
          }
        }
      }
    }

    /// <summary>
    /// Empties both the site cache and the farm-group membership cache.
    /// </summary>
    public void Clear()
    {
      SiteCache.Clear();
      FarmGroupSiteCache.Clear();
    }
  }
}
