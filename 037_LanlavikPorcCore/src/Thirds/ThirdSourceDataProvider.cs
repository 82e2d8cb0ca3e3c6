/*
 * Builds and caches the third sources for a farm group: every farm of the group except the current
 * farm, plus every repository of kind Repository. LoadCache clears the cache, marks it Loading,
 * and sets it Valid only when both loads succeed. A cache left in Loading is rebuilt on the next
 * LoadThirdSources call, and Refresh forces that rebuild by setting Loading first.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Thirds
{
    public class ThirdSourceDataProvider : BusinessDataProviderBase
    {
        public static readonly BusinessDataProviderDescription<ThirdSourceDataProvider> Description = new BusinessDataProviderDescription<ThirdSourceDataProvider>();

        private static CacheDescription<ThirdSourceKey, ThirdSource> _thirdSourceCacheDescription = new CacheDescription<ThirdSourceKey, ThirdSource>();

        private Cache<ThirdSourceKey, ThirdSource> ThirdSourceCache { get { return InstanceFor<Cache<ThirdSourceKey, ThirdSource>>(_thirdSourceCacheDescription); } }

        public BusinessResult Refresh(POContext poContext)
        {
            ThirdSourceCache.State = CacheState.Loading;
            return LoadThirdSources(poContext);
        }

        public BusinessResult<List<ThirdSource>> LoadThirdSources(POContext poContext)
        {
            BusinessResult<List<ThirdSource>> result = new BusinessResult<List<ThirdSource>>();

            // Only the Loading state triggers a reload; in any other state the cached values are
            // returned as they stand, even if empty.
            if (ThirdSourceCache.State == CacheState.Loading)
            {
                result.Merge(LoadCache(poContext));
            }
            if (result.IsSuccess)
            {
                result.Value = ThirdSourceCache.Values.ToList();
            }
            else
            {
                // On failure callers get an empty list rather than null, and the errors are
                // carried in the result.
                result.Value = new List<ThirdSource>();
            }

            return result;
        }

        public BusinessResult<ThirdSource> LoadThirdSource(POContext poContext, ThirdSourceKey key)
        {
            BusinessResult<ThirdSource> result = new BusinessResult<ThirdSource>();

            // A miss reloads the whole cache for the group, not just this key; if the key is still
            // absent after a successful reload, ThirdIdNotFound is reported.
            if (!ThirdSourceCache.ContainsByTechnicalKey(key))
            {
                result.Merge(LoadCache(poContext));
            }

            if (result.IsSuccess && !ThirdSourceCache.ContainsByTechnicalKey(key))
            {
                result.AddError(BusinessErrorKindsCore.ThirdIdNotFound, "Core.Thirds.Errors.ThirdIdNotFound");
            }

            if (result.IsSuccess)
            {
                result.Value = ThirdSourceCache.GetByTechnicalKey(key);
            }
            else
            {
                result.Value = null;
            }

            return result;
        }

        private Lanlavik.Data.BusinessResult LoadCache(POContext poContext)
        {
            BusinessResult result = new BusinessResult();
            // Clearing first and staying Loading until the end means a failed load leaves an empty
            // cache, which the next LoadThirdSources call will retry.
            ThirdSourceCache.Clear();
            ThirdSourceCache.State = CacheState.Loading;

            // Only FarmGroupId is passed to the service; FarmId is used below to leave the current
            // farm out of the list.
            var data = ServiceProviderHelper<IFarmService>.Instance.LoadFarmsWithThirds(new POContext { FarmGroupId = poContext.FarmGroupId });
            result.Merge(data);

            if (result.IsSuccess)
            {
                List<ThirdSource> datas = new List<ThirdSource>();
                foreach (Farm f in data.Value)
                {
                    if (!GuidHelper.IsEqual(f.Id, poContext.FarmId))
                    {
                        ThirdSource entity = new ThirdSource();
                        // Farm and repository entries share one key type and are told apart by
                        // IsRepositorySource.
                        entity.Key = new ThirdSourceKey { FarmId = f.Id, IsRepositorySource = false };

                        entity.Name = f.Name;
                        datas.Add(entity);
                    }
                }
                //Chargement des dépots
                var reposi = InstanceFor<Lanlavik.Porc.Core.Common.Repositories.RepositoryDataProvider>(Lanlavik.Porc.Core.Common.Repositories.RepositoryDataProvider.Description).LoadRepositories(Lanlavik.Porc.Core.Common.Repositories.RepositoryKind.Repository);

                result.Merge(reposi);
                if (result.IsSuccess)
                {
                    foreach (Lanlavik.Porc.Core.Common.Repositories.Repository f in reposi.Value)
                    {
                        ThirdSource entity = new ThirdSource();
                        entity.Key = new ThirdSourceKey { RepositoryId = f.Id, IsRepositorySource = true };
                        entity.Name = f.Name;
                        datas.Add(entity);
                    }
                    // Entries are added only after both loads succeed, so a failed repository load
                    // leaves the cache empty rather than holding the farms alone.
                    foreach (ThirdSource entity in datas)
                    {
                        ThirdSourceCache.Add(entity);
                    }
                    ThirdSourceCache.State = CacheState.Valid;
                }
            }
            return result;
        }
    }
}
