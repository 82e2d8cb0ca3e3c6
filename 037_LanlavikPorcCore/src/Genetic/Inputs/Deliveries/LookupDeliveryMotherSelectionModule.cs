/*
 * Builds a lookup of mothers for a delivery note from the tattooed animals that the tattooing data
 * provider returns. The query uses the user's specification, the current production unit, the
 * filter's delivery date and its delivery tattooing ids. The list is reduced to one entry per
 * mother additional number. A typed key is turned back into a mother by reloading the same list,
 * and each row is shown by its additional number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Module des lookup de mères du bon de livraison
    /// </summary>    
    public class LookupDeliveryMotherSelectionModule : UICustomLookupModule<LookupDeliveryMotherSelectionModule, DeliveryMotherSelection, string, DeliveryMotherSelectionParams>
    {
        protected override DeliveryMotherSelection KeyToEntity(string key)
        {
            // The key becomes the additional number even when no tattooed animal matches it, in
            // which case the register number stays unset.
            DeliveryMotherSelection mother = new DeliveryMotherSelection { AdditionalNo = key };
            DeliveryTattooing tattooing = null;

            // Recharger la liste
            Guid productionUnitId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.GetValueOrDefault();

            // The whole selection is reloaded on each key lookup, with the same arguments as
            // LoadEntities, so both work on the same set of mothers.
            List<DeliveryTattooing> listTattooing =
                this.InstanceFor<DeliveryTattooingSelectionDataProvider>(DeliveryTattooingSelectionDataProvider.Description)
                .LoadTattooingSelection(
                    UserContext.Current.Specification.Id,
                    productionUnitId,
                    this.Params.Entity.Filter.DeliveryDate,
                    this.Params.Entity.Filter.DeliveryTattooingIds);

            if (!listTattooing.IsNullOrEmpty())
            {
                // Matching ignores case under the current culture and the first match wins, so a
                // key "ab12" finds a mother stored as "AB12".
                tattooing = listTattooing.FirstOrDefault(item => item.MotherAdditionalNo.Equals(key, StringComparison.CurrentCultureIgnoreCase));

                if (tattooing != null)
                {
                    mother.RegisterNo = tattooing.MotherRegisterNo;
                }
            }

            return mother;
        }

        protected override IEnumerable<DeliveryMotherSelection> LoadEntities()
        {
            Guid productionUnitId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.GetValueOrDefault();

            Dictionary<string, DeliveryMotherSelection> motherList = new Dictionary<string, DeliveryMotherSelection>();

            List<DeliveryTattooing> listTattooing =
                this.InstanceFor<DeliveryTattooingSelectionDataProvider>(DeliveryTattooingSelectionDataProvider.Description)
                .LoadTattooingSelection(
                    UserContext.Current.Specification.Id,
                    productionUnitId,
                    this.Params.Entity.Filter.DeliveryDate,
                    this.Params.Entity.Filter.DeliveryTattooingIds);

            if (!listTattooing.IsNullOrEmpty())
            {
                foreach (var tattooing in listTattooing)
                {
                    // Keys are compared exactly here, unlike in KeyToEntity; when several animals
                    // share a mother, only the first one seen supplies the register number.
                    if (!motherList.ContainsKey(tattooing.MotherAdditionalNo))
                    {
                        motherList.Add(tattooing.MotherAdditionalNo, new DeliveryMotherSelection { AdditionalNo = tattooing.MotherAdditionalNo, RegisterNo = tattooing.MotherRegisterNo });
                    }
                }
            }

            return motherList.Values.ToList();
        }

        protected override string ViewToText(EntityViewBase<DeliveryMotherSelection> view)
        {
            if (view == null) throw new ArgumentNullException("view");

            return view.Entity.AdditionalNo;
        }
    }
}
