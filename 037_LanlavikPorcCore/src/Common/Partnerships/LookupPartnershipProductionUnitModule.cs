/*
 * Turns Guid keys into production units for a lookup field, loading each through the farm data
 * provider in the current navigation context. A single key gives one unit, the candidate list
 * comes from the ids in the lookup parameters, and both skip loads whose business check fails.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Company.Navigations.SelectProductionUnit;
using Lanlavik.Windows.Lookups;
using Lanlavik;



namespace Lanlavik.Porc.Core.Common.Partnerships
{
    public class LookupPartnershipProductionUnitModule : UICustomLookupModule<LookupPartnershipProductionUnitModule, ProductionUnit, ProductionUnitView, Guid, PartnershipCompanyLookupParams>
    {
        #region Méthodes protégées

        protected override ProductionUnit KeyToEntity(Guid key)
        {
            // An empty Guid stands for no selection and returns null without loading.
            if (key.IsNullOrEmpty())
            {
                return null;
            }

            var productionUnit = InstanceFor<FarmDataProvider>().LoadProductionUnit(InstanceFor<NavigationDataProvider>().CurrentNavigationContext.POContext, key);
            if (CheckBusinessResult(productionUnit) == false)
            {
                return null;
            }
            return productionUnit.Value;
        }

        
        protected override IEnumerable<ProductionUnit> LoadEntities()
        {
            List<ProductionUnit> entities = new List<ProductionUnit>();

            // Ids whose load fails the check or yields a null unit are left out, so the result can
            // be empty.
            foreach (var item in Params.Entity.Ids)
            {
                var productionUnit = InstanceFor<FarmDataProvider>().LoadProductionUnit(InstanceFor<NavigationDataProvider>().CurrentNavigationContext.POContext, item);
                if ((CheckBusinessResult(productionUnit) && productionUnit.Value != null))
                {
                    entities.Add(productionUnit.Value);
                }
            }

            return entities;
        }

        
        protected override string ViewToText(ProductionUnitView view)
        {
           if (view == null)
                throw new ArgumentNullException("view");

            // Text joins site number and name using the current culture, so site 12 and name Nord
            // give "12 - Nord".
            return String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} - {1}", view.Entity.SiteNumber, view.Entity.Name);
        }
        #endregion Méthodes protégées
    }
}
