/*
 * Lookup over farms keyed by Guid, loading through FarmDataProvider within the POContext that
 * NavigationDataProvider holds at the time of each call. Failures are reported through
 * CheckBusinessResult and then turned into null for a single farm or an empty list for the whole
 * set.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Lookup sur fermes.
    /// </summary>
    public class LookupFarmModule : POCustomLookupModule<LookupFarmModule, Farm, Guid>
    {
        #region KeyToEntity

        protected override Farm KeyToEntity(Guid key)
        {
            // The navigation context is read on every call, not kept by the lookup.
            BusinessResult<Farm> brFarm = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, key);

            this.CheckBusinessResult(brFarm);

            if (!brFarm.IsSuccess)
            {
                // A failed load yields null rather than whatever value the result carries.
                return null;
            }

            return brFarm.Value;
        }

        #endregion

        #region LoadEntities

        protected override IEnumerable<Farm> LoadEntities()
        {
            BusinessResult<IList<Farm>> brFarms = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarms(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext);

            this.CheckBusinessResult(brFarms);

            if (!brFarms.IsSuccess)
            {
                // A failed load yields an empty list instead of null, so callers can always
                // enumerate the result.
                IList<Farm> farms = new List<Farm>();
                return farms;
            }

            return brFarms.Value;
        }

        #endregion

        #region ViewToText

        protected override string ViewToText(EntityViewBase<Farm> view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            return view.Entity.Name;
        }

        #endregion
    }
}
