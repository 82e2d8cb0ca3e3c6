/*
 * Looks up the temporary herd items of the current production unit, read through
 * EntryTempHerdDataProvider and removable through a command. The navigation data provider supplies
 * the farm and production unit for loading, for the preference and for deletion. Loading the list
 * passes the production unit and Params.UpdatingEntity, while a single key is resolved separately
 * by LoadTempHerdItem. Deleting asks for confirmation and calls the breeding entry service with
 * the selected keys. It then reloads the list and clears the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntry;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    public class LookupTempHerdModule : POCustomLookupModule<LookupTempHerdModule, EntryTempHerdItem, EntryTempHerdItemView, Guid, EntryTempHerdParams>
    {
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            // ProductionUnitId.Value throws when the navigation context has no production unit.
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit((this.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description)).CurrentNavigationContext.ProductionUnitId.Value); }
        }


        protected override EntryTempHerdItem KeyToEntity(Guid key)
        {
            return this.InstanceFor<EntryTempHerdDataProvider>(EntryTempHerdDataProvider.Description).LoadTempHerdItem(key);
        }

        protected override IEnumerable<EntryTempHerdItem> LoadEntities()
        {
            BusinessResult<List<EntryTempHerdItem>> res = this.InstanceFor<EntryTempHerdDataProvider>(EntryTempHerdDataProvider.Description).LoadTempHerdItems(this.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, this.Params.UpdatingEntity);
            // When CheckBusinessResult rejects the result, null is returned instead of an empty
            // list.
            if (this.CheckBusinessResult(res))
            {
                return res.Value;
            }
            return null;
        }


        #region Propriétés

        /// <summary>
        /// The command is bound to the static handler below, which receives this module as
        /// EntityView.
        /// </summary>
        public static readonly ViewCommandProperty<LookupTempHerdModule> TempHerdRemovedCommandProperty = new ViewCommandProperty<LookupTempHerdModule>("TempHerdRemovedCommand", TempHerdRemovedCommandProperty_Execute);

        public ViewCommand TempHerdRemovedCommand
        {
            get { return this.GetValue(TempHerdRemovedCommandProperty); }
        }

        #endregion

        #region Techniques

        private static void TempHerdRemovedCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<LookupTempHerdModule> e)
        {
            BusinessResult result = new BusinessResult();

            // With no selected keys nothing happens, not even the confirmation.
            if (!e.EntityView.SelectedKeys.IsNullOrEmpty())
            {
                // One selected key uses the single-item message; three keys, for example, use the
                // multiple-item message formatted with 3. Only OK goes on to delete.
                if (DialogBox.Confirm(e.EntityView.SelectedKeys.Count() == 1 ? ApplicationResources.Instance.GetString("//Core.Breeding.Inputs.Entries.TempHerd.ConfirmDelete") : ApplicationResources.Instance.GetString("//Core.Breeding.Inputs.Entries.TempHerd.ConfirmMultipleDelete", e.EntityView.SelectedKeys.Count())) == System.Windows.MessageBoxResult.OK)
                {
                    // The service gets the user, domain, farm, production unit and selected keys,
                    // and its result is merged into result.
                    result.Merge(ServiceProviderHelper<IBreedingEntryService>.Instance.DeleteTempHerdItems(UserContext.Current.Specification.Id, ClientContext.Current.DomainId, e.EntityView.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value, e.EntityView.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, e.EntityView.SelectedKeys.ToList()));

                    // The list is reloaded after deletion. The selection is then cleared through
                    // the ILookupModule interface, so keys of deleted items no longer stay
                    // selected.
                    e.EntityView.LoadItems(false);
                    ((Lanlavik.Windows.Lookups.Internal.ILookupModule)e.EntityView).SelectedKeys.Clear();
                }
            }
        }
        #endregion
    }
}
