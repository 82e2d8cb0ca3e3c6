#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Controls.Ribbon;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Logs.Coverings.ResultLogBreedingCovering;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Reporting.Data.Behaviors.Request;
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

namespace Lanlavik.Porc.Core.Breeding.Logs.Coverings
{
	/// <summary>
	/// Module for the results of log Breeding coverings
	/// </summary>
	public class ResultLogBreedingCoveringModule : POLogListModule<LogBreedingCovering, LogBreedingCoveringView, FilterLogBreedingCovering, FilterLogBreedingCoveringView, FilterLogBreedingCoveringModule>
	{
		#region Properties

		/// <summary>
		/// Gets a value indicating whether the current user has rights to display the production unit column
		/// </summary>
		public RightType ProductionUnitColumnRightType
		{
			get
			{
				// The unit column is shown only when the navigation context spans several breeding
				// production units.
				return InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit ? RightType.Read : RightType.None;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the current user has rights to display the additional number column
		/// Type of access right determined by the Preferences "Input_Farm_IsInputAdditionalNo" value
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType AdditionalNumberColumnRightType
		{
			get
			{
				return BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo ? RightType.Read : RightType.None;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the current user has rights to display the specific number column
		/// Type of access right determined by the Preferences "Input_Farm_IsInputSpecificNo" value
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType SpecificNoColumnRightType
		{
			get
			{
				return BreedingPreferenceContext.PreferenceInputFarm.IsInputSpecificNo ? RightType.Read : RightType.None;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the current user has rights to display the moment column
		/// Type of access right determined by the Preferences "Input_CoveringMoment" value
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType DayMomentColumnRightType
		{
			get
			{
				// Shown if at least one production unit enables it. An empty unit list hides the
				// column.
				return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputCoveringMoment) ? RightType.Read : RightType.None;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the current user has rights to display the breed column
		/// Type of access right determined by the Preferences "Input_Breed" value
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType BreedColumnRightType
		{
			get
			{
				return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed) ? RightType.Read : RightType.None;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the current user has rights to display the batch column
		/// Type of access right determined by the Preferences "BatchesManagementMode" value
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType BatchColumnRightType
		{
			// Shown as soon as any batch-management entry uses a mode other than None.
			get { return BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Values.Any(pbm => pbm.BatchesManagementMode != BatchesManagementMode.None) ? RightType.Read : RightType.None; }
		}
		
		/// <summary>
		/// Gets a value indicating whether the current user has rights to display the Operator Third column
		/// Type of access right determined by the Preferences "Input_EventOperator" value
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType OperatorThirdColumnRightType
		{
			get
			{
				return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputEventOperator) ? RightType.Read : RightType.None;
			}
		}

		/// <summary>
		///	Gets a value indicating whether the current user has rights to display the Localization Column
		///	Type of access right determined by the Preferences "Input_Localization" value
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType LocalizationColumnRightType
		{
			get
			{
				return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization) ? RightType.Read : RightType.None;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="ResultLogBreedingCoveringModule"/> class.
		/// </summary>
		public ResultLogBreedingCoveringModule()
			: this(new UIModuleOption[] { })
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="ResultLogBreedingCoveringModule"/> class.
		/// </summary>
		public ResultLogBreedingCoveringModule(UIModuleOption[] moduleOptions) : base(moduleOptions) { }
		#endregion

		#region Overrides
		/// <summary>
		/// Called when [initialized].
		/// </summary>
		public override void OnInitialized()
		{
			// Base initialization runs first, so ViewManager and CurrentItems are in place before
			// the handlers are attached.
			base.OnInitialized();
			// Functions to call before applying the layout
			ViewManager.BeforeApplyFormatState = BeforeApplyFormatState;
			// Re-calculation of the printout category filtering
			CurrentItems.FilteredCollectionChanged += CurrentItems_FilteredCollectionChanged;
		}

		/// <summary>
		/// Handles the FilteredCollectionChanged event of the CurrentItems control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
		void CurrentItems_FilteredCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// The report ribbon depends on the visible rows, so it is rebuilt each time grid
			// filtering changes them.
			RefreshReportingContextualRibbon();
		}

		/// <summary>
		/// Get all Coverings from a filter
		/// </summary>
		/// <param name="filter">The filter.</param>
		internal void ApplyFilter(FilterLogBreedingCovering filter)
		{
			OnApplyFilters(filter);
		}

		/// <summary>
		/// Called before layout is applied.
		/// </summary>
		/// <param name="formatState">State of the format.</param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"></exception>
		protected MainFormatState BeforeApplyFormatState(MainFormatState formatState)
		{
			// Argument test
			if (formatState == null) { throw new ArgumentNullException("formatState"); }

			//Layout of grouping is deleted.
			ExtendedDataGridFormatState extendedDataGridFormatState = formatState.FormatStates.FirstOrDefault(item => item.GetType() == typeof(ExtendedDataGridFormatState)) as ExtendedDataGridFormatState;
			if (extendedDataGridFormatState != null && !extendedDataGridFormatState.GroupDescriptions.IsNullOrEmpty())
			{
				// Drop any saved grouping on ProductionUnitId from the layout, because Load and
				// OnApplyFilters add or remove that grouping themselves from how many production
				// units are filtered. A saved layout would otherwise bring it back on a
				// single-unit list.
				extendedDataGridFormatState.GroupDescriptions.Remove("ProductionUnitId");
			}
			return formatState;
		}
		#endregion

		#region Interface implementations

		/// <summary>
		/// Gives the module used to filter the data during print
		/// </summary>
		/// <value>The filter module.</value>
		public override FilterLogBreedingCoveringModule FilterModule
		{
			get { return InstanceFor<FilterLogBreedingCoveringModule>(FilterLogBreedingCoveringModule.Description); }
		}

		/// <summary>
		/// Loads the entities.
		/// </summary>
		protected override void Load()
		{
			// No production unit or farm defined
			var selectedProductionUnitId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;
			var farmId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId;
			// Both farm and production unit must be set for an initial load. Otherwise only a
			// default filter is set and the list stays empty until a filter is applied.
			if (farmId.HasValue && selectedProductionUnitId.HasValue)
			{
				// Business to get a LogBreedingCovering
				Wait.ShowWaitStatus();
				// Today's date is passed so the service can build its last-used filter relative to
				// it. The service returns that filter together with the coverings and boars.
				BusinessResult<LogBreedingCoveringLoaded> resultLoadLogBreedingCoveringLoaded = ServiceProviderHelper<ILogBreedingCoveringService>.Instance.LoadLogBreedingCoveringLoaded(farmId.Value, selectedProductionUnitId.Value, DateTime.Today);
				if (resultLoadLogBreedingCoveringLoaded.IsSuccess)
				{
					// BreedingRule
					if (LogBreedingCoveringRule.CheckLogBreedingCoveringFilter(resultLoadLogBreedingCoveringLoaded.Value.Filter).IsSuccess)
					{
						// The last filter is assigned
						FilterModule.SetDefaultFilter(resultLoadLogBreedingCoveringLoaded.Value.Filter);

						// Boars are updated in cache
						InstanceFor<BoarResultDataProvider>(BoarResultDataProvider.Description).UpdateCache(resultLoadLogBreedingCoveringLoaded.Value.Boars);

						// Load remarks concept value
						BusinessResult<List<PreviewedRemarkValue>> resultLoadRemarkValues = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.LogBreedingResult, RemarkSubConceptKind.LogBreedingResultCovering);
						// Merge result
						resultLoadLogBreedingCoveringLoaded.Merge(resultLoadRemarkValues);

						// Loads remarks values
						if (resultLoadLogBreedingCoveringLoaded.IsSuccess)
						{
							// Runs only when both the covering load and the remark load succeeded.
							foreach (LogBreedingCovering covering in resultLoadLogBreedingCoveringLoaded.Value.Coverings)
							{
								RemarkValuesView.CompleteRemarkValues(covering.RemarkValues, resultLoadRemarkValues.Value);
							}
						}
						// The coverings are added
						CurrentEntities.LoadFrom(resultLoadLogBreedingCoveringLoaded.Value.Coverings);
						// An empty result leaves no current item, and commands that need one stay
						// idle.
						if (CurrentEntities.Count > 0)
						{
							CurrentItems.MoveCurrentToFirst();
						}
						// Specific treatment of grouping which is done by production site at first
						GroupDescription groupDescriptionProductionUnit = CurrentItems.GroupDescriptions.FirstOrDefault(item => ((item as System.Windows.Data.PropertyGroupDescription).PropertyName == "ProductionUnitId"));
						if (groupDescriptionProductionUnit != null)
						{
							CurrentItems.GroupDescriptions.Remove(groupDescriptionProductionUnit);
						}
						// The rule is taken from the filter returned by the service, not from a
						// filter held on screen.
						if (resultLoadLogBreedingCoveringLoaded.Value.Filter.ProductionUnitIds.Count > 1)
						{
							// Index 0 makes production unit the outermost group, above any
							// grouping the user chose. For example, a filter on 2 units gives rows
							// grouped by unit, while a filter on 1 unit gives a flat list.
							CurrentItems.GroupDescriptions.Insert(0, new ExtendedPropertyGroupDescription("ProductionUnitId"));
						}
					}
				}
			}
			else
			{
				// The default filter is assigned	
				FilterLogBreedingCovering logBreedingCoveringFilter = new FilterLogBreedingCovering
				{
					DateTo = DateTime.Today,
					DateFrom = DateTime.Today.AddMonths(-3),
				};
				// The default period is the last three months. For example, today 15 May gives 15
				// Feb to 15 May. AddMonths clamps the day, so 31 May gives the last day of
				// February.
				FilterModule.SetDefaultFilter(logBreedingCoveringFilter);
			}
		}

		/// <summary>
		/// Called when [clear filters].
		/// </summary>
		protected override void OnClearFilters()
		{
			// Purge list
			Wait.ShowWaitStatus();
			// Clearing filters empties the list locally without calling the service.
			CurrentEntities.LoadFrom(new List<LogBreedingCovering>());
		}

		/// <summary>
		/// Loads Covering events.
		/// </summary>
		/// <param name="filterEntity">The filter entity.</param>
		/// <exception cref="ArgumentNullException"></exception>
		protected override void OnApplyFilters(FilterLogBreedingCovering filterEntity)
		{
			// No filter
			if (filterEntity == null) { throw new ArgumentNullException("filterEntity"); }

			// Checks the farm id
			var farmId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId;
			// Applying a filter needs only the farm, unlike Load, which also needs a production
			// unit. The filter carries its own units.
			if (farmId.HasValue)
			{
				// Loads Covering events			
				Wait.ShowWaitStatus();
				var resultLogBreedingCoveringLoaded = ServiceProviderHelper<ILogBreedingCoveringService>.Instance.LoadLogBreedingCoverings(farmId.Value, filterEntity);
				if (CheckBusinessResult(resultLogBreedingCoveringLoaded))
				{
					// Boars are updated in cache
					InstanceFor<BoarResultDataProvider>(BoarResultDataProvider.Description).UpdateCache(resultLogBreedingCoveringLoaded.Value.Boars);

					// Load remarks concept value
					BusinessResult<List<PreviewedRemarkValue>> resultLoadRemarkValues = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.LogBreedingResult, RemarkSubConceptKind.LogBreedingResultCovering);
					// Merge result
					resultLogBreedingCoveringLoaded.Merge(resultLoadRemarkValues);
					// Loads remarks values
					if (resultLogBreedingCoveringLoaded.IsSuccess)
					{
						foreach (LogBreedingCovering covering in resultLogBreedingCoveringLoaded.Value.Coverings)
						{
							RemarkValuesView.CompleteRemarkValues(covering.RemarkValues, resultLoadRemarkValues.Value);
						}
					}
					// The coverings are added
					CurrentEntities.LoadFrom(resultLogBreedingCoveringLoaded.Value.Coverings);
					if (CurrentEntities.Count > 0)
					{
						CurrentItems.MoveCurrentToFirst();
					}
					// Specific treatment of grouping which is done by production site at first
					GroupDescription groupDescriptionProductionUnit = CurrentItems.GroupDescriptions.FirstOrDefault(item => ((item as System.Windows.Data.PropertyGroupDescription).PropertyName == "ProductionUnitId"));
					if (groupDescriptionProductionUnit != null)
					{
						CurrentItems.GroupDescriptions.Remove(groupDescriptionProductionUnit);
					}
					// Here the count comes from the filter being applied.
					if (filterEntity.ProductionUnitIds.Count > 1)
					{
						CurrentItems.GroupDescriptions.Insert(0, new ExtendedPropertyGroupDescription("ProductionUnitId"));
					}
				}
			}
			else
			{
				// No farmId found                
				CheckBusinessError(BusinessErrorKindsCore.FarmIdIsNull, "//Core.Common.Errors.FarmIdIsNull");
			}
		}
		#endregion

		#region Contextual commands
		/// <summary>
		/// Icone enabled or not for command ShowSowCareerSheetPreview
		/// </summary>
		public Lanlavik.Windows.Input.ViewCommand ShowSowCareerSheetPreviewCommand { get { return GetValue<Lanlavik.Windows.Input.ViewCommand>(ShowSowCareerSheetPreviewCommandProperty); } }

		/// <summary>
		/// Property related to the ShowSowCareerSheetPreview command
		/// </summary>
		public static readonly ViewCommandProperty<ResultLogBreedingCoveringModule> ShowSowCareerSheetPreviewCommandProperty = new ViewCommandProperty<ResultLogBreedingCoveringModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommand_Execute);

		/// <summary>
		/// Handling of the ShowSowCareerSheetPreview command
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ViewCommandExecutedEventArgs{ResultLogBreedingCoveringModule}"/> instance containing the event data.</param>
		private static void ShowSowCareerSheetPreviewCommand_Execute(object sender, ViewCommandExecutedEventArgs<ResultLogBreedingCoveringModule> e)
		{
			// Preview needs Write, not just Read, on the career-card function, and it needs a
			// current row. The report takes a list, here holding only the current sow's breeder
			// id.
			if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Write &&
				!e.EntityView.CurrentItems.IsNullOrEmpty() && e.EntityView.CurrentItems.CurrentItem != null)
			{
				e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(Lanlavik.Porc.Core.Common.Reports.ReportFunctionalityId.LogBreedingReportLifeHistorySowCard, new List<Guid>() { e.EntityView.CurrentItems.CurrentItem.BreederId }));
			}
		}
		#endregion

		protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
		{
			// Test arguments
			if (e == null) { throw new ArgumentNullException("e"); }

			// The navigation context is read once, and every field below uses the same farm and
			// unit.
			POContext poContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
			// new line separator used for multiselect filters
			string filterSeparatorBetweenValues = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");

			// Field names not matched below keep whatever value they already had.
			foreach (FieldData fieldData in e.FieldsData)
			{
				// Analysis of the required fields
				switch (fieldData.Field.Name)
				{
					case "UF_FARMNAME":
						{
							// With no farm, the farm-name field is left unset.
							if (!poContext.FarmId.HasValue)
							{
								break;
							}
							// Loads the farm
							BusinessResult<Farm> resultFarmLoad = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(poContext, poContext.FarmId.Value);
							// When the farm cannot be loaded, the farm id in "D" format stands in
							// for the name.
							string farmName = resultFarmLoad.IsSuccess && resultFarmLoad.Value != null ? resultFarmLoad.Value.Name : poContext.FarmId.Value.ToString("D", CultureInfo.CurrentCulture);
							// With no unit selected, the header shows just the farm name.
							// Otherwise the site numbers are appended, joined with commas.
							if (FilterModule.CurrentEntity.ProductionUnitIds.IsEmpty())
							{
								// When no production unit was chosen, no need to display production number
								fieldData.Value = farmName;
							}
							else
							{
								List<string> productionUnitSiteNumbers = new List<string>();
								foreach (Guid productionUnitId in FilterModule.CurrentEntity.ProductionUnitIds)
								{
									BusinessResult<ProductionUnit> resultProductionUnitLoad = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(poContext, productionUnitId);
									// A unit that cannot be loaded is shown by its id instead of
									// its site number.
									productionUnitSiteNumbers.Add(resultProductionUnitLoad.IsSuccess && resultProductionUnitLoad.Value != null ? resultProductionUnitLoad.Value.SiteNumber : productionUnitId.ToString("D", CultureInfo.CurrentCulture));
								}
								fieldData.Value = Porc.Core.Common.Reports.ReportRule.GetFarmNameAndSiteNumbers(farmName, productionUnitSiteNumbers, ",");
							}
						}
						break;
					case "UF_TITLE":
						{
							// Title for the form
							fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Coverings.ResultLogBreedingCoveringForm.FormTitle").ToUpper(CultureInfo.CurrentCulture);
						}
						break;
					case "UF_SHOWTITLE":
						// The title is shown
						fieldData.Value = 1;
						break;
					case "UF_DETAIL_LINE1":
						// Line 1: Period
						if (FilterModule.CurrentEntity.DateFrom != null)
						{
							if (FilterModule.CurrentEntity.DateTo != null)
							{
								fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodFromTo", FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture), FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
							}
							else
							{
								fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodFrom", FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture));
							}
						}
						else
						{
							if (FilterModule.CurrentEntity.DateTo != null)
							{
								fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodTo", FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
							}
							else
							{
								fieldData.Value = string.Empty;
							}
						}
						break;
					case "UF_DETAIL_LINE2":
						{
							// Line 2: List of filters
							// no need to begin with a line break, it will be added on first filter, the third line might be blank if no filter is used
							fieldData.Value = string.Empty;
							// Batches are given if a production unit has been filtered
							if (FilterModule.CurrentEntity.ProductionUnitIds.Count >= 1 && !FilterModule.CurrentEntity.BatchIds.IsEmpty())
							{
								// selected batches
								string batchesName = string.Empty;
								foreach (Guid batchId in FilterModule.CurrentEntity.BatchIds)
								{
									BusinessResult<Batch> resultBatchLoad = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, FilterModule.CurrentEntity.ProductionUnitIds[0], batchId);
									if (resultBatchLoad.IsSuccess)
									{
										// Each name is prefixed with the separator, and the
										// leading one is cut off by Substring below. For example,
										// with separator ", " and batches A and B, ", A, B"
										// becomes "A, B". A batch that fails to load is left out
										// rather than shown by id.
										batchesName += filterSeparatorBetweenValues + resultBatchLoad.Value.Name;
									}
								}
								// The first-element or next-element format is picked by whether
								// earlier blocks already wrote text, so the order of these blocks
								// decides which filter opens the line.
								if (!string.IsNullOrEmpty(batchesName))
								{
									string batches = ApplicationResources.Instance.GetString(string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement", ApplicationResources.Instance.GetString("Core.Breeding.Logs.Coverings.ResultLogBreedingCoveringForm.Batch"), batchesName.Substring(filterSeparatorBetweenValues.Length));
									fieldData.Value += batches;
								}
							}
							// Groups
							if (!FilterModule.CurrentEntity.SowsGroupIds.IsEmpty())
							{
								// multiselect
								string sowsGroupsName = string.Empty;
								foreach (Guid sowsGroupId in FilterModule.CurrentEntity.SowsGroupIds)
								{
									// Groups are looked up in the navigation unit, or in the
									// default Guid when none is selected. A failed lookup falls
									// back to the group id.
									BusinessResult<SowsGroup> resultSowsGroupLoad = InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroup(poContext.ProductionUnitId.GetValueOrDefault(), sowsGroupId);
									sowsGroupsName += filterSeparatorBetweenValues + ((resultSowsGroupLoad.IsSuccess && resultSowsGroupLoad.Value != null) ? resultSowsGroupLoad.Value.Name : sowsGroupId.ToString("D", CultureInfo.CurrentCulture));
								}
								string sowsGroupsLibelle = ApplicationResources.Instance.GetString(string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement", ApplicationResources.Instance.GetString("Core.Breeding.Logs.Coverings.FilterLogBreedingCoveringControl.Group"), sowsGroupsName.Substring(filterSeparatorBetweenValues.Length));
								// Concatenation of all elements
								fieldData.Value += sowsGroupsLibelle;
							}
							// Localization
							if (!FilterModule.CurrentEntity.LocalizationIds.IsNullOrEmpty())
							{
								string localizationName = string.Empty;
								// KeysToText already joins the values with the separator, so no
								// Substring is needed. On failure the error is reported and an
								// empty name is printed.
								BusinessResult<string> resultLocalizationFullPathCodes = InstanceFor<Porc.Core.Common.Localizations.LocalizationDataProvider>(Porc.Core.Common.Localizations.LocalizationDataProvider.Description).KeysToText(FilterModule.CurrentEntity.LocalizationIds, filterSeparatorBetweenValues);
								
								CheckBusinessResult(resultLocalizationFullPathCodes);
								if (resultLocalizationFullPathCodes.IsSuccess)
								{
									localizationName = resultLocalizationFullPathCodes.Value;
								}
								string localizationsLibelle = ApplicationResources.Instance.GetString(string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement", ApplicationResources.Instance.GetString("Core.Breeding.Results.LocalizationFollowUps.FilterLocalizationFollowUpControl.Localization"), localizationName);
								// Concatenation of all elements
								fieldData.Value += localizationsLibelle;                                
							}                            
							// Act types
							if (!FilterModule.CurrentEntity.CoveringTypeIds.IsEmpty())
							{
								// multiselect
								string coveringTypesName = string.Empty;
								foreach (Guid coveringTypeId in FilterModule.CurrentEntity.CoveringTypeIds)
								{
									BusinessResult<CoveringType> resultCoveringTypeLoad = InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).LoadCoveringType(coveringTypeId);
									coveringTypesName += filterSeparatorBetweenValues + ((resultCoveringTypeLoad.IsSuccess && resultCoveringTypeLoad.Value != null) ? resultCoveringTypeLoad.Value.Code : coveringTypeId.ToString("D", CultureInfo.CurrentCulture));
								}
								string coveringTypesLibelle = ApplicationResources.Instance.GetString(string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement", ApplicationResources.Instance.GetString("Core.Breeding.Logs.Coverings.FilterLogBreedingCoveringControl.CoveringType"), coveringTypesName.Substring(filterSeparatorBetweenValues.Length));
								// Concatenation of all elements
								fieldData.Value += coveringTypesLibelle;
							}
							// Boar
							if (FilterModule.CurrentEntity.BoarId != null)
							{
								string boarLibelle = string.Empty;
								// Even a single boar follows the prefix-then-Substring pattern, so
								// the label is the boar text alone. An unknown boar is shown by
								// its id.
								BoarResultIdentity boarResult = InstanceFor<BoarResultDataProvider>(BoarResultDataProvider.Description).LoadBoar(FilterModule.CurrentEntity.BoarId, FilterModule.CurrentEntity.ProductionUnitIds);
								string boar = ((boarResult != null) ? Porc.Core.Breeding.BoarRule.GetBoarLabel(boarResult.RegisterNo, boarResult.AdditionalNo, boarResult.Name, boarResult.Kind) : FilterModule.CurrentEntity.BoarId.Value.ToString("D", CultureInfo.CurrentCulture));
								boarLibelle = boarLibelle + filterSeparatorBetweenValues + boar;
								string boarsLibelle = ApplicationResources.Instance.GetString(string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement", ApplicationResources.Instance.GetString("Core.Breeding.Logs.Coverings.FilterLogBreedingCoveringControl.Boar"), boarLibelle.Substring(filterSeparatorBetweenValues.Length));
								// Concatenation of all elements
								fieldData.Value += boarsLibelle;
							}
							// operatorThirdIds
							if (!FilterModule.CurrentEntity.OperatorThirdIds.IsEmpty())
							{
								string operatorThirdName = string.Empty;
								foreach (Guid operatorThirdId in FilterModule.CurrentEntity.OperatorThirdIds)
								{
									// Operators are looked up within the current farm.
									BusinessResult<Third> resultOperatorLoad = InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird(poContext.FarmId.Value, operatorThirdId);
									operatorThirdName += filterSeparatorBetweenValues + ((resultOperatorLoad.IsSuccess && resultOperatorLoad.Value != null) ? resultOperatorLoad.Value.Name : operatorThirdId.ToString("D", CultureInfo.CurrentCulture));
								}
								string operatorThirdNamesLibelle = ApplicationResources.Instance.GetString(string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement", ApplicationResources.Instance.GetString("Core.Breeding.Logs.Coverings.ResultLogBreedingCoveringForm.OperatorThird"), operatorThirdName.Substring(filterSeparatorBetweenValues.Length));
								fieldData.Value += operatorThirdNamesLibelle;
							}
						}
						break;					
					case "UF_DETAIL_LINE3":
						// Line 3: stat
						fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Coverings.ResultLogBreedingCoveringForm.ReportStat", CurrentItems.FilteredCount);
						break;					
					case "UF_APPNAME":
						// Footer
						fieldData.Value = ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Lanlavik.Progiciel.Windows.Application.Current.Millesime);
						break;
				}
			}
		}

		private string LocalizationFullPathCode(Guid localizationId)
		{
			BusinessResult<string> resultLocalizationFullPathCode = InstanceFor<Lanlavik.Porc.Core.Common.Localizations.LocalizationDataProvider>(Lanlavik.Porc.Core.Common.Localizations.LocalizationDataProvider.Description).GetFullPathCode(localizationId);
			return CheckBusinessResult(resultLocalizationFullPathCode) ? resultLocalizationFullPathCode.Value : null;
		}
	}
}
