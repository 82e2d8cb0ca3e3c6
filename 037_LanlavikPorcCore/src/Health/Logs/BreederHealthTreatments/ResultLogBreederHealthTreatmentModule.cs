/*
 * Shows breeder health treatment log results for the production unit chosen in navigation, either
 * as a detail list of treatments or as a grouped list, and drives printing and Excel export of
 * those rows. A companion filter module, resolved through InstanceFor and initialized with this
 * module, holds the current filter and the detail/group switch. Applying filters calls back into
 * OnApplyFilters, which pages data from ILogBreederHealthTreatmentService into CurrentEntity.
 * Column rights come from breeding and health preferences and are recomputed whenever the toggled
 * flags ProductionUnitChanged or PreferenceHealthContextChanged flip. Report callbacks build
 * iteration rows and header fields from the loaded rows and the active filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Porc.Core.Health.Reports.Iterations;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Resources;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Common.Modules;


namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments
{
    /// <summary>
    /// View content a result log for breeder health treatment.
    /// </summary>
    public class ResultLogBreederHealthTreatmentModule : POLogItemModule<UILogBreederHealthTreatment, UILogBreederHealthTreatmentView, FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, FilterLogBreederHealthTreatmentModule>
    {
        /// <summary>
        /// Uses to store the preference health context.
        /// </summary>
        private static UIContextValueProperty<ItemOfEntity<UILogBreederHealthTreatment>, ResultLogBreederHealthTreatmentModule, PreferenceHealthContext> _preferenceHealthContextProperty;

        /// <summary>
        /// Uses to store the PreferenceHealthContextChanged.
        /// </summary>
        public static readonly ViewValueProperty<ResultLogBreederHealthTreatmentModule, Boolean> PreferenceHealthContextChangedProperty = new ViewValueProperty<ResultLogBreederHealthTreatmentModule, Boolean>("PreferenceHealthContextChanged");

        /// <summary>
        ///Uses to store the ProductionUnitChanged.
        /// </summary>
        public static readonly ViewValueProperty<ResultLogBreederHealthTreatmentModule, Boolean> ProductionUnitChangedProperty = new ViewValueProperty<ResultLogBreederHealthTreatmentModule, Boolean>("ProductionUnitChanged");

        /// <summary>
        /// Command that opens the career sheet report preview for the breeder on the selected
        /// detail row. It is registered with only an execute handler, so all the checks are made
        /// inside ShowSowCareerSheetPreviewCommandProperty_Execute, and the command does nothing
        /// when they fail.
        /// </summary>
        public static readonly ViewCommandProperty<ResultLogBreederHealthTreatmentModule> ShowSowCareerSheetPreviewCommandProperty = new ViewCommandProperty<ResultLogBreederHealthTreatmentModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);

        /// <summary>
        /// Uses to store the save to excel command from the result log view.
        /// </summary>
        public static readonly ViewCommandProperty<ResultLogBreederHealthTreatmentModule> SaveToExcelCustomCommandProperty = new ViewCommandProperty<ResultLogBreederHealthTreatmentModule>("SaveToExcelCustomCommand", SaveToExcelCustomCommandProperty_Execute, SaveToExcelCustomCommandProperty_CanExecute);

        /// <summary>
        /// The number of records loaded per page.
        /// </summary>
        private readonly Int32 nbRecord = 3000;

        /// <summary>
        /// Gets the filter module.
        /// </summary>
        /// <value>The filter module.</value>
        public override FilterLogBreederHealthTreatmentModule FilterModule
        {
            // Resolved through InstanceFor on every access rather than held in a field. Every
            // other member reaches the filter state, the navigation manager and the detail/group
            // switch through this property.
            get { return InstanceFor<FilterLogBreederHealthTreatmentModule>(FilterLogBreederHealthTreatmentModule.Description); }
        }

        /// <summary>
        ///  Gets or sets the preference health context.
        /// </summary>
        /// <value>The preference health context.</value>
        public PreferenceHealthContext PreferenceHealthContext
        {
            get { return GetValue(_preferenceHealthContextProperty); }
            set
            {
                // The context is stored before the flag is flipped, so anything re-read on the
                // flag change already sees the new context.
                SetValue(_preferenceHealthContextProperty, value);
                // Flipping the flag is what notifies the properties marked DependOn
                // PreferenceHealthContextChanged. Only the change matters: whether the flag is
                // true or false carries no meaning.
                PreferenceHealthContextChanged = !PreferenceHealthContextChanged;
            }
        }

        /// <summary>
        /// Gets or sets if the value of the property PreferenceHealthContext is changed.
        /// </summary>
        public Boolean PreferenceHealthContextChanged
        {
            get { return GetValue(PreferenceHealthContextChangedProperty); }
            set { SetValue(PreferenceHealthContextChangedProperty, value); }
        }

        /// <summary>
        /// Gets or sets if the value of the production unit is changed.
        /// </summary>
        public Boolean ProductionUnitChanged
        {
            // Toggled by ProductionUnitChangedProperty_Changed and, like
            // PreferenceHealthContextChanged, used only as a change signal for the DependOn
            // properties.
            get { return GetValue(ProductionUnitChangedProperty); }
            set { SetValue(ProductionUnitChangedProperty, value); }
        }

        /// <summary>
        /// Gets the preference input production unit for the selected production unit.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            // Looks up the input preferences for the navigation production unit in the breeding
            // preference dictionary. When the unit has no entry, it falls back to a fresh default
            // instance, so callers never get null. ProductionUnitId.Value requires a production
            // unit to be selected.
            get { return BreedingPreferenceContext.BreedingPreference.PreferenceInputProductionUnits.ContainsKey(FilterModule.NavigationManager.ProductionUnitId.Value) ? BreedingPreferenceContext.BreedingPreference.PreferenceInputProductionUnits[FilterModule.NavigationManager.ProductionUnitId.Value] : new PreferenceInputProductionUnit(); }
        }

        /// <summary>
        /// Gets the preference health production unit for the selected production unit.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("PreferenceHealthContextChanged")]
        public PreferenceHealthProductionUnit PreferenceHealthProductionUnit
        {
            get
            {
                // The null check below covers a unit without health preferences. The default
                // instance keeps the prescriber, prescription and withdrawal column rights from
                // dereferencing null.
                var preferenceHealthProductionUnit = PreferenceHealthContext.GetPreferenceHealthProductionUnit(FilterModule.NavigationManager.ProductionUnitId.Value);
                if (preferenceHealthProductionUnit != null)
                {
                    return preferenceHealthProductionUnit;
                }

                return new PreferenceHealthProductionUnit();
            }
        }

        /// <summary>
        ///  Gets the preference batches management for the seledted production unit.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            // Reads from BreedingPreferenceContext.DefaultContext rather than the
            // BreedingPreferenceContext instance used by PreferenceInputProductionUnit. It is
            // re-evaluated only on ProductionUnitChanged.
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(FilterModule.NavigationManager.ProductionUnitId.Value); }
        }

        /// <summary>
        ///  Gets the additional no column right type of preference BreedingPreferenceContext.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType AdditionalNoColumnRightType
        {
            get
            {
                // Unlike the other column rights, this one reads the farm-level input preference,
                // so it is the same for every production unit of the farm. Every column right in
                // this module yields only Denied or ReadOnly, so none of these columns is granted
                // edit access here.
                if (BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo == false)
                {
                    return RightType.Denied;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        ///  Gets the batch column right type of preference BreedingPreferenceContext.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BatchColumnRightType
        {
            get
            {
                // The batch column is denied when the unit's batches management mode is None; any
                // other mode makes it read-only.
                if (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None)
                {
                    return RightType.Denied;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets the operator third id column right type of preference BreedingPreferenceContext.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType OperatorThirdIdColumnRightType
        {
            get
            {
                // Follows the production unit's event-operator input preference: when operator
                // entry is off, the operator third id column is denied.
                if (PreferenceInputProductionUnit.IsInputEventOperator == false)
                {
                    return RightType.Denied;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets the localization column right type of preference BreedingPreferenceContext.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType LocalizationColumnRightType
        {
            get
            {
                // Follows the production unit's localization input preference; with localization
                // entry off, the localization column is denied.
                if (PreferenceInputProductionUnit.IsInputLocalization == false)
                {
                    return RightType.Denied;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets the breed column right type of preference BreedingPreferenceContext.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BreedColumnRightType
        {
            get
            {
                // Follows the production unit's breed input preference; with breed entry off, the
                // breed column is denied.
                if (PreferenceInputProductionUnit.IsInputBreed == false)
                {
                    return RightType.Denied;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets the prescriber column right type of preference HealthPreferenceContext.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("PreferenceHealthContextChanged")]
        public RightType PrescriberColumnRightType
        {
            get
            {
                // Health preferences for the unit decide this column. Through the default instance
                // above, a unit without health preferences gets whatever that default's
                // IsInputPrescriber holds.
                if (PreferenceHealthProductionUnit.IsInputPrescriber == false)
                {
                    return RightType.Denied;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets the prescription column right type of preference HealthPreferenceContext.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("PreferenceHealthContextChanged")]
        public RightType PrescriptionNoColumnRightType
        {
            get
            {
                // Same rule as the prescriber column, driven by the unit's prescription number
                // input preference.
                if (PreferenceHealthProductionUnit.IsInputPrescriptionNo == false)
                {
                    return RightType.Denied;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Gets the Chine withdrawal period column right type of preference HealthPreferenceContext.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("PreferenceHealthContextChanged")]
        public RightType ChineWithdrawalPeriodColumnRightType
        {
            get
            {
                // Same rule, driven by the unit's Chine withdrawal period input preference.
                if (PreferenceHealthProductionUnit.IsInputChineWithdrawalPeriod == false)
                {
                    return RightType.Denied;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Tabs the control selection changing management when a tab was changed.
        /// </summary>
        /// <param name="isDetailView">if true show the detail view, else show the group view.</param>
        internal void TabControlSelectionChanging(Boolean isDetailView)
        {
            // End the current edit of the filter if it is in edit
            FilterModule.CurrentItem.EndEdit();

            // Change the view
            FilterModule.IsDetailView = isDetailView;

            // Execute the command
            FilterModule.ApplyFiltersCommand.Execute(FilterModule.CurrentEntity);
        }

        /// <summary>
        /// Static constructor.
        /// Register the properties.
        /// </summary>
        static ResultLogBreederHealthTreatmentModule()
        {
            // Created here rather than in the field initializer so that the Changed handler can be
            // attached right after. A static constructor runs once per type, so each handler is
            // attached a single time for all module instances.
            _preferenceHealthContextProperty = new UIContextValueProperty<ItemOfEntity<UILogBreederHealthTreatment>, ResultLogBreederHealthTreatmentModule, PreferenceHealthContext>("PreferenceHealthContext");
            _preferenceHealthContextProperty.Changed += _preferenceHealthContextProperty_Changed;
            // Subscribes to a static property shared by every POFilterBreedingNavigationModule of
            // this filter type. The handler therefore receives changes from any such filter module
            // and must find its own result module through ModuleOwner.
            POFilterBreedingNavigationModule<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, NavigationManager>.ProductionUnitChangedProperty.Changed += OnProductionUnitChangedProperty_Changed;
        }

        /// <summary>
        /// Put in the entity the new context to refresh preference for info bulles and color for columns or rows.
        /// </summary>
        private static void _preferenceHealthContextProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UILogBreederHealthTreatment>, ResultLogBreederHealthTreatmentModule, PreferenceHealthContext> e)
        {
            // Whenever the stored context changes for a module, that module is given
            // PreferenceHealthContext.DefaultContext through the property setter. The setter also
            // flips PreferenceHealthContextChanged, so the health column rights are recomputed.
            e.EntityView.PreferenceHealthContext = PreferenceHealthContext.DefaultContext;
        }

        #region View common members

        public override void OnInitialized()
        {
            // Base initialization runs before the filter module is wired, so the base is set up
            // before any filter callback reaches this module.
            base.OnInitialized();

            // The filter module is initialized with this module, which sets the ModuleOwner that
            // the static production unit handler relies on. ModifyingFilters is subscribed
            // afterwards.
            FilterModule.Initialize(this);
            FilterModule.ModifyingFilters += new EventHandler<EventArgs>(FilterModule_ModifyingFilters);

            // Set the attribute report manager
            ReportManager.NeedIterationData = NeedIterationData;

            // All four print and export commands share OnReportCommandCanExecute, so reports are
            // offered only when the active view, detail or group, has at least one row.
            ReportManager.PrintPreviewCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.PrintWithSettingsCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.QuickPrintCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.ExportToPdfCommandCanExecute = OnReportCommandCanExecute;
        }

        /// <summary>
        /// Static because it is attached once in the static constructor. It only forwards the event
        /// to the owning instance.
        /// </summary>
        private static void OnProductionUnitChangedProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterLogBreederHealthTreatment>, POFilterBreedingNavigationModule<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, NavigationManager>, Boolean> e)
        {
            // The event is raised on the filter module; the module it was initialized for reacts.
            var module = e.EntityView.ModuleOwner as ResultLogBreederHealthTreatmentModule;
            // The cast yields null when the filter module belongs to another owner type, and such
            // events are ignored.
            if (module != null)
            {
                module.ProductionUnitChangedProperty_Changed(sender, e);
            }
        }

        /// <summary>
        /// Change the value of property production unit changed when the production unit is changed.
        /// </summary>
        private void ProductionUnitChangedProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterLogBreederHealthTreatment>, POFilterBreedingNavigationModule<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView, NavigationManager>, Boolean> e)
        {
            // Flipping the flag makes every property marked DependOn ProductionUnitChanged re-read
            // preferences for the new unit, including the preference lookups and all column
            // rights.
            ProductionUnitChanged = !ProductionUnitChanged;
        }

        private void FilterModule_ModifyingFilters(object sender, EventArgs e)
        {
            // Re-evaluates the Excel command as soon as filter editing starts, because its
            // CanExecute returns false while the filter item IsModifying.
            RefreshSaveToExcelContextualRibbon();
        }


        /// <summary>
        /// Determines whether this instance can execute the [print preview] and [print] command.
        /// </summary>
        /// <returns>True if [print preview]/[print] can be executed, otherwise false.</returns>
        protected override Boolean OnReportCommandCanExecute()
        {
            // Because && binds tighter than ||, this reads as: detail view with at least one
            // detail, or group view with at least one group. A null CurrentItem short-circuits to
            // false before either collection is touched.
            return base.OnReportCommandCanExecute()
                && CurrentItem != null
                && (FilterModule.IsDetailView && CurrentItem.Details.Any() || (FilterModule.IsDetailView == false && CurrentItem.Groups.Any()));
        }

        /// <summary>
        /// Loads this instance.
        /// </summary>
        protected override void Load()
        {
            // Starts as an empty successful holder. It takes the success state of the first page
            // through Merge and is later replaced by the outcome of the remaining pages.
            BusinessResult<List<LogBreederHealthTreatment>> healthTreatmentsResult = new BusinessResult<List<LogBreederHealthTreatment>>();
            healthTreatmentsResult.Value = new List<LogBreederHealthTreatment>();
            // Navigation decides the production unit. Without one, no service call is made and
            // only a default filter is set in the else branch.
            Guid? productionUnitId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;
            if (productionUnitId.HasValue)
            {
                Wait.ShowWaitStatus();

            	// A single call returns the stored filter for the unit together with up to
            	// nbRecord (3000) treatments, built around today's date, plus a NextKey when more
            	// rows remain.
            	PaginatedBusinessResult<Guid?, LogBreederHealthTreatmentLoaded> result =  ServiceProviderHelper<ILogBreederHealthTreatmentService>.Instance.LoadLogBreederHealthTreatmentLoadedPaginated(productionUnitId.Value, nbRecord, DateTime.Today);
                
				// CheckBusinessResult reports any error. Merge then carries the result's success
				// state into healthTreatmentsResult, which decides whether anything is shown.
				CheckBusinessResult(result);
                healthTreatmentsResult.Merge(result);

                if (healthTreatmentsResult.IsSuccess)
                {
                    // A stored filter without an end date is closed at today, so the default
                    // filter always has an upper bound.
                    result.Value.Filter.DateTo = result.Value.Filter.DateTo ?? DateTime.Today;
                    // The default filter is installed before the remaining pages are requested,
                    // because LoadLogBreederHealthTreatmentPaginated queries with
                    // FilterModule.CurrentEntity.
                    FilterModule.SetDefaultFilter(result.Value.Filter);
                    // A fresh entity drops any rows left from a previous load before the first
                    // page is added.
                    CurrentEntity = new UILogBreederHealthTreatment();
                    CurrentEntity.Details.AddRange(result.Value.LogBreederHealthTreatments);
                    if (result.NextKey.HasValue)
                    {
                        // Fetches the remaining pages from NextKey onward with the same loop
                        // OnApplyFilters uses; that loop appends each page to
                        // CurrentEntity.Details itself. Example: 7500 matching treatments with
                        // pages of 3000 means the first page comes from the call above and two
                        // more calls come from the loop, if the service returns 3000 and then 1500
                        // rows with no further key.
                        healthTreatmentsResult = LoadLogBreederHealthTreatmentPaginated(nbRecord, result.NextKey.Value);

                        if (healthTreatmentsResult.IsSuccess && healthTreatmentsResult.Value.Any())
                        {
                            CurrentEntity.Details.AddRange(healthTreatmentsResult.Value);
                        }

                        // If any later page fails, the whole list is emptied, including the first
                        // page, so the view shows either every page or nothing.
                        if (healthTreatmentsResult.IsSuccess == false)
                        {
                            CurrentEntity.Details.Clear();
                        }
                    }

                    // Rows are sorted newest treatment date first; rows with the same date are
                    // ordered by BreederRule.RegisterNoForSort of their register number. The sort
                    // runs only after all pages are in, so the order does not depend on page
                    // boundaries.
                    CurrentEntity.Details = CurrentEntity.Details.OrderByDescending(item => item.TreatmentDate).ThenBy(item => BreederRule.RegisterNoForSort(item.RegisterNo)).ToList();

                    // Only moves the current position when there is a row to select; an empty list
                    // leaves it untouched.
                    if (CurrentEntity.Details.Count > 0)
                    {
                        CurrentItem.Details.MoveCurrentToFirst();
                    }
                }
            }
            else
            {
                // Without a production unit nothing is loaded, and the filter defaults to the
                // three months ending today.
                FilterModule.SetDefaultFilter(new FilterLogBreederHealthTreatment() { DateTo = DateTime.Today, DateFrom = DateTime.Today.AddMonths(-3) });
            }
        }

        /// <summary>
        /// Applies the filter called by the base when the list needs to be reloaded.
        /// </summary>
        protected override void OnApplyFilters(FilterLogBreederHealthTreatment filterEntity)
        {
            // Rejects a null filter before any collection is cleared.
            if (filterEntity == null)
            {
                throw new ArgumentNullException("filterEntity");
            }

            // Both collections are emptied before either view is loaded, so switching between the
            // detail and group views never leaves rows of the other view behind.
            Wait.ShowWaitStatus();
            CurrentEntity.Details.Clear();
            CurrentEntity.Groups.Clear();

            if (FilterModule.IsDetailView)
            {
                // Load the list for the modified filter
                BusinessResult<List<LogBreederHealthTreatment>> dataResult = LoadLogBreederHealthTreatmentPaginated(nbRecord, default(Guid?));

                // Errors are reported here. The loop has already stopped at the first failing
                // page.
                CheckBusinessResult(dataResult);

                // On failure, the pages the loop already appended are discarded, so the detail
                // list holds either all pages or none.
                if (dataResult.IsSuccess == false)
                {
                    CurrentEntity.Details.Clear();
                }

                if (CurrentEntity.Details.Count > 0)
                {
                    CurrentItem.Details.MoveCurrentToFirst();
                }
            }
            else
            {
                // Group rows are paged with an integer key starting from null, and the loop
                // appends them to CurrentEntity.Groups.
                BusinessResult<List<LogBreederHealthTreatmentGroup>> dataResult = LoadLogBreederHealthTreatmentGroupPaginated(nbRecord, default(Int32?));

                CheckBusinessResult(dataResult);

                if (dataResult.IsSuccess == false)
                {
                    // As in detail view, a failed page empties every group already appended.
                    CurrentEntity.Groups.Clear();
                }

                if (CurrentEntity.Groups.Count > 0)
                {
                    CurrentItem.Groups.MoveCurrentToFirst();
                }
            }

            // The sort runs in both views; in group view Details was cleared above, so it sorts an
            // empty list. Both views are refreshed afterwards, because Details is replaced by a
            // new list and Groups was filled in place.
            CurrentEntity.Details = CurrentEntity.Details.OrderByDescending(item => item.TreatmentDate).ThenBy(item => BreederRule.RegisterNoForSort(item.RegisterNo)).ToList();
            CurrentItem.Details.Refresh();
            CurrentItem.Groups.Refresh();

            // Rows may have appeared or disappeared, so the Excel command's CanExecute is
            // re-evaluated.
            RefreshSaveToExcelContextualRibbon();
        }

        protected void RefreshSaveToExcelContextualRibbon()
        {
            // Refreshing the command re-runs SaveToExcelCustomCommandProperty_CanExecute against
            // the current rows and filter state.
            SaveToExcelCustomCommand.Refresh();
        }

        /// <summary>
        /// Applies the filter.
        /// </summary>
        /// <param name="filter">The modified filter.</param>
        /// <param name="isAdvancedMode">The current mode ( advanced or simple) depend of the preference user Param</param>
        internal void ApplyFilter(FilterLogBreederHealthTreatment filter, Boolean isAdvancedMode)
        {
            // The mode and filter are set before the command executes, so OnApplyFilters runs with
            // them.
            FilterModule.IsAdvancedMode = isAdvancedMode;
            FilterModule.SetDefaultFilter(filter);

            // The include state for the health analysis loader is set just before the filter
            // command runs and the exclude state just after, so it applies to this execution only.
            FilterModule.SetIncludeHealthAnalysisLoaderState();
            FilterModule.ApplyFiltersCommand.Execute(filter);
            FilterModule.SetExcludeHealthAnalysisLoaderState();
        }
        
        /// <summary>
        /// Loads the result to log health treatment in detail mode.
        /// </summary>
        /// <param name="nbRecord">The number of items that must be load in addition of the first </param>
        /// <param name="firstHealthTreatmentId">The first health treatment identifier.</param>
        private BusinessResult<List<LogBreederHealthTreatment>> LoadLogBreederHealthTreatmentPaginated(Int32 nbRecord, Guid? firstHealthTreatmentId)
        {
            // Collects the success state of every page through Merge. The rows themselves are
            // appended straight to CurrentEntity.Details as each page arrives.
            BusinessResult<List<LogBreederHealthTreatment>> healthLogDataResult = new BusinessResult<List<LogBreederHealthTreatment>>() { Value = new List<LogBreederHealthTreatment>() };

            // Given a value so the variable is assigned before the do-while, whose body always
            // runs at least once.
            PaginatedBusinessResult<Guid?, List<LogBreederHealthTreatment>> dataResult = new PaginatedBusinessResult<Guid?, List<LogBreederHealthTreatment>>() { Value = new List<LogBreederHealthTreatment>() };
            do
            {
                // Each call sends the current filter, the page size and the key of the first row
                // wanted; a null key asks for the first page.
                dataResult = ServiceProviderHelper<ILogBreederHealthTreatmentService>.Instance.LoadLogBreederHealthTreatmentPaginated(FilterModule.CurrentEntity, nbRecord, firstHealthTreatmentId);
                healthLogDataResult.Merge(dataResult);

                // A page is appended only while every page so far has succeeded.
                if (healthLogDataResult.IsSuccess && dataResult.Value.Any())
                {
                    CurrentEntity.Details.AddRange(dataResult.Value);
                }

                if (healthLogDataResult.IsSuccess)
                {
                    // The next request starts at the key returned with this page. A null NextKey
                    // ends the loop through the while condition.
                    firstHealthTreatmentId = dataResult.NextKey;
                }

                // The first failure stops paging at once, and the accumulated failure is returned
                // to the caller.
                if (healthLogDataResult.IsSuccess == false)
                {
                    break;
                }
            }
            while (dataResult.NextKey.HasValue);

            return healthLogDataResult;
        }

        /// <summary>
        /// Loads the result to log health treatment in group mode.
        /// </summary>
        /// <param name="nbRecord">The number of items that must be load in addition of the first </param>
        /// <param name="firstHealthTreatmentGroupId">The first health treatment group identifier.</param>
        private BusinessResult<List<LogBreederHealthTreatmentGroup>> LoadLogBreederHealthTreatmentGroupPaginated(Int32 nbRecord, Int32? firstHealthTreatmentGroupId)
        {
            BusinessResult<List<LogBreederHealthTreatmentGroup>> healthLogDataResult = new BusinessResult<List<LogBreederHealthTreatmentGroup>>() { Value = new List<LogBreederHealthTreatmentGroup>() };

            PaginatedBusinessResult<Int32?, List<LogBreederHealthTreatmentGroup>> dataResult = new PaginatedBusinessResult<Int32?, List<LogBreederHealthTreatmentGroup>>() { Value = new List<LogBreederHealthTreatmentGroup>() };

            // Group queries are made per farm, so a farm must be present in the navigation
            // context; FarmId.Value throws InvalidOperationException when it is absent.
            Guid farmId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext.FarmId.Value;
            do
            {
                // Same paging contract as the detail loop: farm, current filter, page size, and
                // the integer key of the first group wanted.
                dataResult = ServiceProviderHelper<ILogBreederHealthTreatmentService>.Instance.LoadLogBreederHealthTreatmentGroupPaginated(farmId, FilterModule.CurrentEntity, nbRecord, firstHealthTreatmentGroupId);
                healthLogDataResult.Merge(dataResult);

                if (healthLogDataResult.IsSuccess && dataResult.Value.Any())
                {
                    CurrentEntity.Groups.AddRange(dataResult.Value);
                }

                if (healthLogDataResult.IsSuccess)
                {
                    firstHealthTreatmentGroupId = dataResult.NextKey;
                }

                if (healthLogDataResult.IsSuccess == false)
                {
                    break;
                }
            }
            while (dataResult.NextKey.HasValue);

            return healthLogDataResult;
        }
 
        /// <summary>
        /// Called when the "Clear filters" command is executed.
        /// </summary>
        protected override void OnClearFilters()
        {
            // Call the base
            base.OnClearFilters();

            // After the base clears the filters, the results are replaced by an empty entity
            // without reloading. The Excel command is then re-evaluated and finds no rows.
            Wait.ShowWaitStatus();
            CurrentEntity = new UILogBreederHealthTreatment();
            RefreshSaveToExcelContextualRibbon();
        }
        #endregion

        /// <summary>
        /// Gets the show animal career sheet preview command.
        /// </summary>
        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            get { return GetValue(ShowSowCareerSheetPreviewCommandProperty); }
        }

        /// <summary>
        /// Handles the Execute event of the ShowSowCareerSheetPreviewCommandProperty.
        /// </summary>        
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(Object sender, ViewCommandExecutedEventArgs<ResultLogBreederHealthTreatmentModule> e)
        {
            // All four conditions must hold: detail rows exist, one is selected, the selected
            // breeder is female, and the user has full access to the function named by the ribbon
            // key. Otherwise the command does nothing.
            if (EnumerableHelper.IsNullOrEmpty(e.EntityView.CurrentItem.Details) == false
                    && e.EntityView.CurrentItem.Details.CurrentItem != null
                    && e.EntityView.CurrentItem.Details.CurrentItem.Sex == Sex.Female
                    && FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.FullAccess)
            {
                // The preview is the reproductive sows events report for that single breeder id.
                // Errors from ShowPreview are reported through the module's CheckBusinessResult.
                e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.ReproductiveSowsEventsReport, new List<Guid> { e.EntityView.CurrentItem.Details.CurrentItem.BreederId }));
            }
        }

        #region Reports

        /// <summary>
        /// Indicates if we need to get the data source to build a report iteration (not provided by the writer).
        /// All components which could write in a iteration could implement this event to bind the data source asked for the specified iteration.
        /// </summary>
        /// <param name="e">The event argument.</param>
        /// <exception cref="ArgumentNullException"> Is thrown when paramater e is null.</exception>
        protected void NeedIterationData(Lanlavik.Reporting.Data.Behaviors.Request.NeedDataEventArgs<Iteration> e)
        {
            // Rejects a null argument before any iteration name is read.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // HEALTHTREATMENT is the header iteration, with one row of localized column titles,
            // and HEALTHTREATMENTITEM gets one row per detail. Any other iteration name gets no
            // data source here, but its fields are still bound below.
            if (e.Iteration.Name == "HEALTHTREATMENT")
            {
                e.DataSource = new ListDataReader<ReportIterationHealthTreatment>(new List<ReportIterationHealthTreatment>() { ReportLogBreederHealthTreatmentData() });
            }
            else if (e.Iteration.Name == "HEALTHTREATMENTITEM")
            {
                // Iteration principale
                e.DataSource = new ListDataReader<ReportIterationHealthTreatmentItem>(ReportLogBreederHealthTreatmentItemData());
            }

            // Bind the field
            foreach (Field field in e.Iteration.Fields)
            {
                // Field names must have at least three parts separated by underscores, and the
                // third part names the data column. Example: a field named A_B_RegisterNo binds to
                // column RegisterNo; a name with fewer than three parts makes the index throw
                // IndexOutOfRangeException.
                field.DataColumnName = field.Name.Split('_')[2];
            }
        }

        /// <summary>
        /// Fill the prerequisites column.
        /// </summary>
        /// <returns>The configurated header fields.</returns>
        private static ReportIterationHealthTreatment ReportLogBreederHealthTreatmentData()
        {
            // Static because it only reads resource strings. Each header property takes the
            // localized title of the matching result form column.
            return new ReportIterationHealthTreatment()
                    {
                        RegisterNoHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatmentForm.RegisterNo"),
                        SexHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatmentForm.Sex"),
                        ParityHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatmentForm.ParityHeader"),
                        TreatmentDateHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatmentForm.TreatmentDate"),
                        VeterinaryProductNameHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatmentForm.VeterinaryProductName"),
                        DoseLevelHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatmentForm.DoseLevel"),
                        HealthUnitFactorHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatmentForm.HealthUnitFactorColTitle"),
                        AdministrationRouteHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatmentForm.AdministrationRoute"),
                        DurationHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatmentForm.Duration"),
                        WithdrawalPeriodHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatmentForm.WithdrawalPeriod"),
                        SlaughterDateMinHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatmentForm.SlaughterDateMin")
                    };
        }

        /// <summary>
        /// Fill the results column of the report.
        /// </summary>
        /// <returns>The results to fill the detail of the report.</returns>
        private List<ReportIterationHealthTreatmentItem> ReportLogBreederHealthTreatmentItemData()
        {
            List<ReportIterationHealthTreatmentItem> reportIterationHealthTreatmentItems = new List<ReportIterationHealthTreatmentItem>();
            // Rows come from the detail view in its current order, so the report follows the
            // on-screen order. Group rows are never used here.
            foreach (LogBreederHealthTreatmentView result in CurrentItem.Details)
            {
                ReportIterationHealthTreatmentItem reportIterationLogHealthTreatment = new ReportIterationHealthTreatmentItem();
                reportIterationLogHealthTreatment.RegisterNo = result.RegisterNo;
                reportIterationLogHealthTreatment.Sex = BreederRule.GetShortSexName(result.Sex);
                reportIterationLogHealthTreatment.ParityDisplay = result.LastEventParityDisplayed;
                // TreatmentDate and DoseLevel are nullable and read with .Value, so every detail
                // row must have both, or InvalidOperationException is thrown.
                reportIterationLogHealthTreatment.TreatmentDate = result.TreatmentDate.Value;
                
                // The product and the administration route are looked up once per row, so a report
                // of N rows makes 2N provider calls. When the product lookup fails, the name stays
                // unset.
                BusinessResult<VeterinaryProduct> veterinaryProductResult = InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(result.VeterinaryProductId);
                if (CheckBusinessResult(veterinaryProductResult))
                {
                    reportIterationLogHealthTreatment.VeterinaryProductName = veterinaryProductResult.Value.Name;
                }

                reportIterationLogHealthTreatment.DoseLevel = result.DoseLevel.Value;
                reportIterationLogHealthTreatment.HealthUnitFactor = result.HealthUnitFactor;
  
                BusinessResult<AdministrationRoute> administrationRouteResult = InstanceFor<AdministrationRouteDataProvider>(AdministrationRouteDataProvider.Description).GetAdministrationRoute(result.AdministrationRouteId);

                // The route name is copied only when the lookup succeeds and returns a route.
                if (CheckBusinessResult(administrationRouteResult) && administrationRouteResult.Value != null)
                {
                    reportIterationLogHealthTreatment.AdministrationRoute = administrationRouteResult.Value.Name;
                }
                
                reportIterationLogHealthTreatment.Duration = result.Duration;
                reportIterationLogHealthTreatment.WithdrawalPeriod = result.WithdrawalPeriod;
                // SlaughterDateMin is copied only when it has a value; otherwise the item keeps
                // its default.
                if (result.SlaughterDateMin.HasValue)
                {
                    reportIterationLogHealthTreatment.SlaughterDateMin = result.SlaughterDateMin;
                }

                reportIterationHealthTreatmentItems.Add(reportIterationLogHealthTreatment);
            }

            return reportIterationHealthTreatmentItems;
        }

        /// <summary>
        /// Indicates if we need to get the data source.
        /// Used to get common fields data.
        /// </summary>        
        /// <exception cref="ArgumentNullException"> Is thrown when paramater e is null.</exception>
        protected override void NeedUniqueFieldsData(Lanlavik.Reporting.Data.Behaviors.Request.NeedUniqueFieldsDataEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // The navigation context and the localized value separator are read once and shared by
            // every field in the loop.
            POContext poContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

            String filterSeparator = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");
            foreach (Lanlavik.Reporting.Data.Behaviors.Request.FieldData fieldData in e.FieldsData)
            {
                String fieldName = fieldData.Field.Name;
                switch (fieldName)
                {
                    case "UF_FARMNAME":
                        // Without a farm in navigation, the field is skipped and keeps whatever
                        // value it already had.
                        if (poContext.FarmId.HasValue == false)
                        {
                            continue;
                        }

                        BusinessResult<Farm> businessResultFarm = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(poContext, poContext.FarmId.Value);
                        CheckBusinessResult(businessResultFarm);
                        // When the farm cannot be loaded, its id in D format (32 hex digits with
                        // hyphens) is printed in place of its name.
                        String farmName = (businessResultFarm.IsSuccess == false || businessResultFarm.Value == null) ? poContext.FarmId.Value.ToString("D", CultureInfo.CurrentCulture) : businessResultFarm.Value.Name;

                        // With no production unit in the filter, only the farm name is printed.
                        // Otherwise ReportRule combines the farm name with the unit's site number,
                        // using the unit id as fallback when the unit cannot be loaded.
                        if (FilterModule.CurrentEntity.ProductionUnitId.IsNullOrEmpty())
                        {
                            fieldData.Value = farmName;
                        }
                        else
                        {
                            BusinessResult<ProductionUnit> productionUnitResult = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(poContext, FilterModule.CurrentEntity.ProductionUnitId);
                            CheckBusinessResult(productionUnitResult);

                            String productionUnitRegistrationId = (productionUnitResult.IsSuccess == false || productionUnitResult.Value == null) ? FilterModule.CurrentEntity.ProductionUnitId.ToString("D", CultureInfo.CurrentCulture) : productionUnitResult.Value.SiteNumber;

                            fieldData.Value = ReportRule.GetFarmNameAndSiteNumber(farmName, productionUnitRegistrationId);
                        }

                        break;

                    case "UF_TITLE":

                        // The title depends on the selected report theme (detailed, group or
                        // monitoring register) and is uppercased in the current culture. For any
                        // other theme the value is left unchanged.
                        if (ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.BreederHealthTreatmentsDetailedLogHealth)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString                 
                                (
                                "Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatmentForm.FormTitleDetail"
                                ).ToUpper(CultureInfo.CurrentCulture);
                        }

                        if (ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.BreederHealthTreatmentsGroupLogHealth)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString
                                (
                                "Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatmentForm.FormTitleGroup"
                                ).ToUpper(CultureInfo.CurrentCulture);
                        }

                        if (ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.BreederHealthTreatmentsMonitoringLogHealth)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString
                                (
                                "Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatmentForm.BreederHealthRegister"
                                ).ToUpper(CultureInfo.CurrentCulture);
                        }
                        break;

                    case "UF_SHOWTITLE":
                        fieldData.Value = 1;
                        break;

                    case "UF_DETAIL_LINE1":                        
                        // There are four cases: both dates give the from-to text, only a start
                        // gives the from text, only an end gives the to text, and neither gives an
                        // empty line. Dates use the culture's short date pattern (d).
                        if (FilterModule.CurrentEntity.DateFrom.HasValue)
                        {
                            if (FilterModule.CurrentEntity.DateTo.HasValue)
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString
                                    (
                                    "Core.Breeding.Logs.Common.FilterPeriodFromTo",
                                    FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture),
                                    FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture)
                                    );
                            }
                            else
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString
                                    (
                                    "Core.Breeding.Logs.Common.FilterPeriodFrom",
                                    FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture)
                                    );
                            }
                        }
                        else
                        {
                            if (FilterModule.CurrentEntity.DateTo.HasValue)
                            {
                                fieldData.Value = ApplicationResources.Instance.GetString
                                    (
                                    "Core.Breeding.Logs.Common.FilterPeriodTo",
                                    FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture)
                                    );
                            }
                            else
                            {
                                fieldData.Value = String.Empty;
                            }
                        }
                        break;
                    case "UF_DETAIL_LINE2":
                        fieldData.Value = String.Empty;
                        if (FilterModule.CurrentEntity.HealthReasonFamilyIds.IsNullOrEmpty() == false)
                        {
                            BusinessResult<IEnumerable<HealthReasonFamily>> healthReasonFamilyResult = InstanceFor<HealthReasonFamilyDataProvider>(HealthReasonFamilyDataProvider.Description).GetHealthReasonFamilies();
                            if (CheckBusinessResult(healthReasonFamilyResult))
                            {
                                String HealthReasonFamilyName = String.Empty;
                                foreach (String healthReasonFamily in FilterModule.CurrentEntity.HealthReasonFamilyIds)
                                {
                                    // Names are built as separator plus name for each id, and
                                    // Substring(filterSeparator.Length) below removes the leading
                                    // separator. Example with separator ", " and families A and B:
                                    // ", A, B" becomes "A, B". Each selected id must match a
                                    // loaded family, because First throws when none does.
                                    HealthReasonFamilyName += filterSeparator + healthReasonFamilyResult.Value.First(item => item.Id == healthReasonFamily).Name;
                                }

                                String name1 = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                                fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(name1, ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.FilterLogBreederHealthTreatmentControl.HeathReasonFamily"), HealthReasonFamilyName.Substring(filterSeparator.Length));
                            }
                        }

                        if (FilterModule.CurrentEntity.HealthReasonIds.IsNullOrEmpty() == false)
                        {
                            String healthReason = String.Empty;
                            foreach (Guid healthReasonId in FilterModule.CurrentEntity.HealthReasonIds)
                            {
                                BusinessResult<HealthReason> healthReasonResult = InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReason(healthReasonId);
                                CheckBusinessResult(healthReasonResult);

                                // A reason whose load fails is left out of the list, though
                                // CheckBusinessResult still reports it.
                                if (healthReasonResult.IsSuccess)
                                {
                                    healthReason += filterSeparator + healthReasonResult.Value.Name;
                                }
                            }

                            String name = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(name, ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.FilterLogBreederHealthTreatmentControl.HealthReason"), healthReason.Substring(filterSeparator.Length));
                        }

                        if (FilterModule.CurrentEntity.VeterinaryProductIds.IsNullOrEmpty() == false)
                        {
                            String veterinaryProductName = String.Empty;
                            foreach (Guid veterinaryProductId in FilterModule.CurrentEntity.VeterinaryProductIds)
                            {
                                BusinessResult<VeterinaryProduct> veterinaryProductResult = InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(veterinaryProductId);
                                CheckBusinessResult(veterinaryProductResult);

                                // Same rule as reasons: products that fail to load are reported
                                // and left out of the joined names.
                                if (veterinaryProductResult.IsSuccess)
                                {
                                    veterinaryProductName += filterSeparator + veterinaryProductResult.Value.Name;
                                }
                            }

                            String name = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(name, ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.FilterLogBreederHealthTreatmentControl.TreatmentProduct"), veterinaryProductName.Substring(filterSeparator.Length));
                        }
                        // The register number criterion is left out of the group report theme and
                        // is shown for the other themes when a number is set.
                        if (ReportManager.SelectedReport.ReportFunctionalThemeId != ReportFunctionalThemeId.BreederHealthTreatmentsGroupLogHealth && StringHelper.IsNullOrEmpty(FilterModule.CurrentEntity.RegisterNo) == false)
                        {
                            String name = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(name, ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.FilterLogBreederHealthTreatmentControl.RegisterNo"), FilterModule.CurrentEntity.RegisterNo);
                        }
                        if (EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.TreatmentKinds) == false)
                        {
                            String kind = string.Empty;
                            foreach (TreatmentKind kindFlags in FilterModule.CurrentEntity.TreatmentKinds)
                            {
                                // Each selected treatment kind is rendered by its localized enum
                                // resource string, in the order stored in the filter.
                                kind = kind + filterSeparator + EnumHelper.GetResourceString(kindFlags);
                            }
                            String name = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(name, ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.FilterLogBreederHealthTreatmentControl.TreatmentKind"), kind.Substring(filterSeparator.Length));
                        }

                        if (EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.TreatmentNatures) == false)
                        {
                            String nature = string.Empty;
                            foreach (TreatmentNature natureFlags in FilterModule.CurrentEntity.TreatmentNatures)
                            {
                                nature = nature + filterSeparator + EnumHelper.GetResourceString(natureFlags);
                            }
                            String name = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(name, ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.FilterLogBreederHealthTreatmentControl.TreatmentNature"), nature.Substring(filterSeparator.Length));
                        }

                        if (EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.Sexes) == false)
                        {
                            String sex = string.Empty;
                            foreach (Sex sexFlags in FilterModule.CurrentEntity.Sexes)
                            {
                                sex = sex + filterSeparator + EnumHelper.GetResourceString(sexFlags);
                            }
                            String name = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(name, ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.FilterLogBreederHealthTreatmentControl.Sex"), sex.Substring(filterSeparator.Length));
                        }

                        if (FilterModule.CurrentEntity.BatchIds.IsNullOrEmpty() == false)
                        {
                            String batchName = string.Empty;
                            foreach (Guid batchId in FilterModule.CurrentEntity.BatchIds)
                            {
                                // Each batch is loaded with the current user's specification id
                                // and the filter's production unit; batches that fail to load are
                                // dropped from the list.
                                BusinessResult<Batch> batchResult = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, FilterModule.CurrentEntity.ProductionUnitId, batchId);
                                CheckBusinessResult(batchResult);

                                if (batchResult.IsSuccess)
                                {
                                    batchName += filterSeparator + batchResult.Value.Name;
                                }
                            }

                            String name = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(name, ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.FilterLogBreederHealthTreatmentControl.Batch"), batchName.Substring(filterSeparator.Length));
                        }

                        if (EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.SowsGroupIds) == false)
                        {
                            String groupName = string.Empty;
                            foreach (Guid groupId in FilterModule.CurrentEntity.SowsGroupIds)
                            {
                                // Sows groups load against the navigation production unit, or
                                // Guid.Empty when there is none. A group that cannot be resolved
                                // still appears, as its id in D format.
                                BusinessResult<SowsGroup> groupResult = InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroup(poContext.ProductionUnitId.GetValueOrDefault(), groupId);

                                CheckBusinessResult(groupResult);
                                groupName += filterSeparator + (groupResult.IsSuccess && groupResult.Value != null ? groupResult.Value.Code : groupId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            String name = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(name, ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.FilterLogBreederHealthTreatmentControl.Group"), groupName.Substring(filterSeparator.Length));
                        }

                        if (EnumerableHelper.IsNullOrEmpty(FilterModule.CurrentEntity.LocalizationIds) == false)
                        {
                            String localizationName = string.Empty;

                            // KeysToText joins the localization names itself using
                            // filterSeparator, so no leading separator has to be removed. On
                            // failure the label is printed with an empty value.
                            BusinessResult<String> keysToTextResult = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).KeysToText(FilterModule.CurrentEntity.LocalizationIds, filterSeparator);
                            CheckBusinessResult(keysToTextResult);

                            if (keysToTextResult.IsSuccess)
                            {
                                localizationName = keysToTextResult.Value;
                            }

                            String name = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(name, ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.FilterLogBreederHealthTreatmentControl.Localization"), localizationName);
                        }

                        if (EnumerableHelper.IsNullOrEmpty(FilterModule.CurrentEntity.TherapeuticClasseIds) == false)
                        {
                            String therapeuticClassName = string.Empty;
                            foreach (String therapeuticClasseId in FilterModule.CurrentEntity.TherapeuticClasseIds)
                            {
                                BusinessResult<TherapeuticClass> therapeuticClasseResult = InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(therapeuticClasseId);
                                // Therapeutic classes are shown by short name; failed or missing
                                // ones are skipped.
                                if (CheckBusinessResult(therapeuticClasseResult) && therapeuticClasseResult.Value != null)
                                {
                                    therapeuticClassName += filterSeparator + therapeuticClasseResult.Value.ShortName;
                                }
                            }

                            String name = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(name, ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.FilterLogBreederHealthTreatmentControl.TherapeuticClass"), therapeuticClassName.Substring(filterSeparator.Length));
                        }

                        if (FilterModule.CurrentEntity.ToCull.HasValue)
                        {
                            // The nullable ToCull criterion is printed only when set, as the
                            // localized Yes or No.
                            String toCull = EnumHelper.GetResourceString(FilterModule.CurrentEntity.ToCull.Value ? YesNo.Yes : YesNo.No);
                            String name = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(name, ApplicationResources.Instance.GetString("Core.Health.Logs.BreederHealthTreatments.FilterLogBreederHealthTreatmentControl.ToCull"), toCull);
                        }

                        break;

                    case "UF_APPNAME":
                        // The footer text is built by the ReportFooter resource from the
                        // application name and Application.Current.Millesime.
                        fieldData.Value = ApplicationResources.Instance.GetString("Application.Main.ReportFooter", ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Application.Current.Millesime);
                        break;
                }
            }
        }
        #endregion Reports

        #region Export Excel
        #region Properties

        /// <summary>
        /// Uses to store the save to excel command from the log view.
        /// </summary>
        [DependOn("FilterModule.IsDetailView")]
        public ViewCommand SaveToExcelCustomCommand
        {
            // The DependOn on FilterModule.IsDetailView ties this command to the detail/group
            // switch, because its CanExecute tests a different collection in each view.
            get { return GetValue(SaveToExcelCustomCommandProperty); }
        }

        #endregion Properties

        #region Save to excel

        /// <summary>
        /// Handles the CanExecute event of the SaveToExceCustomCommandProperty.
        /// </summary> 
        private static void SaveToExcelCustomCommandProperty_CanExecute(Object sender, ViewCommandCanExecuteEventArgs<ResultLogBreederHealthTreatmentModule> e)
        {
            // The command is unavailable while the filter is being edited. Otherwise it needs a
            // current item with at least one row in the active view: details in detail view,
            // groups in group view.
            if (e.EntityView.FilterModule.IsDetailView)
            {
                e.CanExecute = !e.EntityView.FilterModule.CurrentItem.IsModifying && e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.Details.Any();
            }
            else
            {
                e.CanExecute = !e.EntityView.FilterModule.CurrentItem.IsModifying && e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.Groups.Any();
            }            
        }
        
        /// <summary>
        /// Handles the Execute event of the SaveToExceCustomCommandProperty.
        /// </summary> 
        private static void SaveToExcelCustomCommandProperty_Execute(Object sender, ViewCommandExecutedEventArgs<ResultLogBreederHealthTreatmentModule> e)
        {
            // The export is handed to the shared form proxy instance, which performs the Excel
            // save.
            ResultLogBreederHealthTreatmentFormProxy.Instance.SaveToExcelExecute();
        }

        #endregion Save to excel
        #endregion Export Excel
    }
}
