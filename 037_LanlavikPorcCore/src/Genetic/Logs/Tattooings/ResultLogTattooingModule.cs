/*
 * Loads the tattooing log for the current farm, turns each record into a grid row enriched with
 * birth event, sow, boar, genealogy and delivery data, and derives two chart datasets from the
 * rows: a status chart bucketed by batch, week or month, and a sold-to chart bucketed by
 * recipient. Data reaches the screen by two routes, and both end in LoadLogTattooingData.
 * GetFilterFromView calls LoadData, which asks the service for a prebuilt log, while
 * OnApplyFilters loads with the user's filter. LoadLogTattooingData fills CurrentEntities, sets
 * the column flags, IsBatchMode and the grouping, and rebuilds both graphs. Selecting a status bar
 * calls the public SetTattooingSoldGraphInformation(int), which narrows the sold chart to that
 * bar's litters. The shared fields (graph lists, IsBatchMode, SelectedBatchId, Graph2 interval
 * dates, IsElementSelected) are read back by the chart titles and by the report field handlers at
 * the end.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Visifire.Charts;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Genetic.Logs;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Genetic;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.Input;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
	/// <summary>
	/// The generic arguments bind the list to UILogTattooing rows and FilterLogTattooing filters
	/// edited by FilterLogTattooingModule. The base class supplies CurrentEntities, CurrentItems
	/// and the report and Excel commands that the overrides below gate.
	/// </summary>
	public class ResultLogTattooingModule : POLogListModule<UILogTattooing, ResultLogTattooing.UILogTattooingView, FilterLogTattooing, ResultLogTattooing.FilterLogTattooingView, FilterLogTattooingModule>
	{
		#region Properties
		/// <summary>
		/// When this flag changes, the handler attached in the constructor switches the default
		/// period kind between LastDays and Farrowing. BeforeApplyFormatState also uses it to
		/// choose chart or grid display, and SendFilterToView and GetFilterFromView skip the period
		/// kind exchange while it is set.
		/// </summary>
		public static readonly ViewValueProperty<ResultLogTattooingModule, bool> IsAnalysisLaunchedProperty = new ViewValueProperty<ResultLogTattooingModule, bool>("IsAnalysisLaunched");
		public bool IsAnalysisLaunched
		{
			get { return this.GetValue(IsAnalysisLaunchedProperty); }
			set { this.SetValue(IsAnalysisLaunchedProperty, value); }
		}

		/// <summary>
		/// Receives the display mode id that BeforeApplyFormatState forces into the form format
		/// state: the Chart id when analysis is launched, the Grid id otherwise.
		/// </summary>
		public static readonly ViewValueProperty<ResultLogTattooingModule, string> CurrentDisplayDataModeProperty = new ViewValueProperty<ResultLogTattooingModule, string>("CurrentDisplayDataMode");
		public string CurrentDisplayDataMode
		{
			get { return this.GetValue(CurrentDisplayDataModeProperty); }
			set { this.SetValue(CurrentDisplayDataModeProperty, value); }
		}

		/// <summary>
		/// This flag and the four teat test flags below are overwritten from the loaded data by
		/// SetCrossBreedPreference on every load. Each one feeds a matching RightType property that
		/// shows or masks a grid column.
		/// </summary>
		public static readonly ViewValueProperty<ResultLogTattooingModule, bool> StillbornsTattooingProperty = new ViewValueProperty<ResultLogTattooingModule, bool>("StillbornsTattooing");
		public bool StillbornsTattooing
		{
			get { return this.GetValue(StillbornsTattooingProperty); }
			set { this.SetValue(StillbornsTattooingProperty, value); }
		}

		public static readonly ViewValueProperty<ResultLogTattooingModule, bool> GoodTeastsTestProperty = new ViewValueProperty<ResultLogTattooingModule, bool>("GoodTeastsTest");
		public bool GoodTeastsTest
		{
			get { return this.GetValue(GoodTeastsTestProperty); }
			set { this.SetValue(GoodTeastsTestProperty, value); }
		}

		public static readonly ViewValueProperty<ResultLogTattooingModule, bool> GoodLeftRightTeatsTestProperty = new ViewValueProperty<ResultLogTattooingModule, bool>("GoodLeftRightTeatsTest");
		public bool GoodLeftRightTeatsTest
		{
			get { return this.GetValue(GoodLeftRightTeatsTestProperty); }
			set { this.SetValue(GoodLeftRightTeatsTestProperty, value); }
		}

		public static readonly ViewValueProperty<ResultLogTattooingModule, bool> BadTeastTestProperty = new ViewValueProperty<ResultLogTattooingModule, bool>("BadTeastTest");
		public bool BadTeastTest
		{
			get { return this.GetValue(BadTeastTestProperty); }
			set { this.SetValue(BadTeastTestProperty, value); }
		}

		public static readonly ViewValueProperty<ResultLogTattooingModule, bool> BadLeftRightTeastsTestProperty = new ViewValueProperty<ResultLogTattooingModule, bool>("BadLeftRightTeastsTest");
		public bool BadLeftRightTeastsTest
		{
			get { return this.GetValue(BadLeftRightTeastsTestProperty); }
			set { this.SetValue(BadLeftRightTeastsTestProperty, value); }
		}

		/// <summary>
		/// The production unit column is read/write only when the navigation context reports
		/// several breeding production units. Otherwise it is masked, because every row would carry
		/// the same unit.
		/// </summary>
		public RightType ProductionUnitColumnRightType
		{
			get { return this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit ? RightType.ReadWrite : RightType.Masked; }
		}

		[DependOn("BreedingPreferenceContextChanged")]
		public RightType OrderNoColumnRightType
		{
			// The order number column is shown only for the SeparatedAllNos identification kind,
			// the same condition under which ConvertLogTattooingToUILogTattooing fills OrderNo.
			get { return BreedingPreferenceContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.SeparatedAllNos ? RightType.ReadWrite : RightType.Masked; }
		}

		[DependOn("BreedingPreferenceContextChanged")]
		public RightType AdditionalNoColumnRightType
		{
			get { return BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo ? RightType.ReadWrite : RightType.Masked; }
		}

		[DependOn("BreedingPreferenceContextChanged")]
		public RightType SpecificNoColumnRightType
		{
			get { return BreedingPreferenceContext.PreferenceInputFarm.IsInputSpecificNo ? RightType.ReadWrite : RightType.Masked; }
		}

		[DependOn("BreedingPreferenceContextChanged")]
		public RightType BreedColumnRightType
		{
			// One production unit with breed input enabled is enough to show the breed column for
			// every row.
			get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed) ? RightType.ReadWrite : RightType.Masked; }
		}

		[DependOn("BreedingPreferenceContextChanged")]
		public RightType BatchColumnRightType
		{
			// The batch column is shown as soon as any production unit has a batch management mode
			// other than NoManagement.
			get { return BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Values.Any(pbm => pbm.BatchesManagementMode != BatchesManagementMode.NoManagement) ? RightType.ReadWrite : RightType.Masked; }
		}

		[DependOn("BreedingPreferenceContextChanged")]
		public RightType LocalizationColumnRightType
		{
			get { return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization) ? RightType.ReadWrite : RightType.Masked; }
		}

		[DependOn("StillbornsTattooing")]
		public RightType StillbornsTattooingRightType
		{
			// This property and the four below map their flag directly: true gives ReadWrite,
			// false gives Masked.
			get { return StillbornsTattooing ? RightType.ReadWrite : RightType.Masked; }
		}

		[DependOn("GoodTeastsTest")]
		public RightType GoodTeastsTestRightType
		{
			get { return GoodTeastsTest ? RightType.ReadWrite : RightType.Masked; }
		}

		[DependOn("GoodLeftRightTeatsTest")]
		public RightType GoodLeftRightTeatsTestRightType
		{
			get { return GoodLeftRightTeatsTest ? RightType.ReadWrite : RightType.Masked; }
		}

		[DependOn("BadTeastTest")]
		public RightType BadTeastsTestRightType
		{
			get { return BadTeastTest ? RightType.ReadWrite : RightType.Masked; }
		}

		[DependOn("BadLeftRightTeastsTest")]
		public RightType BadLeftRightTeastsTestRightType
		{
			get { return BadLeftRightTeastsTest ? RightType.ReadWrite : RightType.Masked; }
		}

		/// <summary>
		/// Holds one entry per status interval, each with an Id handed out 0, 1, 2… in creation
		/// order. The public SetTattooingSoldGraphInformation uses the Id it receives as an index
		/// into this list.
		/// </summary>
		public List<UILogTattooingStatusGraph> TattooingsStatusGraph { get; private set; }

		/// <summary>
		/// Holds one entry per recipient third; the Guid.Empty key collects sales with no known
		/// buyer.
		/// </summary>
		public List<UILogTattooingSoldGraph> TattooingsSoldGraph { get; private set; }

		/// <summary>
		/// Set only in batch mode, when a status bar is selected; GetLogTattooingsSoldGraphSubTitle
		/// loads this batch to name it in the sold chart title.
		/// </summary>
		public Guid? SelectedBatchId { get; private set; }

		/// <summary>
		/// These three values encode the bucketing chosen by ComputeGraphInformation: batch,
		/// ISO-like week per country rules, or calendar month.
		/// </summary>
		public static readonly int graphPeriodKindBatch = 0;
		public static readonly int graphPeriodKindWeek = 1;
		public static readonly int graphPeriodKindMonth = 2;

		public static readonly ViewValueProperty<ResultLogTattooingModule, bool> IsBatchModeProperty = new ViewValueProperty<ResultLogTattooingModule, bool>("IsBatchMode");
		public bool IsBatchMode
		{
			get { return GetValue(IsBatchModeProperty); }
			set { SetValue(IsBatchModeProperty, value); }
		}

		/// <summary>
		/// This property is toggled rather than set, so every reload or bar selection flips it.
		/// LogTattooingsSoldGraphTitle declares a dependency on it, so the title is rebuilt each
		/// time.
		/// </summary>
		public static readonly ViewValueProperty<ResultLogTattooingModule, bool> IsElementSelectedChangedProperty = new ViewValueProperty<ResultLogTattooingModule, bool>("IsElementSelectedChanged");
		public bool IsElementSelectedChanged
		{
			get { return GetValue(IsElementSelectedChangedProperty); }
			set { SetValue(IsElementSelectedChangedProperty, value); }
		}

		/// <summary>
		/// Set false only when the loaded filter's period kind is Delivery, and true for every
		/// other kind.
		/// </summary>
		public static readonly ViewValueProperty<ResultLogTattooingModule, bool> IsSerie1EnabledProperty = new ViewValueProperty<ResultLogTattooingModule, bool>("IsSerie1Enabled");
		public bool IsSerie1Enabled
		{
			get { return GetValue(IsSerie1EnabledProperty); }
			set { SetValue(IsSerie1EnabledProperty, value); }
		}

		/// <summary>
		/// Switching between grid and chart refreshes the reporting ribbon. The same flag gates
		/// Excel export and chooses the report title text.
		/// </summary>
		public static readonly ViewValueProperty<ResultLogTattooingModule, bool> IsGridProperty = new ViewValueProperty<ResultLogTattooingModule, bool>("IsGrid");
		public bool IsGrid
		{
			get { return GetValue(IsGridProperty); }
			set { SetValue(IsGridProperty, value); }
		}

		protected override bool OnSaveToExcelCanExecute()
		{
			// Excel export needs the grid view, at least one loaded row, and the base class's own
			// conditions.
			return CurrentItems != null && IsGrid && CurrentEntities.Any() && base.OnSaveToExcelCanExecute();
		}

		/// <summary>
		/// Set true after a status bar is selected and reset to false by every full graph rebuild;
		/// the sold chart subtitle is produced only while it is true.
		/// </summary>
		public bool IsElementSelected { get; set; }

		[DependOn("IsBatchMode")]
		public string LogTattooingStatusXAxisLegend
		{
			// The x axis caption follows the bucketing: the batch label in batch mode, the
			// farrowing periodicity label for week or month buckets.
			get
			{
				var Graph1ChartTitle = string.Empty;

				if (IsBatchMode)
				{
					Graph1ChartTitle = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.FilterLogTattooingControl.Batch");
				}
				else
				{
					Graph1ChartTitle = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.FilterLogTattooingControl.FarrowingPeriodicity");
				}

				return Graph1ChartTitle;
			}
		}

		/// <summary>
		/// This date and Graph2IntervalDateTo are copied from the selected status interval; outside
		/// batch mode they appear in the sold chart subtitle.
		/// </summary>
		public DateTime Graph2IntervalDateFrom { get; set; }

		public DateTime Graph2IntervalDateTo { get; set; }

		[DependOn("IsBatchMode")]
		[DependOn("IsElementSelectedChanged")]
		public string LogTattooingsSoldGraphTitle
		{
			// The fixed title resource is followed by the subtitle, which starts with a line break
			// whenever it is not empty.
			get { return ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.LogTattooingsSoldGraphTitle") + GetLogTattooingsSoldGraphSubTitle(); }
		}

		public string GetLogTattooingsSoldGraphSubTitle()
		{
			// Stays empty until a bar is selected, so the sold chart title then covers all rows.
			var log2ReportFilter = string.Empty;

			if (IsElementSelected)
			{
				if (IsBatchMode)
				{
					// In batch mode the subtitle names the selected batch and its reference event
					// date. The batch is loaded under the first filtered production unit, because
					// LoadLogTattooingData enables batch mode only when exactly one unit is
					// filtered.
					if (!SelectedBatchId.IsNullOrEmpty())
					{
						var batch = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, FilterModule.CurrentEntity.ProductionUnitIds[0], SelectedBatchId.Value);
						// A failed load is reported through CheckBusinessResult, and the subtitle
						// stays empty.
						CheckBusinessResult(batch);

						if (batch.IsSuccess)
						{
							// The preference entry for this unit is read without a key check;
							// GetBatchMode found that key when it turned batch mode on.
							var batchMode = BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements[FilterModule.CurrentEntity.ProductionUnitIds[0]].BatchesManagementMode;
							log2ReportFilter = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.ReportFilterBatchPeriodFrom", batch.Value.Name, GetFmtBatchScheduleModeTitle(batchMode, batch.Value.EventDate));
						}
					}
				}
				else
				{
					// Outside batch mode the subtitle shows the bounds of the selected week or
					// month bar, which ComputeGraphInformation may have clipped to the filter
					// dates.
					log2ReportFilter = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.ReportFilterTattooingSoldPeriodFromTo", Graph2IntervalDateFrom, Graph2IntervalDateTo);
				}
			}

			// The leading " \r\n " puts the subtitle on its own line under the title; an empty
			// subtitle is returned unchanged.
			return !log2ReportFilter.IsNullOrEmpty() ? " \r\n " + log2ReportFilter : log2ReportFilter;
		}

		private static string GetFmtBatchScheduleModeTitle(BatchesManagementMode batchMode, DateTime eventDate)
		{
			// Picks the text for the batch's reference event (cover, farrowing or weaning) with
			// its date. Any other management mode, NoManagement included, gives an empty string.
			string sResult;

			switch (batchMode)
			{
				case BatchesManagementMode.Cover:
					sResult = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.CoveringModeFrom", eventDate);
					break;
				case BatchesManagementMode.Farrowing:
					sResult = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.FarrowingModeFrom", eventDate);
					break;
				case BatchesManagementMode.Weaning:
					sResult = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.WeaningModeFrom", eventDate);
					break;
				default:
					sResult = string.Empty;
					break;
			}

			return sResult;
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Delegates with an empty option array so that both constructors register the same
		/// handler.
		/// </summary>
		public ResultLogTattooingModule()
			: this(new UIModuleOption[0])
		{
		}

		public ResultLogTattooingModule(UIModuleOption[] moduleOptions)
			: base(moduleOptions)
		{
			// Hooks the analysis flag so that toggling it resets the filter module's default
			// period kind.
			IsAnalysisLaunchedProperty.Changed += IsAnalysisLaunchedProperty_Changed;
		}

		private void IsAnalysisLaunchedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<UILogTattooing>, ResultLogTattooingModule, bool> e)
		{
			// Launching an analysis switches the default to LastDays, and leaving it returns to
			// Farrowing. Pushing the template again makes the filter module use the new default.
			DefaultFilterEntity.PeriodKind = IsAnalysisLaunched ? TattooingPeriodKind.LastDays : TattooingPeriodKind.Farrowing;

			FilterModule.SetDefaultFilter(DefaultFilterEntity);
		}
		#endregion

		#region Methods

		public override void OnInitialized()
		{
			// The base initialisation runs first, because ViewManager, CurrentItems and
			// FilterModule are used right after it.
			base.OnInitialized();

			// Lets the module rewrite any saved layout before it is applied, forcing the display
			// mode and stripping saved unit grouping.
			ViewManager.BeforeApplyFormatState = BeforeApplyFormatState;
			CurrentItems.FilteredCollectionChanged += CurrentItems_FilteredCollectionChanged;
			// The template filter starts with the Farrowing period kind. The graph lists start
			// empty rather than null, so chart bindings have data before the first load.
			DefaultFilterEntity = new FilterLogTattooing();
			DefaultFilterEntity.PeriodKind = TattooingPeriodKind.Farrowing;
			TattooingsStatusGraph = new List<UILogTattooingStatusGraph>();
			TattooingsSoldGraph = new List<UILogTattooingSoldGraph>();
			FilterModule.SetDefaultFilter(DefaultFilterEntity);

			IsGridProperty.Changed += IsGridProperty_Changed;

			// Despite the names, the view manager's getter is SendFilterToView, which saves the
			// period kind, and its setter is GetFilterFromView, which restores it and then loads
			// data.
			ViewManager.GetViewValues = SendFilterToView;
			ViewManager.SetViewValues = GetFilterFromView;
		}

		private void IsGridProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<UILogTattooing>, ResultLogTattooingModule, bool> e)
		{
			RefreshReportingContextualRibbon();
		}

		private Dictionary<string, string> SendFilterToView()
		{
			var data = new Dictionary<string, string>();
			// In analysis mode the dictionary stays empty, so no period kind is stored with the
			// view.
			if (!IsAnalysisLaunched)
			{
				// The period kind is stored as its enum data value, keyed by the view property
				// name, so GetFilterFromView can parse it back with GetValueOfEnum.
				data.Add(ResultLogTattooing.FilterLogTattooingView.PeriodKindProperty.Name, EnumHelper.GetDataValue(FilterModule.CurrentItem.UpdatingEntity.PeriodKind));
			}

			return data;
		}

		private void GetFilterFromView(Dictionary<string, string> data)
		{
			// The saved period kind is restored only outside analysis mode and only when the key
			// is present; otherwise the template keeps its current kind.
			if (DefaultFilterEntity != null)
			{
				if (!IsAnalysisLaunched && data.ContainsKey(ResultLogTattooing.FilterLogTattooingView.PeriodKindProperty.Name))
				{
					DefaultFilterEntity.PeriodKind = EnumHelper.GetValueOfEnum<TattooingPeriodKind>(data[ResultLogTattooing.FilterLogTattooingView.PeriodKindProperty.Name]);
				}

				FilterModule.SetDefaultFilter(DefaultFilterEntity);
			}

			// Runs on every restore, even when DefaultFilterEntity is still null, so restoring a
			// view also triggers a data load.
			LoadData();
		}

		private void CurrentItems_FilteredCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			RefreshReportingContextualRibbon();
		}

		protected MainFormatState BeforeApplyFormatState(MainFormatState formatState)
		{
			#region Checks

			// Throws for a null format state; every other step assumes it exists.
			if (formatState == null)
				throw new ArgumentNullException("formatState");

			#endregion

			// The type test is exact, so a subclass of UIFormFormatState is not matched and its
			// display mode is left as saved.
			var uiFormState = formatState.FormatStates.FirstOrDefault(item => item.GetType() == typeof(UIFormFormatState)) as UIFormFormatState;
			if (uiFormState != null)
			{
				// The saved display mode is overridden: Chart when an analysis is launched, Grid
				// otherwise. The value is mirrored into CurrentDisplayDataMode.
				uiFormState.CurrentDisplayDataMode = IsAnalysisLaunched ? PODisplayDataModesAvailables.Chart.Id : PODisplayDataModesAvailables.Grid.Id;
				CurrentDisplayDataMode = uiFormState.CurrentDisplayDataMode;
			}

			var grdMstState = formatState.FormatStates.FirstOrDefault(item => item.GetType() == typeof(ExtendedDataGridFormatState)) as ExtendedDataGridFormatState;
			if (grdMstState != null && !grdMstState.GroupDescriptions.IsNullOrEmpty())
			{
				// Saved grouping on ProductionUnitId is dropped, because LoadLogTattooingData
				// re-adds it itself when more than one unit is filtered.
				grdMstState.GroupDescriptions.Remove("ProductionUnitId");
			}

			return formatState;
		}

		/// <summary>
		/// The template filter the filter module falls back to; it is created in OnInitialized and
		/// edited by the analysis handler and by GetFilterFromView.
		/// </summary>
		protected FilterLogTattooing DefaultFilterEntity { get; set; }

		public override FilterLogTattooingModule FilterModule
		{
			// Resolved through InstanceFor on each access instead of being held in a field.
			get { return this.InstanceFor<FilterLogTattooingModule>(FilterLogTattooingModule.Description); }
		}

		private void LoadData()
		{
			Wait.ShowWaitStatus();

			// Both farm and production unit come from the navigation context. Data is loaded only
			// when both are set; otherwise only a default filter is installed.
			var productionUnitId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;

			var farmId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId;
	
			if (farmId.HasValue && productionUnitId.HasValue)
			{
				Wait.ShowWaitStatus();
				var uiLogTattoongs = new List<UILogTattooing>();

				var periodKind = FilterModule.CurrentItem.UpdatingEntity.PeriodKind;
				// Asks the service for a log prebuilt for today and the current period kind; the
				// returned object carries its own filter.
				var logTattooingLoaded = ServiceProviderHelper<ILogTattooingService>.Instance.LoadLogTattooingLoaded(farmId.Value, productionUnitId.Value, periodKind, DateTime.Today);
				// The returned filter must pass CheckLogTattooingFilter before it replaces the
				// filter module's default and its rows are loaded. A rejected filter leaves both
				// grid and graphs as they were.
				if (CheckBusinessResult(logTattooingLoaded) && LogTattooingRule.CheckLogTattooingFilter(logTattooingLoaded.Value.Filter).IsSuccess)
				{
					FilterModule.SetDefaultFilter(logTattooingLoaded.Value.Filter);
					CheckBusinessResult(LoadLogTattooingData(logTattooingLoaded.Value.Filter, logTattooingLoaded.Value, uiLogTattoongs));
				}
			}
			else
			{
				// Without a farm and unit the default becomes the last three months by farrowing
				// date, and nothing is loaded. AddMonths keeps the day of month, clamped to the
				// end of a shorter month.
				FilterModule.SetDefaultFilter(new FilterLogTattooing()
				{
					DateTo = DateTime.Today,
					DateFrom = DateTime.Today.AddMonths(-3),
					PeriodKind = TattooingPeriodKind.Farrowing
				});
			}
		}

		protected override void OnClearFilters()
		{
			Wait.ShowWaitStatus();
			// Clearing the filters empties the grid and replaces both graph lists with new empty
			// ones; raising the two notifications makes the charts redraw blank.
			CurrentEntities.LoadFrom(new List<UILogTattooing>());

			TattooingsStatusGraph = new List<UILogTattooingStatusGraph>();
			TattooingsSoldGraph = new List<UILogTattooingSoldGraph>();

			RaisePropertyChanged("TattooingsStatusGraph");
			RaisePropertyChanged("TattooingsSoldGraph");
		}

		protected override void OnApplyFilters(FilterLogTattooing filterEntity)
		{
			#region Checks

			// Throws for a null filter before any load starts.
			if (filterEntity == null)
				throw new ArgumentNullException("filterEntity");

			#endregion

			var uiLogTattooings = new List<UILogTattooing>();

			var farmId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId;
			// A farm from the navigation context is required; without it only the FarmIdIsNull
			// business error is reported and the current rows stay.
			if (farmId.HasValue)
			{
				Wait.ShowWaitStatus();
				var logTattooingLoaded = ServiceProviderHelper<ILogTattooingService>.Instance.LoadLogTattooings(farmId.Value, filterEntity);
				var isResultOk = CheckBusinessResult(logTattooingLoaded);

				// The graph notifications are raised here only when both the service call and the
				// conversion succeed. SetGraphInformations raises them too.
				if (isResultOk && CheckBusinessResult(LoadLogTattooingData(filterEntity, logTattooingLoaded.Value, uiLogTattooings)))
				{
					RaisePropertyChanged("TattooingsStatusGraph");
					RaisePropertyChanged("TattooingsSoldGraph");
				}
			}
			else
			{
				CheckBusinessError(BusinessErrorKindsCore.FarmIdIsNull, "//Core.Common.Errors.FarmIdIsNull");
			}
		}

		private BusinessResult LoadLogTattooingData(FilterLogTattooing filter, LogTattooingLoaded logTattooingLoaded, List<UILogTattooing> uiLogTattooings)
		{
			// Shared by LoadData and OnApplyFilters. The returned result holds only the remark
			// preview load, and a failure there skips the row conversion. Even then the remaining
			// steps run, so the grid and graphs are rebuilt from an empty list.
			var result = new BusinessResult();

			// The first status series is disabled for the Delivery period kind only.
			IsSerie1Enabled = filter.PeriodKind != TattooingPeriodKind.Delivery;

			// The boars delivered with this load are pushed into the provider before conversion,
			// because conversion calls LoadBoar on the same provider for every boar of every
			// litter.
			this.InstanceFor<BoarResultDataProvider>(BoarResultDataProvider.Description).UpdateCache(logTattooingLoaded.Boars.Values.ToList());

			var oRemarkValuesPreviewedResults =
					this.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.LogTattooingList, RemarkSubConceptKind.LogTattooingListFree);
			// Previewed remark values are loaded once per load, not per row; merging makes a
			// failure stop the conversion loop below.
			result.Merge(oRemarkValuesPreviewedResults);

			if (result.IsSuccess)
			{
				foreach (var logTattooing in logTattooingLoaded.LogTattooings)
				{
					// Each record's remark values are completed with the previewed entries before
					// conversion copies that collection onto the row.
					RemarkValuesView.CompleteRemarkValues(logTattooing.RemarkValues, oRemarkValuesPreviewedResults.Value);
					uiLogTattooings.Add(ConvertLogTattooingToUILogTattooing(logTattooing, logTattooingLoaded.BirthEvents, logTattooingLoaded.Genealogies, logTattooingLoaded.Deliveries, logTattooingLoaded.Sows));
				}
			}
			SetCrossBreedPreference(logTattooingLoaded);

			// For a single-sow filter, the sow's register number is looked up under the first
			// filtered unit and stored as MotherRegisterNo. The report detail line prints it from
			// there.
			if (filter.SowId.HasValue && logTattooingLoaded.Sows.Any())
			{
				var oKey = new LogTattooingProductionUnitSow()
				{
					ProductionUnitId = filter.ProductionUnitIds[0],
					SowId = filter.SowId.Value
				};
				if (logTattooingLoaded.Sows.ContainsKey(oKey))
				{
					FilterModule.CurrentItem.MotherRegisterNo = logTattooingLoaded.Sows[oKey].RegisterNo;
				}
			}

			CurrentEntities.LoadFrom(uiLogTattooings);

			// The first row becomes current only when rows exist; with an empty list there is no
			// current item.
			if (CurrentEntities.Count > 0)
			{
				CurrentItems.MoveCurrentToFirst();
			}

			// Any ProductionUnitId grouping is removed first, so reloading never stacks two
			// identical groupings.
			var group = CurrentItems.GroupDescriptions.FirstOrDefault(item => ((item as System.Windows.Data.PropertyGroupDescription).PropertyName == "ProductionUnitId"));
			if (group != null)
			{
				CurrentItems.GroupDescriptions.Remove(group);
			}

			// Rows are grouped by unit only when several units are filtered; the new group goes
			// first so that it is the outermost level.
			if (filter.ProductionUnitIds.Count > 1)
			{
				CurrentItems.GroupDescriptions.Insert(0, new ExtendedPropertyGroupDescription("ProductionUnitId"));
			}

			var tattooingsStatusGraph = new Dictionary<string, UILogTattooingStatusGraph>();
			var tattooingsSoldGraph = new Dictionary<Guid, UILogTattooingSoldGraph>();

			// Batch mode needs exactly one filtered unit whose batch management is not
			// NoManagement. With several units the graphs always bucket by week or month.
			if (filter.ProductionUnitIds.Count == 1)
			{
				IsBatchMode = GetBatchMode(filter.ProductionUnitIds[0]);
			}
			else
			{
				IsBatchMode = false;
			}

			// Fresh dictionaries are passed in for ComputeGraphInformation to fill; the filter
			// dates may be null and are then taken from the data.
			SetGraphInformations(uiLogTattooings, tattooingsStatusGraph, tattooingsSoldGraph, filter.DateFrom, filter.DateTo);

			return result;
		}
		#endregion

		private void SetGraphInformations(List<UILogTattooing> uiLogTattooings, Dictionary<string, UILogTattooingStatusGraph> tattooingsStatusGraph, Dictionary<Guid, UILogTattooingSoldGraph> tattooingsSoldGraph, DateTime? dateFrom, DateTime? dateTo)
		{
			// The installed licence country sets the week rules used for week buckets and their
			// labels.
			ComputeGraphInformation(
						uiLogTattooings,
						tattooingsStatusGraph,
						tattooingsSoldGraph,
						IsBatchMode,
						dateFrom,
						dateTo,
						Lanlavik.Progiciel.ServiceModel.ClientContext.Current.InstalledLicence.Country);

			this.TattooingsStatusGraph = new List<UILogTattooingStatusGraph>();
			// Both lists are rebuilt from the dictionaries that were just filled; earlier entries
			// are discarded.
			this.TattooingsStatusGraph = tattooingsStatusGraph.Values.ToList();

			this.TattooingsSoldGraph = new List<UILogTattooingSoldGraph>();
			this.TattooingsSoldGraph = tattooingsSoldGraph.Values.ToList();

			foreach (var tattooingSatutsGraph in TattooingsStatusGraph)
			{
				// The first tooltip splits the total into females and males; the second gives the
				// Probable, Active and Used counts held in series 2 to 4.
				tattooingSatutsGraph.Serie1ToolTip = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.TattooingStatusSerie1ToolTip", tattooingSatutsGraph.Serie1Female, tattooingSatutsGraph.Serie1Male);
				tattooingSatutsGraph.SerieNToolTip = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.TattooingStatusSerie2ToolTip", tattooingSatutsGraph.Serie2, tattooingSatutsGraph.Serie3, tattooingSatutsGraph.Serie4);
			}

			// Sets the sold tooltips and moves the unknown-buyer entry after the known buyers.
			SetTattooingSoldGraphInformation();

			// A full rebuild cancels any bar selection, so the sold chart covers all rows again.
			// The toggle refreshes its title.
			IsElementSelected = false;
			IsElementSelectedChanged = !IsElementSelectedChanged;

			RaisePropertyChanged("TattooingsStatusGraph");
			RaisePropertyChanged("TattooingsSoldGraph");
		}

		/// <summary>
		/// Called with the Id of a clicked status bar, which must lie between 0 and
		/// TattooingsStatusGraph.Count − 1 because it is used as a list index. The sold graph is
		/// rebuilt from all current rows, restricted to the farrowings collected for that bar.
		/// </summary>
		public void SetTattooingSoldGraphInformation(int TattooingStatusGraphId)
		{
			var tattooingsSoldGraph = new Dictionary<Guid, UILogTattooingSoldGraph>();
			if (IsBatchMode)
			{
				// Only batch mode records the bar's batch; the subtitle does not use it in week or
				// month mode.
				SelectedBatchId = TattooingsStatusGraph[TattooingStatusGraphId].BatchId;
			}
			// The bar's bounds are copied for the subtitle shown outside batch mode.
			Graph2IntervalDateFrom = TattooingsStatusGraph[TattooingStatusGraphId].IntervalDateFrom;
			Graph2IntervalDateTo = TattooingsStatusGraph[TattooingStatusGraphId].IntervalDateTo;
			// The bar's FarrowingIds set always holds at least one id, since each row counted in a
			// bar adds its farrowing. Only rows from those litters are counted.
			ComputeTattooingSoldGraphInformation(CurrentEntities, tattooingsSoldGraph, TattooingsStatusGraph[TattooingStatusGraphId].FarrowingIds);
			TattooingsSoldGraph = new List<UILogTattooingSoldGraph>();
			TattooingsSoldGraph = tattooingsSoldGraph.Values.ToList();
			SetTattooingSoldGraphInformation();
			// Marks the selection and toggles the change flag, so the sold chart title picks up
			// the subtitle for this bar.
			IsElementSelected = true;
			IsElementSelectedChanged = !IsElementSelectedChanged;
			RaisePropertyChanged("TattooingsSoldGraph");
		}

		private void SetTattooingSoldGraphInformation()
		{
			// Finds the highest Id among known recipients, skipping the 10000 marker given to the
			// unknown-buyer entry. That entry is then renumbered to the next Id. Example: known
			// Ids 0, 1 and 2 move the unknown entry to 3; with no known buyer it gets 1.
			var idMax = 0;

			foreach (var tattooingSoldGraph in TattooingsSoldGraph)
			{
				if (tattooingSoldGraph.Id != 10000 && tattooingSoldGraph.Id >= idMax)
				{
					idMax = tattooingSoldGraph.Id;
				}
				// The tooltip shows the recipient's number, name and sold count; unknown buyers
				// carry the Unknown text in both name fields.
				tattooingSoldGraph.Serie1ToolTip = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.TattooingSoldSerie1ToolTip", tattooingSoldGraph.RecipientThirdNumber, tattooingSoldGraph.RecipientThirdName, tattooingSoldGraph.Serie1);
			}
			var tattooingSoldWithoutBuyer = TattooingsSoldGraph.FirstOrDefault(entity => entity.Id == 10000);
			if (tattooingSoldWithoutBuyer != null)
			{
				tattooingSoldWithoutBuyer.Id = idMax + 1;
			}
		}

		private bool GetBatchMode(Guid? ProductionUnitId)
		{
			// A null unit id, or a unit with no preference entry, counts as not batch managed.
			bool batchMode = false;

			if (ProductionUnitId.HasValue && BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.ContainsKey(ProductionUnitId.Value))
			{
				batchMode = BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements[ProductionUnitId.Value].BatchesManagementMode != BatchesManagementMode.NoManagement;
			}

			return batchMode;
		}

		public void ComputeGraphInformation(List<UILogTattooing> uiLogTattooings, Dictionary<string, UILogTattooingStatusGraph> tattooingsStatusGraph, Dictionary<Guid, UILogTattooingSoldGraph> tattooingsSoldGraph, bool isBatchMode, DateTime? dateFrom, DateTime? dateTo, string countryCode)
		{
			#region Check Parameters

			// Each of the three inputs must be non-null; the date bounds may be null and are
			// filled from the data when missing.
			if (uiLogTattooings == null)
			{
				throw new ArgumentNullException("uiLogTattooings");
			}

			if (tattooingsStatusGraph == null)
			{
				throw new ArgumentNullException("tattooingsStatusGraph");
			}

			if (tattooingsSoldGraph == null)
			{
				throw new ArgumentNullException("tattooingsSoldGraph");
			}

			#endregion

			// Rows are sorted by birth date into a new list, so the caller's list keeps its order.
			// After sorting, the first and last rows hold the earliest and latest dates, and
			// buckets are created and numbered chronologically.
			uiLogTattooings = uiLogTattooings.OrderBy(item => item.BirthEvent.BirthDate).ToList();

			//Détermination du type de période
			var graphPeriodKind = graphPeriodKindWeek;

			//si il s'agit d'un mode batch on prend la kind batch
			//sinon si on a des dates de filtres on prend la plus petite, on ajoute 3 mois , si la plus grande est inferieure ou egale on prend la semaine
			//sinon partout ou on a des valeurs de date soit filtre soit valeurs qu'on remplace on prend le mois
			if (isBatchMode)
			{
				// Batch mode always buckets by batch and ignores the dates entirely.
				graphPeriodKind = graphPeriodKindBatch;
			}
			else
			{
				// A missing filter start falls back to the earliest birth date and a missing end
				// to the latest. With no rows both stay null, and the week bucketing set above is
				// kept.
				if (!dateFrom.HasValue)
				{
					var item = uiLogTattooings.FirstOrDefault();
					if (item != null)
					{
						dateFrom = item.BirthEvent.BirthDate;
					}
				}

				if (!dateTo.HasValue)
				{
					var item = uiLogTattooings.LastOrDefault();
					if (item != null)
					{
						dateTo = item.BirthEvent.BirthDate;
					}
				}

				if (dateFrom.HasValue && dateTo.HasValue)
				{
					// Week buckets are used when the end is not past the start plus three months
					// minus one day, as compared by IsLessThanOrEqualTo at month precision, and
					// month buckets otherwise. Example: a start on 1 January gives a limit of 31
					// March, so an end on 31 March gives weeks and an end in May gives months.
					graphPeriodKind = dateTo.Value.IsLessThanOrEqualTo(dateFrom.Value.AddMonths(3).AddDays(-1), DateComparisonType.Month)
						? graphPeriodKindWeek
						: graphPeriodKindMonth;
				}
			}

			//Construction du graph
			var idGraph1 = 0;
			// Passed by ref to the sold graph helper, so known recipients are numbered 0, 1, 2…
			// across the whole pass, not per interval.
			var idGraph2 = 0;

			foreach (var tattooing in uiLogTattooings)
			{
				// Stillborn rows are left out of both graphs; they still appear in the grid.
				if (!tattooing.IsStillborn)
				{
					string intervalName = string.Empty;
					string intervalDateFrom2 = string.Empty;
					string intervalDateTo2 = string.Empty;
					var intervalDateFrom = new DateTime();
					var intervalDateTo = new DateTime();

					// The bucket key is the batch name, the week number of the week's first day
					// under the country's rules, or the month as "MMM yy" in the current culture.
					// Rows are grouped purely by this text.
					if (graphPeriodKind == graphPeriodKindBatch)
					{
						intervalName = tattooing.BirthEvent.BatchName;
					}
					else if (graphPeriodKind == graphPeriodKindWeek)
					{
						intervalName = tattooing.BirthEvent.BirthDate.GetFirstDayOfWeek(countryCode).GetWeekNumber(countryCode);
					}
					else
					{
						intervalName = tattooing.BirthEvent.BirthDate.GetFirstDayOfMonth().ToString("MMM yy", CultureInfo.CurrentCulture);
					}

					// A bucket is created by the first row that falls into it. Because rows are
					// sorted, this is the earliest birth in the interval, and its BatchId becomes
					// the bucket's batch.
					if (!tattooingsStatusGraph.ContainsKey(intervalName))
					{
						// Week and month buckets start with the whole week or month around the
						// birth date as bounds. In batch mode both bounds keep the default
						// DateTime value.
						if (graphPeriodKind != graphPeriodKindBatch)
						{
							if (graphPeriodKind == graphPeriodKindWeek)
							{
								intervalDateFrom = tattooing.BirthEvent.BirthDate.GetFirstDayOfWeek(countryCode);
								intervalDateTo = tattooing.BirthEvent.BirthDate.GetLastDayOfWeek(countryCode);
								// The filter module's own dates are read here, not the dateFrom
								// and dateTo parameters, which may have been filled from the data
								// above.
								if (this.FilterModule.CurrentEntity.DateFrom != null)
								{
									// Each filter bound is formatted with the same week-number or
									// "MMM yy" formatter as the bucket key, so the comparison
									// below is a plain text match.
									intervalDateFrom2 = this.FilterModule.CurrentEntity.DateFrom.Value.GetFirstDayOfWeek(countryCode).GetWeekNumber(countryCode);
								}
								if (this.FilterModule.CurrentEntity.DateTo != null)
								{
									intervalDateTo2 = this.FilterModule.CurrentEntity.DateTo.Value.GetLastDayOfWeek(countryCode).GetWeekNumber(countryCode);
								}
							}
							else
							{
								intervalDateFrom = tattooing.BirthEvent.BirthDate.GetFirstDayOfMonth();
								intervalDateTo = tattooing.BirthEvent.BirthDate.GetLastDayOfMonth();
								if (this.FilterModule.CurrentEntity.DateFrom != null)
								{
									intervalDateFrom2 = this.FilterModule.CurrentEntity.DateFrom.Value.GetFirstDayOfMonth().ToString("MMM yy", CultureInfo.CurrentCulture);
								}
								if (this.FilterModule.CurrentEntity.DateTo != null)
								{
									intervalDateTo2 = this.FilterModule.CurrentEntity.DateTo.Value.GetLastDayOfMonth().ToString("MMM yy", CultureInfo.CurrentCulture);
								}
							}

							// When the filter starts or ends inside this bucket's interval, that
							// bound replaces the calendar bound. Example: in month mode, a filter
							// starting on the 15th makes the first month's bar start on the 15th
							// instead of the 1st.
							if (this.FilterModule.CurrentEntity.DateFrom != null && string.Equals(intervalDateFrom2, intervalName, StringComparison.InvariantCulture))
							{
								intervalDateFrom = this.FilterModule.CurrentEntity.DateFrom.Value;
							}
							if (this.FilterModule.CurrentEntity.DateTo != null && string.Equals(intervalDateTo2, intervalName, StringComparison.InvariantCulture))
							{
								intervalDateTo = this.FilterModule.CurrentEntity.DateTo.Value;
							}
						}
						// Ids come from idGraph1++, so they equal the order of creation. The
						// public selection method relies on this to index TattooingsStatusGraph.
						tattooingsStatusGraph.Add(
									intervalName,
									new UILogTattooingStatusGraph()
									{
										Id = idGraph1++,
										IntervalName = intervalName,
										IntervalDateFrom = intervalDateFrom,
										IntervalDateTo = intervalDateTo,
										BatchId = tattooing.BirthEvent.BatchId,
										Serie1 = 0,
										Serie2 = 0,
										Serie3 = 0,
										Serie4 = 0,
										Serie1Female = 0,
										Serie1Male = 0,
										FarrowingIds = new HashSet<Guid>()
									}
								);
					}

					//Status Tatouage
					var tattooingsStatus = tattooingsStatusGraph[intervalName];
					// Series 1 counts every non-stillborn row in the bucket; series 2 to 4 count
					// Probable, Active and Used. Any other status is counted only in series 1.
					tattooingsStatus.Serie1++;

					switch (tattooing.TattooingStatus)
					{
						case TattooingStatus.Probable:
							tattooingsStatus.Serie2++;
							break;

						case TattooingStatus.Active:
							tattooingsStatus.Serie3++;
							break;

						case TattooingStatus.Used:
							tattooingsStatus.Serie4++;
							break;
					}

					// Every sex other than Female is counted in the male part of series 1.
					if (tattooing.Sex == Sex.Female)
					{
						tattooingsStatus.Serie1Female++;
					}
					else
					{
						tattooingsStatus.Serie1Male++;
					}

					// The bucket keeps the litters it contains, so selecting its bar can restrict
					// the sold chart to those farrowings.
					tattooingsStatusGraph[intervalName].FarrowingIds.Add(tattooing.BirthEvent.FarrowingId);

					//Vendu à
					SetTattooingSoldGraphInformation(tattooing, tattooingsSoldGraph, ref idGraph2);
				}
			}
		}

		/// <summary>
		/// Counts sold rows with no farrowing restriction: an empty set makes the inner helper
		/// accept every row.
		/// </summary>
		public static void ComputeTattooingSoldGraphInformation(List<UILogTattooing> tattooings, Dictionary<Guid, UILogTattooingSoldGraph> tattooingsSoldGraph)
		{
			#region CheckParameters

			if (tattooings == null)
			{
				throw new ArgumentNullException("tattooings");
			}

			if (tattooingsSoldGraph == null)
			{
				throw new ArgumentNullException("tattooingsSoldGraph");
			}

			#endregion

			var farrowingIds = new HashSet<Guid>();
			ComputeTattooingSoldGraphInformation(tattooings, tattooingsSoldGraph, farrowingIds);
		}

		/// <summary>
		/// Numbering of known recipients restarts at 0 on each call, independent of the status
		/// pass.
		/// </summary>
		public static void ComputeTattooingSoldGraphInformation(List<UILogTattooing> tattooings, Dictionary<Guid, UILogTattooingSoldGraph> tattooingsSoldGraph, HashSet<Guid> farrowingIds)
		{
			#region CheckParameters

			if (tattooings == null)
			{
				throw new ArgumentNullException("tattooings");
			}

			if (tattooingsSoldGraph == null)
			{
				throw new ArgumentNullException("tattooingsSoldGraph");
			}

			#endregion

			// Counter shared by reference with the per-row helper, so each new known recipient
			// receives the next Id.
			var idGraph2 = 0;

			foreach (var tattooing in tattooings)
			{
				SetTattooingSoldGraphInformation(tattooing, tattooingsSoldGraph, farrowingIds, ref idGraph2);
			}
		}

		/// <summary>
		/// An empty farrowing set means no restriction, so during the status pass every Probable
		/// row is counted.
		/// </summary>
		private static void SetTattooingSoldGraphInformation(UILogTattooing tattooing, Dictionary<Guid, UILogTattooingSoldGraph> tattooingSoldGraph, ref int idGraph2)
		{
			var farrowingIds = new HashSet<Guid>();

			SetTattooingSoldGraphInformation(tattooing, tattooingSoldGraph, farrowingIds, ref idGraph2);
		}

		/// <summary>
		/// Only Probable rows are counted as sold. A row is accepted when the set is empty or
		/// contains its farrowing.
		/// </summary>
		private static void SetTattooingSoldGraphInformation(UILogTattooing tattooing, Dictionary<Guid, UILogTattooingSoldGraph> tattooingSoldGraph, HashSet<Guid> farrowingIds, ref int idGraph2)
		{
			#region Check Parameters

			if (tattooing == null)
			{
				throw new ArgumentNullException("tattooing");
			}

			if (tattooingSoldGraph == null)
			{
				throw new ArgumentNullException("tattooingSoldGraph");
			}

			#endregion

			if (tattooing.TattooingStatus == TattooingStatus.Probable)
			{
				if (!farrowingIds.Any() || farrowingIds.Contains(tattooing.BirthEvent.FarrowingId))
				{
					// The key is the delivery's recipient id when the row has a delivery with a
					// recipient; a missing delivery id or recipient gives Guid.Empty, the
					// unknown-buyer bucket.
					var key = !tattooing.Delivery.Id.IsNullOrEmpty() ? tattooing.Delivery.RecipientThirdId ?? Guid.Empty : Guid.Empty;

					if (!tattooingSoldGraph.ContainsKey(key))
					{
						// The first row seen for a recipient supplies the bucket's name and
						// number. Known recipients take the next counter value; the unknown bucket
						// takes the 10000 marker, later renumbered after the known ones.
						tattooingSoldGraph.Add(
									key,
									new UILogTattooingSoldGraph()
									{
										Id = !tattooing.Delivery.RecipientThirdId.IsNullOrEmpty() ? idGraph2++ : 10000,
										RecipientThirdId = key,
										RecipientThirdName = key.IsNullOrEmpty() ? ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.UnKnown") : tattooing.RecipientThirdName,
										RecipientThirdNumber = key.IsNullOrEmpty() ? ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.UnKnown") : tattooing.RecipientThirdSiteNumber,
										Serie1 = 0
									}
								);
					}

					var tattooingsSold = tattooingSoldGraph[key];
					// One count per accepted row; the series value is what the sold chart and its
					// tooltip display.
					tattooingsSold.Serie1++;
				}
			}
		}

		/// <summary>
		/// Convert LogTattooing to UILogTattooing
		/// </summary>
		private UILogTattooing ConvertLogTattooingToUILogTattooing(LogTattooing logTattooing, Dictionary<Guid, LogTattooingBirthEvent> birthEvents, Dictionary<Guid, TattooingGenealogy> genealogies, Dictionary<Guid, LogTattooingDelivery> deliveries, Dictionary<LogTattooingProductionUnitSow, LogTattooingSow> sows)
		{
			#region CheckParameters

			// All five lookups must be non-null. Each row also triggers separate loads for batch
			// name, localization, mortality cause, up to four boars and its recipient third, so
			// conversion cost grows with the row count.
			if (logTattooing == null)
			{
				throw new ArgumentNullException("logTattooing");
			}

			if (birthEvents == null)
			{
				throw new ArgumentNullException("birthEvents");
			}

			if (genealogies == null)
			{
				throw new ArgumentNullException("genealogies");
			}

			if (deliveries == null)
			{
				throw new ArgumentNullException("deliveries");
			}

			if (sows == null)
			{
				throw new ArgumentNullException("sows");
			}

			#endregion

			//LogTattooing
			var uiLogTattooing = new UILogTattooing();
			uiLogTattooing.Id = logTattooing.Id;
			uiLogTattooing.ProductionUnitId = logTattooing.ProductionUnitId;
			// The tattooing number is formatted according to the farm's identification kind.
			uiLogTattooing.TattooingNo = TattooingRule.GetFmtTattooingNo(logTattooing.TattooingNo, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind);
			uiLogTattooing.AdditionalNo = logTattooing.TattooingNo;
			uiLogTattooing.SpecificNo = logTattooing.SpecificNo;
			uiLogTattooing.RegisterNo = logTattooing.RegisterNo;
			uiLogTattooing.RegisterNoForSort = BreederRule.RegisterNoForSort(logTattooing.RegisterNo);
			if (UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind == IdentificationKind.SeparatedAllNos)
			{
				// OrderNo is filled only under SeparatedAllNos, the same condition that makes the
				// order number column visible.
				uiLogTattooing.OrderNo = TattooingRule.GetTattooingOrderNo(logTattooing.TattooingNo, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind);
			}
			uiLogTattooing.EarTagNo = logTattooing.EarTagNo;
			uiLogTattooing.Sex = logTattooing.Sex;
			uiLogTattooing.IsStillborn = logTattooing.IsStillborn;
			uiLogTattooing.IsCastrated = logTattooing.IsCastrated;
			// The status is derived by TattooingRule from the sold, renewal and dead flags;
			// StatusName holds its localized text for the grid.
			uiLogTattooing.TattooingStatus = TattooingRule.GetTattooingStatus(logTattooing.IsSold, logTattooing.IsRenewal, logTattooing.IsDead);
			uiLogTattooing.StatusName = EnumHelper.GetResourceString<TattooingStatus>(uiLogTattooing.TattooingStatus);

			uiLogTattooing.PigletMortalityDate = logTattooing.PigletMortalityDate;
			// An empty string is returned when the record has no mortality id or the load fails.
			uiLogTattooing.PigletMortalityCause = GetPigletMortalityCause(logTattooing.PigletMortalityId);

			uiLogTattooing.GoodTeatsNumber = logTattooing.GoodTeatsNumber;
			uiLogTattooing.GoodRightTeatsNumber = logTattooing.GoodRightTeatsNumber;
			uiLogTattooing.GoodLeftTeatsNumber = logTattooing.GoodLeftTeatsNumber;
			uiLogTattooing.BadTeatsNumber = logTattooing.BadTeatsNumber;
			uiLogTattooing.BadRightTeatsNumber = logTattooing.BadRightTeatsNumber;
			uiLogTattooing.BadLeftTeatsNumber = logTattooing.BadLeftTeatsNumber;
			uiLogTattooing.RemarkValues = logTattooing.RemarkValues;

			//Birth Event
			var birthEvent = new UILogTattooingBirthEvent();
			// Without a birth event for the farrowing, the row keeps an empty birth event with a
			// default BirthDate. ComputeGraphInformation sorts and buckets it by that date.
			if (birthEvents.ContainsKey(logTattooing.FarrowingId))
			{
				//Birth Event
				birthEvent.FarrowingId = birthEvents[logTattooing.FarrowingId].FarrowingId;
				birthEvent.Parity = birthEvents[logTattooing.FarrowingId].Parity;
				birthEvent.ChildBreedId = birthEvents[logTattooing.FarrowingId].ChildBreedId;
				birthEvent.BirthDate = birthEvents[logTattooing.FarrowingId].BirthDate;
				// The batch name is loaded per row; a missing batch or a failed load gives an
				// empty name.
				birthEvent.BatchName = GetBatchName(logTattooing.ProductionUnitId, birthEvents[logTattooing.FarrowingId].BatchId);
				birthEvent.BatchId = birthEvents[logTattooing.FarrowingId].BatchId;
				birthEvent.LocalizationFullPathCode = GetLocalizationFullPathCode(birthEvents[logTattooing.FarrowingId].FarrowingLocalizationId);

				// The sow is looked up by the pair of the birth event's production unit and sow
				// id, the same key type used by the sows dictionary.
				var keySow = new LogTattooingProductionUnitSow()
				{
					ProductionUnitId = birthEvents[logTattooing.FarrowingId].ProductionUnitId,
					SowId = birthEvents[logTattooing.FarrowingId].SowId
				};

				if (sows.ContainsKey(keySow))
				{
					birthEvent.SowRegisterNo = sows[keySow].RegisterNo;
					birthEvent.SowRegisterNoForSort = BreederRule.RegisterNoForSort(sows[keySow].RegisterNo);
					birthEvent.SowAdditionalNo = sows[keySow].AdditionalNo;
					birthEvent.SowSpecificNo = sows[keySow].SpecificNo;
					birthEvent.SowEarTagNo = sows[keySow].EarTagNo;
				}
	
				//Boar
				var boar = new BoarResultIdentity();
				// GetBoar returns an empty identity for a null id and the provider's result
				// otherwise, so the null check only catches a provider returning nothing.
				if (!birthEvents[logTattooing.FarrowingId].BoarId1.IsNullOrEmpty())
				{
					boar = GetBoar(logTattooing.ProductionUnitId, birthEvents[logTattooing.FarrowingId].BoarId1);
					if (boar != null)
					{
						// The covering date is passed in, so BoarRule can build the label from the
						// boar's entry and output dates relative to that covering.
						birthEvent.Boar1Name = BoarRule.GetBoarLabel(boar.RegisterNo, boar.AdditionalNo, boar.Name, boar.EntryDate, boar.OutputDate, birthEvents[logTattooing.FarrowingId].CoveringDate, boar.IsBoarAI);

						//L'il y a un boar on peut afficher l'ANO et le numéro spécifique

						birthEvent.Boar1AdditionalNo = boar.AdditionalNo;
						birthEvent.Boar1SpecificNo = boar.SpecificNo;
					}
				}

				if (!birthEvents[logTattooing.FarrowingId].BoarId2.IsNullOrEmpty())
				{
					boar = GetBoar(logTattooing.ProductionUnitId, birthEvents[logTattooing.FarrowingId].BoarId2);
					if (boar != null)
					{
						birthEvent.Boar2Name = BoarRule.GetBoarLabel(boar.RegisterNo, boar.AdditionalNo, boar.Name, boar.EntryDate, boar.OutputDate, birthEvents[logTattooing.FarrowingId].CoveringDate, boar.IsBoarAI);

						//L'il y a un boar on peut afficher l'ANO et le numéro spécifique
						birthEvent.Boar2AdditionalNo = boar.AdditionalNo;
						birthEvent.Boar2SpecificNo = boar.SpecificNo;
					}
				}

				if (!birthEvents[logTattooing.FarrowingId].BoarId3.IsNullOrEmpty())
				{
					boar = GetBoar(logTattooing.ProductionUnitId, birthEvents[logTattooing.FarrowingId].BoarId3);
					if (boar != null)
					{
						birthEvent.Boar3Name = BoarRule.GetBoarLabel(boar.RegisterNo, boar.AdditionalNo, boar.Name, boar.EntryDate, boar.OutputDate, birthEvents[logTattooing.FarrowingId].CoveringDate, boar.IsBoarAI);

						//L'il y a un boar on peut afficher l'ANO et le numéro spécifique
						birthEvent.Boar3AdditionalNo = boar.AdditionalNo;
						birthEvent.Boar3SpecificNo = boar.SpecificNo;
					}
				}

				if (!birthEvents[logTattooing.FarrowingId].BoarId4.IsNullOrEmpty())
				{
					boar = GetBoar(logTattooing.ProductionUnitId, birthEvents[logTattooing.FarrowingId].BoarId4);
					if (boar != null)
					{
						birthEvent.Boar4Name = BoarRule.GetBoarLabel(boar.RegisterNo, boar.AdditionalNo, boar.Name, boar.EntryDate, boar.OutputDate, birthEvents[logTattooing.FarrowingId].CoveringDate, boar.IsBoarAI);

						//L'il y a un boar on peut afficher l'ANO et le numéro spécifique
						birthEvent.Boar4AdditionalNo = boar.AdditionalNo;
						birthEvent.Boar4SpecificNo = boar.SpecificNo;
					}
				}

				//Genealogy
				if (genealogies.Any())
				{
					// Maternal grandparents come from the sow's own genealogy entry; each value is
					// copied only when non-empty, so the fields otherwise keep their defaults.
					if (genealogies.ContainsKey(birthEvents[logTattooing.FarrowingId].SowId))
					{
						if (!genealogies[birthEvents[logTattooing.FarrowingId].SowId].GrandMotherAdditionalNo.IsNullOrEmpty())
						{
							birthEvent.MaternalGrandMotherAdditionalNo = genealogies[birthEvents[logTattooing.FarrowingId].SowId].GrandMotherAdditionalNo;
						}

						if (!genealogies[birthEvents[logTattooing.FarrowingId].SowId].GrandFatherAdditionalNo.IsNullOrEmpty())
						{
							birthEvent.MaternalGrandFatherAdditionalNo = genealogies[birthEvents[logTattooing.FarrowingId].SowId].GrandFatherAdditionalNo;
						}
					}

					// Paternal grandparents are taken from the first boar only; boars two to four
					// add no genealogy.
					if (birthEvents[logTattooing.FarrowingId].BoarId1 != null)
					{
						if (genealogies.ContainsKey(birthEvents[logTattooing.FarrowingId].BoarId1.Value))
						{
							if (!genealogies[birthEvents[logTattooing.FarrowingId].BoarId1.Value].GrandMotherAdditionalNo.IsNullOrEmpty())
							{
								birthEvent.PaternalGrandMotherAdditionalNo = genealogies[birthEvents[logTattooing.FarrowingId].BoarId1.Value].GrandMotherAdditionalNo;
							}

							if (!genealogies[birthEvents[logTattooing.FarrowingId].BoarId1.Value].GrandFatherAdditionalNo.IsNullOrEmpty())
							{
								birthEvent.PaternalGrandFatherAdditionalNo = genealogies[birthEvents[logTattooing.FarrowingId].BoarId1.Value].GrandFatherAdditionalNo;
							}
						}
					}
				}
			}
			// Every row gets a birth event object, even an empty one, so later code can read
			// BirthEvent without a null test.
			uiLogTattooing.BirthEvent = birthEvent;

			//Delivery
			if (logTattooing.DeliveryId.IsNullOrEmpty())
			{
				// With no delivery the recipient texts are blanked. When a delivery id is present
				// but missing from the dictionary, no delivery field is set at all.
				uiLogTattooing.RecipientThirdName = string.Empty;
				uiLogTattooing.RecipientThirdSiteNumber = string.Empty;
			}
			else if (deliveries.ContainsKey(logTattooing.DeliveryId.Value))
			{
				uiLogTattooing.Delivery = deliveries[logTattooing.DeliveryId.Value];
				// The age is the whole-day part of the gap between birth and delivery: a gap of
				// 27.5 days gives 27. It is null when the delivery has no date.
				uiLogTattooing.DeliveryAge = uiLogTattooing.Delivery.DeliveryDate != null ? uiLogTattooing.Delivery.DeliveryDate.Value.Subtract(uiLogTattooing.BirthEvent.BirthDate).Days : (int?)null;

				if (!uiLogTattooing.Delivery.RecipientThirdId.IsNullOrEmpty())
				{
					// The recipient third is loaded per row under the navigation farm; on failure
					// the name and number fields stay unset.
					var oThirdLoadResults = this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext.FarmId.Value, uiLogTattooing.Delivery.RecipientThirdId.Value);
					if (CheckBusinessResult(oThirdLoadResults))
					{
						uiLogTattooing.RecipientThirdName = ThirdRule.GetDisplayedName(oThirdLoadResults.Value.ThirdType, oThirdLoadResults.Value.Name, oThirdLoadResults.Value.FirstName);
						uiLogTattooing.RecipientThirdSiteNumber = ThirdRule.GetDisplayedNumber(oThirdLoadResults.Value);
					}
				}
			}

			return uiLogTattooing;
		}

		private string GetPigletMortalityCause(Guid? pigletMortalityId)
		{
			var pigletMortality = string.Empty;

			// A null id returns an empty string without any load.
			if (pigletMortalityId != null)
			{
				var result = this.InstanceFor<PigletMortalityDataProvider>(PigletMortalityDataProvider.Description).LoadPigletMortality(pigletMortalityId.Value);
				CheckBusinessResult(result);
				if (result.IsSuccess)
				{
					pigletMortality = result.Value.Name;
				}
			}

			return pigletMortality;
		}

		private void SetCrossBreedPreference(LogTattooingLoaded logTattooingLoaded)
		{
			// These flags come with each load and switch the matching columns through their
			// RightType properties.
			StillbornsTattooing = logTattooingLoaded.StillbornsTattooing;
			GoodTeastsTest = logTattooingLoaded.GoodTeastsTest;
			GoodLeftRightTeatsTest = logTattooingLoaded.GoodLeftRightTeatsTest;
			BadTeastTest = logTattooingLoaded.BadTeastTest;
			BadLeftRightTeastsTest = logTattooingLoaded.BadLeftRightTeastsTest;
		}
		#region Method Private

		private string GetBatchName(Guid productionUnitId, Guid? batchId)
		{
			var batchName = string.Empty;
			// A null batch id, a failed load or a null value all give an empty name; unlike the
			// other helpers, errors here go unreported.
			if (batchId.HasValue)
			{
				var oBatch = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, productionUnitId, batchId.Value);

				if (oBatch.IsSuccess && oBatch.Value != null)
				{
					batchName = oBatch.Value.Name;
				}
			}

			return batchName;
		}

		private string GetLocalizationFullPathCode(Guid? localizationId)
		{
			var fullPathCode = string.Empty;
			// A null or empty id, or a failed lookup, gives an empty code; failures are reported
			// through CheckBusinessResult.
			if (!localizationId.IsNullOrEmpty())
			{
				var getFullPathCodeFromKeyResults = this.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(localizationId.GetValueOrDefault());
				CheckBusinessResult(getFullPathCodeFromKeyResults);

				fullPathCode = getFullPathCodeFromKeyResults.IsSuccess ? getFullPathCodeFromKeyResults.Value : string.Empty;
			}

			return fullPathCode;
		}

		private BoarResultIdentity GetBoar(Guid productionUnitId, Guid? boarId)
		{
			// Starts from an empty identity, so a null or empty id yields an empty, non-null
			// object rather than null.
			var oRow = new BoarResultIdentity();

			if (!boarId.IsNullOrEmpty())
			{
				oRow = this.InstanceFor<BoarResultDataProvider>(BoarResultDataProvider.Description).LoadBoar(boarId.Value, new List<Guid>() { productionUnitId });
			}

			return oRow;
		}

		#endregion
		#region FilterModule

		protected override bool OnReportCommandCanExecute()
		{
			// The report is enabled only when the filter is not being edited, rows are loaded, and
			// the base class allows it.
			return !FilterModule.CurrentItem.IsModifying && CurrentItems != null && CurrentEntities.Any() && base.OnReportCommandCanExecute();
		}

		protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
		{
			#region Checks
			if (e == null)
				throw new ArgumentNullException("e");
			#endregion

			// Fills each report field by its name; fields not listed keep their values. One
			// separator resource is used to join every list in the detail lines.
			POContext poContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
			var separator = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");
			foreach (FieldData fieldData in e.FieldsData)
			{
				switch (fieldData.Field.Name)
				{
					case "UF_FARMNAME":
						// With no farm id the farm field is left untouched; a failed farm load
						// also leaves it untouched.
						if (!poContext.FarmId.HasValue)
							continue;

						var farm = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(poContext, poContext.FarmId.Value);
						if (!CheckBusinessResult(farm))
							continue;

						// A null farm value falls back to the farm id in "D" format.
						var farmName = farm.IsSuccess && farm.Value != null
							? farm.Value.Name
							: poContext.FarmId.Value.ToString("D", CultureInfo.CurrentCulture);

						// With no unit filter only the farm name is printed.
						if (FilterModule.CurrentEntity.ProductionUnitIds.IsEmpty())
						{
							fieldData.Value = farmName;
							continue;
						}

						var productionUnitNames = new List<string>();
						foreach (var productionUnitId in FilterModule.CurrentEntity.ProductionUnitIds)
						{
							// Units whose load fails are left out; a null value falls back to the
							// unit id in "D" format.
							var productionUnit = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(poContext, productionUnitId);
							if (!CheckBusinessResult(productionUnit))
								continue;

							productionUnitNames.Add(productionUnit.IsSuccess && productionUnit.Value != null
								? productionUnit.Value.SiteNumber
								: productionUnitId.ToString("D", CultureInfo.CurrentCulture));
						}

						fieldData.Value = ReportRule.GetFarmNameAndSiteNumbers(farmName, productionUnitNames, ",");
						continue;

					case "UF_TITLE":

						// The title follows the current view: the grid title in grid mode, the
						// graph title otherwise.
						if (this.IsGrid)
						{
							fieldData.Value = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.FormTitle").ToUpper(CultureInfo.CurrentCulture);
						}
						else
						{
							fieldData.Value = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.FormGraphTitle").ToUpper(CultureInfo.CurrentCulture);
						}

						continue;

					case "UF_SHOWTITLE":
						fieldData.Value = 1;
						continue;

					case "UF_DETAIL_LINE1":
						var tattooingPeriodKindDescription = string.Empty;
						// Farrowing, Fostering and Delivery map to their period labels, the
						// Fostering kind using the weaning text. Any other kind leaves the label
						// empty.
						switch (FilterModule.CurrentEntity.PeriodKind)
						{
							case TattooingPeriodKind.Farrowing:
								tattooingPeriodKindDescription = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.ReportFarrowingPeriod");
								break;

							case TattooingPeriodKind.Fostering:
								tattooingPeriodKindDescription = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.ReportWeaningPeriod");
								break;

							case TattooingPeriodKind.Delivery:
								tattooingPeriodKindDescription = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.ReportDeliveryPeriod");
								break;
						}

						// The period is printed with whichever bounds are set, in short date
						// format; with neither bound only the label remains.
						if (FilterModule.CurrentEntity.DateFrom != null)
						{
							if (FilterModule.CurrentEntity.DateTo != null)
							{
								fieldData.Value = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.ReportFilterPeriodFromTo", tattooingPeriodKindDescription, FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture), FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
							}
							else
							{
								fieldData.Value = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.ReportFilterPeriodFrom", tattooingPeriodKindDescription, FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture));
							}
						}
						else if (FilterModule.CurrentEntity.DateTo != null)
						{
							fieldData.Value = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.ReportFilterPeriodTo", tattooingPeriodKindDescription, FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
						}
						else
						{
							fieldData.Value = tattooingPeriodKindDescription;
						}

						continue;

					case "UF_DETAIL_LINE2":
						// Each active criterion is appended in turn. The FirstElement resource is
						// used while the field is still empty, and NextElement once something has
						// been written.
						fieldData.Value = string.Empty;

						if (!FilterModule.CurrentEntity.TattooingStatus.IsEmpty())
						{
							var statusList = string.Empty;
							foreach (var status in FilterModule.CurrentEntity.TattooingStatus)
							{
								// Every list is built with a leading separator, which
								// Substring(separator.Length) removes. Example: with ", " and
								// statuses A and B, ", A, B" becomes "A, B".
								statusList = statusList + separator + EnumHelper.GetResourceString<TattooingStatus>(status);
							}

							var applicationResource = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";
							// The status criterion is captioned with the PregnancyState label from
							// the breeding output form.
							fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(applicationResource, ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.PregnancyState"), statusList.Substring(separator.Length));
						}

						if (!FilterModule.CurrentEntity.RecipientThirdIds.IsEmpty())
						{
							var recipientThirdList = string.Empty;
							foreach (var recipientThirdId in FilterModule.CurrentEntity.RecipientThirdIds)
							{
								// Recipients whose load fails are dropped; a null value falls back
								// to the id in "D" format.
								var third = this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird((Guid)poContext.FarmId, recipientThirdId);
								if (CheckBusinessResult(third))
								{
									recipientThirdList = recipientThirdList + separator + (third.IsSuccess && third.Value != null
										? third.Value.Name
										: recipientThirdId.ToString("D", CultureInfo.CurrentCulture));
								}
							}

							var applicationResource = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
							// When every recipient load failed, the list is empty and nothing is
							// appended for recipients.
							if (!recipientThirdList.IsNullOrEmpty())
							{
								fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(applicationResource, ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.FilterLogTattooingControl.RecipientThird"), recipientThirdList.Substring(separator.Length));
							}
						}

						if (!FilterModule.CurrentEntity.Sexes.IsEmpty())
						{
							var sexesList = string.Empty;
							foreach (var sex in FilterModule.CurrentEntity.Sexes)
							{
								sexesList = sexesList + separator + EnumHelper.GetResourceString<Sex>(sex);
							}

							var applicationResource = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";
							fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(applicationResource, ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.FilterLogTattooingControl.Sex"), sexesList.Substring(separator.Length));
						}

						// Batch names are loaded under the first filtered unit; a batch whose load
						// fails is left out.
						if (FilterModule.CurrentEntity.ProductionUnitIds.Count >= 1 && !FilterModule.CurrentEntity.BatchIds.IsEmpty())
						{
							var batchList = string.Empty;

							foreach (var batchId in FilterModule.CurrentEntity.BatchIds)
							{
								var batch = this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, FilterModule.CurrentEntity.ProductionUnitIds[0], batchId);
								if (CheckBusinessResult(batch))
								{
									batchList = batchList + separator + batch.Value.Name;
								}
							}

							var applicationResource = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
							if (!batchList.IsNullOrEmpty())
							{
								fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(applicationResource, ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.FilterLogTattooingControl.Batch"), batchList.Substring(separator.Length));
							}
						}

						if (!FilterModule.CurrentEntity.LocalizationIds.IsNullOrEmpty())
						{
							var localizationsList = string.Empty;
							// KeysToText returns one joined string, which has no leading
							// separator, so it is appended as it stands.
							var localizationsFullPathCode = this.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).KeysToText(FilterModule.CurrentEntity.LocalizationIds, separator);
							if (CheckBusinessResult(localizationsFullPathCode))
							{
								localizationsList = localizationsFullPathCode.Value;
							}

							var applicationResource = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
							if (!localizationsList.IsNullOrEmpty())
							{
								fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(applicationResource, ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.FilterLogTattooingControl.Localization"), localizationsList);
							}
						}

						if (FilterModule.CurrentEntity.SowId != null)
						{
							// MotherRegisterNo was set during the last load when the sow was
							// found; if it is empty nothing is appended.
							var motherRegisterNo = FilterModule.CurrentItem.MotherRegisterNo;

							if (!motherRegisterNo.IsNullOrEmpty())
							{
								var applicationResource = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
								fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(applicationResource, ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.FilterLogTattooingControl.Mother"), motherRegisterNo);
							}
						}

						if (FilterModule.CurrentEntity.BoarId != null)
						{
							var fatherInformations = string.Empty;
							// The father is looked up across all filtered units; the label is
							// built from register number, additional number, name and kind.
							var boar = this.InstanceFor<BoarResultDataProvider>(BoarResultDataProvider.Description).LoadBoar(FilterModule.CurrentEntity.BoarId, FilterModule.CurrentEntity.ProductionUnitIds);
							if (boar != null)
							{
								fatherInformations = boar != null ? BoarRule.GetBoarLabel(boar.RegisterNo, boar.AdditionalNo, boar.Name, boar.Kind) : FilterModule.CurrentEntity.BoarId.Value.ToString("D", CultureInfo.CurrentCulture);
							}

							if (!fatherInformations.IsNullOrEmpty())
							{
								var applicationResource = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
								fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(applicationResource, ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.FilterLogTattooingControl.Father"), fatherInformations);
							}
						}

						if (!FilterModule.CurrentEntity.BreedIds.IsEmpty())
						{
							var breedCodesList = string.Empty;
							foreach (var breedId in FilterModule.CurrentEntity.BreedIds)
							{
								var oBreed = this.InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreed(breedId);
								if (CheckBusinessResult(oBreed))
								{
									breedCodesList = breedCodesList + separator + (oBreed.IsSuccess && oBreed.Value != null ? oBreed.Value.Code : breedId.ToString("D", CultureInfo.CurrentCulture));
								}
							}

							var applicationResource = string.IsNullOrEmpty((string)fieldData.Value) ? "//Core.Breeding.Logs.Common.FilterListFirstElement" : "//Core.Breeding.Logs.Common.FilterListNextElement";
							if (!breedCodesList.IsNullOrEmpty())
							{
								fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(applicationResource, ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.FilterLogTattooingControl.TattooingBreed"), breedCodesList.Substring(separator.Length));
							}
						}

						// The tattooing number criterion is printed as typed in the filter.
						if (!FilterModule.CurrentEntity.TattooingNo.IsNullOrEmpty())
						{
							var applicationResource = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
							fieldData.Value = fieldData.Value + ApplicationResources.Instance.GetString(applicationResource, ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.FilterLogTattooingControl.TattooingNo"), FilterModule.CurrentEntity.TattooingNo);
						}

						continue;

					case "UF_DETAIL_LINE3":
						// FilteredCount counts rows after grid filtering, not every loaded row.
						fieldData.Value = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.ReportStat", CurrentItems.FilteredCount);
						continue;

					case "UF_APPNAME":
						// The footer combines the application name with the application's
						// Millesime value.
						fieldData.Value = ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Lanlavik.Progiciel.Windows.Application.Current.Millesime);
						continue;

					case "UF_DETAIL_CHART1":
						fieldData.Value = ApplicationResources.Instance.GetString("Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.LogTattooingStatusGraphTitle");
						continue;

					case "UF_CHART1":
					case "UF_CHART2":
						// Chart fields are marked as binary images; GetChartDataField supplies
						// their charts.
						if (fieldData is ImageFieldData)
						{
							((ImageFieldData)fieldData).Source = ImageFieldDataSource.BinaryImage;
						}
						continue;
				}
			}
		}

		protected override Chart GetChartDataField(NeedTileDataFieldEventArgs e)
		{
			#region Checks
			if (e == null)
				throw new ArgumentNullException("e");
			#endregion

			// A new chart control bound to this module is created for each request, so it draws
			// the current graph lists. Any other field name returns null.
			Chart chart = null;

			switch (e.ImageField.Name)
			{
				case "UF_CHART1":
					var chartTattooingStatus = new ChartTattooingStatusControl() { DataContext = this };
					chart = chartTattooingStatus.xChartTattooingStatus;
					break;

				case "UF_CHART2":
					var chartTattooingSold = new ChartTattooingSoldControl() { DataContext = this };
					chart = chartTattooingSold.xChartTattooingSold;
					break;
			}

			return chart;
		}

		#endregion
	}
}
