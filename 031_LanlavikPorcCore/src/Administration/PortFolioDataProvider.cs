/*
 * Serves each user-profile pair's portfolio and the production units it grants, caching PortFolio
 * objects application-wide under a POUserProfile key compared only by UserId and ProfileId.
 * LoadPortFolios and UpdatePortFolio go to IPortFolioService, and an update refreshes the cache
 * only when that pair is already cached. LoadProductionUnitsOfPortFolio fills the cache on a miss,
 * then resolves each production unit id through FarmDataProvider and filters by activity and by
 * the context's farm or farm group. LoadProductionUnitsOfPortFolioWithoutAMP narrows that list
 * further to farms in groups typed neither Both nor Unknown. When a result fails, the returned
 * list is emptied rather than left partial.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// PortFolio data provider.
    /// </summary>
    public class PortFolioDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Description Statique du composant
        /// </summary>
        public static readonly BusinessDataProviderDescription<PortFolioDataProvider> Description = new BusinessDataProviderDescription<PortFolioDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Comparer used for _portFolioCache.
        /// </summary>
        private class POUserProfileComparer : IEqualityComparer<POUserProfile>
        {
            /// <summary>
            /// Checks if two of candidates to compare are equals on UserId and ProfileId
            /// </summary>
            /// <param name="x">POUserProfile element 1</param>
            /// <param name="y">POUserProfile element 2</param>
            /// <returns>true if the two elements are equals else false.</returns>
            public bool Equals(POUserProfile x, POUserProfile y)
            {
                // Because && binds tighter than ||, this reads as (both null) or (both non-null
                // with equal UserId and ProfileId); a single null against a non-null is never
                // equal.
                return x == null && y == null || (x != null && y != null && x.UserId.IsEqual(y.UserId) && x.ProfileId.IsEqual(y.ProfileId));
            }

            /// <summary>
            /// Gets hashcode.
            /// </summary>
            /// <param name="obj">element to compute hashcode.</param>
            /// <returns>Integer hash key value.</returns>
            /// <exception cref="ArgumentNullException">obj is null</exception>
            public int GetHashCode(POUserProfile obj)
            {
                if (obj == null)
                {
                    throw new ArgumentNullException("obj");
                }
                // XOR of the two id hashes, so two keys equal under Equals get the same hash
                // regardless of any other POUserProfile fields.
                return obj.UserId.GetHashCode() ^ obj.ProfileId.GetHashCode();
            }
        }

        /// <summary>
        /// PortFolio description
        /// </summary>
        private static CacheDescription<POUserProfile, PortFolio> _portFolioCacheDescription = new CacheDescription<POUserProfile, PortFolio>(ObjectScope.Application, new POUserProfileComparer());

        /// <summary>
        /// Gets _portFolioCache.
        /// </summary>
        private Cache<POUserProfile, PortFolio> _portFolioCache
        {
            // Each access resolves the application-scoped cache instance through InstanceFor, so
            // every provider instance works on the same entries.
            get
            {
                return InstanceFor(_portFolioCacheDescription);
            }
        }

        /// <summary>
        /// Clear _portFolioCache.
        /// </summary>
        public void Clear()
        {
            _portFolioCache.Clear();
        }

        /// <summary>
        /// Service : Load list of portfolio.
        /// </summary>
        /// <param name="poContext">Context for all porc application</param>
        /// <returns>Service result for list of portfolio.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Accès au DataProvider par InstanceFor")]
        public BusinessResult<List<PortFolio>> LoadPortFolios(POContext poContext)
        {
            // Not cached: every call goes to the service.
            return ServiceProviderHelper<IPortFolioService>.Instance.LoadPortFolios(poContext);
        }

        /// <summary>
        /// Service : Update a portfolio.
        /// </summary>
        /// <param name="poContext">Context for all porc application</param>
        /// <param name="portFolio">Portfolio to update.</param>
        /// <returns>Service result for Update portfolio.</returns>
        /// <exception cref="ArgumentNullException">poContext, portFolio are null</exception>         
        public BusinessResult UpdatePortFolio(POContext poContext, PortFolio portFolio)
        {
            if (poContext == null)
            {
                throw new ArgumentNullException("poContext");
            }

            if (portFolio == null)
            {
                throw new ArgumentNullException("portFolio");
            }

            BusinessResult businessResult = ServiceProviderHelper<IPortFolioService>.Instance.UpdatePortFolio(portFolio);

            // Only an already cached pair is refreshed; an uncached pair is left for
            // LoadProductionUnitsOfPortFolio to fetch later.
            if (businessResult.IsSuccess && _portFolioCache.ContainsByTechnicalKey(portFolio.UserProfile))
            {
                // For an all-units profile, the portfolio's ids are replaced by every production
                // unit available to the context's farm group before caching.
                if (portFolio.UserProfile.AccessAllProductionUnit)
                {
                    BusinessResult<List<Guid>> businessResultPu = ServiceProviderHelper<IPortFolioService>.Instance.LoadAllAvailableProductionUnitIds(poContext.UserFarmGroupId);
                    businessResult.Merge(businessResultPu);
                    // The caller's portfolio is modified here whatever the load outcome; the
                    // merged success check below decides whether it reaches the cache.
                    portFolio.ProductionUnitIds = businessResultPu.Value;
                }

                if (businessResult.IsSuccess)
                {
                    // Removing first means the new portfolio replaces the old entry under the same
                    // key instead of being added beside it.
                    _portFolioCache.RemoveByTechnicalKey(portFolio.UserProfile);
                    _portFolioCache.Add(portFolio.UserProfile, portFolio);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// BL : Load PU of a portfolio.
        /// </summary>
        /// <param name="context">Context for all porc application</param>
        /// <param name="userId">user id.</param>
        /// <param name="profileId">profile id.</param>
        /// <returns>BusinessResult of listProductionUnit for a portfolio.</returns>
        /// <exception cref="ArgumentNullException">context is null</exception>
        public BusinessResult<List<ProductionUnit>> LoadProductionUnitsOfPortFolio(POContext context, Guid userId, Guid profileId)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            BusinessResult<List<ProductionUnit>> businessResult = new BusinessResult<List<ProductionUnit>>();
            List<ProductionUnit> localProductionUnits = new List<ProductionUnit>();

            BusinessResult<PortFolio> businessResultPortFolio = new BusinessResult<PortFolio>();
            // A key carrying only the two ids is enough, since the comparer ignores every other
            // field.
            POUserProfile poUserProfile = new POUserProfile() { UserId = userId, ProfileId = profileId };
            // On a miss the service portfolio is cached under its own UserProfile; a null service
            // value caches nothing, so the next call queries the service again.
            if (!_portFolioCache.ContainsByTechnicalKey(poUserProfile))
            {
                businessResultPortFolio = ServiceProviderHelper<IPortFolioService>.Instance.LoadPortFolio(userId, profileId);
                businessResult.Merge(businessResultPortFolio);

                if (businessResult.IsSuccess && businessResultPortFolio.Value != null)
                {
                    _portFolioCache.Add(businessResultPortFolio.Value.UserProfile, businessResultPortFolio.Value);
                }
            }
            else
            {
                // On a hit businessResult stays successful, since no service result was merged.
                businessResultPortFolio.Value = _portFolioCache.GetByTechnicalKey(poUserProfile);
            }

            // A portfolio with a null or empty id list yields a successful empty list.
            if (businessResult.IsSuccess && businessResultPortFolio.Value != null && businessResultPortFolio.Value.ProductionUnitIds != null && businessResultPortFolio.Value.ProductionUnitIds.Count > 0)
            {
                foreach (Guid pUId in businessResultPortFolio.Value.ProductionUnitIds)
                {
                    BusinessResult<ProductionUnit> businessResultProductionUnit = InstanceFor(FarmDataProvider.Description).LoadProductionUnit(context, pUId);
                    businessResult.Merge(businessResultProductionUnit);

                    if (businessResult.IsSuccess && (businessResultProductionUnit.Value != null))
                    {
                        if (!businessResultProductionUnit.Value.IsActive)
                        {
                            // Inactive units are skipped without failing the result.
                            continue;
                        }

                        // Filtering follows a fixed priority: with a FarmId only that farm's units
                        // are kept; otherwise, with a FarmGroupId, each unit's farm is loaded and
                        // the unit is kept if that farm is in the group; with neither, every
                        // active unit is kept.
                        if (!context.FarmId.IsNullOrEmpty())
                        {
                            if (businessResultProductionUnit.Value.FarmId.IsEqual(context.FarmId))
                            {
                                localProductionUnits.Add(businessResultProductionUnit.Value);
                            }
                        }
                        else if (!context.FarmGroupId.IsNullOrEmpty())
                        {
                            // This path costs one farm lookup per unit, made only when the context
                            // has a farm group but no farm.
                            BusinessResult<Farm> businessResultFarm = InstanceFor(FarmDataProvider.Description).LoadFarm(context, businessResultProductionUnit.Value.FarmId);
                            businessResult.Merge(businessResultFarm);

                            if (businessResult.IsSuccess && (businessResultFarm.Value != null) && businessResultFarm.Value.FarmGroupId.IsEqual(context.FarmGroupId))
                            {
                                localProductionUnits.Add(businessResultProductionUnit.Value);
                            }
                        }
                        else
                        {
                            localProductionUnits.Add(businessResultProductionUnit.Value);
                        }
                    }

                    // The first failed lookup stops the loop, so later ids are not resolved.
                    if (!businessResult.IsSuccess)
                    {
                        break;
                    }
                }
            }

            // A failure discards units gathered before it, so the caller never receives a partial
            // list.
            if (!businessResult.IsSuccess)
            {
                localProductionUnits.Clear();
            }

            businessResult.Value = localProductionUnits;

            return businessResult;
        }

        /// <summary>
        /// BL : Load PU of a portfolio without AMP.
        /// </summary>
        /// <param name="context">Context for all porc application</param>
        /// <param name="userId">user id.</param>
        /// <param name="profileId">profile id.</param>
        /// <returns>BusinessResult of listProductionUnit for a portfolio.</returns>
        public BusinessResult<List<ProductionUnit>> LoadProductionUnitsOfPortFolioWithoutAMP(POContext context, Guid userId, Guid profileId)
        {
            // A null context throws ArgumentNullException inside this call before context is read
            // below.
            BusinessResult<List<ProductionUnit>> businessResult = LoadProductionUnitsOfPortFolio(context, userId, profileId);

            // The extra filtering applies only when the context has no farm group; with a farm
            // group the first list is returned as is.
            if (context.FarmGroupId.IsNullOrEmpty())
            {
                //Get list of farmgroups
                BusinessResult<List<FarmGroup>> businessResultFG = InstanceFor(FarmGroupDataProvider.Description).LoadFarmGroups();
                businessResult.Merge(businessResultFG);

                // Groups typed Both or Unknown are excluded, so a farm counts only if its group
                // has another type.
                if (businessResult.IsSuccess && !businessResultFG.Value.IsNullOrEmpty())
                {
                    //filter by FG type
                    List<FarmGroup> farmGroups = businessResultFG.Value.Where(item => item.FarmGroupType != FarmGroupType.Both && item.FarmGroupType != FarmGroupType.Unknown).ToList();

                    if (!farmGroups.IsNullOrEmpty())
                    {
                        //Get list of farms
                        BusinessResult<IList<Farm>> businessResultF = InstanceFor(FarmDataProvider.Description).LoadFarms(context);
                        businessResult.Merge(businessResultF);

                        // Farms are loaded with the same context, then matched to the kept groups
                        // by FarmGroupId.
                        if (businessResult.IsSuccess && !businessResultF.Value.IsNullOrEmpty())
                        {
                            //filter farms by farmgroups
                            List<Farm> farms = businessResultF.Value.Where(item => farmGroups.Any(fg => fg.Id.IsEqual(item.FarmGroupId))).ToList();

                            // If no farm matches, the list is returned unfiltered; for example,
                            // zero matching farms leaves all three units of a three-unit
                            // portfolio.
                            if (!farms.IsNullOrEmpty())
                            {
                                //filte PU by farm
                                businessResult.Value = businessResult.Value.Where(item => farms.Any(f => f.Id.IsEqual(item.FarmId))).ToList();
                            }
                        }
                    }
                }

                if (!businessResult.IsSuccess)
                {
                    // Value here is always a list, from the first call or from the filter, so
                    // clearing it returns an empty list alongside the failed result.
                    businessResult.Value.Clear();
                }
            }

            // The result carries every message merged from the portfolio, farm group and farm
            // loads.
            return businessResult;
        }

    }
}
