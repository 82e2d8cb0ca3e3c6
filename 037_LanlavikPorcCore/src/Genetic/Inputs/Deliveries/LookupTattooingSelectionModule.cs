/*
 * Searches tattooed animals for a delivery note only once filter parameters exist. The search
 * passes the user's specification, the current farm and production unit, the criteria, the maximum
 * count, the delivery date and the already chosen tattooing ids to the data provider. Keys resolve
 * to one animal by id, and each row shows its formatted tattooing number.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Module des lookup des tatouages du bon de livraison
    /// </summary>    
    public class LookupTattooingSelectionModule : UICustomLookupModule<LookupTattooingSelectionModule, TattooingSelection, EntityViewBase<TattooingSelection>, Guid, TattooingSelectionParams>
    {
        protected override TattooingSelection KeyToEntity(Guid key)
        {
            return this.InstanceFor<TattooingSelectionDataProvider>(TattooingSelectionDataProvider.Description).LoadTattooed(key);
        }

        protected override IEnumerable<TattooingSelection> LoadEntities()
        {
            // Without filter parameters the lookup returns an empty list instead of querying.
            if (this.FilterParams != null)
            {
                NavigationContext context = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;

                var result = this.InstanceFor<TattooingSelectionDataProvider>(TattooingSelectionDataProvider.Description)
                .LoadTattooeds(
                    UserContext.Current.Specification.Id,
                    context.FarmId.GetValueOrDefault(),
                    context.ProductionUnitId.GetValueOrDefault(),
                    this.FilterParams.Criteria,
                    this.FilterParams.CountMax.Value,
                    this.Params.Entity.DeliveryDate,
                    this.Params.Entity.DeliveryTattooingIds);

                // The return value of CheckBusinessResult is not used here, so the result's value
                // is returned in every case.
                this.CheckBusinessResult(result);

                return result.Value;
            }

            return new List<TattooingSelection>();
        }

        protected override string ViewToText(EntityViewBase<TattooingSelection> view)
        {
            if (view == null) throw new ArgumentNullException("view");

            return view.Entity.FmtTattooingNo;
        }
    }
}
