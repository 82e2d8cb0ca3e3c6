/*
 * Shows a read-only list of the production units in the current user's portfolio and lets the user
 * pick one as the global navigation target. Load scopes the navigation context to the user's farm
 * group and fetches the units. AfterLoad then starts a background job that fills in last event
 * dates, and reselects the unit already held in the global context. A row stays visible only if
 * its farm and farm group can be loaded and they match the criteria of the FilterFarmModule, whose
 * apply and clear events refresh the view. The OK command loads the selected unit's farm, closes
 * open UI and publishes farm group, farm and unit as the global navigation context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations.Filters;
using Lanlavik.Porc.Core.Company.Navigations.SelectProductionUnit;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Company.Navigations
{
    public class SelectProductionUnitModule : POInputListModule<ProductionUnit, ProductionUnitView>
    {
        /// <summary>
        /// Created on the first call to UpdateProductionUnitLastEventDatesAsync and then kept, so
        /// later calls start no new job.
        /// </summary>
        private BackgroundWorker _statisticsBackgroundWorker;

        #region Properties

        [Browsable(false)]
        public static RightType IsUserDomainRightType
        {
            get
            {
                // Forbidden when the current user's farm group id is null or empty, Allowed
                // otherwise.
                return GuidHelper.IsNullOrEmpty(UserContext.Current.UserFarmGroupId) ? RightType.Forbidden : RightType.Allowed;
            }
        }

        #endregion


        public SelectProductionUnitModule()
            : base(UIModuleBaseOptions.NotNotifyEditing, UIModuleBaseOptions.ReadOnly)
        {
        }

        public override void OnInitialized()
        {
            base.OnInitialized();
            // Hooked after base.OnInitialized, so per-row filtering and the filter panel events
            // use instances set up by the base.
            CurrentItemsProperty.PreviewFilter += CurrentItemsProperty_PreviewFilter;
            FilterModule.ClearFilters += FilterModule_ClearFilters;
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;
        }

        public FilterFarmModule FilterModule
        {
            get { return InstanceFor<FilterFarmModule>(FilterFarmModule.Description); }
        }

        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<FilterFarm> e)
        {
            // Refresh runs PreviewFilter again for every row with the new criteria, and the first
            // remaining row becomes current. An empty result leaves no current item, so OkCommand
            // cannot execute.
            CurrentItems.Refresh();
            if (CurrentItems.Count > 0) { CurrentItems.MoveCurrentToFirst(); }
        }

        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<FilterFarm> e)
        {
            CurrentItems.Refresh();
            if (CurrentItems.Count > 0) { CurrentItems.MoveCurrentToFirst(); }
        }

        /// <summary>
        /// Loads the farm and its group for each row on every refresh, so the cost grows with the
        /// list. A non-empty text criterion is checked with POStringHelper.Contains, while empty
        /// criteria and an empty activity list match everything. For example, if only FarmName is
        /// "ab", only rows whose farm name contains "ab" under that helper are kept.
        /// </summary>
        private void CurrentItemsProperty_PreviewFilter(object sender, PreviewFilterEventArgs<ProductionUnitView> e)
        {
            BusinessResult records = new BusinessResult();

            ProductionUnit mainProductionUnit = null;

            BusinessResult<FarmGroup> tmpFarmGroup = null;

            // A fresh POContext is used here, not the navigation context.
            var tmpFarm = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(new POContext(), e.EntityView.FarmId);

            records.Merge(tmpFarm);
            if (records.IsSuccess && tmpFarm.Value != null)
            {
                // MainSiteNumber is tested against the farm's main unit, not against the row's own
                // site number, which SiteNumber tests. If the farm has no main unit, any non-empty
                // MainSiteNumber rejects the row.
                mainProductionUnit = tmpFarm.Value.ProductionUnits.FirstOrDefault((item) => item.IsMain);

                tmpFarmGroup = InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup(tmpFarm.Value.FarmGroupId);
                records.Merge(tmpFarm);
            }
            // The row is rejected if the farm load fails or returns no farm, or if there is no
            // farm group. Because of the && order, tmpFarmGroup is only dereferenced after it has
            // been assigned.
            e.Accept = records.IsSuccess && tmpFarm.Value != null && tmpFarmGroup.Value != null
                && (String.IsNullOrEmpty(FilterModule.CurrentItem.FarmGroupName) || POStringHelper.Contains(tmpFarmGroup.Value.Name, FilterModule.CurrentItem.FarmGroupName))
                && (String.IsNullOrEmpty(FilterModule.CurrentItem.FarmName) || POStringHelper.Contains(tmpFarm.Value.Name, FilterModule.CurrentItem.FarmName))
                && (String.IsNullOrEmpty(FilterModule.CurrentItem.MainSiteNumber) || (mainProductionUnit != null && POStringHelper.Contains(mainProductionUnit.SiteNumber, FilterModule.CurrentItem.MainSiteNumber)))
                && (FilterModule.CurrentItem.FarmActivities.Count == 0 || FilterModule.CurrentItem.FarmActivities.Contains(tmpFarm.Value.Activity.GetValueOrDefault()))
                && (String.IsNullOrEmpty(FilterModule.CurrentItem.FarmCityName) || POStringHelper.Contains(tmpFarm.Value.Address.CityName, FilterModule.CurrentItem.FarmCityName))
                && (String.IsNullOrEmpty(FilterModule.CurrentItem.FarmPostalCode) || POStringHelper.Contains(tmpFarm.Value.Address.PostalCode, FilterModule.CurrentItem.FarmPostalCode))
                && (String.IsNullOrEmpty(FilterModule.CurrentItem.SiteNumber) || POStringHelper.Contains(e.EntityView.SiteNumber, FilterModule.CurrentItem.SiteNumber));
        }

        protected override BusinessResult<IList<ProductionUnit>> Load()
        {
            var records = new BusinessResult<IList<ProductionUnit>>();

            // This changes the shared navigation context: unit and farm are cleared and the group
            // is set to the user's farm group, so a unit chosen earlier does not narrow the
            // portfolio query.
            POContext context = this.CurrentNavigationContext.POContext;
            context.ProductionUnitId = null;
            context.FarmId = null;
            context.FarmGroupId = context.UserFarmGroupId;

            // The query uses the current user's id and profile id, and its violations are merged
            // into the returned result.
            var tmpValues = InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadProductionUnitsOfPortFolio(context, UserContext.Current.Id, UserContext.Current.Profile.Id);
            records.Merge(tmpValues);
            records.Value = tmpValues.Value;

            return records;
        }

        protected override void AfterLoad()
        {
            // Nothing happens for an empty list.
            if (CurrentEntities.Count > 0)
            {
                List<Guid> listProductionUnitId = CurrentItems.Select((item) => item.Id).ToList();
                UpdateProductionUnitLastEventDatesAsync(listProductionUnitId);
                // Restores the earlier choice: if the global context names a unit found in
                // CurrentItems, that unit becomes current, otherwise the default position stays.
                if (NavigationDataProvider.GlobalNavigationContext.ProductionUnitId.HasValue)
                {
                    ProductionUnitView tmpValue = CurrentItems.FirstOrDefault((item) => GuidHelper.IsEqual(item.Id, NavigationDataProvider.GlobalNavigationContext.ProductionUnitId.Value));
                    if (tmpValue != null) { CurrentItems.MoveCurrentTo(tmpValue); }
                }
            }
        }

        #region OkCommand

        /// <summary>
        /// Tied to the current position so that availability follows the selection.
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        public ViewCommand OkCommand
        {
            get { return GetValue<ViewCommand>(OkCommandProperty); }
        }

        public static readonly ViewCommandProperty<SelectProductionUnitModule> OkCommandProperty =
            new ViewCommandProperty<SelectProductionUnitModule>("OkCommand", OkCommandProperty_Execute, OkCommandProperty_CanExecute);

        private static void OkCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SelectProductionUnitModule> e)
        {
            e.CanExecute = e.EntityView.CurrentItems.CurrentItem != null;
        }

        private static void OkCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SelectProductionUnitModule> e)
        {
            // If the farm load fails or returns no farm, nothing else happens and the navigation
            // context is left unchanged.
            if (e.EntityView.CurrentItems.CurrentItem != null)
            {
                var tmpFarmValue = e.EntityView.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(new POContext(), e.EntityView.CurrentItems.CurrentItem.FarmId);
                if (tmpFarmValue.IsSuccess && (tmpFarmValue.Value != null))
                {
                    // All open UI is closed first. Then the current navigation context from
                    // NavigationDataProvider gets the farm's group, the farm and the chosen unit,
                    // and is published as the global context.
                    UIManager.CloseAll();
                    var lNavigationContext = e.EntityView.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
                    lNavigationContext.FarmGroupId = tmpFarmValue.Value.FarmGroupId;
                    lNavigationContext.FarmId = tmpFarmValue.Value.Id;
                    lNavigationContext.ProductionUnitId = e.EntityView.CurrentItems.CurrentItem.Id;
                    e.EntityView.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).UpdateGlobalNavigationContext(lNavigationContext);
                }
            }
        }
        #endregion

        #region Backgroud Methods

        /// <summary>
        /// Passes the ids through RunWorkerAsync. LoadLastEventDates runs on a worker thread, and
        /// UpdateLastEvenDatesCompleted applies its result.
        /// </summary>
        public void UpdateProductionUnitLastEventDatesAsync(List<Guid> productionUnitIds)
        {
            if (_statisticsBackgroundWorker == null)
            {
                _statisticsBackgroundWorker = new BackgroundWorker();
                _statisticsBackgroundWorker.WorkerReportsProgress = false;
                _statisticsBackgroundWorker.WorkerSupportsCancellation = false;
                _statisticsBackgroundWorker.DoWork += new DoWorkEventHandler(LoadLastEventDates);
                _statisticsBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(UpdateLastEvenDatesCompleted);

                _statisticsBackgroundWorker.RunWorkerAsync(productionUnitIds);
            }
        }

        private void LoadLastEventDates(object sender, DoWorkEventArgs e)
        {
            List<Guid> productionUnitIds = (List<Guid>)e.Argument;
            // The service's BusinessResult becomes the worker result and is read back in the
            // completion handler.
            e.Result = ServiceProviderHelper<IProductionUnitService>.Instance.LoadLastEventDates(productionUnitIds);
        }

        private void UpdateLastEvenDatesCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Worker exceptions and business violations are only traced, and the rows keep their
            // current dates.
            if (e.Error != null) { Trace.WriteLine(e.Error.Message); }
            else
            {
                if (e.Result != null)
                {
                    BusinessResult<Dictionary<Guid, ProductionUnitLastEventDates>> tmp = e.Result as BusinessResult<Dictionary<Guid, ProductionUnitLastEventDates>>;
                    if (!tmp.IsSuccess) { Trace.WriteLine(tmp.GetAllViolationMessages()); }
                    else if (tmp.Value.Any())
                    {
                        // Only rows whose id is a key in the returned dictionary are updated.
                        // SetValueWithoutEdit writes the observation date max and last weaning
                        // date without starting an edit, which fits the read-only module.
                        foreach (var item in CurrentItems)
                        {
                            if (tmp.Value.ContainsKey(item.Id))
                            {
                                item.SetValueWithoutEdit(ProductionUnitView.ObservationDateMaxProperty, tmp.Value[item.Id].ObservationDateMax);
                                item.SetValueWithoutEdit(ProductionUnitView.LastWeaningDateProperty, tmp.Value[item.Id].LastWeaningDate);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
