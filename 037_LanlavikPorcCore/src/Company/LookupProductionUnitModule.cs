/*
 * Supplies the lookup for production units: it turns a Guid key into one unit, loads the list of
 * units to choose from, and builds the display text for a unit. Both loads call FarmDataProvider
 * with the POContext of the current navigation context. The list is then narrowed by the flags in
 * Params.Entity, in a fixed order, and each step replaces the list with a filtered copy. The
 * results of all provider calls are merged into one BusinessResult, which is checked once at the
 * end.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using System;
using System.Linq;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Module de recherche des unités de production.
    /// </summary>
    public class LookupProductionUnitModule : POCustomLookupModule<LookupProductionUnitModule, ProductionUnit, Guid, ProductionUnitParams>
    {
        protected override ProductionUnit KeyToEntity(Guid key)
        {
            // CheckBusinessResult runs before the success test, so a failed load is reported and
            // then yields null; callers must accept null for an unknown or failed key.
            BusinessResult<ProductionUnit> br = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, key);
            CheckBusinessResult(br);
            if (!br.IsSuccess) return null;

            return br.Value;
        }

        protected override System.Collections.Generic.IEnumerable<ProductionUnit> LoadEntities()
        {
            // br collects the result of every provider call, so the single check at the end
            // decides between returning the filtered list and returning an empty one.
            BusinessResult br = new BusinessResult();
            BusinessResult<System.Collections.Generic.List<ProductionUnit>> brProductionUnits = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnits(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext);
            br.Merge(brProductionUnits);
            if (brProductionUnits.IsSuccess && brProductionUnits.Value != null)
            {
                //  si un saisie spécifique demandée
                if (Params.Entity.Activity != ProductionUnitActivity.None)
                {
                    // ProductionUnitActivity.None means no activity filter; otherwise a unit stays
                    // only if its Activities list contains the requested activity.
                    brProductionUnits.Value = brProductionUnits.Value.Where(item => item.Activities.Contains(Params.Entity.Activity)).ToList();
                }

                //  avec modif coche "Uniquement actif"
                if (Params.Entity.OnlyActive)
                {
                    brProductionUnits.Value = brProductionUnits.Value.Where(item => item.IsActive).ToList();
                }

                //  si les production units "Uniquement du portefeuille utilisateur" est renseigné
                if (Params.Entity.OnlyInPortFolio)
                {
                    // The portfolio is loaded for the current user's id and profile id; if this
                    // load fails or returns null, the intersection is skipped and the list keeps
                    // its earlier filtering.
                    BusinessResult<System.Collections.Generic.List<ProductionUnit>> brPortFolioProductionUnits = InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadProductionUnitsOfPortFolio(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, UserContext.Current.Id, UserContext.Current.Profile.Id);
                    br.Merge(brPortFolioProductionUnits);
                    if (brPortFolioProductionUnits.IsSuccess && brPortFolioProductionUnits.Value != null)
                    {
                        //  intersection entre UP du portfeuille et UP en cours
                        brProductionUnits.Value = brProductionUnits.Value.Where(item => brPortFolioProductionUnits.Value.Exists(portFolioItem => Lanlavik.GuidHelper.IsEqual(portFolioItem.Id, item.Id))).ToList();
                    }
                }

                //  si seules les production units avec délégation de saisie sont demandées
                if (Params.Entity.OnlyDelegationAccess)
                {
                    // A unit is kept only when its Id appears in the list this call returns; a
                    // failed or null result leaves the list unchanged, as with the portfolio step.
                    BusinessResult<System.Collections.Generic.List<ProductionUnit>> brProductionUnitsDelegation = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadActiveProductionUnitsWithoutInputDelegation(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext);
                    br.Merge(brProductionUnitsDelegation);
                    if (brProductionUnitsDelegation.IsSuccess && brProductionUnitsDelegation.Value != null)
                    {
                        //  intersection entre UP dont on a les delegations saisies et UP en cours
                        brProductionUnits.Value = brProductionUnits.Value.Where(item => brProductionUnitsDelegation.Value.Exists(puDelegationItem => Lanlavik.GuidHelper.IsEqual(puDelegationItem.Id, item.Id))).ToList();
                    }
                }

                //  si on recupere une liste d'UP'/
                //  on supprime les unités de la liste initiale si elles sont présents dans la liste OnlyNotInList
                if (Params.Entity.OnlyNotInList.Count > 0)
                {
                    // Ids are compared with GuidHelper.IsEqual. OnlyNotInList must not be null,
                    // because its Count is read directly. For example, units A, B and C with
                    // OnlyNotInList holding B's id leave A and C.
                    brProductionUnits.Value = brProductionUnits.Value.Where(item => !Params.Entity.OnlyNotInList.Exists(pUId => Lanlavik.GuidHelper.IsEqual(pUId, item.Id))).ToList();
                }
                if (Params.Entity.OnlyBatchManagement)
                {
                    // The batch-management preference is looked up once for each remaining unit,
                    // and a unit is kept unless its mode is None.
                    brProductionUnits.Value = brProductionUnits.Value.Where(item => Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(item.Id).BatchesManagementMode != BatchesManagementMode.None).ToList();
                }
                if (Params.Entity.OnlyInputCovering)
                {
                    // This filter and the next both read the input preference of each unit and
                    // keep the unit only when the named flag is true.
                    brProductionUnits.Value = brProductionUnits.Value.Where(item => Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(item.Id).IsInputCoveringEvent).ToList();
                }
                if (Params.Entity.OnlyInputLocalization)
                {
                    brProductionUnits.Value = brProductionUnits.Value.Where(item => Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(item.Id).IsInputLocalization).ToList();

                }
            }

            CheckBusinessResult(br);
            // Any failure merged into br discards the whole list, even units that passed every
            // filter.
            if (!br.IsSuccess) return new System.Collections.Generic.List<ProductionUnit>();

            return brProductionUnits.Value;
        }

        protected override string ViewToText(EntityViewBase<ProductionUnit> view)
        {
            // The view is checked, but view.Entity is not, so a view without an entity fails
            // below.
            if (view == null) throw new ArgumentNullException("view");
            if (!Params.Entity.OnlySiteNumber)
            {
                // For example, SiteNumber "12" and Name "Nord" give "12 - Nord"; when
                // OnlySiteNumber is set, only "12" is returned.
                return view.Entity.SiteNumber + " - " + view.Entity.Name;
            }
            return view.Entity.SiteNumber;
        }
    }
}
