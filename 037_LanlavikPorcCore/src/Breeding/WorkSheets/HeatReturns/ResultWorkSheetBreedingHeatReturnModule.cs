/*
 * Shows heat-return work-sheet rows for the production unit in the navigation context. Load pulls
 * every row from the service in pages, sets an expected return date, batch, week and remark values
 * on each row, and sorts the rows by RegisterNo. Filter state goes to the view and back as
 * invariant-culture strings in a dictionary, and UpdateBreedingPreference keeps the batch-or-week
 * choice in line with the unit's batches management mode. The static constructor attaches static
 * event handlers once per type, and each handler finds the owning instance through the event
 * arguments or the sender. The column right types and the report header fields are computed from
 * preferences, the filter and the loaded rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns.ResultWorkSheetBreedingHeatReturn;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Breeding.WorkSheets;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Rights;
using Lanlavik.Porc.Core.Breeding.NavigationManagers;
using Lanlavik.Windows.Lookups;
using Lanlavik.Resources;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns
{
    public class ResultWorkSheetBreedingHeatReturnModule : POWorkSheetModule<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, CoveringNavigationManager, FilterWorkSheetBreedingHeatReturnModule>
    {
        /// <summary>
        /// Gets the preference input production unit of the current selected production unit
        /// </summary>
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            // Reads ProductionUnitId.Value, so a production unit must be selected in the
            // navigation context or the Nullable access throws. The lookup runs again on every
            // read. The column getters below test the result for null, so a unit without input
            // preferences gives NoAccess.
            get { return BreedingPreferenceContext.GetPreferenceInputProductionUnit(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value); }
        }

        /// <summary>
        /// Gets the right type of column grid AdditionalNumber
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType AdditionalNumberColumnRightType
        {
            // Reads only the farm-level input preference and does not touch the production unit,
            // so it works before a unit is chosen. It is tied only to the preference-context
            // change, not to the filter change.
            get { return BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo ? RightType.ReadOnly : RightType.NoAccess; }
        }

        /// <summary>
        /// Gets the right type of column grid covering moment
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType DayMomentColumnRightType
        {
            // Returns ReadOnly only when the unit has input preferences and covering-moment input
            // is enabled; otherwise it returns NoAccess. The property is read twice here, so the
            // preference lookup runs twice.
            get { return (PreferenceInputProductionUnit != null && PreferenceInputProductionUnit.IsInputCoveringMoment) ? RightType.ReadOnly : RightType.NoAccess; }
        }

        /// <summary>
        /// Gets the right type of column grid breed
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType BreedColumnRightType
        {
            // Same pattern as the covering-moment column, keyed on the breed input flag.
            get { return (PreferenceInputProductionUnit != null && PreferenceInputProductionUnit.IsInputBreed) ? RightType.ReadOnly : RightType.NoAccess; }
        }

        /// <summary>
        /// Gets the RIGHT type of Batch.
        /// This column managed when batches management is active
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType BatchColumnRightType
        {
            get
            {
                // An empty unit id short-circuits to NoAccess without asking for batch
                // preferences. A null id still throws on .Value.
                if (GuidHelper.IsNullOrEmpty(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value))
                { return RightType.NoAccess; }
                else
                {
                    // Every mode other than NoManagement makes the batch column read-only.
                    // NoManagement hides it.
                    return BreedingPreferenceContext.GetPreferenceBatchesManagement(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode == BatchesManagementMode.NoManagement
                        ? RightType.NoAccess : RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Gets the right type of column grid sows group
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType SowsGroupColumnRightType
        {
            // Same pattern, keyed on the sow-group input flag.
            get { return (PreferenceInputProductionUnit != null && PreferenceInputProductionUnit.IsInputSowGroup) ? RightType.ReadOnly : RightType.NoAccess; }
        }

        /// <summary>
        /// Gets the right type of column grid localization
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType LocalizationColumnRightType
        {
            // Same pattern, keyed on the localization input flag.
            get { return (PreferenceInputProductionUnit != null && PreferenceInputProductionUnit.IsInputLocalization) ? RightType.ReadOnly : RightType.NoAccess; }
        }

        /// <summary>
        /// Gets the right type of column grid operator third
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ApplyFilterChanged")]
        public RightType OperatorThirdColumnRightType
        {
            // Same pattern, keyed on the event-operator input flag.
            get { return (PreferenceInputProductionUnit != null && PreferenceInputProductionUnit.IsInputEventOperator) ? RightType.ReadOnly : RightType.NoAccess; }
        }

        public override FilterWorkSheetBreedingHeatReturnModule FilterModule
        {
            // Resolved through InstanceFor with the filter module's Description on every access.
            // Handlers and report code below always see the current filter module instance.
            get { return InstanceFor<FilterWorkSheetBreedingHeatReturnModule>(FilterWorkSheetBreedingHeatReturnModule.Description); }
        }

        /// <summary>
        /// Called when initialized.
        /// </summary>
        public override void OnInitialized()
        {
            // Requires a selected production unit, because .Value throws on a null id.
            Guid productionUnitId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
            // The default filter starts on batch selection with ExcludedDelay on and
            // DelayExceedingTo at 0. It is assigned before base.OnInitialized runs.
            // GetFilterFromView later writes the restored view values into this same object.
            DefaultFilterEntity = new FilterWorkSheetBreedingHeatReturn()
            {
                ProductionUnitId = productionUnitId,
                CountryCode = ClientContext.Current.InstalledLicence.Country,
                IsBatchSelected = true,
                ExcludedDelay = true,
                DelayExceedingTo = 0
            };
            base.OnInitialized();
        }

        protected override Dictionary<string, string> SendFilterToView(FilterWorkSheetBreedingHeatReturn filter)
        {
            // A null filter is rejected here, before any key is written.
            if (filter == null) { throw new ArgumentNullException("filter"); }
            Dictionary<string, string> data = new Dictionary<string, string>();
            // Booleans are written with the invariant culture as "True" or "False", which
            // bool.Parse in GetFilterFromView reads back.
            data.Add(FilterWorkSheetBreedingHeatReturnView.IsBatchSelectedProperty.Name, filter.IsBatchSelected.ToString(System.Globalization.CultureInfo.InvariantCulture));
            data.Add(FilterWorkSheetBreedingHeatReturnView.IsWeekSelectedProperty.Name, filter.IsWeekSelected.ToString(System.Globalization.CultureInfo.InvariantCulture));
            data.Add(FilterWorkSheetBreedingHeatReturnView.IsPeriodSelectedProperty.Name, filter.IsPeriodSelected.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // The minimum delay is written only when period selection is on and the value is set.
            // Otherwise the key is absent, and GetFilterFromView leaves the current minimum
            // unchanged.
            if (filter.IsPeriodSelected)
            {
                if (filter.CoveringFarrowingValueMin.HasValue)
                {
                    data.Add(FilterWorkSheetBreedingHeatReturnView.CoveringFarrowingValueMinProperty.Name,
                        filter.CoveringFarrowingValueMin.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
                };
            }
            // The maximum follows the same rule as the minimum, so either bound can be stored
            // without the other.
            if (filter.IsPeriodSelected)
            {
                if (filter.CoveringFarrowingValueMax.HasValue)
                {
                    data.Add(FilterWorkSheetBreedingHeatReturnView.CoveringFarrowingValueMaxProperty.Name,
                        filter.CoveringFarrowingValueMax.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
                };
            }
            // Always written, whatever selection mode is active. It is read back with int.TryParse
            // in the invariant culture, so text that does not parse leaves the default untouched.
            data.Add(FilterWorkSheetBreedingHeatReturnView.FreeLineNumberProperty.Name,
                Convert.ToString(filter.FreeLineNumber, System.Globalization.CultureInfo.InvariantCulture));
            return data;
        }

        protected override void GetFilterFromView(Dictionary<string, string> data)
        {
            // Does nothing when the dictionary or the default filter is missing. Each key below is
            // applied only if present, so absent keys keep the values set in OnInitialized.
            if (data != null && DefaultFilterEntity != null)
            {
                if (data.ContainsKey(FilterWorkSheetBreedingHeatReturnView.IsBatchSelectedProperty.Name))
                {
                    // bool.Parse throws on text other than a boolean. Only values produced by
                    // SendFilterToView are expected here.
                    DefaultFilterEntity.IsBatchSelected = bool.Parse(data[FilterWorkSheetBreedingHeatReturnView.IsBatchSelectedProperty.Name]);
                };
                if (data.ContainsKey(FilterWorkSheetBreedingHeatReturnView.IsWeekSelectedProperty.Name))
                {
                    DefaultFilterEntity.IsWeekSelected = bool.Parse(data[FilterWorkSheetBreedingHeatReturnView.IsWeekSelectedProperty.Name]);
                };
                if (data.ContainsKey(FilterWorkSheetBreedingHeatReturnView.IsPeriodSelectedProperty.Name))
                {
                    // Turning period selection on also resets the dates to a seven-day window
                    // starting today. For example, if today is a Monday, DateFrom is that Monday
                    // and DateTo the following Sunday. Stored dates are not restored.
                    DefaultFilterEntity.IsPeriodSelected = bool.Parse(data[FilterWorkSheetBreedingHeatReturnView.IsPeriodSelectedProperty.Name]);
                    if (DefaultFilterEntity.IsPeriodSelected)
                    {
                        DefaultFilterEntity.DateFrom = DateTime.Today;
                        DefaultFilterEntity.DateTo = DateTime.Today.AddDays(6);
                    }
                };
                // One out variable is shared by the three TryParse calls. Each assignment happens
                // only when its own parse succeeds.
                int value;
                // Tested after the flag above has been restored, so the bounds are read only when
                // the restored, or default, state is period selection.
                if (DefaultFilterEntity.IsPeriodSelected)
                {
                    if (data.ContainsKey(FilterWorkSheetBreedingHeatReturnView.CoveringFarrowingValueMinProperty.Name) &&
                            int.TryParse(data[FilterWorkSheetBreedingHeatReturnView.CoveringFarrowingValueMinProperty.Name], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
                    {
                        DefaultFilterEntity.CoveringFarrowingValueMin = value;
                    };
                }
                if (DefaultFilterEntity.IsPeriodSelected)
                {
                    if (data.ContainsKey(FilterWorkSheetBreedingHeatReturnView.CoveringFarrowingValueMaxProperty.Name) &&
                            int.TryParse(data[FilterWorkSheetBreedingHeatReturnView.CoveringFarrowingValueMaxProperty.Name], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
                    {
                        DefaultFilterEntity.CoveringFarrowingValueMax = value;
                    };
                }
                // Read whatever selection mode is active, matching the unconditional write in
                // SendFilterToView.
                if (data.ContainsKey(FilterWorkSheetBreedingHeatReturnView.FreeLineNumberProperty.Name) &&
                        int.TryParse(data[FilterWorkSheetBreedingHeatReturnView.FreeLineNumberProperty.Name], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
                {
                    DefaultFilterEntity.FreeLineNumber = value;
                };

                // After restoring, the batch-or-week choice is reconciled with the batches mode of
                // the filter's unit, the id OnInitialized stored. Without this, a restored batch
                // selection could remain on a unit with no batch management.
                bool isBatchManagementMode = BreedingPreferenceContext.GetPreferenceBatchesManagement(DefaultFilterEntity.ProductionUnitId).BatchesManagementMode != BatchesManagementMode.NoManagement;
                UpdateBreedingPreference(DefaultFilterEntity, isBatchManagementMode);
            }
        }

        protected override BusinessResult<IList<WorkSheetBreedingHeatReturn>> Load()
        {
            // The wait status is shown before the paginated load, which can span several service
            // calls.
            Wait.ShowWaitStatus();

            // The base result is kept so its messages carry over. Its value is swapped for an
            // empty list, so a failure returns no rows instead of the base data.
            BusinessResult<IList<WorkSheetBreedingHeatReturn>> result = base.Load();
            result.Value = new List<WorkSheetBreedingHeatReturn>();

            // A missing farm id becomes Guid.Empty through GetValueOrDefault. The production unit
            // id must be set.
            var resultHeatReturns = LoadWorkSheetBreedingHeatReturns(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault(), this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value);
            result.Merge(resultHeatReturns);
            if (result.IsSuccess)
            {
                // The loaded rows replace the empty list only when the base result and the load
                // both succeeded.
                result.Value = resultHeatReturns.Value;
            }
            return result;
        }

        /// <summary>
        /// Builds the full row list in three steps: every page, then the batch schedule and both
        /// remark definition sets, then per-row values. Each step runs only while every result
        /// merged so far succeeds. The returned rows are sorted by RegisterNo even on failure, when
        /// the list is empty.
        /// </summary>
        private BusinessResult<List<WorkSheetBreedingHeatReturn>> LoadWorkSheetBreedingHeatReturns(Guid farmId, Guid productionUnitId)
        {
            List<WorkSheetBreedingHeatReturn> heatReturns = new List<WorkSheetBreedingHeatReturn>();
            BusinessResult<List<WorkSheetBreedingHeatReturn>> result = new BusinessResult<List<WorkSheetBreedingHeatReturn>>();
            // Load all Data (paginated by 1500)
            var resultHeatReturns = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingHeatReturn>>();
            // A null key asks for the first page. Each page holds at most 1500 rows, and the
            // NextKey of the previous page selects the following one.
            Guid? key = null;
            do
            {
                // Today's date is passed with each page request, so the service evaluates every
                // page against the same day unless the load crosses midnight.
                resultHeatReturns = ServiceProviderHelper<IWorkSheetBreedingHeatReturnService>.Instance.LoadWorkSheetBreedingHeatReturnPaginated(UserContext.Current.Specification.Id,
                    farmId, productionUnitId,
                    key, 1500, DateTime.Today);
                result.Merge(resultHeatReturns);
                // Rows are appended and the key advanced only for a successful, non-empty page.
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(resultHeatReturns.Value))
                {
                    heatReturns.AddRange(resultHeatReturns.Value);
                    key = resultHeatReturns.NextKey;
                }
            } while (result.IsSuccess && resultHeatReturns.NextKey.HasValue);

            // On failure, any pages already collected are dropped, so the caller gets an empty
            // list plus the merged error messages.
            if (!result.IsSuccess)
            {
                heatReturns.Clear();
            }
            else
            {
                // Change result for sorting
                result = resultHeatReturns;
                // Set the batch schedule to calculate the planned date, Covering remarks, etc.
                var resultBatchSchedule = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, productionUnitId);
                // Both remark results start as empty results so the variables are always assigned.
                // Their Value is read only inside the last success block, after both loads
                // succeeded.
                var resultRemarksCovering = new BusinessResult<List<PreviewedRemarkValue>>();
                var resultRemarksFarrowing = new BusinessResult<List<PreviewedRemarkValue>>();
                // From here each load runs only while every earlier merged result succeeded. The
                // first failure skips the remaining loads and the whole per-row enrichment.
                result.Merge(resultBatchSchedule);
                if (result.IsSuccess)
                {
                    // Load remark preferences for Covering
                    resultRemarksCovering = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(
                        RemarkConceptKind.SowsCycleBreeding, RemarkSubConceptKind.SowsCycleBreedingCovering);
                    result.Merge(resultRemarksCovering);
                }
                if (result.IsSuccess)
                {
                    // Load remark preferences for Farrowing
                    resultRemarksFarrowing = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(
                        RemarkConceptKind.SowsCycleBreeding, RemarkSubConceptKind.SowsCycleBreedingFarrowing);
                    result.Merge(resultRemarksFarrowing);
                }
                if (result.IsSuccess)
                {
                    // Average values and batch preferences are fetched once for the unit, outside
                    // the row loop, and shared by every row.
                    var avgValues = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(productionUnitId);
                    var batchesPreference = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(productionUnitId);
                    foreach (var item in heatReturns)
                    {
                        #region Compute ExpectedDate
                        // Every row must have a CoveringDate, or .Value throws. A covering on day
                        // D gives an expected return on D + 21.
                        item.ExpectedDate = item.CoveringDate.Value.AddDays(21);
                        // The expected batch starts as the covering batch. When the row has none,
                        // the batch name and date are not set here.
                        item.ExpectedBatchId = item.CoveringBatchId;
                        if (!GuidHelper.IsNullOrEmpty(item.ExpectedBatchId))
                        {
                            // One batch load per row that has a batch. A failed or empty load
                            // leaves the batch name and date as loaded and adds no message to the
                            // result.
                            var batchResult = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, productionUnitId, item.ExpectedBatchId.Value);
                            if (batchResult.IsSuccess && batchResult.Value != null)
                            {
                                item.ExpectedBatchName = batchResult.Value.Name;
                                // The batch's covering date comes from the converted management
                                // mode, the two unit averages (0 when unset) and the batch
                                // EventDate. Adding 21 days gives the expected return. For
                                // example, a batch covering date of day B gives an expected batch
                                // date of B + 21.
                                item.ExpectedBatchDate = BatchRule.GetCoveringDate(
                                                BatchRule.ConvertBatchesManagementMode(batchesPreference.BatchesManagementMode),
                                                avgValues.CoveringFarrowingAverageValue.GetValueOrDefault(),
                                                avgValues.AverageAgeInTheWeaning.GetValueOrDefault(),
                                                batchResult.Value.EventDate).AddDays(21);
                            }
                        }
                        #endregion

                        // The week id comes from ExpectedDate using the licence country's week
                        // rules, so it tracks the computed date, not the covering date.
                        item.ExpectedWeekId = PODateHelper.GetWeekNumber(item.ExpectedDate.Value, ClientContext.Current.InstalledLicence.Country);
                        // Each row's covering and farrowing remark lists are completed against the
                        // previewed remark definitions loaded above.
                        RemarkValuesView.CompleteRemarkValues(item.CoveringRemarkValues, resultRemarksCovering.Value);
                        RemarkValuesView.CompleteRemarkValues(item.FarrowingRemarkValues, resultRemarksFarrowing.Value);
                    }
                }
            }
            // Sorting happens on every path, including the failure path, where the list is empty.
            result.Value = heatReturns.OrderBy(item => item.RegisterNo).ToList();
            return result;
        }

        /// <summary>
        /// The parameterless constructor passes the NotNotifyEditing option to the full
        /// constructor.
        /// </summary>
        public ResultWorkSheetBreedingHeatReturnModule()
            : this(new UIModuleOption[] { UIModuleBaseOptions.NotNotifyEditing })
        {
        }

        public ResultWorkSheetBreedingHeatReturnModule(UIModuleOption[] options)
            : base(options)
        {
            // Set visibility to show data
            ShowData = true;
            // WorkSheetBreedingHeatReturnRule.Filtered is assigned as the module's filter
            // predicate for the loaded rows.
            FilterPredicate = WorkSheetBreedingHeatReturnRule.Filtered;
            // The context change flipped by the base constructor is not handled; later ones are.
            _isBreedingPreferenceContextChangedHandled = true;
        }

        /// <summary>
        /// The handlers are attached once for the type to the static events. The lookups are
        /// filled from the rows currently loaded by the module that owns the filter view, so their
        /// choices only reflect the sows on this sheet.
        /// </summary>
        static ResultWorkSheetBreedingHeatReturnModule()
        {
            // Lookup events are keyed by the filter view property they serve: BatchIds here,
            // WeekIds on the next line. The handlers are static, so each one finds its module
            // through the sender.
            LookupWorkSheetBatchModule.LookupEvents[FilterWorkSheetBreedingHeatReturnView.BatchIdsProperty].Initialize += OnLookupWorkSheetBatch_Initialize;
            LookupWorkSheetWeekModule.LookupEvents[FilterWorkSheetBreedingHeatReturnView.WeekIdsProperty].Initialize += OnLookupWorkSheetWeek_Initialize;
            // The preference-context event is declared on the generic base and shared with other
            // module types. The static handler forwards only to instances of this class whose flag
            // is set.
            BreedingPreferenceContextChangedProperty.Changed += OnBreedingPreferenceContextChangedProperty_Changed;
            // The production-unit event belongs to the filter navigation module. Its handler
            // reaches this module through the filter's ModuleOwner.
            POFilterBreedingNavigationModule<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, CoveringNavigationManager>.ProductionUnitChangedProperty.Changed += OnProductionUnitChangedProperty_Changed;
        }

        /// <summary>
        /// False while the base constructor runs and set true at the end of this class's
        /// constructor. The shown code never sets it back to false.
        /// </summary>
        private bool _isBreedingPreferenceContextChangedHandled;

        private static void OnBreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<WorkSheetBreedingHeatReturn>, POWorkSheetModule<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, CoveringNavigationManager, FilterWorkSheetBreedingHeatReturnModule>, bool> e)
        {
            // The as-cast skips events raised for other module types that share the base event.
            var module = e.EntityView as ResultWorkSheetBreedingHeatReturnModule;
            if (module != null && module._isBreedingPreferenceContextChangedHandled)
            {
                module.BreedingPreferenceContextChangedProperty_Changed(sender, e);
            }
        }

        /// <summary>
        /// Reads the batches mode of the unit in the navigation context and reconciles the filter's
        /// editing copy with it. The adjusted copy is then written back through SetValues. Writing
        /// back first would push the unadjusted selection.
        /// </summary>
        void BreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<WorkSheetBreedingHeatReturn>, POWorkSheetModule<WorkSheetBreedingHeatReturn, WorkSheetBreedingHeatReturnView, FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, CoveringNavigationManager, FilterWorkSheetBreedingHeatReturnModule>, bool> e)
        {
            // This uses the navigation context unit, so a production unit must be selected.
            bool isBatchManagementMode = BreedingPreferenceContext.GetPreferenceBatchesManagement(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.NoManagement;
            UpdateBreedingPreference(FilterModule.CurrentItem.UpdatingEntity, isBatchManagementMode);
            // Runs after UpdateBreedingPreference so the item receives the corrected batch-or-week
            // flags.
            FilterModule.CurrentItem.SetValues(FilterModule.CurrentItem.UpdatingEntity, false);
        }

        private static void OnProductionUnitChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterWorkSheetBreedingHeatReturn>, POFilterBreedingNavigationModule<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, CoveringNavigationManager>, bool> e)
        {
            // The event is raised on the filter module; the module it was initialized for reacts.
            var module = e.EntityView.ModuleOwner as ResultWorkSheetBreedingHeatReturnModule;
            // A filter module owned by some other module type is ignored.
            if (module != null)
            {
                module.ProductionUnitChangedProperty_Changed(sender, e);
            }
        }

        /// <summary>
        /// Manages modifications of the production unit
        /// </summary>
        void ProductionUnitChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterWorkSheetBreedingHeatReturn>, POFilterBreedingNavigationModule<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, CoveringNavigationManager>, bool> e)
        {
            // Turns off the data display that the constructor turned on, then asks the manager for
            // its default load for this module. After that, the filter is reconciled with the
            // batches mode of the navigation unit, as in the preference handler.
            ShowData = false;
            Manager.LoadExecutedDefault(this);
            bool isBatchManagementMode = BreedingPreferenceContext.GetPreferenceBatchesManagement(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.NoManagement;
            UpdateBreedingPreference(FilterModule.CurrentItem.UpdatingEntity, isBatchManagementMode);
            FilterModule.CurrentItem.SetValues(FilterModule.CurrentItem.UpdatingEntity, false);
        }

        private static void OnLookupWorkSheetBatch_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetBatchParams> e)
        {
            // The lookup is raised with the filter view it is bound to as sender; the module the
            // filter module was initialized for fills it.
            var view = sender as FilterWorkSheetBreedingHeatReturnView;
            // The module is found by walking from the filter view to its filter module and then to
            // that module's owner. A null anywhere in the chain leaves the lookup arguments
            // untouched.
            var filterModule = view == null ? null : view.Module as FilterWorkSheetBreedingHeatReturnModule;
            var module = filterModule == null ? null : filterModule.ModuleOwner as ResultWorkSheetBreedingHeatReturnModule;
            if (module != null)
            {
                module.LookupWorkSheetBatch_Initialize(sender, e);
            }
        }

        /// <summary>
        /// The week lookup is routed the same way as the batch lookup: view, filter module, owning
        /// module.
        /// </summary>
        private static void OnLookupWorkSheetWeek_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetWeekParams> e)
        {
            var view = sender as FilterWorkSheetBreedingHeatReturnView;
            var filterModule = view == null ? null : view.Module as FilterWorkSheetBreedingHeatReturnModule;
            var module = filterModule == null ? null : filterModule.ModuleOwner as ResultWorkSheetBreedingHeatReturnModule;
            if (module != null)
            {
                module.LookupWorkSheetWeek_Initialize(sender, e);
            }
        }

        /// <summary>
        /// Fills the batch lookup from rows already in memory, with no new service load. First,
        /// expected batch names and dates are recomputed on every loaded row.
        /// </summary>
        void LookupWorkSheetBatch_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetBatchParams> e)
        {
            // The unit comes from the filter item here, while Load uses the navigation context, so
            // the two can differ after a unit change.
            Guid productionUnitId = FilterModule.CurrentItem.ProductionUnitId;

            var avgValues = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(productionUnitId);
            var batchesPreference = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(productionUnitId);
            // Mutates the loaded rows themselves. It uses the same rule and 21-day offset as Load
            // but does not touch ExpectedDate or the week, and it makes one batch load per row
            // that has a batch.
            foreach (var item in CurrentEntities)
            {
                #region Compute ExpectedDate
                item.ExpectedBatchId = item.CoveringBatchId;
                if (!GuidHelper.IsNullOrEmpty(item.ExpectedBatchId))
                {
                    var batchResult = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, productionUnitId, item.ExpectedBatchId.Value);
                    if (batchResult.IsSuccess && batchResult.Value != null)
                    {
                        item.ExpectedBatchName = batchResult.Value.Name;
                        item.ExpectedBatchDate = BatchRule.GetCoveringDate(
                                        BatchRule.ConvertBatchesManagementMode(batchesPreference.BatchesManagementMode),
                                        avgValues.CoveringFarrowingAverageValue.GetValueOrDefault(),
                                        avgValues.AverageAgeInTheWeaning.GetValueOrDefault(),
                                        batchResult.Value.EventDate).AddDays(21);
                    }
                }
                #endregion
            }

            // With no loaded rows, the lookup parameters are left as they were, so no batch or
            // unit is supplied.
            if (!EnumerableHelper.IsNullOrEmpty(CurrentEntities))
            {
                List<IWorkSheetBatch> workSheetBatches = new List<IWorkSheetBatch>();
                // Rows are first narrowed by the current filter, the licence country and today's
                // date. The lookup entries are then built from the rows as batch items, so only
                // batches present among the filtered rows are offered.
                workSheetBatches.AddRange(WorkSheetBreedingHeatReturnRule.WorkSheetBreedingHeatReturnFiltered(CurrentEntities, FilterModule.CurrentItem.UpdatingEntity, ClientContext.Current.InstalledLicence.Country, DateTime.Today));
                e.Params.WorkSheetBatches = WorkSheetRule.InitLookupWorkSheetBatch(workSheetBatches).ToList();
                e.Params.ProductionUnitId = FilterModule.CurrentItem.ProductionUnitId;
            }
        }

        void LookupWorkSheetWeek_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetWeekParams> e)
        {
            // The week lookup follows the batch lookup's empty check, but it uses the rows as they
            // are, with no recomputation first.
            if (!EnumerableHelper.IsNullOrEmpty(CurrentEntities))
            {
                List<IWorkSheetWeek> workSheetWeeks = new List<IWorkSheetWeek>();
                workSheetWeeks.AddRange(WorkSheetBreedingHeatReturnRule.WorkSheetBreedingHeatReturnFiltered(CurrentEntities, FilterModule.CurrentItem.UpdatingEntity, ClientContext.Current.InstalledLicence.Country, DateTime.Today));
                // The licence country is passed so week entries are numbered with the same country
                // rules Load used for ExpectedWeekId.
                e.Params.WorkSheetWeeks = WorkSheetRule.InitLookupWorkSheetWeek(workSheetWeeks, ClientContext.Current.InstalledLicence.Country).ToList();
                e.Params.ProductionUnitId = FilterModule.CurrentItem.ProductionUnitId;
            }
        }

        /// <summary>
        /// Batch selection without batch management becomes week selection, and week selection with
        /// batch management becomes batch selection. At most one rule fires, because the first only
        /// applies without management and the second only with it. Period selection, and a filter
        /// with neither flag set, is left alone.
        /// </summary>
        static void UpdateBreedingPreference(FilterWorkSheetBreedingHeatReturn filter, bool isBatchManagementMode)
        {
            if (filter.IsBatchSelected && !isBatchManagementMode)
            {
                filter.IsWeekSelected = true;
                filter.IsBatchSelected = false;
            }
            if (filter.IsWeekSelected && isBatchManagementMode)
            {
                filter.IsWeekSelected = false;
                filter.IsBatchSelected = true;
            }
        }

        protected override WorkSheetBreedingHeatReturn CreateEmptyEntity()
        {
            // Each remark list of the new entity is completed only if its definition load
            // succeeds. A failed load leaves that list as the base created it and reports nothing.
            WorkSheetBreedingHeatReturn entity = base.CreateEmptyEntity();
            var resultCovering = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(
                        RemarkConceptKind.SowsCycleBreeding, RemarkSubConceptKind.SowsCycleBreedingCovering);
            if (resultCovering.IsSuccess)
            {
                // Complete RemarkValues
                RemarkValuesView.CompleteRemarkValues(entity.CoveringRemarkValues, resultCovering.Value);
            }
            var resultFarrowing = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(
                       RemarkConceptKind.SowsCycleBreeding, RemarkSubConceptKind.SowsCycleBreedingFarrowing);
            if (resultFarrowing.IsSuccess)
            {
                // Complete RemarkValues
                RemarkValuesView.CompleteRemarkValues(entity.FarrowingRemarkValues, resultFarrowing.Value);
            }
            return entity;
        }

        /// <summary>
        /// View command to show preview of sow career sheet report
        /// </summary>
        public static readonly ViewBase<ListOfEntities<WorkSheetBreedingHeatReturn>>.ViewCommandProperty<ResultWorkSheetBreedingHeatReturnModule>
            ShowSowCareerSheetPreviewCommandProperty = new ViewBase<ListOfEntities<WorkSheetBreedingHeatReturn>>
                .ViewCommandProperty<ResultWorkSheetBreedingHeatReturnModule>("ShowSowCareerSheetPreviewCommand",
                ShowSowCareerSheetPreviewCommandProperty_Execute);

        /// <summary>
        /// Exposes the static command property for the view to bind.
        /// </summary>
        public ViewCommand ShowSowCareerSheetPreviewCommand { get { return GetValue(ShowSowCareerSheetPreviewCommandProperty); } }
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultWorkSheetBreedingHeatReturnModule> e)
        {
            // Does nothing unless the user has ReadWrite on the sow card report function and a
            // current row exists.
            if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.ReadWrite &&
                    !EnumerableHelper.IsNullOrEmpty(e.EntityView.CurrentItems)
                    && e.EntityView.CurrentItems.CurrentItem != null)
            {
                 // Previews the career sheet of the current row's sow only. Any failure is
                 // reported through the module's CheckBusinessResult.
                 e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.SowCareerSheet,
                     new List<Guid>() { e.EntityView.CurrentItems.CurrentItem.SowId }));
            }

        }

        /// <summary>
        /// Fills each report header field the report asks for, using the navigation context, the
        /// filter entity and the filtered rows. Unknown field names are left as they are.
        /// </summary>
        protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            if (e == null) { throw new ArgumentNullException("e"); }
            // The farm and sow-group lookups below use this context, while production-unit lookups
            // use the filter entity's unit.
            POContext context = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
            // The separator joins multi-value texts. Each join prefixes every item with it, then
            // strips the leading copy with Substring.
            string separator = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");
            string itemsText;
            foreach (var field in e.FieldsData)
            {
                // Recomputed for every requested field, including fields that never read it, with
                // today's date and the licence country.
                List<WorkSheetBreedingHeatReturn> filteredWorkSheetBreedingHeatReturn =
                    WorkSheetBreedingHeatReturnRule.ReportHeatReturnFiltered(CurrentEntities, FilterModule.CurrentEntity, ClientContext.Current.InstalledLicence.Country, DateTime.Today);

                switch (field.Field.Name)
                {
                    case "UF_FARMNAME":
                        // Without a farm in the context, the farm field is left unset.
                        if (context.FarmId.HasValue)
                        {
                            var resultFarm = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(context, context.FarmId.Value);
                            // If the farm load fails or finds nothing, the farm id printed as a
                            // hyphenated GUID stands in for the name.
                            string farmName = (!resultFarm.IsSuccess || resultFarm.Value == null) ? context.FarmId.Value.ToString("D", System.Globalization.CultureInfo.CurrentCulture) : resultFarm.Value.Name;

                            string farmSite = string.Empty;
                            // An empty filter unit prints the farm name alone. Otherwise the farm
                            // name is combined with the unit's site number, or with the unit id if
                            // that load fails.
                            if (GuidHelper.IsNullOrEmpty(FilterModule.CurrentEntity.ProductionUnitId))
                            {
                                field.Value = farmName;
                            }
                            else
                            {
                                var resultSite = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(context, FilterModule.CurrentEntity.ProductionUnitId);
                                farmSite = (!resultSite.IsSuccess || resultSite.Value == null) ? FilterModule.CurrentEntity.ProductionUnitId.ToString("D", System.Globalization.CultureInfo.CurrentCulture) : resultSite.Value.SiteNumber;

                                field.Value = ReportRule.GetFarmNameAndSiteNumber(farmName, farmSite);
                            }
                        }
                        break;
                    case "UF_TITLE":
                        // The title resource is formatted with the current view's name, then
                        // upper-cased in the current culture.
                        field.Value = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Common.ReportTitle", ViewManager.CurrentView.Name).ToUpper(System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    case "UF_SHOWTITLE":
                        // Show title on each page
                        field.Value = 1;
                        break;
                    // Describes the active selection: a from-to date range for a period, batch
                    // names for a batch selection, or week numbers with their overall date span
                    // for weeks.
                    case "UF_DETAIL_LINE1":
                        string filterHeaderText;
                        // When period selection has only one date set, the line is blanked.
                        if (FilterModule.CurrentEntity.IsPeriodSelected)
                        {
                            if (FilterModule.CurrentEntity.DateFrom.HasValue && FilterModule.CurrentEntity.DateTo.HasValue)
                            {
                                field.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterFromTo",
                                    FilterModule.CurrentEntity.DateFrom.Value.ToString("d", System.Globalization.CultureInfo.CurrentCulture),
                                    FilterModule.CurrentEntity.DateTo.Value.ToString("d", System.Globalization.CultureInfo.CurrentCulture));
                            }
                            else
                            {
                                field.Value = string.Empty;
                            }
                        }
                        else if (FilterModule.CurrentEntity.IsBatchSelected)
                        {
                            // Batch multi selection => display selected item
                            string text = string.Empty;
                            // Only successful batch loads add a name. For example, with separator
                            // ", " and batches A and B, text becomes ", A, B" and then "A, B"
                            // after the Substring.
                            foreach (Guid batchId in FilterModule.CurrentEntity.BatchIds)
                            {
                                var batchFound = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, FilterModule.CurrentEntity.ProductionUnitId, batchId);
                                if (batchFound.IsSuccess)
                                    text += separator + batchFound.Value.Name;
                            }
                            if (!string.IsNullOrEmpty(text))
                                text = text.Substring(separator.Length);
                            // A null or empty field value picks the first-element wording; an
                            // existing value picks the next-element wording. A null value cast to
                            // string counts as empty.
                            filterHeaderText = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterHeaderListFirstElement" : "Core.Breeding.Logs.Common.FilterHeaderListNextElement";
                            field.Value = (string)field.Value + ApplicationResources.Instance.GetString(filterHeaderText,
                                ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.HeatReturns.ResultWorkSheetBreedingHeatReturnForm.Batch"), text);
                        }
                        else if (FilterModule.CurrentEntity.IsWeekSelected)
                        {
                            // Work sheet weeks multi selection => display selected item
                            List<IWorkSheetWeek> workSheetFound = new List<IWorkSheetWeek>();
                            workSheetFound.AddRange(filteredWorkSheetBreedingHeatReturn);
                            // Weeks are built only from the filtered rows, so a selected week id
                            // with no matching row is skipped and adds neither a number nor dates.
                            List<WorkSheetWeek> weeks = WorkSheetRule.InitLookupWorkSheetWeek(workSheetFound, ClientContext.Current.InstalledLicence.Country).ToList();
                            string weekNoText = string.Empty;

                            DateTime? dateFrom = null, dateTo = null;
                            foreach (var weekId in FilterModule.CurrentEntity.WeekIds)
                            {
                                WorkSheetWeek week = weeks.FirstOrDefault(item => item.WeekId == weekId);
                                if (week != null)
                                {
                                    weekNoText += separator + week.WeekNo;
                                    // Tracks the earliest start and the latest end across the
                                    // matched weeks, comparing dates without time. Weeks spanning
                                    // days 1–7 and 15–21 give a period of day 1 to day 21.
                                    if (!dateFrom.HasValue || DateHelper.IsLessThan(week.DateFrom, dateFrom, DateComparisonType.TruncateToDateWihoutTime))
                                    {
                                        dateFrom = week.DateFrom;
                                    }
                                    if (!dateTo.HasValue || DateHelper.IsGreaterThan(week.DateTo, dateTo, DateComparisonType.TruncateToDateWihoutTime))
                                    {
                                        dateTo = week.DateTo;
                                    }
                                }
                            }
                            if (!string.IsNullOrEmpty(weekNoText))
                                weekNoText = weekNoText.Substring(separator.Length);

                            string periodText = string.Empty;
                            // With no matched week, the period text stays empty and only the
                            // numbers, possibly none, are printed.
                            if (dateFrom.HasValue && dateTo.HasValue)
                            {
                                periodText = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterFromTo",
                                    dateFrom.Value.ToString("d", System.Globalization.CultureInfo.CurrentCulture),
                                    dateTo.Value.ToString("d", System.Globalization.CultureInfo.CurrentCulture));
                            }

                            field.Value = (string)field.Value + ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.HeatReturns.FilterWorkSheetBreedingHeatReturnControl.ReportWeek", weekNoText, periodText);
                        }
                        break;
                    case "UF_DETAIL_LINE2":
                        // The field is reset, then given the count of filtered rows that carry a
                        // sow id. Rows with an empty sow id are not counted.
                        field.Value = string.Empty;
                        field.Value = (string)field.Value + ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.HeatReturns.ResultWorkSheetBreedingHeatReturnForm.ReportFilteredCount", filteredWorkSheetBreedingHeatReturn.Count(item => !GuidHelper.IsNullOrEmpty(item.SowId)));
                        if (FilterModule.CurrentEntity.IsPeriodSelected)
                        {
                            // A bound that is not set is printed as 0.
                            field.Value = (string)field.Value + ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.HeatReturns.ResultWorkSheetBreedingHeatReturnForm.ReportFilteredCountCoveringFarrowingDelay",
                                FilterModule.CurrentEntity.CoveringFarrowingValueMin.GetValueOrDefault(), FilterModule.CurrentEntity.CoveringFarrowingValueMax.GetValueOrDefault());
                        }

                        // The Substring below removes the leading separator and relies on at least
                        // one group being present, which this check ensures.
                        if (!EnumerableHelper.IsEmpty(FilterModule.CurrentEntity.SowsGroupIds))
                        {
                            itemsText = string.Empty;
                            foreach (Guid sowsGroup in FilterModule.CurrentEntity.SowsGroupIds)
                            {
                                // Groups are looked up in the navigation unit, with Guid.Empty
                                // when it is missing. A failed lookup prints the group id as a
                                // GUID.
                                var searchResult = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description)
                                    .LoadSowsGroup(context.ProductionUnitId.GetValueOrDefault(), sowsGroup);
                                itemsText += separator + ((searchResult.IsSuccess && searchResult.Value != null) ? searchResult.Value.Code : sowsGroup.ToString("D", System.Globalization.CultureInfo.CurrentCulture));
                            }
                            filterHeaderText = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            field.Value = (string)field.Value + ApplicationResources.Instance.GetString(filterHeaderText, 
                                ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.HeatReturns.FilterWorkSheetBreedingHeatReturnControl.Group"), itemsText.Substring(separator.Length));
                        }

                        // The localization names are joined by the data provider with the same
                        // separator. On failure, the error is reported and the label is printed
                        // with empty text.
                        if (!EnumerableHelper.IsNullOrEmpty(FilterModule.CurrentEntity.LocalizationIds))
                        {
                            itemsText = string.Empty;
                            var fValueFound = this.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).KeysToText(FilterModule.CurrentEntity.LocalizationIds, separator);
                            CheckBusinessResult(fValueFound);
                            if (fValueFound.IsSuccess)
                                itemsText = fValueFound.Value;
                            filterHeaderText = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            field.Value = (string)field.Value + ApplicationResources.Instance.GetString(filterHeaderText, 
                                ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.HeatReturns.FilterWorkSheetBreedingHeatReturnControl.Localization"), itemsText);
                        }
                        break;
                    case "UF_APPNAME":
                        // The footer combines the application name with the running application's
                        // Millesime value.
                        field.Value = ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Progiciel.Windows.Application.Current.Millesime);
                        break;
                }
            }
        }
    }
}
