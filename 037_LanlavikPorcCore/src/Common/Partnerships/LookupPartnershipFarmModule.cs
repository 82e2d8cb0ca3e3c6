/*
 * Turns Guid keys into farms for a lookup field, loading each through the farm data provider in
 * the current navigation context. A single key gives one farm and the candidate list comes from
 * the ids in the lookup parameters; both skip loads whose business check fails, and the shown text
 * is the farm name.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data;
using Lanlavik;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
    /// <summary>
    /// Module gérant la sélection d'une exploitation via le champ Identifiant exploitation 
    /// et le pavé de recherche associé.
    /// </summary>
    public class LookupPartnershipFarmModule : UICustomLookupModule<LookupPartnershipFarmModule, Farm, Guid, PartnershipCompanyLookupParams>
    {
        #region Méthodes protégées

        
        protected override Farm KeyToEntity(Guid key)
        {
            // An empty Guid means nothing is selected, so no load is attempted.
            if (key.IsNullOrEmpty())
            {
                return null;
            }

            var farm = InstanceFor<FarmDataProvider>().LoadFarm(InstanceFor<NavigationDataProvider>().CurrentNavigationContext.POContext, key);
            if (CheckBusinessResult(farm) == false)
            {
                return null;
            }
            return farm.Value;
        }

        
        protected override IEnumerable<Farm> LoadEntities()
        {
            List<Farm> entities = new List<Farm>();

            // Ids that fail the check or load a null farm are skipped, so the list may be shorter
            // than the ids or empty.
            foreach (var item in Params.Entity.Ids)
            {
                var farm = InstanceFor<FarmDataProvider>().LoadFarm(InstanceFor<NavigationDataProvider>().CurrentNavigationContext.POContext, item);
                if ((CheckBusinessResult(farm) && farm.Value != null))
                {
                    entities.Add(farm.Value);
                }
            }
            return entities;
        }

        
        protected override string ViewToText(EntityViewBase<Farm> view)
        {
           if(view == null)
               throw new ArgumentNullException("view");
           return view.Entity.Name;
        }
        #endregion Méthodes protégées
    }
}
