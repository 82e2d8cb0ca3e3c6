/*
 * Loads the farm groups reachable through the current user's portfolio, lets the user narrow them
 * with farm criteria, and on confirmation sets the global navigation to the chosen group. Load
 * walks the portfolio's production units, loads each unit's farm and then that farm's group once,
 * and collects the farms under each group. AfterLoad reselects the group already held in the
 * global navigation context. OnInitialized hooks filters on the group list and on each group's
 * farm list, and subscribes to FilterModule events that re-run those filters. OkCommand is enabled
 * only while a group is current, and running it closes all UI and navigates at group level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations.Filters;
using Lanlavik.Porc.Core.Company.Navigations.SelectFarmGroup;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;

using UIFarmGroup = Lanlavik.Porc.Core.Administration.InputUIFarmGroup.UIFarmGroup;

namespace Lanlavik.Porc.Core.Company.Navigations
{
    /// <summary>
    ///  Module de séléction du groupe de ferme.
    /// </summary>
    public class SelectFarmGroupModule : POInputListModule<UIFarmGroup, UIFarmGroupView>
    {
        /// <summary>
        ///  Constructeur.
        /// </summary>
        public SelectFarmGroupModule()
            : base(UIModuleBaseOptions.NotNotifyEditing, UIModuleBaseOptions.ReadOnly)
        {
        }

        /// <summary>
        ///  Right type depending on whether the current user is attached to a farm group.
        /// </summary>
        [Browsable(false)]
        public static RightType IsUserDomainRightType
        {
            get
            {
                // Denied when the user has no farm group id (null or empty), Allowed otherwise.
                return UserContext.Current.UserFarmGroupId.IsNullOrEmpty()
                 ? RightType.Denied
                 : RightType.Allowed;
            }
        }

        /// <summary>
        ///  Initialisation du module.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            // Both preview filters read their criteria from FilterModule.CurrentItem, so every
            // refresh filters against whatever the filter module currently holds.
            CurrentItemsProperty.PreviewFilter += this.CurrentItemsProperty_PreviewFilter;
            // FarmsProperty is reached through the type UIFarmGroupView, not an instance, and this
            // handler filters the farm list shown inside each group.
            UIFarmGroupView.FarmsProperty.PreviewFilter += this.FarmsProperty_PreviewFilter;
            // When the selected group changes, its farm list is refreshed so that it passes
            // through FarmsProperty_PreviewFilter with the current criteria.
            CurrentItemsProperty.CurrentItemChange += this.CurrentItemsProperty_CurrentItemChange;

            // Clearing and applying filters both end in the same refresh sequence.
            this.FilterModule.ClearFilters += this.FilterModule_ClearFilters;
            this.FilterModule.ApplyFilters += this.FilterModule_ApplyFilters;
        }

        /// <summary>
        ///  Get the filter module.
        /// </summary>
        public FilterFarmModule FilterModule
        {
            get { return this.InstanceFor<FilterFarmModule>(FilterFarmModule.Description); }
        }

        /// <summary>
        /// Action to perform when filter is applied.
        /// </summary>
        /// <param name="sender"> Module at the origin of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<FilterFarm> e)
        {
            // Refresh re-runs CurrentItemsProperty_PreviewFilter on every group. If any group
            // remains, the first one is made current and its farms are refreshed, so the inner
            // farm list also reflects the new criteria. On an empty result the position is left
            // untouched.
            this.CurrentItems.Refresh();
            if (this.CurrentItems.Count > 0)
            {
                this.CurrentItems.MoveCurrentToFirst();
                if (this.CurrentItems.CurrentItem != null)
                {
                    this.CurrentItems.CurrentItem.Farms.Refresh();
                }
            }
        }

        /// <summary>
        /// Action to perform when filter is cleared.
        /// </summary>
        /// <param name="sender">Module at the origin of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<FilterFarm> e)
        {
            // Same sequence as FilterModule_ApplyFilters: the groups are re-filtered, the first
            // remaining group is selected, and its farm list is refreshed.
            this.CurrentItems.Refresh();
            if (this.CurrentItems.Count > 0)
            {
                this.CurrentItems.MoveCurrentToFirst();
                if (this.CurrentItems.CurrentItem != null)
                {
                    this.CurrentItems.CurrentItem.Farms.Refresh();
                }
            }
        }

        /// <summary>
        ///  Current farm group changed.
        /// </summary>
        /// <param name="sender">Module at the origin of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void CurrentItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<UIFarmGroupView> e)
        {
            // NewCurrentItem can be null, for instance when no group is selected, so a refresh is
            // only attempted on a real item.
            if (e.NewCurrentItem != null)
            {
                e.NewCurrentItem.Farms.Refresh();
            }
        }

        /// <summary>
        /// Item to filter item of the list.
        /// </summary>
        /// <param name="sender">Module at the origin of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void FarmsProperty_PreviewFilter(object sender, PreviewFilterEventArgs<FarmView> e)
        {
            // A farm is accepted only if it matches every criterion that is set, and an empty
            // string or an empty activity list always passes. Example: with FarmName "ab" and all
            // other criteria empty, a farm is accepted exactly when POStringHelper.Contains(Name,
            // "ab") holds. A null Activity is compared as its default value. SiteNumber matches
            // when any one of the farm's production units contains it.
            e.Accept = (string.IsNullOrEmpty(this.FilterModule.CurrentItem.FarmName) || POStringHelper.Contains(e.EntityView.Name, this.FilterModule.CurrentItem.FarmName))
                && (string.IsNullOrEmpty(this.FilterModule.CurrentItem.MainSiteNumber) || POStringHelper.Contains(e.EntityView.MainSite.SiteNumber, this.FilterModule.CurrentItem.MainSiteNumber))
                && (this.FilterModule.CurrentItem.FarmActivities.Count == 0 || this.FilterModule.CurrentItem.FarmActivities.Contains(e.EntityView.Activity.GetValueOrDefault()))
                && (string.IsNullOrEmpty(this.FilterModule.CurrentItem.FarmCityName) || POStringHelper.Contains(e.EntityView.Address.CityName, this.FilterModule.CurrentItem.FarmCityName))
                && (string.IsNullOrEmpty(this.FilterModule.CurrentItem.FarmPostalCode) || POStringHelper.Contains(e.EntityView.Address.PostalCode, this.FilterModule.CurrentItem.FarmPostalCode))
                && (!string.IsNullOrEmpty(this.FilterModule.CurrentItem.SiteNumber) ? e.EntityView.ProductionUnits.Any(pu => POStringHelper.Contains(pu.SiteNumber, this.FilterModule.CurrentItem.SiteNumber)) : true);
        }

        /// <summary>
        /// Item to filter item of the list.
        /// </summary>
        /// <param name="sender">Module at the origin of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void CurrentItemsProperty_PreviewFilter(object sender, PreviewFilterEventArgs<UIFarmGroupView> e)
        {
            // A group is accepted when its own name matches and, for each farm criterion that is
            // set, at least one of its farms matches. Each criterion is tested on its own, so one
            // farm can satisfy FarmName while a different farm satisfies FarmCityName. Example:
            // FarmGroupName empty and FarmPostalCode "75" accept any group with at least one farm
            // whose postal code contains "75".
            e.Accept = (string.IsNullOrEmpty(this.FilterModule.CurrentItem.FarmGroupName) || POStringHelper.Contains(e.EntityView.FarmGroup.Name, this.FilterModule.CurrentItem.FarmGroupName))
                && (string.IsNullOrEmpty(this.FilterModule.CurrentItem.FarmName) || e.EntityView.Farms.Any(item => POStringHelper.Contains(item.Name, this.FilterModule.CurrentItem.FarmName)))
                && (string.IsNullOrEmpty(this.FilterModule.CurrentItem.MainSiteNumber) || e.EntityView.Farms.Any(item => POStringHelper.Contains(item.MainSite.SiteNumber, this.FilterModule.CurrentItem.MainSiteNumber)))
                && (this.FilterModule.CurrentItem.FarmActivities.Count == 0 || e.EntityView.Farms.Any(item => this.FilterModule.CurrentItem.FarmActivities.Contains(item.Activity.GetValueOrDefault())))
                && (string.IsNullOrEmpty(this.FilterModule.CurrentItem.FarmCityName) || e.EntityView.Farms.Any(item => POStringHelper.Contains(item.Address.CityName, this.FilterModule.CurrentItem.FarmCityName)))
                && (string.IsNullOrEmpty(this.FilterModule.CurrentItem.FarmPostalCode) || e.EntityView.Farms.Any(item => POStringHelper.Contains(item.Address.PostalCode, this.FilterModule.CurrentItem.FarmPostalCode)))
                && (!string.IsNullOrEmpty(this.FilterModule.CurrentItem.SiteNumber) ? e.EntityView.Farms.Any(item => item.ProductionUnits.Any(pu => POStringHelper.Contains(pu.SiteNumber, this.FilterModule.CurrentItem.SiteNumber))) : true);
        }

        /// <summary>
        ///  Load the list of farm groups of the user's portfolio.
        /// </summary>
        /// <returns> Retourne les groupes de ferme.</returns>
        protected override BusinessResult<IList<UIFarmGroup>> Load()
        {
            var result = new BusinessResult<IList<UIFarmGroup>>();
            // Despite its name, this dictionary is keyed by farm group id and maps each id to the
            // group being built with its farms.
            var productionUnits = new Dictionary<Guid, UIFarmGroup>();

            var poContext = this.CurrentNavigationContext.POContext;
            // The navigation context's POContext is changed in place, down to the user's farm
            // group with no farm or production unit, before it is passed to the data providers
            // below.
            poContext.ProductionUnitId = null;
            poContext.FarmId = null;

            poContext.FarmGroupId = poContext.UserFarmGroupId;

            var brPorfolio = this.InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadProductionUnitsOfPortFolio(
                                        poContext,
                                        UserContext.Current.Id,
                                        UserContext.Current.Profile.Id);
            // Merge gathers the outcome of every call, so result.IsSuccess reflects all loads made
            // so far and not just the last one.
            result.Merge(brPorfolio);

            if (result.IsSuccess)
            {
                foreach (var productionUnit in brPorfolio.Value)
                {
                    var brFarm = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(poContext, productionUnit.FarmId);
                    result.Merge(brFarm);

                    // A group is loaded only the first time its id is seen. A group that fails to
                    // load, is null, or has an empty name is never added, so its farms are dropped
                    // by the check below.
                    if (result.IsSuccess && brFarm.Value != null && !productionUnits.ContainsKey(brFarm.Value.FarmGroupId))
                    {
                        var brFarmGroup = this.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup(brFarm.Value.FarmGroupId);
                        result.Merge(brFarmGroup);
                        if (result.IsSuccess && brFarmGroup.Value != null && !string.IsNullOrEmpty(brFarmGroup.Value.Name))
                        {
                            var uiFarmGroup = new UIFarmGroup()
                            {
                                FarmGroup = brFarmGroup.Value,
                                Farms = new List<Farm>()
                            };

                            productionUnits.Add(brFarmGroup.Value.Id, uiFarmGroup);
                        }
                    }

                    if (result.IsSuccess && brFarm.Value != null && productionUnits.ContainsKey(brFarm.Value.FarmGroupId))
                    {
                        var uiFarmGroup = productionUnits[brFarm.Value.FarmGroupId];

                        // The same farm can come through several production units, so it is added
                        // to its group only once, matched by Id.
                        if (!uiFarmGroup.Farms.Exists(item => item.Id.IsEqual(brFarm.Value.Id)))
                        {
                            uiFarmGroup.Farms.Add(brFarm.Value);
                        }
                    }

                    // Loading stops at the first failure instead of continuing through the
                    // remaining production units.
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }
            }

            if (!result.IsSuccess)
            {
                // On failure, groups built so far are discarded, so the caller gets an empty list
                // together with the merged errors.
                productionUnits.Clear();
            }

            result.Value = productionUnits.Values.ToList();

            return result;
        }

        /// <summary>
        ///  Actions effected after loading.
        /// </summary>
        protected override void AfterLoad()
        {
            // If a group is already set in the global navigation context and is found in
            // CurrentItems, it becomes current again. Otherwise the position is left as the base
            // load set it.
            if (this.CurrentEntities.Count > 0)
            {
                if (NavigationDataProvider.GlobalNavigationContext.FarmGroupId.HasValue)
                {
                    var uiFarmGroup = this.CurrentItems.FirstOrDefault(item => item.FarmGroup.Id.IsEqual(NavigationDataProvider.GlobalNavigationContext.FarmGroupId.Value));

                    if (uiFarmGroup != null)
                    {
                        this.CurrentItems.MoveCurrentTo(uiFarmGroup);
                    }
                }
            }
        }

        /// <summary>
        ///  Validate and close navigation.
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        public ViewCommand OkCommand
        {
            // The DependOn attribute ties this command to CurrentItems.CurrentPosition, so its
            // state follows the current group selection.
            get { return this.GetValue<ViewCommand>(OkCommandProperty); }
        }

        /// <summary>
        ///  Command.
        /// </summary>
        public static readonly ViewCommandProperty<SelectFarmGroupModule> OkCommandProperty =
            new ViewCommandProperty<SelectFarmGroupModule>(
                "OkCommand",
                OkCommandProperty_Execute,
                OkCommandProperty_CanExecute);

        /// <summary>
        ///  Rule for can execute OkCommand.
        /// </summary>
        /// <param name="sender">Command source.</param>
        /// <param name="e">Event arguments.</param>
        private static void OkCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SelectFarmGroupModule> e)
        {
            // The command is enabled only while a group is selected.
            e.CanExecute = e.EntityView.CurrentItems.CurrentItem != null;
        }

        /// <summary>
        ///  Action for Execute OkCommand.
        /// </summary>
        /// <param name="sender">Command source.</param>
        /// <param name="e">Event arguments.</param>
        private static void OkCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SelectFarmGroupModule> e)
        {
            // The check is repeated here because Execute reads CurrentItem directly and would fail
            // on null.
            if (e.EntityView.CurrentItems.CurrentItem != null)
            {
                // All open UI is closed before the navigation context is changed.
                UIManager.CloseAll();

                // navigation au niveau du groupe de ferme.
                var navigationContext = e.EntityView.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
                // Navigation goes to group level: the chosen group id is set, and farm and
                // production unit are cleared so no lower level from an earlier navigation
                // remains.
                navigationContext.FarmGroupId = e.EntityView.CurrentItems.CurrentItem.FarmGroup.Id;
                navigationContext.FarmId = null;
                navigationContext.ProductionUnitId = null;

                // Pushing the context into the global navigation context is what lets AfterLoad
                // reselect this group the next time the module loads.
                e.EntityView.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).UpdateGlobalNavigationContext(navigationContext);
            }
        }
    }
}
