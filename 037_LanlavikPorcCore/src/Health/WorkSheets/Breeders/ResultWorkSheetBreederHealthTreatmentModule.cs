/*
 * Drives the result side of a breeder health-treatment worksheet. It builds a default filter from
 * the production unit's batch-management preference and lets saved views store and restore that
 * filter as a string dictionary. On each filter application it pages treatment projections from a
 * service, enriches every treatment through data-provider lookups into detail rows, and groups the
 * scheduled ones into per-key and per-product summaries. Totals, trailing free lines, command
 * states and report header fields are then derived from the current entity. OnInitialized must
 * create DefaultFilterEntity before the view-manager delegates use it. Toggle properties are
 * flipped on every change so that the preference-derived column rights recompute.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Inputs;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Porc.Core.Health.Projections;
using Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Windows;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;

#endregion

namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders
{
    /// <summary>
    /// Result module of the worksheet, paired with FilterWorkSheetBreederHealthTreatmentModule. The
    /// filter module supplies the filter entity that OnApplyFilters turns into a
    /// UIWorkSheetBreederHealthTreatment holding detail lines, protocol summaries and
    /// veterinary-product summaries.
    /// </summary>
    public class ResultWorkSheetBreederHealthTreatmentModule : POLogItemModule<UIWorkSheetBreederHealthTreatment, UIWorkSheetBreederHealthTreatmentView, FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, FilterWorkSheetBreederHealthTreatmentModule>
    {
        #region Static Fields

        /// <summary>
        /// Tells whether the summary tab, rather than the detail grid, is the active one. Report
        /// commands and the custom Excel export check this flag to decide which collection must be
        /// non-empty. The declaration hides a base member of the same name.
        /// </summary>
        public new static readonly ViewBase<ItemOfEntity<UIWorkSheetBreederHealthTreatment>>.ViewValueProperty<ResultWorkSheetBreederHealthTreatmentModule, Boolean> IsActiveSummaryGridProperty;
        /// <summary>
        /// Used as a toggle, not a state: each production-unit change flips it, and the DependOn
        /// attributes on the preference and column-right properties react to that flip.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIWorkSheetBreederHealthTreatment>>.ViewValueProperty<ResultWorkSheetBreederHealthTreatmentModule, Boolean> ProductionUnitChangedProperty;
        /// <summary>
        /// Context property of the health preferences. Its static Changed handler, hooked in the
        /// static constructor, resets the instance's value to the shared default context.
        /// </summary>
        private static readonly UIContextValueProperty<ItemOfEntity<UIWorkSheetBreederHealthTreatment>, ResultWorkSheetBreederHealthTreatmentModule, PreferenceHealthContext> _preferenceHealthContextProperty;
        /// <summary>
        /// Toggle flipped by every PreferenceHealthContext assignment. Health-preference properties
        /// list it in DependOn so that they are re-read.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIWorkSheetBreederHealthTreatment>>.ViewValueProperty<ResultWorkSheetBreederHealthTreatmentModule, Boolean> PreferenceHealthContextChangedProperty;
        /// <summary>
        /// Export command whose availability depends on the active tab; see its CanExecute handler.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIWorkSheetBreederHealthTreatment>>.ViewCommandProperty<ResultWorkSheetBreederHealthTreatmentModule> SaveToExcelCustomCommandProperty;
        public static readonly ViewBase<ItemOfEntity<UIWorkSheetBreederHealthTreatment>>.ViewCommandProperty<ResultWorkSheetBreederHealthTreatmentModule> SaveToExcelSummaryProductCommandProperty;
        public static readonly ViewBase<ItemOfEntity<UIWorkSheetBreederHealthTreatment>>.ViewCommandProperty<ResultWorkSheetBreederHealthTreatmentModule> PrintPreviewSummaryProductCommandProperty;

        #endregion

        #region Field

        /// <summary>
        /// Backing field for the lazily created ViewManager.
        /// </summary>
        private IViewManager _viewManager;

        #endregion

        #region Constructors

        /// <summary>
        /// Registers the view properties and commands once for the type. Each command is given its
        /// execute and can-execute handlers and an empty gesture array, so no keyboard shortcut is
        /// bound.
        /// </summary>
        static ResultWorkSheetBreederHealthTreatmentModule()
        {
            IsActiveSummaryGridProperty = new ViewBase<ItemOfEntity<UIWorkSheetBreederHealthTreatment>>.ViewValueProperty<ResultWorkSheetBreederHealthTreatmentModule, Boolean>(nameof(IsActiveSummaryGrid));
            ProductionUnitChangedProperty = new ViewBase<ItemOfEntity<UIWorkSheetBreederHealthTreatment>>.ViewValueProperty<ResultWorkSheetBreederHealthTreatmentModule, Boolean>(nameof(ProductionUnitChanged));
            _preferenceHealthContextProperty = new UIContextValueProperty<ItemOfEntity<UIWorkSheetBreederHealthTreatment>, ResultWorkSheetBreederHealthTreatmentModule, PreferenceHealthContext>(nameof(PreferenceHealthContext));
            PreferenceHealthContextChangedProperty = new ViewBase<ItemOfEntity<UIWorkSheetBreederHealthTreatment>>.ViewValueProperty<ResultWorkSheetBreederHealthTreatmentModule, Boolean>(nameof(PreferenceHealthContextChanged));
            SaveToExcelCustomCommandProperty = new ViewBase<ItemOfEntity<UIWorkSheetBreederHealthTreatment>>.ViewCommandProperty<ResultWorkSheetBreederHealthTreatmentModule>(nameof(SaveToExcelCustomCommand), SaveToExcelCustomCommandProperty_Execute, SaveToExcelCustomCommandProperty_CanExecute, new IExtendedInputGesture[0]);
            SaveToExcelSummaryProductCommandProperty = new ViewBase<ItemOfEntity<UIWorkSheetBreederHealthTreatment>>.ViewCommandProperty<ResultWorkSheetBreederHealthTreatmentModule>(nameof(SaveToExcelSummaryProductCommand), SaveToExcelSummaryProductCommandProperty_Execute, SaveToExcelSummaryProductCommandProperty_CanExecute, new IExtendedInputGesture[0]);
            PrintPreviewSummaryProductCommandProperty = new ViewBase<ItemOfEntity<UIWorkSheetBreederHealthTreatment>>.ViewCommandProperty<ResultWorkSheetBreederHealthTreatmentModule>(nameof(PrintPreviewSummaryProductCommand), PrintPreviewSummaryProductCommandProperty_Execute, PrintPreviewSummaryProductCommandProperty_CanExecute, new IExtendedInputGesture[0]);

            // Hooked after the property is created. The handler is static, so it serves every
            // instance and works only through e.EntityView.
            _preferenceHealthContextProperty.Changed += _preferenceHealthContextProperty_Changed;
        }

        /// <summary>
        /// Subscribes to sort changes of the detail collection so that free lines keep their
        /// position whatever sort the user picks.
        /// </summary>
        public ResultWorkSheetBreederHealthTreatmentModule()
        {
            UIWorkSheetBreederHealthTreatmentView.BreederHealthTreatmentsProperty.SortDescriptionsChanged += BreederHealthTreatmentsProperty_SortDescriptionsChanged;
        }

        /// <summary>
        /// Real detail lines carry SortFreeLine 0 and empty padding lines carry 1. Re-inserting an
        /// ascending SortFreeLine sort at position 0 keeps it as the primary key, which keeps free
        /// lines below real lines.
        /// </summary>
        private void BreederHealthTreatmentsProperty_SortDescriptionsChanged(Object sender, NotifyCollectionChangedEventArgs<UIWorkSheetDetailBreederHealthTreatmentView> e)
        {
            // The ordinal name check stops the sort from being inserted twice when the user's
            // change already kept it.
            if (!CurrentItem.BreederHealthTreatments.SortDescriptions.Any(item => String.Equals(item.PropertyName, "SortFreeLine", StringComparison.Ordinal)))
            {
                CurrentItem.BreederHealthTreatments.SortDescriptions.Insert(0, new SortDescription() { PropertyName = "SortFreeLine", Direction = ListSortDirection.Ascending });
            }
        }

        /// <summary>
        /// On every change of the context value, the affected instance is given
        /// UIContextBase&lt;PreferenceHealthContext&gt;.DefaultContext. Going through the public
        /// setter also flips PreferenceHealthContextChanged.
        /// </summary>
        private static void _preferenceHealthContextProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIWorkSheetBreederHealthTreatment>, ResultWorkSheetBreederHealthTreatmentModule, PreferenceHealthContext> e)
        {
            e.EntityView.PreferenceHealthContext = UIContextBase<PreferenceHealthContext>.DefaultContext;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Filter created in OnInitialized from navigation and preferences. It is written by
        /// GetFilterFromView, serialized by GetViewValues in LoadWithFilter mode, and otherwise
        /// pushed to the filter module as its default.
        /// </summary>
        protected FilterWorkSheetBreederHealthTreatment DefaultFilterEntity
        {
            get;
            set;
        }

        /// <summary>
        /// Becomes true once SetViewValues has restored a view. Load only re-applies filters after
        /// that, and OnInitialized skips pushing the default filter when it is already set.
        /// </summary>
        public bool IsVieWLoaded
        {
            get;
            set;
        }

        /// <summary>
        /// Resolved through InstanceFor on every access rather than cached in a field.
        /// </summary>
        public override FilterWorkSheetBreederHealthTreatmentModule FilterModule
        {
            get { return InstanceFor<FilterWorkSheetBreederHealthTreatmentModule>(FilterWorkSheetBreederHealthTreatmentModule.Description); }
        }

        public bool IsActiveSummaryGrid
        {
            get { return GetValue(IsActiveSummaryGridProperty); }
            set { SetValue(IsActiveSummaryGridProperty, value); }
        }

        public bool ProductionUnitChanged
        {
            get { return GetValue(ProductionUnitChangedProperty); }
            set { SetValue(ProductionUnitChangedProperty, value); }
        }

        public PreferenceHealthContext PreferenceHealthContext
        {
            get { return GetValue(_preferenceHealthContextProperty); }
            // The value is stored first and the toggle flipped afterwards, so properties that
            // depend on PreferenceHealthContextChanged read the new context when they recompute.
            set
            {
                SetValue(_preferenceHealthContextProperty, value);
                PreferenceHealthContextChanged = !PreferenceHealthContextChanged;
            }
        }

        public bool PreferenceHealthContextChanged
        {
            get { return GetValue(PreferenceHealthContextChangedProperty); }
            set { SetValue(PreferenceHealthContextChangedProperty, value); }
        }

        /// <summary>
        /// Created on first access with saving plus common and user views enabled. OnInitialized
        /// touches it first when assigning the SetViewValues and GetViewValues delegates.
        /// </summary>
        public override IViewManager ViewManager
        {
            get
            {
                if (_viewManager == null)
                {
                    _viewManager = new ListViewManager(this)
                    {
                        AllowSave = true,
                        ManageCommonView = true,
                        ManageUserView = true
                    };
                }

                return _viewManager;
            }
        }

        /// <summary>
        /// When the user switches view, the view's printer orientation is copied to the report
        /// manager. A null view is ignored.
        /// </summary>
        private void ViewManager_ChangedView(Object sender, View e)
        {
            if (e != null)
            {
                ReportManager.SetPrinterOrientation(e.PrinterOrientation);
            }
        }

        /// <summary>
        /// Produces what a saved view stores. In LoadWithFilter mode the module's own
        /// DefaultFilterEntity is serialized. Otherwise the filter module's entity being edited is
        /// used, so the view captures what the user currently sees.
        /// </summary>
        protected Dictionary<String, String> GetViewValues()
        {
            Dictionary<String, String> data;

            if (Options.Contains(POModuleOptions.LoadWithFilter))
            {
                data = SendFilterToView(DefaultFilterEntity);
            }
            else
            {
                data = SendFilterToView(FilterModule.CurrentItem.UpdatingEntity);
            }

            return data;
        }

        /// <summary>
        /// Restores a saved view into DefaultFilterEntity and then marks the view as loaded.
        /// Outside LoadWithFilter mode the restored filter becomes the filter module's default. It
        /// is applied at once only when batch selection is off, which after GetFilterFromView means
        /// period mode.
        /// </summary>
        protected void SetViewValues(Dictionary<String, String> data)
        {
            GetFilterFromView(data);

            if (!Options.Contains(POModuleOptions.LoadWithFilter))
            {
                FilterModule.SetDefaultFilter(DefaultFilterEntity);

                if (!DefaultFilterEntity.IsBatchSelected)
                {
                    FilterModule.ApplyFiltersCommand.Execute(null);
                }
            }

            IsVieWLoaded = true;
        }

        /// <summary>
        /// Serializes the filter fields that views keep into name/value pairs keyed by the view
        /// property names. Booleans use invariant culture ("True"/"False"), which Boolean.Parse
        /// reads back. A null filter throws ArgumentNullException.
        /// </summary>
        protected Dictionary<String, String> SendFilterToView(FilterWorkSheetBreederHealthTreatment filter)
        {
            if (filter == null)
                throw new ArgumentNullException("filter");

            Dictionary<String, String> result = new Dictionary<String, String>();
            result.Add(FilterWorkSheetBreederHealthTreatmentView.IsBatchSelectedProperty.Name, filter.IsBatchSelected.ToString(System.Globalization.CultureInfo.InvariantCulture));
            result.Add(FilterWorkSheetBreederHealthTreatmentView.IsPeriodSelectedProperty.Name, filter.IsPeriodSelected.ToString(System.Globalization.CultureInfo.InvariantCulture));

            // Each population is written as its data value followed by ';'. For example, values a
            // and b give "a;b;". GetFilterFromView depends on this layout when it reads the string
            // back.
            String populations = String.Empty;
            foreach (HealthProtocolPopulation population in filter.Populations)
            {
                populations = populations + population.GetDataValue() + ";";
            }

            result.Add(FilterWorkSheetBreederHealthTreatmentView.PopulationsProperty.Name, populations);

            result.Add(FilterWorkSheetBreederHealthTreatmentView.IsVaccineProperty.Name, filter.IsVaccine.ToString(System.Globalization.CultureInfo.InvariantCulture));
            result.Add(FilterWorkSheetBreederHealthTreatmentView.IsNotVaccineProperty.Name, filter.IsNotVaccine.ToString(System.Globalization.CultureInfo.InvariantCulture));
            result.Add(FilterWorkSheetBreederHealthTreatmentView.IsExcludedTreatedProperty.Name, filter.IsExcludedTreated.ToString(System.Globalization.CultureInfo.InvariantCulture));
            result.Add(FilterWorkSheetBreederHealthTreatmentView.IsExcludedToCullProperty.Name, filter.IsExcludedToCull.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Written with invariant culture so that Int32.TryParse with InvariantCulture reads
            // the same number back.
            result.Add(FilterWorkSheetBreederHealthTreatmentView.FreeLineNumberProperty.Name, Convert.ToString(filter.FreeLineNumber, System.Globalization.CultureInfo.InvariantCulture));

            return result;
        }

        /// <summary>
        /// Applies stored view values to DefaultFilterEntity, and does nothing when either the data
        /// or the entity is null. A missing key leaves the field unchanged. A malformed boolean
        /// makes Boolean.Parse throw, while a malformed free-line number is only skipped.
        /// </summary>
        protected void GetFilterFromView(Dictionary<String, String> data)
        {
            if (data != null && DefaultFilterEntity != null)
            {
                if (data.ContainsKey(FilterWorkSheetBreederHealthTreatmentView.IsBatchSelectedProperty.Name))
                {
                    DefaultFilterEntity.IsBatchSelected = Boolean.Parse(data[FilterWorkSheetBreederHealthTreatmentView.IsBatchSelectedProperty.Name]);
                }

                if (data.ContainsKey(FilterWorkSheetBreederHealthTreatmentView.IsPeriodSelectedProperty.Name))
                {
                    DefaultFilterEntity.IsPeriodSelected = Boolean.Parse(data[FilterWorkSheetBreederHealthTreatmentView.IsPeriodSelectedProperty.Name]);
                }

                if (data.ContainsKey(FilterWorkSheetBreederHealthTreatmentView.PopulationsProperty.Name))
                {
                    // The list is cleared whenever the key exists, so a stored empty string
                    // restores an empty population list.
                    DefaultFilterEntity.Populations.Clear();

                    Int32? populationsNumber = null;
                    String populations = data[FilterWorkSheetBreederHealthTreatmentView.PopulationsProperty.Name];
                    if (populations.IsNotNullOrEmpty())
                    {
                        // The number of ';' separators gives the number of entries. For an empty
                        // string the count stays null and the loop below does not run.
                        populationsNumber = populations.GetSearchedTextPatternCount(";");
                    }

                    for (Int32 i = 0; (populationsNumber != null) && (i < populationsNumber); i++)
                    {
                        // Each entry is read as one character at offset 2*i, which assumes
                        // single-character values each followed by ';'. For "a;b;", the count is
                        // 2, i=0 reads offset 0 ('a') and i=1 reads offset 2 ('b').
                        Int32 range = 2 * i;
                        DefaultFilterEntity.Populations.Add(populations.Substring(range, 1).GetValueOfEnum<HealthProtocolPopulation>());
                    }
                }

                if (data.ContainsKey(FilterWorkSheetBreederHealthTreatmentView.IsVaccineProperty.Name))
                {
                    DefaultFilterEntity.IsVaccine = Boolean.Parse(data[FilterWorkSheetBreederHealthTreatmentView.IsVaccineProperty.Name]);
                }

                if (data.ContainsKey(FilterWorkSheetBreederHealthTreatmentView.IsNotVaccineProperty.Name))
                {
                    DefaultFilterEntity.IsNotVaccine = Boolean.Parse(data[FilterWorkSheetBreederHealthTreatmentView.IsNotVaccineProperty.Name]);
                }

                if (data.ContainsKey(FilterWorkSheetBreederHealthTreatmentView.IsExcludedTreatedProperty.Name))
                {
                    DefaultFilterEntity.IsExcludedTreated = Boolean.Parse(data[FilterWorkSheetBreederHealthTreatmentView.IsExcludedTreatedProperty.Name]);
                }

                if (data.ContainsKey(FilterWorkSheetBreederHealthTreatmentView.IsExcludedToCullProperty.Name))
                {
                    DefaultFilterEntity.IsExcludedToCull = Boolean.Parse(data[FilterWorkSheetBreederHealthTreatmentView.IsExcludedToCullProperty.Name]);
                }

                // The number is only overwritten when the key is present and parses as an
                // invariant-culture integer.
                if (data.ContainsKey(FilterWorkSheetBreederHealthTreatmentView.FreeLineNumberProperty.Name) && Int32.TryParse(data[FilterWorkSheetBreederHealthTreatmentView.FreeLineNumberProperty.Name], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out Int32 freeLineNumber))
                {
                    DefaultFilterEntity.FreeLineNumber = freeLineNumber;
                }

                // A restored view may ask for batch selection on a production unit that does not
                // manage batches. The preference of the filter's production unit is checked so
                // that UpdateBreedingPreference can turn batch selection off.
                Boolean isBatchManagementMode = BreedingPreferenceContext.GetPreferenceBatchesManagement(DefaultFilterEntity.ProductionUnitId).BatchesManagementMode != BatchesManagementMode.None;

                UpdateBreedingPreference(DefaultFilterEntity, isBatchManagementMode);

                // Period mode is always set to the inverse of batch mode, so any stored
                // IsPeriodSelected is overridden. The period is not restored from the view: it is
                // reset to a seven-day window from today to today plus six days.
                DefaultFilterEntity.IsPeriodSelected = !DefaultFilterEntity.IsBatchSelected;
                if (DefaultFilterEntity.IsPeriodSelected)
                {
                    DefaultFilterEntity.DateFrom = DateTime.Today;
                    DefaultFilterEntity.DateTo = DateTime.Today.AddDays(6);
                }
            }
        }

        /// <summary>
        /// Clears batch selection when batch management is off. A filter that has not selected
        /// batches is left as it is.
        /// </summary>
        private static void UpdateBreedingPreference(FilterWorkSheetBreederHealthTreatment filter, Boolean isBatchManagementMode)
        {
            if (filter.IsBatchSelected && !isBatchManagementMode)
            {
                filter.IsBatchSelected = false;
            }
        }
        #endregion

        #region Property

        /// <summary>
        /// Input preferences of the navigation production unit. When the breeding preferences have
        /// no entry for that unit, a fresh default instance is returned instead of null, so the
        /// column-right properties below can read it safely.
        /// </summary>
        [DependOn(nameof(ProductionUnitChanged))]
        [DependOn(nameof(BreedingPreferenceContextChanged))]
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                if (BreedingPreferenceContext.BreedingPreference
                                             .PreferenceInputProductionUnits
                                             .ContainsKey(FilterModule.NavigationManager.ProductionUnitId.Value))
                {
                    return BreedingPreferenceContext.BreedingPreference
                                             .PreferenceInputProductionUnits[FilterModule.NavigationManager.ProductionUnitId.Value];
                }

                return new PreferenceInputProductionUnit();
            }
        }

        /// <summary>
        /// Same fallback as above: when the context has no health preferences for the unit, a new
        /// default object is returned.
        /// </summary>
        [DependOn(nameof(ProductionUnitChanged))]
        [DependOn(nameof(PreferenceHealthContextChanged))]
        public PreferenceHealthProductionUnit PreferenceHealthProductionUnit
        {
            get
            {
                PreferenceHealthProductionUnit preferenceHealthProductionUnit = PreferenceHealthContext.GetPreferenceHealthProductionUnit(FilterModule.NavigationManager.ProductionUnitId.Value);

                if (preferenceHealthProductionUnit != null)
                {
                    return preferenceHealthProductionUnit;
                }

                return new PreferenceHealthProductionUnit();
            }
        }

        /// <summary>
        /// Batch-management preference of the production unit selected in the filter module's
        /// navigation. OnInitialized reads it to choose between batch and period mode.
        /// </summary>
        [DependOn(nameof(ProductionUnitChanged))]
        [DependOn(nameof(BreedingPreferenceContextChanged))]
        public PreferenceBatchesManagement PreferenceBatchesManagement => BreedingPreferenceContext.GetPreferenceBatchesManagement(FilterModule.NavigationManager.ProductionUnitId.Value);

        /// <summary>
        /// The column-right properties each map one input preference to a right: RightType.ReadOnly
        /// when the preference enables that input, RightType.None otherwise. Their DependOn
        /// attributes re-evaluate them on production-unit or preference-context toggles.
        /// </summary>
        [DependOn(nameof(ProductionUnitChanged))]
        [DependOn(nameof(BreedingPreferenceContextChanged))]
        public RightType AdditionalNoColumnRightType => BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo ? RightType.ReadOnly : RightType.None;

        [DependOn(nameof(ProductionUnitChanged))]
        [DependOn(nameof(BreedingPreferenceContextChanged))]
        public RightType SpecificNoColumnRightType => BreedingPreferenceContext.PreferenceInputFarm.IsInputSpecificNo ? RightType.ReadOnly : RightType.None;

        /// <summary>
        /// Unlike its neighbours, this one is driven by batch management: None when the unit does
        /// not manage batches, ReadOnly in any other mode.
        /// </summary>
        [DependOn(nameof(ProductionUnitChanged))]
        [DependOn(nameof(BreedingPreferenceContextChanged))]
        public RightType BatchColumnRightType => PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None ? RightType.None : RightType.ReadOnly;

        [DependOn(nameof(ProductionUnitChanged))]
        [DependOn(nameof(BreedingPreferenceContextChanged))]
        public RightType OperatorThirdIdColumnRightType => PreferenceInputProductionUnit.IsInputEventOperator ? RightType.ReadOnly : RightType.None;

        [DependOn(nameof(ProductionUnitChanged))]
        [DependOn(nameof(BreedingPreferenceContextChanged))]
        public RightType LocalizationColumnRightType => PreferenceInputProductionUnit.IsInputLocalization ? RightType.ReadOnly : RightType.None;

        [DependOn(nameof(ProductionUnitChanged))]
        [DependOn(nameof(BreedingPreferenceContextChanged))]
        public RightType BreedColumnRightType => PreferenceInputProductionUnit.IsInputBreed ? RightType.ReadOnly : RightType.None;

        /// <summary>
        /// The prescriber and prescription rights come from the health preferences, so they depend
        /// on PreferenceHealthContextChanged instead of the breeding context.
        /// </summary>
        [DependOn(nameof(ProductionUnitChanged))]
        [DependOn(nameof(PreferenceHealthContextChanged))]
        public RightType PrescriberColumnRightType => PreferenceHealthProductionUnit.IsInputPrescriber ? RightType.ReadOnly : RightType.None;

        [DependOn(nameof(ProductionUnitChanged))]
        [DependOn(nameof(PreferenceHealthContextChanged))]
        public RightType PrescriptionNoColumnRightType => PreferenceHealthProductionUnit.IsInputPrescriptionNo ? RightType.ReadOnly : RightType.None;

        [DependOn(nameof(ProductionUnitChanged))]
        [DependOn(nameof(PreferenceHealthContextChanged))]
        public RightType ChineWithdrawalPeriodColumnRightType => PreferenceHealthProductionUnit.IsInputChineWithdrawalPeriod ? RightType.ReadOnly : RightType.None;

        #endregion

        #region Report refresh

        /// <summary>
        /// Called when the tab selection changes. The flag decides which grid the report and Excel
        /// commands look at.
        /// </summary>
        internal void TabControlSelectionChanging(Boolean isActiveSummaryGrid)
        {
            IsActiveSummaryGrid = isActiveSummaryGrid;
        }

        /// <summary>
        /// Raised after the product-summary print preview has been created, so that subscribers can
        /// refresh the report on display.
        /// </summary>
        public event EventHandler RefreshCurrentReport;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void OnRefreshCurrentReport()
        {
            if (RefreshCurrentReport != null)
            {
                RefreshCurrentReport.Invoke(this, new EventArgs());
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets up the module in a fixed order. First the default filter is built. Then the filter
        /// module is initialized and its events and view delegates are wired. The default filter is
        /// pushed only when no view was restored, and then the base initialization runs. Report
        /// hooks, the active tab and the production-unit subscription come last.
        /// </summary>
        public override void OnInitialized()
        {
            Guid productionUnitId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;

            // The default includes both vaccines and non-vaccines and excludes already-treated
            // animals. It selects batch mode when the unit manages batches and period mode
            // otherwise; exactly one of the two is true.
            DefaultFilterEntity = new FilterWorkSheetBreederHealthTreatment()
            {
                ProductionUnitId = productionUnitId,
                CountryCode = ClientContext.Current.InstalledLicence.Country,
                IsVaccine = true,
                IsNotVaccine = true,
                IsExcludedTreated = true,
                IsPeriodSelected = PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None,
                IsBatchSelected = PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None
            };

            // Period mode starts with a seven-day window: today through today plus six days.
            if (DefaultFilterEntity.IsPeriodSelected)
            {
                DefaultFilterEntity.DateFrom = DateTime.Today;
                DefaultFilterEntity.DateTo = DateTime.Today.AddDays(6);
            }

            // The filter module is initialized with this module before the default filter is set
            // and its ModifyingFilters event is hooked.
            FilterModule.Initialize(this);

            FilterModule.ModifyingFilters += FilterModule_ModifyingFilters;

            // The view manager saves and restores filters through these delegates. They are
            // assigned before base.OnInitialized runs.
            ViewManager.SetViewValues = SetViewValues;
            ViewManager.GetViewValues = GetViewValues;
            ViewManager.ChangedView += ViewManager_ChangedView;

            // In LoadWithFilter mode the caller provides the filter through LoadWithFilter or
            // ApplyFilter. When a view has already been restored, SetViewValues has already set
            // the default filter.
            if (!IsVieWLoaded && !Options.Contains(POModuleOptions.LoadWithFilter))
            {
                FilterModule.SetDefaultFilter(DefaultFilterEntity);
            }

            base.OnInitialized();

            // All four report commands share OnReportCommandCanExecute, so printing and PDF export
            // need the active grid to contain rows.
            ReportManager.PrintPreviewCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.PrintWithSettingsCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.QuickPrintCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.ExportToPdfCommandCanExecute = OnReportCommandCanExecute;
            ReportManager.GeneratingColumnDescription = OnGeneratingColumnDescription;

            // The summary tab is assumed active at start, matching the initial selection handled
            // by TabControlSelectionChanging.
            IsActiveSummaryGrid = true;

            // This subscribes to a static property's Changed event on the filter navigation
            // module, so production-unit changes there reach this instance.
            POFilterBreedingNavigationModule<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, NavigationManager>.ProductionUnitChangedProperty.Changed += ProductionUnitChangedProperty_Changed;
        }

        /// <summary>
        /// Keeps the totals in step with the summary grid's filter: totals are recomputed from the
        /// visible summary rows only, then the reporting ribbon is refreshed.
        /// </summary>
        private void SummaryHealthTreatments_FilteredCollectionChanged(Object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ComputeStatistics(CurrentItem.SummaryHealthTreatments.GetFilteredCollection().Select(item => item.Entity).ToList());
            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Flips the toggle so that preference-derived column rights re-read the new unit, and
        /// replaces the results with an empty entity because the old rows belong to the previous
        /// unit.
        /// </summary>
        private void ProductionUnitChangedProperty_Changed(Object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterWorkSheetBreederHealthTreatment>, POFilterBreedingNavigationModule<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView, NavigationManager>, Boolean> e)
        {
            ProductionUnitChanged = !ProductionUnitChanged;
            CurrentEntity = new UIWorkSheetBreederHealthTreatment();
        }

        #region Event

        /// <summary>
        /// The export and print commands test FilterModule.CurrentItem.IsModifying, so their
        /// can-execute state is refreshed whenever filter editing starts or stops.
        /// </summary>
        private void FilterModule_ModifyingFilters(Object sender, EventArgs e)
        {
            RefreshSaveToExcelContextualRibbon();
            PrintPreviewSummaryProductCommand.Refresh();
        }

        /// <summary>
        /// Runs for every generated column description. Each call loads the user's farm preference,
        /// with Guid.Empty when navigation has no farm, and enlarges the column font when that
        /// preference asks for larger worksheet lines.
        /// </summary>
        protected void OnGeneratingColumnDescription(GeneratingColumnDescriptionEventArgs e)
        {
            Guid farmId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();
            BusinessResult<Common.UserPreferenceFarm> result = InstanceFor<Common.PreferenceDataProvider>(Common.PreferenceDataProvider.Description).LoadUserPreferenceFarm(UserContext.Current.Specification.Id, UserContext.Current.Id, farmId);
            if (CheckBusinessResult(result)
                && result.Value != null
                && result.Value.AreReportWorkSheetLinesIncreased)
            {
                e.ColumnDescription.FontSize = Common.Constants.ReportWorkSheetIncreasedFontSize;
            }
        }

        /// <summary>
        /// Report commands need the base condition and a current item, and the collection of the
        /// active tab must not be empty. The summary collection is checked when the summary tab is
        /// active, the detail collection otherwise.
        /// </summary>
        protected override Boolean OnReportCommandCanExecute()
        {
            return base.OnReportCommandCanExecute() && CurrentItem != null && ((IsActiveSummaryGrid && CurrentItem.SummaryHealthTreatments.IsNotNullOrEmpty()) || (!IsActiveSummaryGrid && CurrentItem.BreederHealthTreatments.IsNotNullOrEmpty()));
        }

        /// <summary>
        /// Clears the result first. Data is reloaded with the filter module's current entity only
        /// after a view has been restored.
        /// </summary>
        protected override void Load()
        {
            CurrentEntity = new UIWorkSheetBreederHealthTreatment();

            if (IsVieWLoaded)
            {
                OnApplyFilters(FilterModule.CurrentItem.UpdatingEntity);
            }
        }

        /// <summary>
        /// Throws on a null filter. Otherwise the filter becomes the filter module's default and
        /// its apply command is run, which ends up in OnApplyFilters.
        /// </summary>
        public void LoadWithFilter(FilterWorkSheetBreederHealthTreatment filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            FilterModule.SetDefaultFilter(filter);
            FilterModule.ApplyFiltersCommand.Execute(null);
        }

        /// <summary>
        /// Main load path. The filter is validated, data is loaded page by page, and the result
        /// entity is built. After that the entity is installed, the summary-filter handler is
        /// hooked, totals and free lines are computed, collections are positioned and commands
        /// refreshed. Any failure stops the chain, and CheckBusinessResult reports the merged
        /// result at the end.
        /// </summary>
        protected override void OnApplyFilters(FilterWorkSheetBreederHealthTreatment filterEntity)
        {
            Requires.NotNull(filterEntity, nameof(filterEntity));

            Wait.ShowWaitStatus();

            BusinessResult result = new BusinessResult();

            // When the rule check fails, nothing is loaded and the previous CurrentEntity stays in
            // place.
            if (FilterWorkSheetBreederHealthTreatmentRule.CheckFilter(filterEntity).IsSuccess)
            {
                BusinessResult<WorkSheetBreederHealthTreatmentLoaded> dataResult = this.LoadData(filterEntity);
                result.Merge(dataResult);

                if (result.IsSuccess)
                {
                    BusinessResult<UIWorkSheetBreederHealthTreatment> computedResult = this.ComputeWorkSheetBreederHealthTreatment(filterEntity.ProductionUnitId, dataResult.Value);
                    result.Merge(computedResult);

                    if (result.IsSuccess)
                    {
                        CurrentEntity = computedResult.Value;
                        // The handler is hooked on the new CurrentItem's summary collection, so
                        // later grid filtering recomputes totals. Totals are first computed from
                        // all summaries.
                        CurrentItem.SummaryHealthTreatments.FilteredCollectionChanged += SummaryHealthTreatments_FilteredCollectionChanged;
                        ComputeStatistics(CurrentEntity.SummaryHealthTreatments);
                        // Must run after CurrentEntity is assigned, because AddFreeLineNumber
                        // changes CurrentEntity.BreederHealthTreatments.
                        this.AddFreeLineNumber();

                        if (CurrentEntity.SummaryHealthTreatments.Count > 0)
                        {
                            CurrentItem.SummaryHealthTreatments.MoveCurrentToFirst();
                        }

                        if (CurrentEntity.SummaryVeterinaryProducts.Count > 0)
                        {
                            CurrentItem.SummaryVeterinaryProducts.MoveCurrentToFirst();
                        }

                        if (CurrentEntity.BreederHealthTreatments.Count > 0)
                        {
                            // Refresh re-applies the view's sorting after free lines were
                            // appended, so that they sort below the real lines before the first
                            // row is selected.
                            CurrentItem.BreederHealthTreatments.Refresh();
                            CurrentItem.BreederHealthTreatments.MoveCurrentToFirst();
                        }

                        RefreshSaveToExcelContextualRibbon();
                        PrintPreviewSummaryProductCommand.Refresh();
                    }
                }
            }

            base.CheckBusinessResult(result);
        }

        /// <summary>
        /// Rebuilds the trailing free lines for the filter's current FreeLineNumber, refreshes the
        /// detail view so that they sort into place, and updates command states.
        /// </summary>
        protected override void OnClearFilters()
        {
            this.AddFreeLineNumber();
            CurrentItem.BreederHealthTreatments.Refresh();
            RefreshSaveToExcelContextualRibbon();
            PrintPreviewSummaryProductCommand.Refresh();
        }

        /// <summary>
        /// Gathers every page of projections into one WorkSheetBreederHealthTreatmentLoaded. Each
        /// call requests up to 1000 rows for the farm group and today's date and returns a
        /// continuation key. The loop ends when a call fails or the key comes back null or empty.
        /// After a failure, the value holds only the pages gathered before it.
        /// </summary>
        private BusinessResult<WorkSheetBreederHealthTreatmentLoaded> LoadData(FilterWorkSheetBreederHealthTreatment filter)
        {
            BusinessResult<WorkSheetBreederHealthTreatmentLoaded> result = new BusinessResult<WorkSheetBreederHealthTreatmentLoaded>();
            result.Value = new WorkSheetBreederHealthTreatmentLoaded();

            String nextKey = null;

            do
            {
                var projectionResult = ServiceProviderHelper<IWorkSheetBreederHealthTreatmentService>.Instance.LoadWorkSheetBreederHealthTreatmentPaginated(NavigationDataProvider.GlobalNavigationContext.FarmGroupId.Value, filter, nextKey, 1000, DateTime.Today);

                result.Merge(projectionResult);

                if (result.IsSuccess)
                {
                    result.Value.HealthTreatments.AddRange(projectionResult.Value.HealthTreatments);

                    // Breeders can appear on several pages. The first occurrence of each id is
                    // kept and later duplicates are skipped.
                    foreach (KeyValuePair<Guid, HealthTreatmentBreeder> keyValue in projectionResult.Value.Breeders)
                    {
                        if (!result.Value.Breeders.ContainsKey(keyValue.Key))
                        {
                            result.Value.Breeders.Add(keyValue.Key, keyValue.Value);
                        }
                    }

                    nextKey = projectionResult.NextKey;
                }
            } while (result.IsSuccess && !String.IsNullOrEmpty(nextKey));

            return result;
        }

        /// <summary>
        /// Builds the UI entity from the loaded data. Every treatment becomes a detail line after
        /// lookups of product, protocol, therapeutic class, breed, route, reason and batch. The
        /// first failed lookup breaks the loop, and Value is then left unset. Only treatments with
        /// a scheduled date also feed the two summaries.
        /// </summary>
        private BusinessResult<UIWorkSheetBreederHealthTreatment> ComputeWorkSheetBreederHealthTreatment(Guid productionUnitId, WorkSheetBreederHealthTreatmentLoaded breederHealthTreatments)
        {
            BusinessResult<UIWorkSheetBreederHealthTreatment> result = new BusinessResult<UIWorkSheetBreederHealthTreatment>();
            List<UIWorkSheetSummaryBreederVeterinaryProduct> summaryVeterinaryProducts = new List<UIWorkSheetSummaryBreederVeterinaryProduct>();

            UIWorkSheetBreederHealthTreatment entity = new UIWorkSheetBreederHealthTreatment();
            // The summaries and the register-number lists below share one composite key per
            // summary row; the lists are turned into BreedersList after the loop.
            Dictionary<String, UIWorkSheetSummaryBreederHealthTreatment> summariesByProtocol = new Dictionary<String, UIWorkSheetSummaryBreederHealthTreatment>();
            Dictionary<String, List<Tuple<String, String>>> freeLineBreedersDictionary = new Dictionary<String, List<Tuple<String, String>>>();

            foreach (ProjectionHealthTreatment healthTreatment in breederHealthTreatments.HealthTreatments)
            {
                UIWorkSheetDetailBreederHealthTreatment detailTreatment = new UIWorkSheetDetailBreederHealthTreatment();
                // The treatment's breeder is looked up in the loaded breeders by id.
                HealthTreatmentBreeder currentBreeder = breederHealthTreatments.Breeders[healthTreatment.BreederId.Value];
                VeterinaryProduct veterinaryProduct = null;
                HealthProtocol healthProtocol = null;
                TherapeuticClass therapeuticClass = null;

                // The product lookup always runs. A product is required because its name, short
                // name and therapeutic class are read further down.
                BusinessResult<VeterinaryProduct> veterinaryProductResult = InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(healthTreatment.VeterinaryProductId.Value);
                result.Merge(veterinaryProductResult);
                if (!result.IsSuccess)
                {
                    break;
                }

                veterinaryProduct = veterinaryProductResult.Value;

                // The protocol is optional and is resolved within the production unit. When there
                // is none, the protocol name fields stay empty.
                if (!healthTreatment.HealthProtocolId.IsNullOrEmpty())
                {
                    BusinessResult<HealthProtocol> healthProtocolResult = InstanceFor<HealthProtocolDataProvider>(HealthProtocolDataProvider.Description).GetHealthProtocol(productionUnitId, healthTreatment.HealthProtocolId.Value);
                    result.Merge(healthProtocolResult);
                    if (!result.IsSuccess)
                    {
                        break;
                    }

                    healthProtocol = healthProtocolResult.Value;
                }

                if (!String.IsNullOrEmpty(veterinaryProduct.TherapeuticClassId))
                {
                    BusinessResult<TherapeuticClass> therapeuticClassResult = InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(veterinaryProduct.TherapeuticClassId);
                    result.Merge(therapeuticClassResult);
                    if (!result.IsSuccess)
                    {
                        break;
                    }

                    therapeuticClass = therapeuticClassResult.Value;
                }

                detailTreatment.BreederId = healthTreatment.BreederId.Value;

                detailTreatment.Sex = currentBreeder.Sex;
                detailTreatment.AdditionalNo = currentBreeder.AdditionalNo;
                detailTreatment.RegisterNo = currentBreeder.RegisterNo;
                detailTreatment.EarTagNo = currentBreeder.EarTagNo;
                detailTreatment.SpecificNo = currentBreeder.SpecificNo;

                // The breeder's name is shown as boar name only for males.
                if (currentBreeder.Sex == Sex.Male)
                {
                    detailTreatment.BoarName = currentBreeder.Name;
                }

                detailTreatment.SowsGroupIds = currentBreeder.SowsGroupIds;
                detailTreatment.EntryDate = currentBreeder.EntryDate;
                detailTreatment.EntryParity = currentBreeder.EntryParity;
                detailTreatment.ExistsCovering = currentBreeder.HasCovering;
                detailTreatment.OutputDate = currentBreeder.OutputDate;
                detailTreatment.OutputNature = currentBreeder.OutputNature;
                detailTreatment.ToCull = currentBreeder.ToCull;
                detailTreatment.LastEventDate = currentBreeder.LastEventLastParityDate;
                detailTreatment.LastEventKind = currentBreeder.LastEventLastParityKind;
                detailTreatment.LastEventNature = currentBreeder.LastEventLastParityNature;
                detailTreatment.LastEventParity = currentBreeder.LastEventLastParityParity;
                detailTreatment.LocalizationId = currentBreeder.LocalizationId;

                // For a treatment dated today or earlier, the breeder's current pregnancy duration
                // is used. For a later treatment of a pregnant breeder, it is the number of days
                // from the fertilizing covering to the treatment date; for example, a covering 30
                // days before the planned date gives 30. Otherwise the field stays unset.
                if (healthTreatment.TreatmentDate.IsLessThanOrEqualTo(DateTime.Today))
                {
                    detailTreatment.PregnancyDuration = currentBreeder.PregnancyDuration;
                }
                else if (healthTreatment.Pregnant)
                {
                    if (healthTreatment.FertilizingCoveringDate != null)
                    {
                        detailTreatment.PregnancyDuration = (healthTreatment.TreatmentDate.Value - healthTreatment.FertilizingCoveringDate.Value).Days;
                    }
                }

                if (!currentBreeder.BreedId.IsNullOrEmpty())
                {
                    BusinessResult<Breeding.Lists.Breed> breedResult = InstanceFor<Breeding.Lists.BreedDataProvider>(Breeding.Lists.BreedDataProvider.Description).LoadBreed(currentBreeder.BreedId.Value);
                    result.Merge(breedResult);
                    if (!result.IsSuccess)
                    {
                        break;
                    }

                    detailTreatment.BreedCode = breedResult.Value?.Code;
                }

                // The projection's TreatmentDate is the planned date and becomes ScheduledDate.
                // RealTreatmentdate becomes the detail's TreatmentDate.
                detailTreatment.ScheduledDate = healthTreatment.TreatmentDate;
                detailTreatment.TreatmentDate = healthTreatment.RealTreatmentdate;

                if (!string.IsNullOrEmpty(healthTreatment.AdministrationRouteId))
                {
                    BusinessResult<AdministrationRoute> administrationRouteResult = InstanceFor<AdministrationRouteDataProvider>(AdministrationRouteDataProvider.Description).GetAdministrationRoute(healthTreatment.AdministrationRouteId);
                    result.Merge(administrationRouteResult);
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                    detailTreatment.AdministrationRouteName = administrationRouteResult.Value?.Name;
                }

                detailTreatment.DoseLevel = healthTreatment.DoseLevel;
                detailTreatment.Duration = healthTreatment.Duration;

                if (healthProtocol != null)
                {
                    detailTreatment.HealthProtocolName = healthProtocol.Name;
                    detailTreatment.HealthProtocolShortName = healthProtocol.ShortName;
                }

                if (!healthTreatment.HealthReasonId.IsNullOrEmpty())
                {
                    BusinessResult<HealthReason> healthReasonResult = InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReason(healthTreatment.HealthReasonId.Value);
                    result.Merge(healthReasonResult);
                    if (!result.IsSuccess)
                    {
                        break;
                    }

                    detailTreatment.HealthReasonName = healthReasonResult.Value?.Name;
                }

                detailTreatment.HealthUnitId = healthTreatment.HealthUnitId;
                detailTreatment.MedicationInterval = healthTreatment.MedicationInterval;

                // A pregnant breeder whose previous event was an effective covering is counted in
                // the following parity. For example, a previous parity of 2 gives 3; otherwise the
                // previous parity is kept.
                if (healthTreatment.Pregnant && healthTreatment.PreviousEventKind == (Breeding.BreedingEventKind.EffectiveCovering))
                {
                    detailTreatment.Parity = healthTreatment.PreviousEventParity + 1;
                }
                else
                {
                    detailTreatment.Parity = healthTreatment.PreviousEventParity;
                }

                detailTreatment.IsGilt = healthTreatment.GiltStatus;

                // The batch name is filled only when the lookup returns a batch. A treatment
                // without a batch id has it set to null explicitly.
                if (healthTreatment.BatchId.HasValue)
                {
                    var batchResult = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, productionUnitId, healthTreatment.BatchId.Value);
                    result.Merge(batchResult);
                    if (!result.IsSuccess)
                    {
                        break;
                    }

                    if (batchResult.Value != null)
                    {
                        detailTreatment.BatchName = batchResult.Value.Name;
                    }
                }
                else
                {
                    detailTreatment.BatchName = null;
                }

                // The day name follows the current culture. The week number keeps the helper's
                // text from the fifth character on.
                if (detailTreatment.ScheduledDate.HasValue)
                {
                    detailTreatment.ScheduledDay = detailTreatment.ScheduledDate.Value.ToString("dddd", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);
                    detailTreatment.ScheduledWeekNumber = PODateHelper.GetWeekNumber(detailTreatment.ScheduledDate.Value, ClientContext.Current.InstalledLicence.Country).Substring(4);
                }

                if (therapeuticClass != null)
                {
                    detailTreatment.TherapeuticClassCode = therapeuticClass.ShortName;
                    detailTreatment.TherapeuticClassName = therapeuticClass.Name;
                    // TreatmentKind holds the vaccine resource text for vaccine classes and null
                    // for any other class.
                    detailTreatment.TreatmentKind = therapeuticClass.IsVaccine ? TreatmentKind.Vaccine.GetResourceString() : null;
                }

                detailTreatment.UnitFactorId = healthTreatment.UnitFactorId;
                detailTreatment.VeterinaryProductName = veterinaryProduct.Name;
                detailTreatment.VeterinaryProductShortName = veterinaryProduct.ShortName;
                detailTreatment.WithdrawalPeriod = healthTreatment.WithdrawalPeriod;
                detailTreatment.ChineWithdrawalPeriod = healthTreatment.ChineWithdrawalPeriod;

                // Real lines sort before the padding lines made by CreateEmptyEntity, which carry
                // 1.
                detailTreatment.SortFreeLine = 0;

                // Only scheduled treatments are summarized, but unscheduled ones are still added
                // to the details below.
                if (detailTreatment.ScheduledDate.HasValue)
                {
                    // Treatments that share protocol, product, planned date and batch share one
                    // summary row; null ids format as empty text. For example, three sows given
                    // the same product on the same planned date in the same batch under the same
                    // protocol produce a single row with BreedersNumber 3.
                    String key = String.Format("{0}-{1}-{2}-{3}", healthTreatment.HealthProtocolId, healthTreatment.VeterinaryProductId, healthTreatment.TreatmentDate, healthTreatment.BatchId);

                    UIWorkSheetSummaryBreederHealthTreatment summary = null;
                    if (!summariesByProtocol.ContainsKey(key))
                    {
                        summary = new UIWorkSheetSummaryBreederHealthTreatment()
                        {
                            BatchName = detailTreatment.BatchName,
                            VeterinaryProductName = detailTreatment.VeterinaryProductName,
                            VeterinaryProductShortName = detailTreatment.VeterinaryProductShortName,
                            ScheduledDate = detailTreatment.ScheduledDate.Value,
                            TherapeuticClassCode = detailTreatment.TherapeuticClassCode,
                            TherapeuticClassName = detailTreatment.TherapeuticClassName,
                            HealthProtocolName = detailTreatment.HealthProtocolName,
                            HealthProtocolShortName = detailTreatment.HealthProtocolShortName,
                            HealthReasonName = detailTreatment.HealthReasonName,
                            ScheduledWeekNumber = detailTreatment.ScheduledWeekNumber,
                            ScheduledDay = detailTreatment.ScheduledDay
                        };
                        summariesByProtocol.Add(key, summary);
                        freeLineBreedersDictionary.Add(key, new List<Tuple<String, String>>());
                    }
                    else
                    {
                        summary = summariesByProtocol[key];
                    }

                    // Product summaries are matched by product name with ordinal comparison, not
                    // by id, so products that share a name are counted together.
                    UIWorkSheetSummaryBreederVeterinaryProduct summaryProduct = summaryVeterinaryProducts.FirstOrDefault(item => String.Equals(item.VeterinaryProductName, detailTreatment.VeterinaryProductName, StringComparison.Ordinal));
                    if (summaryProduct == null)
                    {
                        summaryProduct = new UIWorkSheetSummaryBreederVeterinaryProduct()
                        {
                            VeterinaryProductName = veterinaryProduct.Name,
                            VeterinaryProductShortName = veterinaryProduct.ShortName
                        };
                        summaryVeterinaryProducts.Add(summaryProduct);
                    }

                    // A male counts as a boar. A female also falls into exactly one subgroup: gilt
                    // when IsGilt is set, otherwise parity two or more, otherwise first parity.
                    // For example, a non-gilt female of parity 0 or 1 counts as first parity.
                    if (currentBreeder.Sex == Sex.Male)
                    {
                        summary.BoarsNumber++;
                        summaryProduct.BoarsNumber++;
                    }
                    else
                    {
                        summary.FemalesNumber++;
                        summaryProduct.FemalesNumber++;

                        if (detailTreatment.IsGilt)
                        {
                            summary.GiltsNumber++;
                            summaryProduct.GiltsNumber++;
                        }
                        else if (detailTreatment.Parity >= 2)
                        {
                            summary.ParityTwoSowsNumber++;
                            summaryProduct.ParityTwoSowsNumber++;
                        }
                        else
                        {
                            summary.FirstParitySowsNumber++;
                            summaryProduct.FirstParitySowsNumber++;
                        }
                    }

                    // The counts go up once per treatment line, so a breeder with two treatments
                    // under the same key counts twice.
                    summary.BreedersNumber++;
                    // The sort key from BreederRule.RegisterNoForSort orders the list and the raw
                    // register number is what gets displayed.
                    freeLineBreedersDictionary[key].Add(new Tuple<String, String>(BreederRule.RegisterNoForSort(currentBreeder.RegisterNo), currentBreeder.RegisterNo));

                    summaryProduct.BreedersNumber++;
                }

                entity.BreederHealthTreatments.Add(detailTreatment);
            }

            // Each summary's BreedersList gets the register numbers ordered by their sort key,
            // each followed by a space, so the text ends with a trailing space.
            foreach (KeyValuePair<String, UIWorkSheetSummaryBreederHealthTreatment> keyValuePair in summariesByProtocol)
            {
                foreach (String breedersNumber in freeLineBreedersDictionary[keyValuePair.Key].OrderBy(tuple => tuple.Item1).Select(tuple => tuple.Item2))
                {
                    keyValuePair.Value.BreedersList = keyValuePair.Value.BreedersList + breedersNumber + " ";
                }
            }

            entity.SummaryHealthTreatments = summariesByProtocol.Values.ToList();
            entity.SummaryVeterinaryProducts = summaryVeterinaryProducts;

            // Value is assigned only on success, so callers must check IsSuccess before reading
            // it.
            if (result.IsSuccess)
            {
                result.Value = entity;
            }

            return result;
        }

        /// <summary>
        /// Sums the summary counts into CurrentEntity's totals and then refreshes CurrentItem. The
        /// breeder total is females plus boars, because gilts and the sow parities are subsets of
        /// females. For example, 1 gilt and 2 sows (3 females) plus 1 boar give 4. CurrentEntity
        /// must be set beforehand.
        /// </summary>
        private void ComputeStatistics(IEnumerable<UIWorkSheetSummaryBreederHealthTreatment> healthTreatments)
        {
            int femalesNumber = 0;
            int boarsNumber = 0;
            int giltNumber = 0;
            int sowParity1Number = 0;
            int sowParity2Number = 0;

            foreach (UIWorkSheetSummaryBreederHealthTreatment summary in healthTreatments)
            {
                femalesNumber = femalesNumber + summary.FemalesNumber;
                giltNumber = giltNumber + summary.GiltsNumber;
                boarsNumber = boarsNumber + summary.BoarsNumber;
                sowParity1Number = sowParity1Number + summary.FirstParitySowsNumber;
                sowParity2Number = sowParity2Number + summary.ParityTwoSowsNumber;
            }

            CurrentEntity.TotalFemalesNumber = femalesNumber;
            CurrentEntity.TotalGiltsNumber = giltNumber;
            CurrentEntity.TotalBoarsNumber = boarsNumber;
            CurrentEntity.TotalFirstParitySowsNumber = sowParity1Number;
            CurrentEntity.TotalParityTwoSowsNumber = sowParity2Number;
            CurrentEntity.TotalBreedersNumber = femalesNumber + boarsNumber;

            CurrentItem.Refresh();
        }

        /// <summary>
        /// Applies an external filter: the advanced mode is set before the filter becomes the
        /// default, and the apply command then runs with the filter as its parameter.
        /// </summary>
        internal void ApplyFilter(FilterWorkSheetBreederHealthTreatment filter, Boolean isAdvancedMode)
        {
            FilterModule.IsAdvancedMode = isAdvancedMode;
            FilterModule.SetDefaultFilter(filter);
            FilterModule.ApplyFiltersCommand.Execute(filter);
        }

        /// <summary>
        /// Previous padding lines, recognised by an empty BreederId, are removed first so that
        /// repeated calls do not pile them up. Then FreeLineNumber new lines are appended; zero or
        /// a negative count adds none. For example, 3 adds three lines with SortFreeLine 1.
        /// </summary>
        private void AddFreeLineNumber()
        {
            CurrentEntity.BreederHealthTreatments.RemoveAll(item => item.BreederId.IsNullOrEmpty());
            if (FilterModule.CurrentEntity.FreeLineNumber > 0)
            {
                for (Int32 i = 0; i < FilterModule.CurrentEntity.FreeLineNumber; i++)
                {
                    CurrentEntity.BreederHealthTreatments.Add(CreateEmptyEntity());
                }
            }
        }

        /// <summary>
        /// Padding line with no breeder. SortFreeLine 1 puts it after every real line once the
        /// forced sort is applied.
        /// </summary>
        private UIWorkSheetDetailBreederHealthTreatment CreateEmptyEntity()
        {
            return new UIWorkSheetDetailBreederHealthTreatment()
            {
                SortFreeLine = 1
            };
        }

        /// <summary>
        /// Opens the life-history card preview for one breeder. It only does so when no filter is
        /// being edited, the ribbon function grants Normal rights, and the id is not empty; any
        /// failure from the preview is reported through CheckBusinessResult.
        /// </summary>
        public void ShowResult(Guid breederId)
        {
            if (!FilterModule.CurrentItem.IsModifying
                && FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Normal
                && !breederId.IsNullOrEmpty())
            {
                CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.Card, new List<Guid>() { breederId }, null, true, false, null));
            }
        }

        #endregion

        #region Print

        /// <summary>
        /// Re-evaluates both Excel export commands; called after loads, clears and filter edits.
        /// </summary>
        protected void RefreshSaveToExcelContextualRibbon()
        {
            SaveToExcelCustomCommand.Refresh();
            SaveToExcelSummaryProductCommand.Refresh();
        }

        #region SaveToExcelCustomCommandProperty

        /// <summary>
        /// Depends on IsActiveSummaryGrid so that the command state follows tab switches.
        /// </summary>
        [DependOn(nameof(IsActiveSummaryGrid))]
        public ViewCommand SaveToExcelCustomCommand
        {
            get { return GetValue(SaveToExcelCustomCommandProperty); }
        }

        /// <summary>
        /// Disabled while the filter is being edited. Otherwise it is enabled when the collection
        /// of the active tab exists and has rows: summaries on the summary tab, details on the
        /// other one.
        /// </summary>
        static void SaveToExcelCustomCommandProperty_CanExecute(Object sender, ViewCommandCanExecuteEventArgs<ResultWorkSheetBreederHealthTreatmentModule> e)
        {
            if (e.EntityView.IsActiveSummaryGrid)
            {
                e.CanExecute = !e.EntityView.FilterModule.CurrentItem.IsModifying && e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.SummaryHealthTreatments.IsNotNullOrEmpty();
            }
            else
            {
                e.CanExecute = !e.EntityView.FilterModule.CurrentItem.IsModifying && e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.BreederHealthTreatments.IsNotNullOrEmpty();
            }
        }

        /// <summary>
        /// The export itself is delegated to the form proxy.
        /// </summary>
        static void SaveToExcelCustomCommandProperty_Execute(Object sender, ViewCommandExecutedEventArgs<ResultWorkSheetBreederHealthTreatmentModule> e)
        {
            UIFormProxy<ResultWorkSheetBreederHealthTreatmentFormProxy>.Instance.SaveToExcelExecute();
        }

        #endregion SaveToExcelCustomCommandProperty

        #region SaveToExcelSummaryProductCommandProperty

        public ViewCommand SaveToExcelSummaryProductCommand
        {
            get { return GetValue(SaveToExcelSummaryProductCommandProperty); }
        }

        /// <summary>
        /// Available when no filter is being edited and there is at least one veterinary-product
        /// summary.
        /// </summary>
        static void SaveToExcelSummaryProductCommandProperty_CanExecute(Object sender, ViewCommandCanExecuteEventArgs<ResultWorkSheetBreederHealthTreatmentModule> e)
        {
            e.CanExecute = !e.EntityView.FilterModule.CurrentItem.IsModifying && e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.SummaryVeterinaryProducts.IsNotNullOrEmpty();
        }

        /// <summary>
        /// The command parameter must be the ExtendedDataGrid to export. Any other parameter fails
        /// the cast.
        /// </summary>
        static void SaveToExcelSummaryProductCommandProperty_Execute(Object sender, ViewCommandExecutedEventArgs<ResultWorkSheetBreederHealthTreatmentModule> e)
        {
            OfficeHelper.PasteInExcelExecute(e, (ExtendedDataGrid)e.Parameter, null);
        }

        #endregion SaveToExcelSummaryProductCommandProperty

        #region PrintPreviewSummaryProductCommandProperty

        public ViewCommand PrintPreviewSummaryProductCommand
        {
            get { return GetValue(PrintPreviewSummaryProductCommandProperty); }
        }

        public Object RefreshChart
        {
            get;
            private set;
        }

        /// <summary>
        /// Same condition as the product-summary Excel export.
        /// </summary>
        static void PrintPreviewSummaryProductCommandProperty_CanExecute(Object sender, ViewCommandCanExecuteEventArgs<ResultWorkSheetBreederHealthTreatmentModule> e)
        {
            e.CanExecute = !e.EntityView.FilterModule.CurrentItem.IsModifying && e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.SummaryVeterinaryProducts.IsNotNullOrEmpty();
        }

        /// <summary>
        /// Builds a dynamic report from the product grid passed as parameter, using the
        /// slave-header report and its title resource, and creates the preview. Afterwards the
        /// summary tab is marked active again and RefreshCurrentReport is raised.
        /// </summary>
        static void PrintPreviewSummaryProductCommandProperty_Execute(Object sender, ViewCommandExecutedEventArgs<ResultWorkSheetBreederHealthTreatmentModule> e)
        {
            e.EntityView.ReportManager.SetReportContextDynamic(ReportFunctionalityId.HealthWorkSheetSlaveHeaderSheet, (ExtendedDataGrid)e.Parameter, ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatmentForm.SlaveHeader"), null);
            e.EntityView.ReportManager.CreatePreview(false);
            e.EntityView.IsActiveSummaryGrid = true;
            e.EntityView.OnRefreshCurrentReport();
        }

        /// <summary>
        /// Fills the report's named header fields from the filter and the current results. Each
        /// case ends with continue, and fields with other names are left untouched.
        /// </summary>
        protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            Requires.NotNull(e, nameof(e));

            POContext poContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

            // Lists below are built with a leading separator that is stripped at the end with
            // Substring(separator length). For example, with separator S the list "SaSb" becomes
            // "aSb".
            String sepBetweenValues = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");
            foreach (FieldData fieldData in e.FieldsData)
            {
                String key = fieldData.Field.Name;
                String propertyList;
                switch (key)
                {
                    // Skipped when navigation has no farm. A failed farm or unit load falls back
                    // to the id in "D" format. Without a production unit in the filter only the
                    // farm name is shown; otherwise the farm name is combined with the unit's site
                    // number.
                    case "UF_FARMNAME":
                        if (poContext.FarmId == null)
                        {
                            continue;
                        }

                        BusinessResult<Company.Farm> farmResult = InstanceFor<Company.FarmDataProvider>(Company.FarmDataProvider.Description).LoadFarm(poContext, poContext.FarmId.Value);
                        CheckBusinessResult(farmResult);

                        String farmName;
                        if (!farmResult.IsSuccess || (farmResult.Value == null))
                        {
                            farmName = poContext.FarmId.Value.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            farmName = farmResult.Value.Name;
                        }

                        if (FilterModule.CurrentEntity.ProductionUnitId.IsNullOrEmpty())
                        {
                            fieldData.Value = farmName;
                        }
                        else
                        {
                            BusinessResult<Company.ProductionUnit> productionUnitresult = InstanceFor<Company.FarmDataProvider>(Company.FarmDataProvider.Description).LoadProductionUnit(poContext, FilterModule.CurrentEntity.ProductionUnitId);
                            CheckBusinessResult(productionUnitresult);

                            String productionUnitName;
                            if (!productionUnitresult.IsSuccess || (productionUnitresult.Value == null))
                            {
                                productionUnitName = FilterModule.CurrentEntity.ProductionUnitId.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
                            }
                            else
                            {
                                productionUnitName = productionUnitresult.Value.SiteNumber;
                            }

                            fieldData.Value = ReportRule.GetFarmNameAndSiteNumber(farmName, productionUnitName);
                        }

                        continue;

                    // The title resource depends on the selected report's theme and is formatted
                    // with the current view name and uppercased. For any other theme the field
                    // keeps its value.
                    case "UF_TITLE":
                        if (ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.HealthWorkSheetBreederFormSheet)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatmentForm.ScheduledHealthTreatmentReportTitle", ViewManager.CurrentView.Name).ToUpper(System.Globalization.CultureInfo.CurrentCulture);
                            continue;
                        }

                        if (ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.HealthWorkSheetHeaderSheet)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatmentForm.BreederHealthTreatmentsReportTitle", ViewManager.CurrentView.Name).ToUpper(System.Globalization.CultureInfo.CurrentCulture);
                            continue;
                        }

                        if (ReportManager.SelectedReport.ReportFunctionalThemeId == ReportFunctionalThemeId.HealthWorkSheetSlaveHeaderSheet)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatmentForm.SlaveHeaderReportTitle", ViewManager.CurrentView.Name).ToUpper(System.Globalization.CultureInfo.CurrentCulture);
                            continue;
                        }

                        continue;

                    case "UF_SHOWTITLE":
                        fieldData.Value = 1;
                        continue;

                    // In batch mode this lists the names of the filter's batches, skipping failed
                    // loads. In period mode it shows the from/to dates when both are set and an
                    // empty text otherwise. When neither mode is on the field is left as it was.
                    case "UF_DETAIL_LINE1":
                        if (FilterModule.CurrentEntity.IsBatchSelected)
                        {
                            String fbList = String.Empty;
                            foreach (Guid batch in FilterModule.CurrentEntity.BatchIds)
                            {
                                var result = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, FilterModule.CurrentEntity.ProductionUnitId, batch);
                                CheckBusinessResult(result);

                                if (result.IsSuccess)
                                {
                                    fbList += sepBetweenValues + result.Value.Name;
                                }
                            }

                            if (!String.IsNullOrEmpty(fbList))
                            {
                                fbList = fbList.Substring(sepBetweenValues.Length);
                            }

                            // The resource format depends on whether the field already has text: a
                            // first-element format when empty, a next-element format otherwise.
                            String propertyFilterFormat = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterHeaderListFirstElement" : "Core.Breeding.Logs.Common.FilterHeaderListNextElement";

                            fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(propertyFilterFormat, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.Batch"), fbList);
                            continue;
                        }

                        if (!FilterModule.CurrentEntity.IsPeriodSelected)
                        {
                            continue;
                        }

                        if (FilterModule.CurrentEntity.DateFrom != null && FilterModule.CurrentEntity.DateTo != null)
                        {
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterFromTo", FilterModule.CurrentEntity.DateFrom.Value.ToString("d", System.Globalization.CultureInfo.CurrentCulture), FilterModule.CurrentEntity.DateTo.Value.ToString("d", System.Globalization.CultureInfo.CurrentCulture));
                            continue;
                        }

                        fieldData.Value = String.Empty;
                        continue;

                    // Counts real rows, meaning those with a breeder id, in the detail collection
                    // as currently filtered. Sows are females that are not gilts. A population is
                    // counted only when the filter has no populations or includes it, and excluded
                    // ones stay null.
                    case "UF_DETAIL_LINE3":
                        fieldData.Value = String.Empty;

                        Int32? sowsNumber = null;
                        Int32? giltsNumber = null;
                        Int32? boarsNumber = null;
                        Int32 numberTotal = 0;

                        List<UIWorkSheetDetailBreederHealthTreatment> details = this.CurrentItem.BreederHealthTreatments.GetFilteredCollection().Select(view => view.Entity).ToList();

                        if (FilterModule.CurrentEntity.Populations.IsNullOrEmpty() || FilterModule.CurrentEntity.Populations.Contains(HealthProtocolPopulation.SowBatch) == true)
                        {
                            sowsNumber = details.Where(item => !item.BreederId.IsNullOrEmpty() && item.Sex == Sex.Female && item.IsGilt == false).Count();
                        }

                        if (FilterModule.CurrentEntity.Populations.IsNullOrEmpty() || FilterModule.CurrentEntity.Populations.Contains(HealthProtocolPopulation.GiltBatch) == true)
                        {
                            giltsNumber = details.Where(item => !item.BreederId.IsNullOrEmpty() && item.Sex == Sex.Female && item.IsGilt == true).Count();
                        }

                        if (FilterModule.CurrentEntity.Populations.IsNullOrEmpty() || FilterModule.CurrentEntity.Populations.Contains(HealthProtocolPopulation.BoarBatch) == true)
                        {
                            boarsNumber = details.Where(item => !item.BreederId.IsNullOrEmpty() && item.Sex == Sex.Male).Count();
                        }

                        // Populations that were not counted contribute zero to the total.
                        numberTotal = sowsNumber.GetValueOrDefault(0) + giltsNumber.GetValueOrDefault(0) + boarsNumber.GetValueOrDefault(0);

                        fieldData.Value = (String)fieldData.Value + GetFieldDataTotalBreeders(sowsNumber, giltsNumber, boarsNumber, numberTotal, sepBetweenValues);
                        continue;

                    // Builds one line from several filter parts in turn: protocols, products, sows
                    // groups, localizations, entry period and the two exclusions. Each part is
                    // appended only when set and uses the first- or next-element format depending
                    // on whether text is already present.
                    case "UF_DETAIL_LINE2":
                        fieldData.Value = String.Empty;

                        if (FilterModule.CurrentEntity.ProtocolIds.IsNotNullOrEmpty())
                        {
                            propertyList = String.Empty;
                            foreach (Guid protocol in FilterModule.CurrentEntity.ProtocolIds)
                            {
                                HealthProtocolDataProvider healthProtocolDataProvider = InstanceFor<HealthProtocolDataProvider>(HealthProtocolDataProvider.Description);
                                var resultHealthProtocol = healthProtocolDataProvider.GetHealthProtocol(poContext.ProductionUnitId.GetValueOrDefault(), protocol);
                                CheckBusinessResult(resultHealthProtocol);
                                if (resultHealthProtocol.IsSuccess && resultHealthProtocol.Value != null)
                                {
                                    propertyList = propertyList + sepBetweenValues + resultHealthProtocol.Value.Name;
                                }
                            }

                            String propertyFilterFormat = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";

                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(propertyFilterFormat, ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.FilterWorkSheetBreederHealthTreatmentControl.Protocol"), propertyList.Length > 0 ? propertyList.Substring(sepBetweenValues.Length) : String.Empty);
                        }

                        if (FilterModule.CurrentEntity.VeterinaryProductIds.IsNotNullOrEmpty())
                        {
                            String veterinaryProductList = String.Empty;
                            foreach (Guid veterinaryProductId in FilterModule.CurrentEntity.VeterinaryProductIds)
                            {
                                var result = InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(veterinaryProductId);
                                CheckBusinessResult(result);

                                if (result.IsSuccess)
                                {
                                    veterinaryProductList = veterinaryProductList + sepBetweenValues + result.Value.Name;
                                }
                            }

                            String veterinaryProductFilterFormat = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";

                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(veterinaryProductFilterFormat, ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.FilterWorkSheetBreederHealthTreatmentControl.Product"), veterinaryProductList.Length > 0 ? veterinaryProductList.Substring(sepBetweenValues.Length) : String.Empty);
                        }

                        if (!FilterModule.CurrentEntity.SowsGroupIds.IsEmpty())
                        {
                            String sowsGroupList = String.Empty;
                            foreach (Guid sowsGroupId in FilterModule.CurrentEntity.SowsGroupIds)
                            {
                                SowsGroupDataProvider sowsGroupDataProvider = InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description);
                                var resultSowsGroup = sowsGroupDataProvider.LoadSowsGroup(poContext.ProductionUnitId.GetValueOrDefault(), sowsGroupId);
                                CheckBusinessResult(resultSowsGroup);

                                if (resultSowsGroup.IsSuccess)
                                {
                                    // When the group is not found, its id in "D" format is shown
                                    // instead.
                                    sowsGroupList = sowsGroupList + sepBetweenValues + (resultSowsGroup.IsSuccess && resultSowsGroup.Value != null ? resultSowsGroup.Value.Code : sowsGroupId.ToString("D", System.Globalization.CultureInfo.CurrentCulture));
                                }
                            }

                            String sowsGroupFilterFormat = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";

                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(sowsGroupFilterFormat, ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.FilterWorkSheetBreederHealthTreatmentControl.Group"), sowsGroupList.Length > 0 ? sowsGroupList.Substring(sepBetweenValues.Length) : String.Empty);
                        }

                        if (!FilterModule.CurrentEntity.LocalizationIds.IsNullOrEmpty())
                        {
                            String localisationList = String.Empty;
                            // All localization keys are turned into one separator-joined text in a
                            // single provider call. When that call fails the list stays empty.
                            BusinessResult<String> localiszationResult = InstanceFor<Common.Localizations.LocalizationDataProvider>(Common.Localizations.LocalizationDataProvider.Description).KeysToText(FilterModule.CurrentEntity.LocalizationIds, sepBetweenValues);
                            CheckBusinessResult(localiszationResult);
                            if (localiszationResult.IsSuccess)
                            {
                                localisationList = localiszationResult.Value;
                            }

                            String localisationFormat = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";

                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(localisationFormat, ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.FilterWorkSheetBreederHealthTreatmentControl.Localization"), localisationList);
                        }

                        // Chooses the from-to, from-only or to-only wording depending on which
                        // entry dates are set.
                        if (FilterModule.CurrentEntity.EntryDateFrom != null || FilterModule.CurrentEntity.EntryDateTo != null)
                        {
                            String periodList = String.Empty;
                            if (FilterModule.CurrentEntity.EntryDateFrom != null && FilterModule.CurrentEntity.EntryDateTo != null)
                            {
                                periodList = ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.FilterWorkSheetBreederHealthTreatmentControl.EntryPeriodFromTo", FilterModule.CurrentEntity.EntryDateFrom.Value.ToString("d", System.Globalization.CultureInfo.CurrentCulture), FilterModule.CurrentEntity.EntryDateTo.Value.ToString("d", System.Globalization.CultureInfo.CurrentCulture));
                            }
                            else if (FilterModule.CurrentEntity.EntryDateFrom != null)
                            {
                                periodList = ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.FilterWorkSheetBreederHealthTreatmentControl.EntryPeriodFrom", FilterModule.CurrentEntity.EntryDateFrom.Value.ToString("d", System.Globalization.CultureInfo.CurrentCulture));
                            }
                            else if (FilterModule.CurrentEntity.EntryDateTo != null)
                            {
                                periodList = ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.FilterWorkSheetBreederHealthTreatmentControl.EntryPeriodTo", FilterModule.CurrentEntity.EntryDateTo.Value.ToString("d", System.Globalization.CultureInfo.CurrentCulture));
                            }
                            else
                            {
                                periodList = String.Empty;
                            }

                            if (periodList.IsNotNullOrEmpty())
                            {
                                String periodFilterFormat = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElementNoName" : "Core.Breeding.Logs.Common.FilterListNextElementNoName";
                                fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(periodFilterFormat, periodList);
                            }
                        }

                        if (FilterModule.CurrentEntity.IsExcludedTreated)
                        {
                            propertyList = ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.FilterWorkSheetBreederHealthTreatmentControl.IsExcludeTreated");
                            String excludeTreated = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElementNoName" : "Core.Breeding.Logs.Common.FilterListNextElementNoName";
                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(excludeTreated, propertyList);
                        }

                        if (FilterModule.CurrentEntity.IsExcludedToCull)
                        {
                            propertyList = ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.FilterWorkSheetBreederHealthTreatmentControl.IsExcludeToCull");
                            String excludeToCull = String.IsNullOrEmpty((String)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElementNoName" : "Core.Breeding.Logs.Common.FilterListNextElementNoName";
                            fieldData.Value = (String)fieldData.Value + ApplicationResources.Instance.GetString(excludeToCull, propertyList);
                        }

                        continue;

                    // Appends one entry per veterinary-product summary, made of the product name
                    // and its breeder count, after any text the field already holds.
                    case "UF_DETAIL_LINE4":
                        propertyList = String.Empty;
                        foreach (UIWorkSheetSummaryBreederVeterinaryProduct summaryProduct in this.CurrentItem.UpdatingEntity.SummaryVeterinaryProducts)
                        {
                            propertyList = propertyList + sepBetweenValues + ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterListFirstElement", summaryProduct.VeterinaryProductName, summaryProduct.BreedersNumber.ToString());
                        }

                        if (propertyList.IsNotNullOrEmpty())
                        {
                            fieldData.Value = (String)fieldData.Value + propertyList.Substring(sepBetweenValues.Length);
                        }
                        continue;

                    // Footer made of the application name and the running application's Millesime
                    // value.
                    case "UF_APPNAME":
                        fieldData.Value = ApplicationResources.Instance.GetString("Application.Main.ReportFooter", ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Application.Current.Millesime);
                        continue;
                }
            }
        }

        /// <summary>
        /// Formats the breeder-count line. It applies the same population rule as its caller, so an
        /// entry appears only for an included population, and a null count shows as 0. For example,
        /// with populations sows and boars, 5 sows and 2 boars, it lists those two entries inside
        /// the total of 7.
        /// </summary>
        protected String GetFieldDataTotalBreeders(Int32? sows, Int32? gilts, Int32? boars, Int32 total, String sepBetweenValues)
        {
            String breednersNumbersDetail = String.Empty;

            if (FilterModule.CurrentEntity.Populations.IsNullOrEmpty() || FilterModule.CurrentEntity.Populations.Contains(HealthProtocolPopulation.SowBatch))
            {
                breednersNumbersDetail = breednersNumbersDetail + sepBetweenValues + ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.FilterWorkSheetBreederHealthTreatmentControl.SowsNumber", sows.GetValueOrDefault(0));
            }

            if (FilterModule.CurrentEntity.Populations.IsNullOrEmpty() || FilterModule.CurrentEntity.Populations.Contains(HealthProtocolPopulation.GiltBatch))
            {
                breednersNumbersDetail = breednersNumbersDetail + sepBetweenValues + ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.FilterWorkSheetBreederHealthTreatmentControl.GiltsNumber", gilts.GetValueOrDefault(0));
            }

            if (FilterModule.CurrentEntity.Populations.IsNullOrEmpty() || FilterModule.CurrentEntity.Populations.Contains(HealthProtocolPopulation.BoarBatch))
            {
                breednersNumbersDetail = breednersNumbersDetail + sepBetweenValues + ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.FilterWorkSheetBreederHealthTreatmentControl.BoarsNumber", boars.GetValueOrDefault(0));
            }

            if (breednersNumbersDetail.IsNotNullOrEmpty())
            {
                // Removes the leading separator left by the first appended entry.
                breednersNumbersDetail = breednersNumbersDetail.Substring(sepBetweenValues.Length);
            }

            String animalsDetail = ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.FilterWorkSheetBreederHealthTreatmentControl.AnimalsDetail", breednersNumbersDetail);

            return ApplicationResources.Instance.GetString("Core.Health.WorkSheets.Breeders.FilterWorkSheetBreederHealthTreatmentControl.BreedersNumber", total, animalsDetail);
        }

        #endregion PrintPreviewSummaryProductCommandProperty

        #endregion Print

        #endregion Methods
    }
}
