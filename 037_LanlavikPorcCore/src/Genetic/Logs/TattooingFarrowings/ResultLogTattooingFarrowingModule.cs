/*
 * A list view-model for a tattooing and farrowing logbook. It loads log rows from
 * ILogTattooingFarrowingService in two ways: LoadData, when the view manager restores a saved
 * session, and OnApplyFilters, when the filter module applies a filter. Both paths do the same
 * work: set the tattooing visibility flags, refresh the boar cache, compute Total, complete remark
 * values, fill CurrentEntities, and group by production unit when more than one unit is filtered.
 * OnInitialized must run first, because it builds DefaultFilterEntity and hooks the view-manager
 * callbacks that later read and write it. Column rights come from breeding preferences, and
 * NeedUniqueFieldsData fills the printed report's header fields from the current filter.
 */
namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings
{
    using Lanlavik.Data;
    using Lanlavik.Data.FormatState;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Boars.Results;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Reports;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Reporting.Data.Behaviors.Request;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Rights;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Documents;
    using Lanlavik.Windows.Controls;
    using System.Collections.Specialized;

    /// <summary>
    /// Module for result TattooingFarrowing logbook
    /// </summary>
    public class ResultLogTattooingFarrowingModule : POLogListModule<LogTattooingFarrowing, ResultLogTattooingFarrowing.LogTattooingFarrowingView, FilterLogTattooingFarrowing, ResultLogTattooingFarrowing.FilterLogTattooingFarrowingView, FilterLogTattooingFarrowingModule>
    {
        /// <summary>
        /// Instantiate the module with no options.
        /// </summary>
        public ResultLogTattooingFarrowingModule()
            : this(new UIModuleOption[0])
        {
        }

        /// <summary>
        /// Instantiate the module with options.
        /// </summary>
        /// <param name="moduleOptions">The UIModule options to instantiate the module with.</param>
        public ResultLogTattooingFarrowingModule(UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }

        /// <summary>
        /// Registers the view properties and commands of the module.
        /// </summary>
        static ResultLogTattooingFarrowingModule()
        {
            // The static constructor creates every property and command definition once, before
            // any instance exists. The string given to each definition identifies it, and
            // SendFilterToView and GetFilterFromView use IsSimpleListProperty.Name and
            // IsDetailListProperty.Name as keys in the saved session data.
            IsSimpleListProperty = new ViewBase<ListOfEntities<LogTattooingFarrowing>>.ViewValueProperty<ResultLogTattooingFarrowingModule, bool>("IsSimpleList");
            IsDetailListProperty = new ViewBase<ListOfEntities<LogTattooingFarrowing>>.ViewValueProperty<ResultLogTattooingFarrowingModule, bool>("IsDetailList");
            FemalesTattooingVisibleProperty = new ViewBase<ListOfEntities<LogTattooingFarrowing>>.ViewValueProperty<ResultLogTattooingFarrowingModule, bool>("FemalesTattooingVisible");
            MalesTattooingVisibleProperty = new ViewBase<ListOfEntities<LogTattooingFarrowing>>.ViewValueProperty<ResultLogTattooingFarrowingModule, bool>("MalesTattooingVisible");
            StillbornsTattooingVisibleProperty = new ViewBase<ListOfEntities<LogTattooingFarrowing>>.ViewValueProperty<ResultLogTattooingFarrowingModule, bool>("StillbornsTattooingVisible");
            TotalProperty = new ViewBase<ListOfEntities<LogTattooingFarrowing>>.ViewValueProperty<ResultLogTattooingFarrowingModule, LogTattooingFarrowing>("Total");
            // The command runs ShowSowCareerSheetPreviewCommandProperty_Execute. It is given an
            // empty gesture array, so no input gesture is attached to it here.
            ShowSowCareerSheetPreviewCommandProperty = new ViewBase<ListOfEntities<LogTattooingFarrowing>>.ViewCommandProperty<ResultLogTattooingFarrowingModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute, new IExtendedInputGesture[0]);

            // Both list-mode flags are wired to handlers with the same body, so changing either
            // flag notifies every current row in the same way.
            IsSimpleListProperty.Changed += IsSimpleListProperty_Changed;
            IsDetailListProperty.Changed += IsDetailListProperty_Changed;
        }

        #region Properties

        #region IsSimpleList
        /// <summary>
        /// The property definition for the IsSimpleListProperty property.
        /// </summary>
        public static readonly ViewBase<ListOfEntities<LogTattooingFarrowing>>.ViewValueProperty<ResultLogTattooingFarrowingModule, bool> IsSimpleListProperty;

        /// <summary>
        /// The property definition for the IsDetailListProperty property.
        /// </summary>
        public static readonly ViewBase<ListOfEntities<LogTattooingFarrowing>>.ViewValueProperty<ResultLogTattooingFarrowingModule, bool> IsDetailListProperty;
        /// <summary>
        /// Gets or Sets IsSimpleList
        /// </summary>
        public bool IsSimpleList
        {
            // The value lives in the view's property store rather than in a field. Setting it goes
            // through SetValue, which is where the Changed event registered in the static
            // constructor comes from.
            get { return this.GetValue<bool>(IsSimpleListProperty); }
            set { this.SetValue<bool>(IsSimpleListProperty, value); }
        }

        /// <summary>
        /// Gets or Sets IsDetailList
        /// </summary>
        public bool IsDetailList
        {
            // Stored the same way as IsSimpleList. OnInitialized sets it to false while
            // IsSimpleList is set to true, and a restored session may overwrite both.
            get { return this.GetValue<bool>(IsDetailListProperty); }
            set { this.SetValue<bool>(IsDetailListProperty, value); }
        }

        /// <summary>
        /// Called when IsDetailList changes: the items are notified of the list mode change.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Impacted properties arguments.</param>
        private static void IsDetailListProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<LogTattooingFarrowing>, ResultLogTattooingFarrowingModule, bool> e)
        {
            // The handler inverts SimpleDetailListChanged on each row instead of assigning a mode.
            // Every mode change therefore alters the row property whatever its previous value was.
            // The active mode itself is read from IsSimpleList or IsDetailList, not from this
            // flag.
            foreach (ResultLogTattooingFarrowing.LogTattooingFarrowingView view in e.EntityView.CurrentItems)
            {
                // The loop covers e.EntityView.CurrentItems, the rows currently held by the view.
                // Rows loaded after the change are not touched here.
                view.SimpleDetailListChanged = !view.SimpleDetailListChanged;
            }
        }

        /// <summary>
        /// Called when IsSimpleList changes: the items are notified of the list mode change.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Impacted properties arguments.</param>
        private static void IsSimpleListProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<LogTattooingFarrowing>, ResultLogTattooingFarrowingModule, bool> e)
        {
            // The same inversion as in IsDetailListProperty_Changed. A change to IsSimpleList
            // alone is enough to notify the rows.
            foreach (ResultLogTattooingFarrowing.LogTattooingFarrowingView view in e.EntityView.CurrentItems)
            {
                view.SimpleDetailListChanged = !view.SimpleDetailListChanged;
            }
        }

        /// <summary>
        /// The production unit column is readable only when the current navigation context reports
        /// many breeding production units. Otherwise RightType.Nothing is returned for the column.
        /// </summary>
        public RightType ProductionUnitColumnRightType
        {
            // The navigation data provider is looked up through InstanceFor on each read, so the
            // value follows the current navigation context rather than a cached one.
            get { return this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit ? RightType.Read : RightType.Nothing; }
        }

        /// <summary>
        /// DependOn ties this and the following column rights to BreedingPreferenceContextChanged,
        /// so they are re-evaluated when the preference context changes. This one grants Read when
        /// the farm input preference asks for an additional number.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType AdditionalNumberColumnRightType
        {
            get { return BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo ? RightType.Read : RightType.Nothing; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType OrderNoTattooingColumnRightType
        {
            // The order number column is shown only when the farm's identification kind is exactly
            // OrderNo. Any other kind gives Nothing.
            get { return BreedingPreferenceContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.OrderNo ? RightType.Read : RightType.Nothing; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType SpecificNoColumnRightType
        {
            // The specific number column follows the farm-level IsInputSpecificNo preference, in
            // the same way as the additional number column.
            get { return BreedingPreferenceContext.PreferenceInputFarm.IsInputSpecificNo ? RightType.Read : RightType.Nothing; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BreedColumnRightType
        {
            // Production-unit preferences are combined with Any. One unit asking for breed input
            // is enough to grant Read, and an empty preference list gives Nothing.
            get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed) ? RightType.Read : RightType.Nothing; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BatchColumnRightType
        {
            // The batch column is readable when at least one batch-management preference uses a
            // mode other than NoManagement. If every entry is NoManagement, or there are no
            // entries, the column gets Nothing.
            get { return BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Values.Any(pbm => pbm.BatchesManagementMode != BatchesManagementMode.NoManagement) ? RightType.Read : RightType.Nothing; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType TotalBornRightType
        {
            // Like the breed column, the total born column is shown as soon as any production unit
            // asks for that input.
            get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputTotalBorn) ? RightType.Read : RightType.Nothing; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType StillbornRightType
        {
            // The stillborn count column follows the same rule: Read if any production unit inputs
            // stillborns.
            get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputStillborn) ? RightType.Read : RightType.Nothing; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType MummifiedRightType
        {
            // The mummified count column is shown when any production unit's preference asks for
            // mummified input.
            get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputMummified) ? RightType.Read : RightType.Nothing; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType MaleLivebornRightType
        {
            // The male liveborn column is Read when any production unit inputs male liveborns.
            get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputMaleLiveborn) ? RightType.Read : RightType.Nothing; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType FemaleLivebornRightType
        {
            // The female liveborn column is Read when any production unit inputs female liveborns.
            get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputFemaleLiveborn) ? RightType.Read : RightType.Nothing; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType KeptRightType
        {
            // The kept column is Read when any production unit inputs the kept count.
            get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputKept) ? RightType.Read : RightType.Nothing; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType LivebornTotalWeightRightType
        {
            // The liveborn total weight column depends on the IsInputLivebornWeight preference of
            // any production unit.
            get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLivebornWeight) ? RightType.Read : RightType.Nothing; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType OperatorColumnRightType
        {
            // The operator column is Read if any production unit records the event operator.
            get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputEventOperator) ? RightType.Read : RightType.Nothing; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType LocalizationColumnRightType
        {
            // The localization column is Read if any production unit records a localization.
            get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization) ? RightType.Read : RightType.Nothing; }
        }
        #endregion IsSimpleList

        #region FemalesTattooingVisible
        /// <summary>
        /// The property definition for the FemalesTattooingVisibleProperty property.
        /// </summary>
        public static readonly ViewBase<ListOfEntities<LogTattooingFarrowing>>.ViewValueProperty<ResultLogTattooingFarrowingModule, bool> FemalesTattooingVisibleProperty;

        /// <summary>
        /// Gets or Sets FemalesTattooingVisible
        /// </summary>
        public bool FemalesTattooingVisible
        {
            // This flag is copied from FarmCrossBreed.FemalesTattooing after a successful load.
            // When the loaded result has no FarmCrossBreed, the previous value is kept.
            get { return this.GetValue<bool>(FemalesTattooingVisibleProperty); }
            set { this.SetValue<bool>(FemalesTattooingVisibleProperty, value); }
        }
        #endregion FemalesTattooingVisible

        #region MalesTattooingVisible
        /// <summary>
        /// The property definition for the MalesTattooingVisibleProperty property.
        /// </summary>
        public static readonly ViewBase<ListOfEntities<LogTattooingFarrowing>>.ViewValueProperty<ResultLogTattooingFarrowingModule, bool> MalesTattooingVisibleProperty;

        /// <summary>
        /// Gets or Sets MalesTattooingVisible
        /// </summary>
        public bool MalesTattooingVisible
        {
            // Updated alongside FemalesTattooingVisible from the same FarmCrossBreed, and likewise
            // left unchanged when FarmCrossBreed is null.
            get { return this.GetValue<bool>(MalesTattooingVisibleProperty); }
            set { this.SetValue<bool>(MalesTattooingVisibleProperty, value); }
        }
        #endregion MalesTattooingVisible

        #region StillbornsTattooingVisible
        /// <summary>
        /// The property definition for the StillbornsTattooingVisibleProperty property.
        /// </summary>
        public static readonly ViewBase<ListOfEntities<LogTattooingFarrowing>>.ViewValueProperty<ResultLogTattooingFarrowingModule, bool> StillbornsTattooingVisibleProperty;

        /// <summary>
        /// Gets or Sets StillbornsTattooingVisible
        /// </summary>
        public bool StillbornsTattooingVisible
        {
            // Updated from FarmCrossBreed.StillbornsTattooing, under the same conditions as the
            // other two tattooing flags.
            get { return this.GetValue<bool>(StillbornsTattooingVisibleProperty); }
            set { this.SetValue<bool>(StillbornsTattooingVisibleProperty, value); }
        }
        #endregion StillbornsTattooingVisible

        #region Total
        /// <summary>
        /// The property definition for the TotalProperty property.
        /// </summary>
        public static readonly ViewBase<ListOfEntities<LogTattooingFarrowing>>.ViewValueProperty<ResultLogTattooingFarrowingModule, LogTattooingFarrowing> TotalProperty;

        /// <summary>
        /// Gets or Sets Total
        /// </summary>
        public LogTattooingFarrowing Total
        {
            // Total is a LogTattooingFarrowing built by LogTattooingFarrowingRule.GetTotal. It is
            // set from the full loaded list on each load, and again from the filtered rows
            // whenever the filtered collection changes.
            get { return this.GetValue<LogTattooingFarrowing>(TotalProperty); }
            set { this.SetValue<LogTattooingFarrowing>(TotalProperty, value); }
        }
        #endregion Total

        /// <summary>
        /// Gets the View-Model for the FilterModule.
        /// </summary>
        public override FilterLogTattooingFarrowingModule FilterModule
        {
            // The filter module is resolved through InstanceFor on every access rather than
            // stored. The default filter, the applied filter and the report fields all go through
            // this property.
            get { return this.InstanceFor<FilterLogTattooingFarrowingModule>(FilterLogTattooingFarrowingModule.Description); }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Called after the Module has been initialized.
        /// 
        /// We are overridden so that the default filter is created.
        /// </summary>
        public override void OnInitialized()
        {
            // The base initialization runs first. The rest of this method uses FilterModule,
            // ViewManager and CurrentItems, which are expected to be available after it.
            base.OnInitialized();

            // default filter
            this.DefaultFilterEntity = new FilterLogTattooingFarrowing();
            // The default filter selects on the farrowing event period. If the navigation context
            // has a production unit, that unit's id is added to the filter; otherwise the unit
            // list is left as created.
            this.DefaultFilterEntity.Period = BreedingEventKind.FarrowingEvent;
            if (this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId != null)
            {
                this.DefaultFilterEntity.ProductionUnitIds.Add(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value);
            }

            // Simple list is the default mode. These assignments run before the session callbacks
            // are hooked, so a restored session can still override them through GetFilterFromView.
            this.IsSimpleList = true;
            this.IsDetailList = false;

            // The same DefaultFilterEntity instance is handed to the filter module.
            // GetFilterFromView later changes its Period before LoadData reads it.
            this.FilterModule.SetDefaultFilter(this.DefaultFilterEntity);

            // The naming is crossed on purpose: GetViewValues gets the values to save from
            // SendFilterToView, and SetViewValues passes saved values to GetFilterFromView, which
            // restores them and reloads the list.
            this.ViewManager.GetViewValues = SendFilterToView;
            this.ViewManager.SetViewValues = GetFilterFromView;
            // Hooked so that every format state applied to the grid first loses its
            // ProductionUnitId grouping. That grouping is managed by the loading code instead.
            this.ViewManager.BeforeApplyFormatState = BeforeApplyFormatState;

            // Event sur la listview des résultats pour trouver le TOTAL
            this.CurrentItems.FilteredCollectionChanged += this.CurrentItems_FilteredCollectionChanged;
        }

        /// <summary>
        /// Gets or sets Filter view-model instance.
        /// This filter is copied into FilterModule.CurrentEntity,
        /// after that it is used by FilterModule.
        /// It is used only to restore/save session filters
        /// </summary>
        protected FilterLogTattooingFarrowing DefaultFilterEntity { get; set; }

        /// <summary>
        /// Send the filter with all fields to the view
        /// </summary>
        /// <returns>All values.</returns>
        private Dictionary<string, string> SendFilterToView()
        {
            // Returns three entries. The period is saved as its enum data value, read from the
            // filter module's current updating entity rather than from DefaultFilterEntity. The
            // two flags are formatted with the invariant culture, so bool.Parse reads back "True"
            // or "False" whatever the user's culture.
            return new Dictionary<string, string>
                      {
                        { ResultLogTattooingFarrowing.FilterLogTattooingFarrowingView.PeriodProperty.Name, EnumHelper.GetDataValue(this.FilterModule.CurrentItem.UpdatingEntity.Period) },
                        { IsSimpleListProperty.Name, this.IsSimpleList.ToString(System.Globalization.CultureInfo.InvariantCulture) },
                        { IsDetailListProperty.Name, this.IsDetailList.ToString(System.Globalization.CultureInfo.InvariantCulture) }
                      };
        }

        /// <summary>
        /// Get the filter from the view.
        /// </summary>
        /// <param name="data">Data containing stored filters.</param>
        private void GetFilterFromView(Dictionary<string, string> data)
        {
            // Update the filter module
            if (this.DefaultFilterEntity != null)
            {
                // Each key is optional: a missing key leaves the current value as it is. The
                // period is restored only into an existing DefaultFilterEntity, and LoadData then
                // passes it to the service.
                if (data.ContainsKey(ResultLogTattooingFarrowing.FilterLogTattooingFarrowingView.PeriodProperty.Name))
                {
                    this.DefaultFilterEntity.Period = data[ResultLogTattooingFarrowing.FilterLogTattooingFarrowingView.PeriodProperty.Name].GetValueOfEnum<BreedingEventKind>();
                } 
            }

            // bool.Parse accepts only "True" or "False" (case-insensitive) and throws
            // FormatException otherwise. Assigning the flag raises the change handler, which
            // toggles the rows.
            if (data.ContainsKey(IsSimpleListProperty.Name))
            {
                this.IsSimpleList = bool.Parse(data[IsSimpleListProperty.Name]);
            }

            // Restored after IsSimpleList, so both handlers may run during one restore, and each
            // one inverts the rows' flag again.
            if (data.ContainsKey(IsDetailListProperty.Name))
            {
                this.IsDetailList = bool.Parse(data[IsDetailListProperty.Name]);
            }

            // Execute query.
            this.LoadData();
        }

        
        #endregion Constructors

        #region Filters

        /// <summary>
        /// Event sur le changement du résultat du filtre
        /// </summary>
        /// <param name="sender">DataListView</param>
        /// <param name="e">Selection changed</param>
        void CurrentItems_FilteredCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The total covers only the rows that pass the list's current filter, since it is
            // built from GetFilteredCollection, not from all loaded entities. The reporting ribbon
            // is refreshed so it reflects the new filtered state.
            this.Total = LogTattooingFarrowingRule.GetTotal((from item in this.CurrentItems.GetFilteredCollection() select item.Entity).ToList());
            this.RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// Apply filters and refresh the list of entities.
        /// </summary>
        /// <param name="filter">The filter to apply.</param>
        internal void ApplyFilter(FilterLogTattooingFarrowing filter)
        {
            // An internal entry point that forwards to the protected OnApplyFilters, so code in
            // the same assembly can trigger a filtered load.
            this.OnApplyFilters(filter);
        }

        #endregion Filters

        #region FormatState

        /// <summary>
        /// Appeler avant l'application du format
        /// (Suppression du groupement si le filtrage ne porte que sur un seul élevage)
        /// </summary>
        /// <param name="formatState">The format state to apply</param>
        protected MainFormatState BeforeApplyFormatState(MainFormatState formatState)
        {
            // A null format state is rejected with ArgumentNullException before it is inspected.
            if (formatState == null)
            {
                throw new ArgumentNullException("formatState");
            }

            // Only a format state whose runtime type is exactly ExtendedDataGridFormatState is
            // picked; derived types do not match. If there are several, the first one is used.
            ExtendedDataGridFormatState gdfs = formatState.FormatStates.FirstOrDefault(item => item.GetType() == typeof(ExtendedDataGridFormatState)) as ExtendedDataGridFormatState;
            if ((gdfs != null) && (!gdfs.GroupDescriptions.IsNullOrEmpty()))
            {
                // Removing the saved ProductionUnitId grouping lets the load methods decide that
                // grouping from the number of production units in the filter. The same instance,
                // modified in place, is returned.
                gdfs.GroupDescriptions.Remove("ProductionUnitId");
            }

            return formatState;
        }
        #endregion FormatState

        #region loadData
        /// <summary>
        /// Load data and calculate TOTAL
        /// </summary>
        private void LoadData()
        {
            // A load happens only when the navigation context has a production unit. Otherwise the
            // filter module gets a three-month window ending today and the list is not loaded.
            if (this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId != null)
            {
                // The wait status is shown before the synchronous service call.
                Wait.ShowWaitStatus();

                // This loads by farm, production unit, restored period, today's date and the user
                // specification id. The service returns the data together with the filter it
                // applied.
                BusinessResult<LogTattooingFarrowingLoaded> businessResult = ServiceProviderHelper<ILogTattooingFarrowingService>.Instance.LoadLogTattooingFarrowingLoaded(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value, this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, this.DefaultFilterEntity.Period, DateTime.Today, UserContext.Current.Specification.Id);
                // Both the call and the returned filter must pass. Unlike OnApplyFilters, the
                // outcome is checked here through IsSuccess, not CheckBusinessResult. On failure
                // nothing in the module is changed.
                if (businessResult.IsSuccess && LogTattooingFarrowingRule.CheckLogTattooingFarrowingFilter(businessResult.Value.Filter).IsSuccess)
                {
                    // The filter returned by the service becomes the filter module's default, so
                    // the filter panel shows the criteria that produced the rows.
                    this.FilterModule.SetDefaultFilter(businessResult.Value.Filter);

                    if (businessResult.Value.FarmCrossBreed != null)
                    {
                        this.FemalesTattooingVisible = businessResult.Value.FarmCrossBreed.FemalesTattooing;
                        this.MalesTattooingVisible = businessResult.Value.FarmCrossBreed.MalesTattooing;
                        this.StillbornsTattooingVisible = businessResult.Value.FarmCrossBreed.StillbornsTattooing;
                    }

                    // The boar cache is refreshed with the boars from this result before the rows
                    // are loaded into the list.
                    this.InstanceFor<BoarResultGeneticDataProvider>(BoarResultGeneticDataProvider.Description).UpdateCache(businessResult.Value.Boars.ToList());

                    // The total is first computed over every returned row. Later changes to the
                    // filtered collection recompute it in CurrentItems_FilteredCollectionChanged.
                    this.Total = LogTattooingFarrowingRule.GetTotal(businessResult.Value.TattooingFarrowings);

                    // Remarks
                    BusinessResult<List<PreviewedRemarkValue>> businessResultForFarrowingRemarkValues = this.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Logbook, RemarkSubConceptKind.TattooingFarrowingFarrowing);
                    // Merging folds each remark load into businessResult. The IsSuccess check
                    // below then reflects the main load and both remark loads together.
                    businessResult.Merge(businessResultForFarrowingRemarkValues);

                    BusinessResult<List<PreviewedRemarkValue>> businessResultForWeaningRemarkValues = this.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Logbook, RemarkSubConceptKind.TattooingFarrowingWeaning);
                    businessResult.Merge(businessResultForWeaningRemarkValues);

                    // If either remark load failed, remark completion is skipped, but the rows are
                    // still loaded below because that step is outside this check.
                    if (businessResult.IsSuccess)
                    {
                        foreach (TattooingFarrowings.LogTattooingFarrowing logTattooingFarrowing in businessResult.Value.TattooingFarrowings)
                        {
                            // Each row's farrowing and weaning remark values are completed against
                            // the previewed remark list of the matching sub-concept.
                            RemarkValuesView.CompleteRemarkValues(logTattooingFarrowing.FarrowingRemarkValues, businessResultForFarrowingRemarkValues.Value);
                            RemarkValuesView.CompleteRemarkValues(logTattooingFarrowing.WeaningRemarkValues, businessResultForWeaningRemarkValues.Value);
                        }
                    }

                    this.CurrentEntities.LoadFrom(businessResult.Value.TattooingFarrowings);
                    // Moving to the first row happens only when rows exist, so an empty result
                    // leaves no current item.
                    if (this.CurrentEntities.Count > 0)
                    {
                        this.CurrentItems.MoveCurrentToFirst();
                    }

                    // Any earlier ProductionUnitId grouping is removed first, so repeated loads do
                    // not stack groupings. The cast requires every group description to be a
                    // PropertyGroupDescription.
                    GroupDescription pgd = this.CurrentItems.GroupDescriptions.FirstOrDefault(item => ((PropertyGroupDescription)item).PropertyName.Equals("ProductionUnitId"));
                    if (pgd != null)
                    {
                        this.CurrentItems.GroupDescriptions.Remove(pgd);
                    }

                    // Grouping by production unit is inserted at index 0, making it the outermost
                    // level, and only when the returned filter covers more than one unit. With one
                    // unit the list stays flat; with two or more it is grouped.
                    if (businessResult.Value.Filter.ProductionUnitIds.Count > 1)
                    {
                        this.CurrentItems.GroupDescriptions.Insert(0, new ExtendedPropertyGroupDescription("ProductionUnitId"));
                    }
                }
            }
            else
            {
                // Without a production unit, the filter dates run from three months before today
                // up to today. AddMonths keeps the day of the month but clamps it to the target
                // month's length, so the 31st maps to the last day of a shorter month.
                this.FilterModule.SetDefaultFilter(new FilterLogTattooingFarrowing { DateTo = DateTime.Today, DateFrom = DateTime.Today.AddMonths(-3) });
            }
        }
        #endregion loadData

        #region Overrides of POLogListModule

        /// <summary>
        /// Clearing the filters empties the list by loading an empty collection. Nothing is
        /// requested from the service.
        /// </summary>
        protected override void OnClearFilters()
        {
            Wait.ShowWaitStatus();

            this.CurrentEntities.LoadFrom(new List<LogTattooingFarrowing>());
        }

        protected override void OnApplyFilters(FilterLogTattooingFarrowing filterEntity)
        {
            // A null filter is rejected before any service call is made.
            if (filterEntity == null)
            {
                throw new ArgumentNullException("filterEntity");
            }

            Wait.ShowWaitStatus();

            // This loads with the full filter entity for the navigation context's farm.
            // CheckBusinessResult decides whether the result is used; on failure the previous
            // rows, total and flags stay in place.
            BusinessResult<LogTattooingFarrowingLoaded> businessResult = ServiceProviderHelper<ILogTattooingFarrowingService>.Instance.LoadLogTattooingFarrowings(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value, filterEntity, UserContext.Current.Specification.Id);
            if (this.CheckBusinessResult(businessResult))
            {
                // As in LoadData, the tattooing visibility flags change only when the result
                // carries a FarmCrossBreed.
                if (businessResult.Value.FarmCrossBreed != null)
                {
                    this.FemalesTattooingVisible = businessResult.Value.FarmCrossBreed.FemalesTattooing;
                    this.MalesTattooingVisible = businessResult.Value.FarmCrossBreed.MalesTattooing;
                    this.StillbornsTattooingVisible = businessResult.Value.FarmCrossBreed.StillbornsTattooing;
                }

                // The boar cache is replaced with the boars from this result, the same step
                // LoadData performs.
                this.InstanceFor<BoarResultGeneticDataProvider>(BoarResultGeneticDataProvider.Description).UpdateCache(businessResult.Value.Boars.ToList());

                // The total is taken over every returned row before the rows reach the list.
                this.Total = LogTattooingFarrowingRule.GetTotal(businessResult.Value.TattooingFarrowings);

                // Remarks
                BusinessResult<List<PreviewedRemarkValue>> businessResultForFarrowingRemarkValues = this.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Logbook, RemarkSubConceptKind.TattooingFarrowingFarrowing);
                // Both remark results are merged into the main result, so the IsSuccess test below
                // covers all three loads.
                businessResult.Merge(businessResultForFarrowingRemarkValues);

                BusinessResult<List<PreviewedRemarkValue>> businessResultForWeaningRemarkValues = this.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Logbook, RemarkSubConceptKind.TattooingFarrowingWeaning);
                businessResult.Merge(businessResultForWeaningRemarkValues);

                if (businessResult.IsSuccess)
                {
                    foreach (TattooingFarrowings.LogTattooingFarrowing logTattooingFarrowing in businessResult.Value.TattooingFarrowings)
                    {
                        // The same per-row completion as in LoadData: farrowing remarks against
                        // the farrowing previews, weaning remarks against the weaning previews.
                        RemarkValuesView.CompleteRemarkValues(logTattooingFarrowing.FarrowingRemarkValues, businessResultForFarrowingRemarkValues.Value);
                        RemarkValuesView.CompleteRemarkValues(logTattooingFarrowing.WeaningRemarkValues, businessResultForWeaningRemarkValues.Value);
                    }
                }

                // LoadFrom replaces the listed entities. The first row becomes current only when
                // the result is not empty.
                this.CurrentEntities.LoadFrom(businessResult.Value.TattooingFarrowings);
                if (this.CurrentEntities.Count > 0)
                {
                    this.CurrentItems.MoveCurrentToFirst();
                }

                // Uses == where LoadData uses Equals; for strings both compare by value. The same
                // cast requirement on group descriptions applies.
                GroupDescription pgd = this.CurrentItems.GroupDescriptions.FirstOrDefault(item => ((PropertyGroupDescription)item).PropertyName == "ProductionUnitId");
                if (pgd != null)
                {
                    this.CurrentItems.GroupDescriptions.Remove(pgd);
                }

                // Here the grouping decision uses the filter passed in, not the filter returned by
                // the service. More than one production unit inserts the outermost grouping.
                if (filterEntity.ProductionUnitIds.Count > 1)
                {
                    this.CurrentItems.GroupDescriptions.Insert(0, new ExtendedPropertyGroupDescription("ProductionUnitId"));
                }
            }
        }
        #endregion Overrides of POLogListModule

        #region ShowSowCareerSheetPreviewCommand

        /// <summary>
        /// The property definition for the ShowSowCareerSheetPreviewCommand property.
        /// </summary>
        public static readonly ViewBase<ListOfEntities<LogTattooingFarrowing>>.ViewCommandProperty<ResultLogTattooingFarrowingModule> ShowSowCareerSheetPreviewCommandProperty;

        /// <summary>
        /// Gets ShowSowCareerSheetPreviewCommand
        /// </summary>
        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            // The command is read-only. Its instance comes from the property store, created from
            // the definition registered in the static constructor.
            get { return this.GetValue<ViewCommand>(ShowSowCareerSheetPreviewCommandProperty); }
        }

        /// <summary>
        /// Execute ShowSowCareerSheetPreviewCommandProperty
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Impacted properties arguments.</param>
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultLogTattooingFarrowingModule> e)
        {
            // The preview opens only if three conditions all hold: the life-history sow card
            // function has the Allow right, the list is not empty, and a row is current. Otherwise
            // nothing happens.
            if ((FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Allow) && (!e.EntityView.CurrentItems.IsNullOrEmpty()) && (e.EntityView.CurrentItems.CurrentItem != null))
            {
                // Only the current row's sow id is passed to the report preview. Any failure in
                // the returned result is handled by CheckBusinessResult.
                e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.ReportLifeHistorySowCard, new List<Guid> { e.EntityView.CurrentItems.CurrentItem.SowId }, null, true, false, null));
            }
        }
        #endregion ShowSowCareerSheetPreviewCommand

        #region NeedFieldsData

        /// <summary>
        /// Appelé pour récupérer les données lorsqu'un premier champ est demandé.
        /// </summary>
        /// <param name="e">NeedFieldsDataEventArgs</param>
        protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            // A null argument is rejected before any field is filled.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // The navigation context is read once and reused for every field in this call.
            POContext context = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

            // The separator is used both to join breeds, batches and sow groups and to convert
            // localization keys to text.
            string listSeparator = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");

            // Each requested field is filled according to its name. Names that match no case are
            // left untouched.
            foreach (FieldData field in e.FieldsData)
            {
                string fieldName = field.Field.Name;

                switch (fieldName)
                {
                    case "UF_FARMNAME":
                        // The farm name is filled only when the context has a farm. If the farm
                        // load fails CheckBusinessResult, the field is left unset.
                        if (context.FarmId != null)
                        {
                            BusinessResult<Farm> businessResult = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description)
                                                                      .LoadFarm(context, context.FarmId.Value);
                            if (this.CheckBusinessResult(businessResult))
                            {
                                // When the load succeeds but returns no farm, the farm id is used
                                // instead, formatted with "D" as a hyphenated GUID.
                                string farmName = businessResult.IsSuccess && (businessResult.Value != null)
                                                      ? businessResult.Value.Name
                                                      : context.FarmId.Value.ToString("D",
                                                                                      CultureInfo.CurrentCulture);
                                // With no production units in the filter, the field holds just the
                                // farm name. Otherwise the site numbers are appended through
                                // ReportRule.GetFarmNameAndSiteNumbers, with "," passed as the
                                // separator.
                                if (this.FilterModule.CurrentEntity.ProductionUnitIds.IsEmpty())
                                {
                                    field.Value = farmName;
                                }
                                else
                                {
                                    List<string> siteNumbers = new List<string>();

                                    foreach (Guid pid in this.FilterModule.CurrentEntity.ProductionUnitIds)
                                    {
                                        BusinessResult<ProductionUnit> result =
                                            this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).
                                                LoadProductionUnit(context, pid);
                                        // A unit whose load fails CheckBusinessResult is left out
                                        // of the site numbers. A unit that loads with no value
                                        // contributes its id as a GUID string instead.
                                        if (this.CheckBusinessResult(result))
                                        {
                                            string pustn = result.IsSuccess && (result.Value != null)
                                                               ? result.Value.SiteNumber
                                                               : pid.ToString("D", CultureInfo.CurrentCulture);
                                            siteNumbers.Add(pustn);
                                        }
                                    }

                                    field.Value = ReportRule.GetFarmNameAndSiteNumbers(farmName, siteNumbers, ",");
                                }
                            }
                        }

                        break;

                    case "UF_TITLE":
                        // The title resource is uppercased using the current culture's casing
                        // rules.
                        field.Value =
                            ApplicationResources.Instance.GetString(
                                "Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingForm.FormTitle").
                                ToUpper(CultureInfo.CurrentCulture);
                        break;

                    case "UF_SHOWTITLE":
                        // An integer 1 is stored, not a boolean or a string.
                        field.Value = 1;
                        break;

                    case "UF_DETAIL_LINE1":
                        string extractSortPeriod = string.Empty;

                        // Only the farrowing and weaning periods have a label. Any other period
                        // kind leaves the label empty, and it is still passed into the date
                        // resource.
                        switch (this.FilterModule.CurrentEntity.Period)
                        {
                            case BreedingEventKind.FarrowingEvent:
                                extractSortPeriod =
                                    ApplicationResources.Instance.GetString(
                                        "Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingForm.ReportFarrowingPeriod");
                                break;

                            case BreedingEventKind.WeaningEvent:
                                extractSortPeriod =
                                    ApplicationResources.Instance.GetString(
                                        "Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingForm.ReportWeaningPeriod");
                                break;
                        }

                        // Four outcomes: both dates use the FromTo resource, only a start date
                        // uses From, only an end date uses To, and no dates give an empty line.
                        // Dates are formatted with the short date pattern "d" of the current
                        // culture.
                        if (this.FilterModule.CurrentEntity.DateFrom != null)
                        {
                            if (this.FilterModule.CurrentEntity.DateTo != null)
                            {
                                field.Value =
                                    ApplicationResources.Instance.GetString(
                                        "Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingForm.ReportFilterPeriodFromTo", extractSortPeriod, this.FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture), this.FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
                            }
                            else
                            {
                                field.Value =
                                    ApplicationResources.Instance.GetString(
                                        "Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingForm.ReportFilterPeriodFrom", extractSortPeriod, this.FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture));
                            }
                        }
                        else
                        {
                            if (this.FilterModule.CurrentEntity.DateTo != null)
                            {
                                field.Value =
                                    ApplicationResources.Instance.GetString(
                                        "Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingForm.ReportFilterPeriodTo", extractSortPeriod, this.FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
                            }
                            else
                            {
                                field.Value = string.Empty;
                            }
                        }

                        break;

                    case "UF_DETAIL_LINE2":
                        // Pour Simple List
                        if (this.IsSimpleList)
                        {
                            // The line starts with the list-mode label. Each filter appended below
                            // picks the FirstElement or NextElement resource depending on whether
                            // the field already holds text.
                            field.Value =
                                ApplicationResources.Instance.GetString(
                                        "Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingForm.ReportSimpleList");
                        }
                        else
                        {
                            field.Value =
                                ApplicationResources.Instance.GetString(
                                        "Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingForm.ReportDetailList");
                        }

                        // affichage des filtres
                        // femelle
                        if (this.FilterModule.CurrentEntity.SowId != null)
                        {
                            // The register number is taken from a listed row of the filter's sow.
                            ResultLogTattooingFarrowing.LogTattooingFarrowingView sowItem = this.CurrentItems.Cast<ResultLogTattooingFarrowing.LogTattooingFarrowingView>().FirstOrDefault(item => item.SowId == this.FilterModule.CurrentEntity.SowId);
                            // The register number comes from the first listed row for the filter's
                            // sow. If that sow has no listed row, no mother filter text is added.
                            string sowRegisterNo = sowItem != null ? sowItem.RegisterNo : null;
                            if (!sowRegisterNo.IsNullOrEmpty())
                            {
                                // The field value is cast to string to test for emptiness. An
                                // empty line selects the first-element format, and a non-empty one
                                // selects the next-element format.
                                string resourceFilterPath = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                                field.Value = field.Value +
                                    ApplicationResources.Instance.GetString(resourceFilterPath, ApplicationResources.Instance.GetString("Core.Genetic.Logs.TattooingFarrowings.FilterLogTattooingFarrowingControl.Mother"), sowRegisterNo);
                            }
                        }

                        // verrat
                        if (this.FilterModule.CurrentEntity.BoarId != null)
                        {
                            string boarFilter = string.Empty;
                            // The boar is looked up with the filter's boar id and production
                            // units. When no boar is found, boarFilter stays empty and no father
                            // filter text is added.
                            BoarResultIdentity boar = this.InstanceFor<BoarResultDataProvider>(BoarResultDataProvider.Description).LoadBoar(this.FilterModule.CurrentEntity.BoarId, this.FilterModule.CurrentEntity.ProductionUnitIds);
                            if (boar != null)
                            {
                                // The label is built from the boar's register number, additional
                                // number, name and kind.
                                boarFilter = boar == null ? this.FilterModule.CurrentEntity.BoarId.Value.ToString("D", CultureInfo.CurrentCulture) : BoarRule.GetBoarLabel(boar.RegisterNo, boar.AdditionalNo, boar.Name, boar.Kind);
                            }

                            if (!boarFilter.IsNullOrEmpty())
                            {
                                string resourceFilterPath = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                                field.Value = field.Value +
                                    ApplicationResources.Instance.GetString(resourceFilterPath, ApplicationResources.Instance.GetString("Core.Genetic.Logs.TattooingFarrowings.FilterLogTattooingFarrowingControl.Father"), boarFilter);
                            }
                        }

                        // Races marquées
                        if (!this.FilterModule.CurrentEntity.ChildBreedIds.IsEmpty())
                        {
                            // Breed codes are collected one by one. A breed whose load fails
                            // CheckBusinessResult is skipped, and a breed that loads with no value
                            // contributes its id as a GUID string.
                            string breedsText = string.Empty;

                            foreach (Guid breedId in this.FilterModule.CurrentEntity.ChildBreedIds)
                            {
                                BusinessResult<Breed> businessResult = this.InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreed(breedId);
                                if (this.CheckBusinessResult(businessResult))
                                {
                                    // Each code is prefixed with the separator, so the text starts
                                    // with one extra separator. With a separator of ", " and codes
                                    // A and B, breedsText becomes ", A, B", and the Substring
                                    // below trims it to "A, B".
                                    breedsText = breedsText + listSeparator + (businessResult.IsSuccess && (businessResult.Value != null) ? businessResult.Value.Code : breedId.ToString("D", CultureInfo.CurrentCulture));
                                }
                            }

                            string resourceFilterPath = string.IsNullOrEmpty((string)field.Value)
                                                            ? "//Core.Breeding.Logs.Common.FilterListFirstElement"
                                                            : "//Core.Breeding.Logs.Common.FilterListNextElement";

                            if (!breedsText.IsNullOrEmpty())
                            {
                                field.Value = field.Value +
                                              ApplicationResources.Instance.GetString(resourceFilterPath, ApplicationResources.Instance.GetString("Core.Genetic.Logs.TattooingFarrowings.FilterLogTattooingFarrowingControl.TattooingBreed"), breedsText.Substring(listSeparator.Length));
                            }
                        }

                        // Lots
                        if ((this.FilterModule.CurrentEntity.ProductionUnitIds.Count >= 1) && (!this.FilterModule.CurrentEntity.BatchIds.IsEmpty()))
                        {
                            string batchesText = string.Empty;

                            foreach (Guid batchId in this.FilterModule.CurrentEntity.BatchIds)
                            {
                                BusinessResult<Batch> businessResult = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, this.FilterModule.CurrentEntity.ProductionUnitIds[0], batchId);
                                if (this.CheckBusinessResult(businessResult))
                                {
                                    // Batch names are built like the breed codes: separator first,
                                    // with the leading separator removed by Substring when the
                                    // text is appended.
                                    batchesText = batchesText + listSeparator + businessResult.Value.Name;
                                }
                            }

                            string firstFilterLabelPath = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            if (!batchesText.IsNullOrEmpty())
                            {
                                field.Value = field.Value +
                                    ApplicationResources.Instance.GetString(firstFilterLabelPath, ApplicationResources.Instance.GetString("Core.Genetic.Logs.TattooingFarrowings.FilterLogTattooingFarrowingControl.Batch"), batchesText.Substring(listSeparator.Length));
                            }
                        }

                        // Localisations
                        if (!this.FilterModule.CurrentEntity.LocalizationIds.IsNullOrEmpty())
                        {
                            string localizationsText = string.Empty;
                            // The localization provider converts all the keys to one joined text
                            // in a single call, so there is no leading separator to strip. If the
                            // call fails CheckBusinessResult, nothing is appended.
                            BusinessResult<string> businessResult = this.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).KeysToText(this.FilterModule.CurrentEntity.LocalizationIds, listSeparator);
                            if (this.CheckBusinessResult(businessResult))
                            {
                                localizationsText = businessResult.Value;
                            }

                            string resourceFilterPath = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                            if (!localizationsText.IsNullOrEmpty())
                            {
                                field.Value = field.Value +
                                    ApplicationResources.Instance.GetString(resourceFilterPath, ApplicationResources.Instance.GetString("Core.Genetic.Logs.TattooingFarrowings.FilterLogTattooingFarrowingControl.Localization"), localizationsText);
                            }
                        }

                        // Groupes de truies
                        if (this.FilterModule.CurrentEntity.SowsGroupIds.IsEmpty())
                        {
                            // This break leaves the switch for the current field only. The foreach
                            // moves on, so the remaining fields are still filled.
                            break;
                        }

                        string groupsText = string.Empty;

                        foreach (Guid groupId in this.FilterModule.CurrentEntity.SowsGroupIds)
                        {
                            // Each sow group is loaded within the context's production unit, or
                            // within Guid.Empty when the context has none.
                            BusinessResult<SowsGroup> businessResult = this.InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroup(context.ProductionUnitId ?? Guid.Empty, groupId);
                            if (this.CheckBusinessResult(businessResult))
                            {
                                // The group name is used when it loads, and the group id when the
                                // load succeeds with no value. The leading separator is trimmed
                                // when the text is appended.
                                groupsText = groupsText + listSeparator + (businessResult.IsSuccess && (businessResult.Value != null) ? businessResult.Value.Name : groupId.ToString("D", CultureInfo.CurrentCulture));
                            }
                        }

                        string firstAllFilterLabelPath = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";

                        if (!groupsText.IsNullOrEmpty())
                        {
                            field.Value = field.Value +
                                ApplicationResources.Instance.GetString(firstAllFilterLabelPath, ApplicationResources.Instance.GetString("Core.Genetic.Logs.TattooingFarrowings.FilterLogTattooingFarrowingControl.Group"), groupsText.Substring(listSeparator.Length));
                        }

                        break;

                    case "UF_DETAIL_LINE3":
                        // The statistics line uses FilteredCount, the number of rows that pass the
                        // list's current filter, which may be fewer than the rows loaded.
                        field.Value = ApplicationResources.Instance.GetString("Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingForm.ReportStat", this.CurrentItems.FilteredCount);
                        break;

                    case "UF_APPNAME":
                        // The footer combines the application name resource with the current
                        // application's Millesime value.
                        field.Value = ApplicationResources.Instance.GetString(
                            "Application.Main.ReportFooter",
                            ApplicationResources.Instance.GetString("Application.Main.ApplicationName"),
                            Lanlavik.Progiciel.Windows.Application.Current.Millesime);
                        break;
                }
            }
        }
        #endregion
    }
}
