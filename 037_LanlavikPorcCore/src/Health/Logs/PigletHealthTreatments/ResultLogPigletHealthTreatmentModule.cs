/*
 * Shows a log of piglet health treatments for the production unit selected in navigation, and
 * drives its paired filter module, its reports and its Excel export. Results live in
 * CurrentEntity: Details holds individual treatments in detail view, and Groups holds grouped rows
 * otherwise. Both are filled page by page from ILogPigletHealthTreatmentService until the service
 * returns no NextKey. Load fills Details on first display from the unit's saved filter, and
 * OnApplyFilters clears both lists and reloads the one the filter module's IsDetailView selects.
 * Column visibility properties read breeding and health preferences for the filter's production
 * unit and are recomputed through DependOn when the boolean change flags are flipped.
 * OnInitialized must run first, because it initializes the filter module against this module and
 * wires the report callbacks used when printing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatment;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Porc.Core.Health.Reports.Iterations;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments
{
    /// <summary>
    /// Class that represents the module for result log piglet health treatment
    /// </summary>
    public class ResultLogPigletHealthTreatmentModule : POLogItemModule<UILogPigletHealthTreatment, UILogPigletHealthTreatmentView, FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, FilterLogPigletHealthTreatmentModule>
    {
        /// <summary>
        /// Number of records to load
        /// </summary>
        private readonly int nbRecord = 3000;

        /// <summary>
        /// Gets the filter module.
        /// </summary>
        /// <value>
        /// The filter module.
        /// </value>
        public override FilterLogPigletHealthTreatmentModule FilterModule
        {
            // Resolved through InstanceFor with the filter module's Description on every read. All
            // other members reach the filter's navigation manager, current entity, view mode and
            // commands through this property.
            get { return InstanceFor(FilterLogPigletHealthTreatmentModule.Description); }
        }

        /// <summary>
        /// The property that represents the PreferenceHealthContext assigned to this view
        /// </summary>
        private static UIContextValueProperty<ItemOfEntity<UILogPigletHealthTreatment>, ResultLogPigletHealthTreatmentModule, PreferenceHealthContext> _preferenceHealthContextProperty = new UIContextValueProperty<ItemOfEntity<UILogPigletHealthTreatment>, ResultLogPigletHealthTreatmentModule, PreferenceHealthContext>("PreferenceHealthContext");

        /// <summary>
        /// The property that indicates that the PreferenceHealthContext assigned to this view has been changed
        /// </summary>
        public static readonly ViewValueProperty<ResultLogPigletHealthTreatmentModule, bool> PreferenceHealthContextChangedProperty = new ViewValueProperty<ResultLogPigletHealthTreatmentModule, bool>("PreferenceHealthContextChanged");

        /// <summary>
        /// The property that indicates that the selected ProductionUnit has been changed
        /// </summary>
        public static readonly ViewValueProperty<ResultLogPigletHealthTreatmentModule, bool> ProductionUnitChangedProperty = new ViewValueProperty<ResultLogPigletHealthTreatmentModule, bool>("ProductionUnitChanged");

        /// <summary>
        /// Initializes static members of the <see cref="ResultLogPigletHealthTreatmentModule"/> class.
        /// </summary>
        static ResultLogPigletHealthTreatmentModule()
        {
            // Register to the PreferenceHealthContext changed event
            _preferenceHealthContextProperty.Changed += PreferenceHealthContextProperty_Changed;

            // Register to the ProductionUnit changed event, once for the type; the module the
            // filter module was initialized for handles it
            FilterLogPigletHealthTreatmentModule.ProductionUnitChangedProperty.Changed += OnProductionUnitChangedProperty_Changed;
        }

        /// <summary>
        /// Handles the Changed event of the PreferenceHealthContext property.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private static void PreferenceHealthContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UILogPigletHealthTreatment>, ResultLogPigletHealthTreatmentModule, PreferenceHealthContext> e)
        {
            // Each time the stored context property changes, the module's PreferenceHealthContext
            // is assigned the application-wide default health context through the public setter,
            // which also flips PreferenceHealthContextChanged.
            e.EntityView.PreferenceHealthContext = UIContextBase<PreferenceHealthContext>.DefaultContext;
        }

        /// <summary>
        /// Gets or sets the PreferenceHealthContext of the module
        /// </summary>
        public PreferenceHealthContext PreferenceHealthContext
        {
            get
            {
                // Reads the value held by the static context property for this module instance.
                return GetValue(_preferenceHealthContextProperty);
            }
            set
            {
                // Stores the new context first, so that dependants recomputed by the flag toggle
                // below read the new context and not the old one.
                SetValue(_preferenceHealthContextProperty, value);

                // Indicates to the view that PreferenceHealthContext has been modified
                PreferenceHealthContextChanged = !PreferenceHealthContextChanged;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the PreferenceHealthContext assigned to this view has been changed
        /// </summary>
        public bool PreferenceHealthContextChanged
        {
            get
            {
                // The flag's value itself carries no meaning; only its changes matter to the
                // DependOn properties.
                return GetValue<bool>(PreferenceHealthContextChangedProperty);
            }
            set
            {
                SetValue(PreferenceHealthContextChangedProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets if the selected ProductionUnit has been changed
        /// </summary>
        public bool ProductionUnitChanged
        {
            get
            {
                // Flipped by ProductionUnitChangedProperty_Changed whenever the filter reports a
                // new production unit; dependants react to the change, not to true or false.
                return GetValue<bool>(ProductionUnitChangedProperty);
            }
            set
            {
                SetValue(ProductionUnitChangedProperty, value);
            }
        }

        /// <summary>
        /// Gets the batches management preference of the selected production unit.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            // Takes the production unit from the filter module's navigation manager. Reading
            // ProductionUnitId.Value throws InvalidOperationException when no unit is selected, so
            // this property needs a selected unit before it is bound.
            get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(FilterModule.NavigationManager.ProductionUnitId.Value); }
        }

        /// <summary>
        /// Gets the input preference of the selected production unit.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                // Looks the unit up in the breeding preference dictionary first, so that a unit
                // with no saved input preference does not raise KeyNotFoundException from the
                // indexer.
                if (BreedingPreferenceContext.BreedingPreference.PreferenceInputProductionUnits.ContainsKey(FilterModule.NavigationManager.ProductionUnitId.Value))
                {
                    return BreedingPreferenceContext.BreedingPreference.PreferenceInputProductionUnits[FilterModule.NavigationManager.ProductionUnitId.Value];
                }
                else
                {
                    // A fresh default preference object stands in when the unit has no entry, so
                    // the column rights below always have an object to read.
                    return new PreferenceInputProductionUnit();
                }
            }
        }

        /// <summary>
        /// Gets the health preference of the selected production unit.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        [DependOn("PreferenceHealthContextChanged")]
        public PreferenceHealthProductionUnit PreferenceHealthProductionUnit
        {
            get
            {
                // Same production unit source as the other preference properties; the lookup goes
                // through this module's own PreferenceHealthContext rather than the default
                // context.
                var preferenceHealthProductionUnit = this.PreferenceHealthContext.GetPreferenceHealthProductionUnit(FilterModule.NavigationManager.ProductionUnitId.Value);
                // A null result from the context is replaced by a new default
                // PreferenceHealthProductionUnit, so the prescriber, prescription and withdrawal
                // column rights never dereference null.
                return preferenceHealthProductionUnit != null ? preferenceHealthProductionUnit : new PreferenceHealthProductionUnit();
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is input additional no.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is input additional no; otherwise, <c>false</c>.
        /// </value>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType AdditionalNoColumnRightType
        {
            get
            {
                // Reads the farm-level input preference, not a per-unit one. The column is
                // therefore read-only for every unit of the farm when additional numbers are
                // entered, and hidden otherwise.
                return this.BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo ? RightType.ReadOnly : RightType.Invisible;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is input batch.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is input batch; otherwise, <c>false</c>.
        /// </value>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BatchColumnRightType
        {
            get
            {
                // Every batches management mode except Invisible shows the batch column as
                // read-only; only Invisible hides it.
                return this.PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.Invisible ? RightType.ReadOnly : RightType.Invisible;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is input operator identifier.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is input operator identifier; otherwise, <c>false</c>.
        /// </value>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType OperatorThirdIdColumnRightType
        {
            get
            {
                // Visibility follows the unit's input preference for event operators; the unit's
                // default preference is used when none is saved.
                return this.PreferenceInputProductionUnit.IsInputEventOperator ? RightType.ReadOnly : RightType.Invisible;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is input prescriber.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is input prescriber; otherwise, <c>false</c>.
        /// </value>
        [DependOn("ProductionUnitChanged")]
        [DependOn("PreferenceHealthContextChanged")]
        public RightType PrescriberColumnRightType
        {
            get
            {
                // Driven by the health preference of the production unit, so it is tied to
                // PreferenceHealthContextChanged rather than the breeding flag.
                return this.PreferenceHealthProductionUnit.IsInputPrescriber? RightType.ReadOnly : RightType.Invisible;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is input prescription no.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is input prescription no; otherwise, <c>false</c>.
        /// </value>
        [DependOn("ProductionUnitChanged")]
        [DependOn("PreferenceHealthContextChanged")]
        public RightType PrescriptionNoColumnRightType
        {
            get
            {
                // Same rule as the prescriber column: shown read-only only when the unit's health
                // preference enters prescription numbers.
                return this.PreferenceHealthProductionUnit.IsInputPrescriptionNo ? RightType.ReadOnly : RightType.Invisible;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is input localization.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is input localization; otherwise, <c>false</c>.
        /// </value>
        [DependOn("ProductionUnitChanged")]
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType LocalizationColumnRightType
        {
            get
            {
                // Localization column visibility comes from the unit's breeding input preference.
                return this.PreferenceInputProductionUnit.IsInputLocalization ? RightType.ReadOnly : RightType.Invisible;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is input chine withdrawal period.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is input chine withdrawal period; otherwise, <c>false</c>.
        /// </value>
        [DependOn("ProductionUnitChanged")]
        [DependOn("PreferenceHealthContextChanged")]
        public RightType ChineWithdrawalPeriodColumnRightType
        {
            get
            {
                // Visible read-only only when the unit's health preference enters the chine
                // withdrawal period.
                return this.PreferenceHealthProductionUnit.IsInputChineWithdrawalPeriod ? RightType.ReadOnly : RightType.Invisible;
            }
        }

        /// <summary>
        /// Tabs the control selection changing.
        /// </summary>
        /// <param name="isDetailView">if set to <c>true</c> [is detail view].</param>
        internal void TabControlSelectionChanging(bool isDetailView)
        {
            // Commits any edit pending in the filter form before the mode switch, so the apply
            // below uses the values the user typed.
            this.FilterModule.CurrentItem.EndEdit();
            // Sets the mode before applying, because OnApplyFilters picks Details or Groups by
            // reading IsDetailView.
            this.FilterModule.IsDetailView = isDetailView;
            // Re-runs the filter's apply command with its current entity so the result list is
            // rebuilt for the mode just chosen.
            this.FilterModule.ApplyFiltersCommand.Execute(this.FilterModule.CurrentEntity);
        }

        /// <summary>
        /// Raises the Initialized event
        /// </summary>
        public override void OnInitialized()
        {
            // The base initialization runs before the filter module is set up and before the
            // report callbacks are assigned.
            base.OnInitialized();

            // Initialize the filter module
            this.FilterModule.Initialize(this);

            // Register to the ModifyingFilters event of the filter
            this.FilterModule.ModifyingFilters += new EventHandler<EventArgs>(this.FilterModule_ModifyingFilters);

            // implementation of virtual methods to manage report
            this.ReportManager.NeedIterationData = this.NeedIterationData;
            // Print preview, print with settings, quick print and PDF export share one predicate,
            // so all four are enabled or disabled together.
            this.ReportManager.PrintPreviewCommandCanExecute = this.OnReportCommandCanExecute;
            this.ReportManager.PrintWithSettingsCommandCanExecute = this.OnReportCommandCanExecute;
            this.ReportManager.QuickPrintCommandCanExecute = this.OnReportCommandCanExecute;
            this.ReportManager.ExportToPdfCommandCanExecute = this.OnReportCommandCanExecute;
        }

        /// <summary>
        /// Registered once for the whole type in the static constructor, so it receives production
        /// unit changes raised by filter modules of any owner.
        /// </summary>
        private static void OnProductionUnitChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterLogPigletHealthTreatment>, POFilterBreedingNavigationModule<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, NavigationManager>, bool> e)
        {
            // The event is raised on the filter module; the module it was initialized for reacts.
            var module = e.EntityView.ModuleOwner as ResultLogPigletHealthTreatmentModule;
            // The cast yields null when the filter module belongs to another kind of module; such
            // events are ignored here.
            if (module != null)
            {
                // Forwards the event to the owning instance, which flips its ProductionUnitChanged
                // flag.
                module.ProductionUnitChangedProperty_Changed(sender, e);
            }
        }

        /// <summary>
        /// Handles the Changed event of the ProductionUnitChanged property.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void ProductionUnitChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterLogPigletHealthTreatment>, POFilterBreedingNavigationModule<FilterLogPigletHealthTreatment, FilterLogPigletHealthTreatmentView, NavigationManager>, bool> e)
        {
            // Indicates to the view that the selected ProductionUnit has been modified
            this.ProductionUnitChanged = !this.ProductionUnitChanged;
        }

        /// <summary>
        /// Handles the ModifyingFilters event of the FilterModule control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FilterModule_ModifyingFilters(object sender, EventArgs e)
        {
            // Keeps the Excel command's enabled state in step while filters are being edited.
            this.RefreshSaveToExcelContextualRibbon();
        }
        
        /// <summary>
        /// Called when [report command can execute] report command can execute.
        /// </summary>
        /// <returns></returns>
        protected override bool OnReportCommandCanExecute()
        {
            // Requires the base condition, a current item, and rows in the list matching the view
            // mode. For example, the detail view with zero details gives false even when groups
            // exist, while the grouped view with three groups gives true.
            return base.OnReportCommandCanExecute()
                && this.CurrentItem != null
                && ((this.FilterModule.IsDetailView && this.CurrentItem.Details.Any()) || (!this.FilterModule.IsDetailView && this.CurrentItem.Groups.Any()));
        }

        /// <summary>
        /// Loads this instance.
        /// </summary>
        protected override void Load()
        {
            // Starts with an empty successful-looking result so the checks below have a value to
            // merge into.
            var resultLoad = new BusinessResult<List<LogPigletHealthTreatment>>();
            resultLoad.Value = new List<LogPigletHealthTreatment>();

            // The production unit comes from the navigation context here, not from the filter
            // module's navigation manager used by the preference properties.
            var productionUnitId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;

            // Without a selected unit nothing is loaded; only a default filter is set in the else
            // branch.
            if (productionUnitId.HasValue)
            {
                // Show Waiting
                Wait.ShowWaitStatus();

                // The first request asks for up to nbRecord (3000) rows for the unit, anchored on
                // today. Its value carries both the unit's filter and the first page of
                // treatments, and NextKey is set when more rows remain.
                PaginatedBusinessResult<Guid?, LogPigletHealthTreatmentLoaded> pageResult = ServiceProviderHelper<ILogPigletHealthTreatmentService>.Instance.LoadLogPigletHealthTreatmentLoadedPaginated(productionUnitId.Value, this.nbRecord, DateTime.Today);
                // The result is checked before it is merged, so failures are reported and
                // resultLoad's IsSuccess reflects this call for the steps below.
                this.CheckBusinessResult(pageResult);
                resultLoad.Merge(pageResult);

                if (resultLoad.IsSuccess)
                {
                    // A filter with no end date is given today as its end, before it becomes the
                    // filter module's default.
                    pageResult.Value.Filter.DateTo = pageResult.Value.Filter.DateTo ?? DateTime.Today;
                    // The default filter is set before further pages are fetched, because
                    // LoadLogPigletHealthTreatmentPaginated sends this.FilterModule.CurrentEntity
                    // with each request.
                    this.FilterModule.SetDefaultFilter(pageResult.Value.Filter);

                    // A new entity replaces any earlier results, so Details starts with exactly
                    // the first page.
                    this.CurrentEntity = new UILogPigletHealthTreatment();
                    this.CurrentEntity.Details.AddRange(pageResult.Value.LogPigletHealthTreatments);

                    // NextKey marks where the remaining rows begin; without it the first page is
                    // the whole result.
                    if (pageResult.NextKey.HasValue)
                    {
                        // The helper keeps requesting pages from this key until no NextKey is
                        // returned, appending each page to CurrentEntity.Details itself as it
                        // goes.
                        resultLoad = this.LoadLogPigletHealthTreatmentPaginated(this.nbRecord, pageResult.NextKey);
                        // Paging errors are reported through the same check as the first page.
                        this.CheckBusinessResult(resultLoad);
                        if (resultLoad.IsSuccess && resultLoad.Value.Any())
                        {
                            this.CurrentEntity.Details.AddRange(resultLoad.Value);
                        }

                        if (!resultLoad.IsSuccess)
                        {
                            // When any later page fails, the first page is also dropped, so a
                            // partial list is never shown.
                            this.CurrentEntity.Details.Clear();
                        }
                    }

                    // Newest treatment dates come first; rows with the same date are ordered by
                    // BreederRule.RegisterNoForSort applied to RegisterNo, not by the raw
                    // RegisterNo text.
                    this.CurrentEntity.Details = this.CurrentEntity.Details.OrderByDescending(item => item.TreatmentDate).ThenBy(item => BreederRule.RegisterNoForSort(item.RegisterNo)).ToList();

                    // Moving to the first row only when rows exist avoids positioning an empty
                    // details view.
                    if (this.CurrentEntity.Details.Count > 0)
                    {
                        this.CurrentItem.Details.MoveCurrentToFirst();
                    }
                }
            }
            else
            {
                // With no production unit, the default filter covers the three calendar months
                // ending today.
                this.FilterModule.SetDefaultFilter(new FilterLogPigletHealthTreatment() { DateTo = DateTime.Today,DateFrom = DateTime.Today.AddMonths(-3) });
            }
        }

        /// <summary>
        /// Loads the log piglet health treatment paginated.
        /// </summary>
        /// <param name="nbRecord">The nb record.</param>
        /// <param name="firstHealthTreamentId">The first health treament identifier.</param>
        /// <returns>
        /// A result List of UIPigletHealthTreatment.
        /// </returns>
        private BusinessResult<List<LogPigletHealthTreatment>> LoadLogPigletHealthTreatmentPaginated(int nbRecord, Guid? firstHealthTreamentId)
        {
            // The returned Value stays this new list; the loaded rows are added to
            // CurrentEntity.Details directly, and callers use the result for its success state.
            var resultLoad = new BusinessResult<List<LogPigletHealthTreatment>>();
            resultLoad.Value = new List<LogPigletHealthTreatment>();

            // Pre-filled so the loop condition has an object to read when the loop ends.
            var resultLoadPaginated = new PaginatedBusinessResult<Guid?, List<LogPigletHealthTreatment>>();
            resultLoadPaginated.Value = new List<LogPigletHealthTreatment>();
            do
            {
                // Each request sends the filter module's current entity, the page size and the key
                // where the page starts; a null key asks for the first page, as OnApplyFilters
                // does.
                resultLoadPaginated = ServiceProviderHelper<ILogPigletHealthTreatmentService>.Instance.LoadLogPigletHealthTreatmentPaginated(this.FilterModule.CurrentEntity, nbRecord, firstHealthTreamentId);
                // Merging accumulates the outcome of every page, so one failed page makes the
                // whole result fail.
                resultLoad.Merge(resultLoadPaginated);
                if (resultLoad.IsSuccess && resultLoadPaginated.Value.Any())
                {
                    // Only a successful, non-empty page is appended.
                    this.CurrentEntity.Details.AddRange(resultLoadPaginated.Value);
                }

                if (resultLoad.IsSuccess)
                {
                    // The start key advances only after a successful page.
                    firstHealthTreamentId = resultLoadPaginated.NextKey;
                }

                if (!resultLoad.IsSuccess)
                {
                    // Returns at the first failure without asking for more pages; rows already
                    // appended stay in Details for the caller to clear.
                    return resultLoad;
                }
            }
            while (resultLoadPaginated.NextKey.HasValue);

            return resultLoad;
        }

        /// <summary>
        /// Loads the log piglet health treatment groups paginated.
        /// </summary>
        /// <param name="nbRecord">The nb record.</param>
        /// <param name="firstHealthTreamentId">The first health treament identifier.</param>
        /// <returns>
        /// A result List of LogPigletHealthTreatmentGroup.
        /// </returns>
        private BusinessResult<List<LogPigletHealthTreatmentGroup>> LoadLogPigletHealthTreatmentGroupPaginated(int nbRecord, Nullable<int> firstHealthTreamentId)
        {
            // Same paging pattern as the detail loader, but the pages are groups and the key is an
            // int? rather than a Guid?.
            var resultLoad = new BusinessResult<List<LogPigletHealthTreatmentGroup>>{ Value = new List<LogPigletHealthTreatmentGroup>() };
            var resultLoadPaginated = new PaginatedBusinessResult<int?, List<LogPigletHealthTreatmentGroup>> 
                { 
                    Value = new List<LogPigletHealthTreatmentGroup>() 
                };

            // Groups are requested per farm. Reading FarmId.Value throws InvalidOperationException
            // when the navigation context has no farm.
            var farmId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext.FarmId.Value;

            do
            {
                // Each request carries the farm, the filter module's current entity, the page size
                // and the key of the page to start from.
                resultLoadPaginated = ServiceProviderHelper<ILogPigletHealthTreatmentService>.Instance.LoadLogPigletHealthTreatmentGroupPaginated(farmId, this.FilterModule.CurrentEntity, nbRecord, firstHealthTreamentId);
                resultLoad.Merge(resultLoadPaginated);
                if (resultLoad.IsSuccess && resultLoadPaginated.Value.Any())
                {
                    // Successful pages are appended straight to CurrentEntity.Groups.
                    this.CurrentEntity.Groups.AddRange(resultLoadPaginated.Value);
                }

                if (resultLoad.IsSuccess)
                {
                    // The key advances only after success, as in the detail loader.
                    firstHealthTreamentId = resultLoadPaginated.NextKey;
                }

                if (!resultLoad.IsSuccess)
                {
                    // A failed page ends paging at once, and the refresh below is skipped;
                    // OnApplyFilters still refreshes the groups view afterwards.
                    return resultLoad;
                }
            }
            while (resultLoadPaginated.NextKey.HasValue);
            // After all pages are in, the groups view is refreshed so bound grids pick up the
            // appended rows.
            this.CurrentItem.Groups.Refresh();
            return resultLoad;
        }

        /// <summary>
        /// Called when user clears filters.
        /// </summary>
        protected override void OnClearFilters()
        {
            // The base class handles its own part of clearing before the results are dropped here.
            base.OnClearFilters();

            // Show Waiting
            Wait.ShowWaitStatus();

            // A new empty entity discards both details and groups, so the grid shows nothing until
            // filters are applied again.
            this.CurrentEntity = new UILogPigletHealthTreatment();
        }

        /// <summary>
        /// Called when user applies filters.
        /// </summary>
        /// <param name="filterEntity">The filter entity.</param>
        protected override void OnApplyFilters(FilterLogPigletHealthTreatment filterEntity)
        {
            if (filterEntity == null)
            {
                // A null filter is rejected before any wait status is shown or any result is
                // cleared.
                throw new ArgumentNullException("filterEntity");
            }

            // Show Waiting
            Wait.ShowWaitStatus();

            // Both lists are emptied, so switching between detail and grouped mode never leaves
            // rows of the other mode in place.
            this.CurrentEntity.Details.Clear();
            this.CurrentEntity.Groups.Clear();
            if (this.FilterModule.IsDetailView)
            {
                BusinessResult<List<LogPigletHealthTreatment>> resultLoad = new BusinessResult<List<LogPigletHealthTreatment>>();

                // A null key starts paging from the first page; the rows land in
                // CurrentEntity.Details inside the helper.
                resultLoad = this.LoadLogPigletHealthTreatmentPaginated(this.nbRecord, null);
                this.CheckBusinessResult(resultLoad);

                // A failure on any page clears the pages already appended, so the user sees either
                // the full result or nothing.
                if (!resultLoad.IsSuccess)
                {
                    this.CurrentEntity.Details.Clear();
                }

                if (this.CurrentEntity.Details.Count > 0)
                {
                    // Puts the details view on the first row when there is one, so commands that
                    // need a current detail row have one.
                    this.CurrentItem.Details.MoveCurrentToFirst();
                }
            }
            else
            {
                BusinessResult<List<LogPigletHealthTreatmentGroup>> resultLoad = new BusinessResult<List<LogPigletHealthTreatmentGroup>>();
                // Grouped mode loads groups for the whole farm with the current filter entity,
                // also from the first page.
                resultLoad = this.LoadLogPigletHealthTreatmentGroupPaginated(this.nbRecord, null);
                this.CheckBusinessResult(resultLoad);

                if (!resultLoad.IsSuccess)
                {
                    // As in detail mode, a partial group list is not kept after a failure.
                    this.CurrentEntity.Groups.Clear();
                }

                if (this.CurrentEntity.Groups.Count > 0)
                {
                    this.CurrentItem.Groups.MoveCurrentToFirst();
                }
            }
            // The details are re-sorted in both modes, newest treatment date first, then by
            // register number sort key. In grouped mode Details is empty at this point, so this
            // yields an empty list.
            this.CurrentEntity.Details = this.CurrentEntity.Details.OrderByDescending(item => item.TreatmentDate).ThenBy(item => BreederRule.RegisterNoForSort(item.RegisterNo)).ToList();
            // Both views are refreshed so grids bound to either list show the new contents
            // whichever mode was loaded.
            this.CurrentItem.Groups.Refresh();
            this.CurrentItem.Details.Refresh();

            // The Excel command is re-evaluated, because its enabled state depends on whether the
            // list for the current mode has rows.
            this.RefreshSaveToExcelContextualRibbon();
        }

        /// <summary>
        /// Refresh the Contextual ribbon.
        /// </summary>
        protected void RefreshSaveToExcelContextualRibbon()
        {
            this.SaveToExcelCustomCommand.Refresh();
        }

        /// <summary>
        /// Apply the filter
        /// </summary>
        /// <param name="filter">The filter to apply</param>
        /// <param name="isAdvancedMode">Indicates if the view mode must be switch into advanced mode</param>
        internal void ApplyFilter(FilterLogPigletHealthTreatment filter, bool isAdvancedMode)
        {
            // The mode is set before the filter is applied so the filter form shows the requested
            // mode.
            this.FilterModule.IsAdvancedMode = isAdvancedMode;
            // The given filter becomes the filter module's default before it is applied.
            this.FilterModule.SetDefaultFilter(filter);
            // Include and exclude of the health analysis loader state bracket the apply command,
            // so the include state is in effect only while this filter is applied.
            FilterModule.SetIncludeHealthAnalysisLoaderState();
            // Executing the filter's apply command with the given filter runs the load path for
            // the mode currently held by the filter module.
            this.FilterModule.ApplyFiltersCommand.Execute(filter);
            FilterModule.SetExcludeHealthAnalysisLoaderState();
        }

        /// <summary>
        /// Gets the show SOW career sheet preview command.
        /// </summary>
        /// <value>The show SOW career sheet preview command.</value>
        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            get
            {
                // The command object is held by ShowSowCareerSheetPreviewCommandProperty, which
                // binds execution to ShowSowCareerSheetPreviewCommandProperty_Execute.
                return GetValue(ShowSowCareerSheetPreviewCommandProperty);
            }
        }

        /// <summary>
        /// Property providing viewCommand : ShowSowCareerSheetPreviewCommand
        /// </summary>
        public static readonly ViewCommandProperty<ResultLogPigletHealthTreatmentModule> ShowSowCareerSheetPreviewCommandProperty
            = new ViewCommandProperty<ResultLogPigletHealthTreatmentModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);

        /// <summary>
        /// Handles the Execute event of the ShowSowCareerSheetPreviewCommandProperty control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultLogPigletHealthTreatmentModule> e)
        {
            // The preview runs only when the sow life history report function is Enabled and the
            // details view has a current row; otherwise the command does nothing.
            if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Enabled && !e.EntityView.CurrentItem.Details.IsNullOrEmpty() && e.EntityView.CurrentItem.Details.CurrentItem != null)
            {
                // Previews the sow career sheet for a single sow, the one of the selected
                // treatment row, and reports any failure from ShowPreview through
                // CheckBusinessResult.
                e.EntityView.CheckBusinessResult(BreedingReportManager
                    .ShowPreview(ReportFunctionalityId.PrintSowCareerSheet, new List<Guid>() { e.EntityView.CurrentItem.Details.CurrentItem.SowId }));
            }
        }

        /// <summary>
        /// Indicates iteration data
        /// </summary>
        /// <param name="e">Event data which contains reference to iteration</param>
        protected void NeedIterationData(NeedDataEventArgs<Iteration> e)
        {
            if (e == null)
            {
                // Rejects a null argument before reading the iteration name.
                throw new ArgumentNullException("e");
            }

            // The header iteration receives a one-row data source holding the localized column
            // titles.
            if (e.Iteration.Name == "PIGLETHEALTHTREATMENT")
            {
                e.DataSource = new ListDataReader<ReportIterationPigletHealthTreatment>(new List<ReportIterationPigletHealthTreatment> { ReportLogPigletHealthTreatmentData() });
            }
            else if (e.Iteration.Name == "PIGLETHEALTHTREATMENTITEM")
            {
                // The item iteration receives one row per entry of the current details view.
                e.DataSource = new ListDataReader<ReportIterationPigletHealthTreatmentItem>(this.ReportLogPigletHealthTreatmentItemData());
            }

            // Boucle pour affecter le nom de la colonne de datas correspondante aux champs contenus dans une iteration
            foreach (Field field in e.Iteration.Fields)
            {
                // Each field name is split on underscores and its third part becomes the data
                // column name, so a name of the form A_B_TreatmentDate binds to TreatmentDate.
                // Every field name must therefore have at least three underscore-separated parts.
                field.DataColumnName = field.Name.Split('_')[2];
            }
        }

        /// <summary>
        /// Reports the log piglet health treatment data.
        /// </summary>
        /// <returns>The ReportIterationPigletHealthTreatment</returns>
        private static ReportIterationPigletHealthTreatment ReportLogPigletHealthTreatmentData()
        {
            // Builds the single header row; every title is read from application resources under
            // the result form's keys.
            return new ReportIterationPigletHealthTreatment
            {
                RegisterNoHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.RegisterNo"),
                AllPigletHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.TreatmentForAll"),
                PigletsNumberHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.PigletNumber"),
                TreatmentDateHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.TreatmentDate"),
                VeterinaryProductNameHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.VeterinaryProductName"),
                DoseLevelHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.DoseLevel"),
                HealthUnitFactorHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.HealthUnitFactorColTitle"),
                AdministrationRouteHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.AdministrationRoute"),
                DurationHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.Duration"),
                WithdrawalPeriodHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.WithdrawalPeriod"),
                SlaughterDateMinHeader = ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.SlaughterDateMin")
            };
        }

        /// <summary>
        /// Reports the log piglet health treatment item data.
        /// </summary>
        /// <returns>The collection of ReportIterationPigletHealthTreatmentItem</returns>
        private List<ReportIterationPigletHealthTreatmentItem> ReportLogPigletHealthTreatmentItemData()
        {
            // Rows are built in the order the current item's details view enumerates them.
            List<ReportIterationPigletHealthTreatmentItem> reportIterationPigletHealthTreatmentItems = new List<ReportIterationPigletHealthTreatmentItem>();
            foreach (var logPigletHealthTreatmentView in this.CurrentItem.Details)
            {
                var reportIterationPigletHealthTreatmentItem = new ReportIterationPigletHealthTreatmentItem();
                reportIterationPigletHealthTreatmentItem.RegisterNo = logPigletHealthTreatmentView.RegisterNo;
                // TreatmentForAll is compared with true, so both false and a missing value give 0
                // and only true gives 1.
                reportIterationPigletHealthTreatmentItem.AllPiglet = logPigletHealthTreatmentView.TreatmentForAll == true ? 1 : 0;
                reportIterationPigletHealthTreatmentItem.PigletsNumber = logPigletHealthTreatmentView.PigletNumber;
                // TreatmentDate is read with .Value, so every detail row is expected to carry a
                // treatment date.
                reportIterationPigletHealthTreatmentItem.TreatmentDate = logPigletHealthTreatmentView.TreatmentDate.Value;
                // The product name is looked up separately for each row; when the lookup fails,
                // the name is left unset for that row only.
                var veterinaryProductResult = InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(logPigletHealthTreatmentView.VeterinaryProductId);
                if (this.CheckBusinessResult(veterinaryProductResult))
                {
                    reportIterationPigletHealthTreatmentItem.VeterinaryProductName = veterinaryProductResult.Value.Name;
                }

                // DoseLevel is also read with .Value and needs a value on every row.
                reportIterationPigletHealthTreatmentItem.DoseLevel = logPigletHealthTreatmentView.DoseLevel.Value;
                reportIterationPigletHealthTreatmentItem.HealthUnitFactor = logPigletHealthTreatmentView.HealthUnitFactor;
                var administrationRoute = InstanceFor<AdministrationRouteDataProvider>(AdministrationRouteDataProvider.Description).GetAdministrationRoute(logPigletHealthTreatmentView.AdministrationRouteId);
                // The route name is copied only when the lookup succeeds and returns a route;
                // otherwise the column stays unset.
                if (this.CheckBusinessResult(administrationRoute) && administrationRoute.Value != null)
                {
                    reportIterationPigletHealthTreatmentItem.AdministrationRoute = administrationRoute.Value.Name;
                }

                reportIterationPigletHealthTreatmentItem.Duration = logPigletHealthTreatmentView.Duration;
                reportIterationPigletHealthTreatmentItem.WithdrawalPeriod = logPigletHealthTreatmentView.WithdrawalPeriod;
                // A minimum slaughter date is copied only when the row has one.
                if (logPigletHealthTreatmentView.SlaughterDateMin.HasValue)
                {
                    reportIterationPigletHealthTreatmentItem.SlaughterDateMin = logPigletHealthTreatmentView.SlaughterDateMin;
                }

                reportIterationPigletHealthTreatmentItems.Add(reportIterationPigletHealthTreatmentItem);
            }

            return reportIterationPigletHealthTreatmentItems;
        }

        /// <summary>
        /// Indicates unique fields data
        /// </summary>
        /// <param name="e">NeedUniqueFieldsDataEventArgs which contains reference to the fields</param>
        protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            if (e == null)
            {
                // Rejects a null argument before the navigation context is read.
                throw new ArgumentNullException("e");
            }

            // The navigation context supplies the farm for the title and the production unit used
            // for sows groups.
            var navCtx = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
            // One localized separator joins the values in every filter list below.
            var separator = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");

            // Boucle sur tous les champs uniques détéctés lors du chargement du modèle
            foreach (var field in e.FieldsData)
            {
                switch (field.Field.Name)
                {
                    // Farm title line. It stays unassigned when the navigation context has no
                    // farm.
                    case "UF_FARMNAME":
                        if (navCtx.FarmId != null)
                        {
                            var farmResult = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(navCtx, (Guid)navCtx.FarmId);
                            // When the farm cannot be loaded, its identifier formatted as a
                            // hyphenated GUID ("D") stands in for the name.
                            var farmName = CheckBusinessResult(farmResult) && farmResult.Value != null ?
                                farmResult.Value.Name : ((Guid)navCtx.FarmId).ToString("D", CultureInfo.CurrentCulture);

                            // With no production unit in the filter, the line shows the farm name
                            // alone.
                            if (GuidHelper.IsNullOrEmpty(this.FilterModule.CurrentEntity.ProductionUnitId))
                            {
                                field.Value = farmName;
                            }
                            else
                            {
                                var productionUnitResult = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(navCtx, this.FilterModule.CurrentEntity.ProductionUnitId);
                                // The site number falls back to the unit's identifier text when
                                // the unit cannot be loaded.
                                var siteNumber = CheckBusinessResult(productionUnitResult) && productionUnitResult.Value != null ?
                                    productionUnitResult.Value.SiteNumber : this.FilterModule.CurrentEntity.ProductionUnitId.ToString("D", CultureInfo.CurrentCulture);

                                // Farm name and site number are combined through
                                // ReportRule.GetFarmNameAndSiteNumber.
                                field.Value = ReportRule.GetFarmNameAndSiteNumber(farmName, siteNumber);
                            }
                        }
                        break;
                    case "UF_TITLE":
                        // The title depends on the report theme: detail list, list by group, or
                        // health tracing form. Any other theme leaves it unassigned.
                        if (ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.PrintPigletHealthTreatmentList)
                        {
                            field.Value = ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.FormTitleDetail").ToUpper(CultureInfo.CurrentCulture);
                        }

                        if (ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.PrintPigletHealthTreatmentListByGroup)
                        {
                            field.Value = ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.FormTitleGroup").ToUpper(CultureInfo.CurrentCulture);
                            // Leaves the switch early once the group title is set; the tracing
                            // form check below cannot match in that case anyway.
                            break;
                        }

                        if (ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.PrintPigletHealthTracingForm)
                        {
                            field.Value = ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.PigletHealthRegister").ToUpper(CultureInfo.CurrentCulture);
                        }

                        break;
                    case "UF_SHOWTITLE":
                        // The show-title field is always 1 for these reports.
                        field.Value = 1;
                        break;
                    case "UF_DETAIL_LINE1":
                        // The period line has four cases: from and to dates, only a from date,
                        // only a to date, or an empty string when neither is set. Dates use the
                        // current culture's short date format.
                        if (this.FilterModule.CurrentEntity.DateFrom != null)
                        {
                            if (this.FilterModule.CurrentEntity.DateTo != null)
                            {
                                field.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodFromTo", this.FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture), this.FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
                            }
                            else
                            {
                                field.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodFrom", this.FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture));
                            }
                        }
                        else if (this.FilterModule.CurrentEntity.DateTo != null)
                        {
                            field.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodTo", this.FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
                        }
                        else
                        {
                            field.Value = string.Empty;
                        }

                        break;
                    case "UF_DETAIL_LINE2":
                        // Starts empty; each non-empty filter criterion below appends one labelled
                        // segment.
                        field.Value = string.Empty;
                        string error;
                        if (!this.FilterModule.CurrentEntity.HealthReasonFamilyIds.IsNullOrEmpty())
                        {
                            var healthReasonFamiliesResult = this.InstanceFor<HealthReasonFamilyDataProvider>(HealthReasonFamilyDataProvider.Description).GetHealthReasonFamilies();
                            if (this.CheckBusinessResult(healthReasonFamiliesResult))
                            {
                                string selected = string.Empty;
                                foreach (var healthReasonFamily in this.FilterModule.CurrentEntity.HealthReasonFamilyIds)
                                {
                                    // Names are collected with a leading separator that is removed
                                    // afterwards. With a separator of ", " and families A and B,
                                    // the text ", A, B" becomes "A, B".
                                    selected = selected + separator + healthReasonFamiliesResult.Value.First(item => item.Id == healthReasonFamily).Name;
                                }

                                // The first segment uses the first-element resource and later
                                // segments use the next-element resource. Because the line starts
                                // empty, the family segment, when present, always takes the
                                // first-element form.
                                error = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                                field.Value = field.Value + ApplicationResources.Instance.GetString(
                                    error, 
                                    ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.FilterLogPigletHealthTreatmentControl.HeathReasonFamily"),
                                    selected.Substring(separator.Length));
                            }
                        }

                        if (!this.FilterModule.CurrentEntity.HealthReasonIds.IsNullOrEmpty())
                        {
                            string temp = string.Empty;
                            foreach (var healthReasonId in this.FilterModule.CurrentEntity.HealthReasonIds)
                            {
                                var healthReason = InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReason(healthReasonId);
                                if (this.CheckBusinessResult(healthReason))
                                {
                                    // A reason that cannot be loaded is left out of the list.
                                    temp = temp + separator + healthReason.Value.Name;
                                }
                            }

                            error = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            field.Value = field.Value + ApplicationResources.Instance.GetString(
                                error,
                                ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.FilterLogPigletHealthTreatmentControl.HealthReason"),
                                temp.Length >= separator.Length ? temp.Substring(separator.Length) : temp);
                        }

                        if (!this.FilterModule.CurrentEntity.VeterinaryProductIds.IsNullOrEmpty())
                        {
                            string temp = string.Empty;
                            foreach (var veterinaryProductId in this.FilterModule.CurrentEntity.VeterinaryProductIds)
                            {
                                var veterinaryProduct = InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(veterinaryProductId);
                                if (this.CheckBusinessResult(veterinaryProduct))
                                {
                                    // Only products that load successfully are named.
                                    temp = temp + separator + veterinaryProduct.Value.Name;
                                }
                            }

                            error = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            field.Value = field.Value + ApplicationResources.Instance.GetString(
                                error,
                                ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.FilterLogPigletHealthTreatmentControl.TreatmentProduct"),
                                temp.Length >= separator.Length ? temp.Substring(separator.Length) : temp);
                        }

                        // The register number criterion is left out of the by-group report and
                        // added for every other theme.
                        if (ReportManager.SelectedReport.ReportFunctionalThemeId != ReportFunctionalThemeId.PrintPigletHealthTreatmentListByGroup && !this.FilterModule.CurrentEntity.RegisterNo.IsNullOrEmpty())
                        {
                            error = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            field.Value = field.Value + ApplicationResources.Instance.GetString(
                                error,
                                ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.FilterLogPigletHealthTreatmentControl.RegisterNo"),
                                this.FilterModule.CurrentEntity.RegisterNo);
                        }

                        if (!this.FilterModule.CurrentEntity.TreatmentKinds.IsEmpty())
                        {
                            string temp = string.Empty;
                            foreach (var treatmentKind in this.FilterModule.CurrentEntity.TreatmentKinds)
                            {
                                // Treatment kinds need no lookup; each value supplies its own
                                // resource string.
                                temp = temp + separator + treatmentKind.GetResourceString();
                            }

                            error = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            field.Value = field.Value + ApplicationResources.Instance.GetString(
                                error,
                                ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.FilterLogPigletHealthTreatmentControl.TreatmentKind"),
                                temp.Substring(separator.Length));
                        }

                        if (!this.FilterModule.CurrentEntity.BatchIds.IsNullOrEmpty())
                        {
                            string temp = string.Empty;
                            foreach (var batchId in this.FilterModule.CurrentEntity.BatchIds)
                            {
                                // Batches are loaded with the current user's specification id and
                                // the production unit held in the filter entity.
                                var batch = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, this.FilterModule.CurrentEntity.ProductionUnitId, batchId);
                                if (this.CheckBusinessResult(batch))
                                {
                                    temp = temp + separator + batch.Value.Name;
                                }
                            }

                            error = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            field.Value = field.Value + ApplicationResources.Instance.GetString(
                                error, 
                                ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.FilterLogPigletHealthTreatmentControl.Batch"),
                                temp.Length >= separator.Length ? temp.Substring(separator.Length) : temp);
                        }

                        if (!this.FilterModule.CurrentEntity.SowsGroupIds.IsEmpty())
                        {
                            string temp = string.Empty;
                            foreach (var sowsGroupId in this.FilterModule.CurrentEntity.SowsGroupIds)
                            {
                                // Sows groups are looked up in the navigation context's production
                                // unit, or in the default value when none is set.
                                var sowsGroup = InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroup(navCtx.ProductionUnitId.GetValueOrDefault(), sowsGroupId);
                                this.CheckBusinessResult(sowsGroup);
                                // A group that cannot be loaded is shown by its identifier instead
                                // of its code, so every selected group appears in the text.
                                temp = temp + separator + ((sowsGroup.IsSuccess && sowsGroup.Value != null) ? sowsGroup.Value.Code : sowsGroupId.ToString("D", CultureInfo.CurrentCulture));
                            }

                            error = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            field.Value = field.Value + ApplicationResources.Instance.GetString(
                                error,
                                ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.FilterLogPigletHealthTreatmentControl.Group"),
                                temp.Substring(separator.Length));
                        }

                        if (!this.FilterModule.CurrentEntity.LocalizationIds.IsNullOrEmpty())
                        {
                            string temp = string.Empty;
                            // The data provider joins all localization names itself using the same
                            // separator, so no prefix has to be trimmed.
                            var temporaryIdsToLocalization = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).KeysToText(this.FilterModule.CurrentEntity.LocalizationIds, separator);
                            this.CheckBusinessResult(temporaryIdsToLocalization);
                            if (temporaryIdsToLocalization.IsSuccess)
                            {
                                // On failure the text stays empty, but the labelled segment is
                                // still appended.
                                temp = temporaryIdsToLocalization.Value;
                            }

                            error = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            field.Value = field.Value + ApplicationResources.Instance.GetString(
                                error,
                                ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.FilterLogPigletHealthTreatmentControl.Localization"),
                                temp);
                        }

                        if (!this.FilterModule.CurrentEntity.TherapeuticClasseIds.IsNullOrEmpty())
                        {
                            string temp = string.Empty;
                            foreach (var therapeuticClasseId in this.FilterModule.CurrentEntity.TherapeuticClasseIds)
                            {
                                var therapeuticClasse = InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(therapeuticClasseId);
                                if (this.CheckBusinessResult(therapeuticClasse) && therapeuticClasse.Value != null)
                                {
                                    // Therapeutic classes are listed by short name; failed or
                                    // missing lookups are skipped.
                                    temp = temp + separator + therapeuticClasse.Value.ShortName;
                                }
                            }

                            error = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            field.Value = field.Value + ApplicationResources.Instance.GetString(
                                error,
                                ApplicationResources.Instance.GetString("Core.Health.Logs.PigletHealthTreatments.FilterLogPigletHealthTreatmentControl.TherapeuticClass"),
                                temp.Length >= separator.Length ? temp.Substring(separator.Length) : temp);
                        }

                        break;
                    case "UF_APPNAME":
                        // The footer combines the application name with
                        // Application.Current.Millesime through the report footer resource.
                        field.Value = ApplicationResources.Instance.GetString("Application.Main.ReportFooter", ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Application.Current.Millesime);
                        break;
                    default:
                        break;
                }
            }
        }        

        /// <summary>
        /// Property providing viewCommand : SaveToExcelCustomCommand
        /// </summary>
        public static readonly ViewCommandProperty<ResultLogPigletHealthTreatmentModule> SaveToExcelCustomCommandProperty
            = new ViewCommandProperty<ResultLogPigletHealthTreatmentModule>(
            "SaveToExcelCustomCommand",
            SaveToExcelCustomCommandProperty_Execute,
            SaveToExcelCustomCommandProperty_CanExecute);

        /// <summary>
        /// Gets the save to excel custom command.
        /// </summary>
        /// <value>The save to excel custom command.</value>
        [DependOn("FilterModule.IsDetailView")]
        public ViewCommand SaveToExcelCustomCommand
        {
            // DependOn on FilterModule.IsDetailView re-reads the command when the mode changes,
            // since its CanExecute rule differs between the two modes.
            get { return this.GetValue(SaveToExcelCustomCommandProperty); }
        }

        /// <summary>
        /// Handles the CanExecute event of the SaveToExcelCustomCommandProperty control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ViewCommandCanExecuteEventArgs{ResultLogPigletHealthTreatmentModule}" /> instance containing the event data.</param>
        private static void SaveToExcelCustomCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultLogPigletHealthTreatmentModule> e)
        {
            // Checks the list that matches the mode: Details in detail view, Groups in grouped
            // view.
            if (e.EntityView.FilterModule.IsDetailView)
            {
                /* Can execute when the current item details are not empty */
                e.CanExecute = !e.EntityView.FilterModule.CurrentItem.IsModifying && e.EntityView.CurrentItem != null && !e.EntityView.CurrentItem.Details.IsNullOrEmpty();
            }
            else
            {
                /* Can execute when the current item groups are not empty */
                e.CanExecute = !e.EntityView.FilterModule.CurrentItem.IsModifying && e.EntityView.CurrentItem != null && !e.EntityView.CurrentItem.Groups.IsNullOrEmpty();
            }
        }

        /// <summary>
        /// Handles the Execute event of the SaveToExcelCustomCommandProperty control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ViewCommandExecutedEventArgs{ResultLogPigletHealthTreatmentModule}" /> instance containing the event data.</param>
        private static void SaveToExcelCustomCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultLogPigletHealthTreatmentModule> e)
        {
            // The export itself is handed to the result form proxy; this module supplies only the
            // enabled state.
            UIFormProxy<ResultLogPigletHealthTreatmentFormProxy>.Instance.SaveToExcelExecute();
        }
    }
}
