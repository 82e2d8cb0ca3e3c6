/*
 * Shows the list of ultrasonography log entries for the current farm, keeps counts of full, empty
 * and doubtful results for the visible rows, and fills the fields of the printed report. Load
 * brings in a default filter with its entries, and OnApplyFilters reloads with the user's filter.
 * Both load the rows, select the first one, and group by production unit when the filter holds
 * more than one unit. Each change of the filtered view runs ComputeStatistics then
 * RefreshStatistics into three text properties, which NeedUniqueFieldsData later reads.
 * OnInitialized must run before these hooks take effect.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies
{
	/// <summary>
	/// Un module permettant de visualiser des résultats d'échographies
	/// </summary>
	public class ResultLogBreedingUltrasonographyModule : POLogListModule<LogBreedingUltrasonography, ResultLogBreedingUltrasonography.LogBreedingUltrasonographyView, FilterLogBreedingUltrasonography, ResultLogBreedingUltrasonography.FilterLogBreedingUltrasonographyView, FilterLogBreedingUltrasonographyModule>
	{
		#region Properties

		/// <summary>
		/// Converture des truies pleines.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<LogBreedingUltrasonography>>.ViewValueProperty<ResultLogBreedingUltrasonographyModule, string> NbUltrasongraphiesFullProperty = new ViewValueProperty<ResultLogBreedingUltrasonographyModule, string>("NbUltrasongraphiesFull");

		/// <summary>
		/// Converture des truies vides.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<LogBreedingUltrasonography>>.ViewValueProperty<ResultLogBreedingUltrasonographyModule, string> NbUltrasongraphiesEmptyProperty = new ViewValueProperty<ResultLogBreedingUltrasonographyModule, string>("NbUltrasongraphiesEmpty");

		/// <summary>
		/// Converture des truies douteuses.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<LogBreedingUltrasonography>>.ViewValueProperty<ResultLogBreedingUltrasonographyModule, string> NbUltrasongraphiesDoubtfulProperty = new ViewValueProperty<ResultLogBreedingUltrasonographyModule, string>("NbUltrasongraphiesDoubtful");

		/// <summary>
		/// Accès à la fiche de vie de la truie.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<LogBreedingUltrasonography>>.ViewCommandProperty<ResultLogBreedingUltrasonographyModule> ShowSowCareerSheetPreviewCommandProperty =
			new ViewCommandProperty<ResultLogBreedingUltrasonographyModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);
		#endregion

		#region Private or protected class
		/// <summary>
		/// Holds the three result counts between ComputeStatistics, which fills them, and
		/// RefreshStatistics, which formats them. A new instance has every count at zero, which is
		/// what OnClearFilters displays.
		/// </summary>
		private class LogBreedingUltrasonographyStatistic
		{
			public int NbFull { get; set; }
			public int NbEmpty { get; set; }
			public int NbDoubtful { get; set; }
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Constructeur du module
		/// </summary>
		public ResultLogBreedingUltrasonographyModule() : this(new UIModuleOption[0])
		{
		}

		/// <summary>
		/// Constructeur du module
		/// </summary>
		/// <param name="moduleOptions">Option du module</param>
		public ResultLogBreedingUltrasonographyModule(UIModuleOption[] moduleOptions)
			: base(moduleOptions)
		{
		}
		#endregion

		#region Overrides

		/// <see cref="IModule.OnInitialized">Voir la méthode parente</see>
		public override void OnInitialized()
		{
			base.OnInitialized();
			// Routes every saved display layout through BeforeApplyFormatState before it is
			// applied, so a stored production-unit grouping cannot override the grouping that Load
			// and OnApplyFilters decide.
			ViewManager.BeforeApplyFormatState = BeforeApplyFormatState;
			// Recomputes the counts from the filtered rows on each change, so the footer follows
			// what the user sees rather than every loaded entity.
			CurrentItems.FilteredCollectionChanged += CurrentItems_FilteredCollectionChanged;
		}
		#endregion

		#region Events
		private void CurrentItems_FilteredCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// A fresh object per event so counts start from zero; for visible rows Full, Full,
			// Empty the footer gets 2, 1 and 0.
			LogBreedingUltrasonographyStatistic stats = new LogBreedingUltrasonographyStatistic();
			ComputeStatistics(CurrentItems.GetFilteredCollection().Select(view => view.Entity).ToList(), stats);
			RefreshStatistics(stats);
			// Refreshes the reporting ribbon after the counts, since the report reads the same
			// filtered rows.
			RefreshReportingContextualRibbon();
		}
		#endregion

		#region Internal Method

		/// <summary>
		/// Méthode interne d'application des filtres
		/// </summary>
		/// <param name="filter">Filtre</param>
		internal void ApplyFilter(FilterLogBreedingUltrasonography filter)
		{
			// Gives other code in the assembly the same entry as the filter panel, including its
			// null check and its farm requirement.
			OnApplyFilters(filter);
		}
		#endregion

		#region Protected Method

		/// <summary>
		/// Ajuste les propriétes de l'état d'affichage pour le module
		/// </summary>
		/// <param name="formatState">L'état de format courant.</param>
		/// <returns>Le nouvel état.</returns>
		protected MainFormatState BeforeApplyFormatState(MainFormatState formatState)
		{
			if (formatState == null)
			{
				throw new ArgumentNullException("formatState");
			}
			// Matches on the exact runtime type, so a subclass of ExtendedDataGridFormatState is
			// not picked up; only the first match is edited.
			ExtendedDataGridFormatState state = formatState.FormatStates.FirstOrDefault(item => item.GetType() == typeof(ExtendedDataGridFormatState)) as ExtendedDataGridFormatState;
			if (state != null && !state.GroupDescriptions.IsNullOrEmpty())
			{
				// Drops any saved ProductionUnitId grouping; the same object is edited in place
				// and then returned.
				state.GroupDescriptions.Remove("ProductionUnitId");
			}
			return formatState;
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Type du droit de la colonne unité de production.
		/// </summary>
		public RightType ProductionUnitColumnRightType
		{
			get
			{
				// Read on each access from the navigation context: Secured when it holds several
				// breeding production units, Hidden otherwise. Unlike the properties below it
				// carries no DependOn attribute.
				if (this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit)
				{
					return RightType.Secured;
				}
				return RightType.Hidden;
			}
		}

		/// <summary>
		/// Type du droit de la colonne exploitation
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType AdditionalNumberColumnRightType
		{
			get
			{
				// Column shown only when the farm preference enables input of the additional
				// number.
				if (!BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo)
				{
					return RightType.Hidden;
				}
				return RightType.Secured;
			}
		}

		/// <summary>
		/// Type du droit de la colonne numéro spécifique
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType SpecificNoColumnRightType
		{
			get
			{
				// Column shown only when the farm preference enables input of the specific number.
				if (!BreedingPreferenceContext.PreferenceInputFarm.IsInputSpecificNo)
				{
					return RightType.Hidden;
				}
				return RightType.Secured;
			}
		}

		/// <summary>
		/// Type du droit de la colonne lot
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType BatchColumnRightType
		{
			get
			{
				// Hidden unless at least one production unit uses a batch mode other than
				// NoManagement; with no entries at all the column is hidden.
				if (!BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Values.Any(pbm => pbm.BatchesManagementMode != BatchesManagementMode.NoManagement))
				{
					return RightType.Hidden;
				}
				return RightType.Secured;
			}
		}

		/// <summary>
		/// Type du droit de la colonne operateur tiers
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType OperatorThirdColumnRightType
		{
			get
			{
				// Hidden unless at least one production unit enables input of the event operator.
				if (!BreedingPreferenceContext.BreedingPreference.PreferenceInputProductionUnits.Values.Any(pipu => pipu.IsInputEventOperator))
				{
					return RightType.Hidden;
				}
				return RightType.Secured;
			}
		}
		/// <summary>
		/// Type du droit de la colonne localisation de l'échographie
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType LocalizationColumnRightType
		{
			get
			{
				// Reads PreferenceInputProductionUnits straight from the context rather than from
				// BreedingPreference, and when shown the column is ReadOnly, not Secured.
				if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization))
				{
					return RightType.Hidden;
				}
                return RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Nombre d'échographies pleines.
		/// </summary>
		public string NbUltrasongraphiesFull
		{
			get
			{
				// Holds already formatted text, not a number; RefreshStatistics writes it and
				// UF_DETAIL_LINE4 reads it.
				return GetValue(NbUltrasongraphiesFullProperty);
			}
			set
			{
				SetValue(NbUltrasongraphiesFullProperty, value);
			}
		}

		/// <summary>
		/// Nombre d'échographies vides.
		/// </summary>
		public string NbUltrasongraphiesEmpty
		{
			get
			{
				// Formatted text for empty results, written by RefreshStatistics.
				return GetValue(NbUltrasongraphiesEmptyProperty);
			}
			set
			{
				SetValue(NbUltrasongraphiesEmptyProperty, value);
			}
		}

		/// <summary>
		/// Nombre d'échographies douteuses.
		/// </summary>
		public string NbUltrasongraphiesDoubtful
		{
			get
			{
				// Formatted text for doubtful results, written by RefreshStatistics.
				return GetValue(NbUltrasongraphiesDoubtfulProperty);
			}
			set
			{
				SetValue(NbUltrasongraphiesDoubtfulProperty, value);
			}
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Calcule les statistiques d'échographie.
		/// </summary>
		/// <param name="logBreedingUltrasonographies">Echographies concernées.</param>
		/// <param name="stats">Les statistiques</param>
		private static void ComputeStatistics(IEnumerable<LogBreedingUltrasonography> logBreedingUltrasonographies, LogBreedingUltrasonographyStatistic stats)
		{
			// Counts go into locals and are stored once at the end; an empty sequence yields three
			// zeros.
			int nbFull = 0;
			int nbEmpty = 0;
			int nbDoubtFul = 0;
			foreach (LogBreedingUltrasonography logBreedingUltrasonography in logBreedingUltrasonographies)
			{
				// Results other than Full, Empty and Doubtful match no case and are not counted,
				// so the three totals can add up to less than the row count.
				switch (logBreedingUltrasonography.UltrasonographyResult)
				{
					case BreedingEventNature.Full:
						nbFull++;
						break;
					case BreedingEventNature.Empty:
						nbEmpty++;
						break;
					case BreedingEventNature.Doubtful:
						nbDoubtFul++;
						break;
				}
			}
			stats.NbFull = nbFull;
			stats.NbEmpty = nbEmpty;
			stats.NbDoubtful = nbDoubtFul;
		}
		#endregion

		#region Custom Module Base

		/// <see cref="POUIModuleBase{TDataModel,TDetailView,TFilterDataModel,TFilterView}.FilterModule"/>
		public override FilterLogBreedingUltrasonographyModule FilterModule
		{
			get
			{
				// Resolved through InstanceFor on each access instead of being cached in a field.
				return this.InstanceFor<FilterLogBreedingUltrasonographyModule>(FilterLogBreedingUltrasonographyModule.Description);
			}
		}

		/// <see cref="UIModuleBase.Load">Voir la méthode parente</see>
		protected override void Load()
		{
			Guid? productionUnitId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;
			Guid? farmId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId;
			// Queries the service only when both the farm and the production unit are known; with
			// either missing, only a default filter is set and no rows are loaded.
			if (farmId != null && productionUnitId != null)
			{
				Wait.ShowWaitStatus();
				// Today's date is passed to the service as the reference date for the default
				// load.
				BusinessResult<LogBreedingUltrasonographyLoaded> loadLogBreedingUltrasonographyResult = ServiceModel.ServiceProviderHelper<ILogBreedingUltrasonographyService>.Instance.LoadLogBreedingUltrasonographyLoaded
					(farmId.Value, productionUnitId.Value, DateTime.Today);
				// Rows are loaded only when the call succeeds and its returned filter passes the
				// rule check; otherwise nothing changes and, unlike OnApplyFilters, no error is
				// reported here.
				if (loadLogBreedingUltrasonographyResult.IsSuccess && LogBreedingUltrasonographyRule.CheckLogBreedingUltrasonographyFilter(loadLogBreedingUltrasonographyResult.Value.Filter).IsSuccess)
				{
					// Puts the filter returned by the service into the filter panel, so it matches
					// the rows loaded below.
					FilterModule.SetDefaultFilter(loadLogBreedingUltrasonographyResult.Value.Filter);
					// Refreshes the boar cache with the boars returned alongside the entries.
					this.InstanceFor<BoarResultDataProvider>(BoarResultDataProvider.Description).UpdateCache(loadLogBreedingUltrasonographyResult.Value.Boars);
					BusinessResult<List<PreviewedRemarkValue>> loadRemarkValueResult = this.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.LogUltrasonography, RemarkSubConceptKind.None);
					// Folds the remark load into the main result; the merged result is tested
					// again, so remark values are completed only when the combined result reports
					// success.
					loadLogBreedingUltrasonographyResult.Merge(loadRemarkValueResult);
					if (loadLogBreedingUltrasonographyResult.IsSuccess)
					{
						foreach (LogBreedingUltrasonography logUltrasonography in loadLogBreedingUltrasonographyResult.Value.Ultrasonographies)
						{
							// Completes each entry's remark values from the previewed remark list.
							RemarkValuesView.CompleteRemarkValues(logUltrasonography.RemarkValues, loadRemarkValueResult.Value);
						}
					}
					// The rows are loaded even when the remark step failed; they are then left
					// without completed remark values.
					CurrentEntities.LoadFrom(loadLogBreedingUltrasonographyResult.Value.Ultrasonographies);

					// Sélectionne la première ligne
					if (CurrentEntities.Count > 0)
					{
						// Selects the first row only when there is one.
						CurrentItems.MoveCurrentToFirst();
					}

					// Retire le groupe production unit s'il existe
					GroupDescription productionUnitIdGroup = CurrentItems.GroupDescriptions.FirstOrDefault(item => (item as PropertyGroupDescription).PropertyName == "ProductionUnitId");
					if (productionUnitIdGroup != null)
					{
						CurrentItems.GroupDescriptions.Remove(productionUnitIdGroup);
					}
					// on rajoute un groupe si plusieurs UP sont sélectionnées
					if (loadLogBreedingUltrasonographyResult.Value.Filter.ProductionUnitIds.Count > 1)
					{
						// Inserted at position 0 to make it the outer grouping; with one unit in
						// the filter there is no grouping, with two or more there is.
						CurrentItems.GroupDescriptions.Insert(0, new ExtendedPropertyGroupDescription("ProductionUnitId"));
					}
				}
			}
			else
			{
				// Without a full navigation context, the default filter covers the three months up
				// to today.
				FilterModule.SetDefaultFilter(new FilterLogBreedingUltrasonography { DateTo = DateTime.Today, DateFrom = DateTime.Today.AddMonths(-3) });
			}
		}

		/// <see cref="POLogListModule{TDataModel,TDetailView,TFilterDataModel,TFilterView,TFilterModule}.OnClearFilters">Voir la méthode parente</see>
		protected override void OnClearFilters()
		{
			Wait.ShowWaitStatus();
			// Empties the list and shows zero counts directly through a new, empty statistics
			// object.
			CurrentEntities.LoadFrom(new List<LogBreedingUltrasonography>());
			LogBreedingUltrasonographyStatistic stats = new LogBreedingUltrasonographyStatistic();
			RefreshStatistics(stats);
		}

		/// <see cref="POLogListModule{TDataModel,TDetailView,TFilterDataModel,TFilterView,TFilterModule}.OnApplyFilters">Voir la méthode parente</see>
		protected override void OnApplyFilters(FilterLogBreedingUltrasonography filterEntity)
		{
			// A null filter is a caller error and throws before any loading.
			if (filterEntity == null)
			{
				throw new ArgumentNullException("filterEntity");
			}

			// Only the farm is required here, unlike Load, which also needs a production unit; the
			// units come from the filter itself.
			Guid? farmId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId;
			if (farmId != null)
			{
				Wait.ShowWaitStatus();
				BusinessResult<LogBreedingUltrasonographyLoaded> businessResult = ServiceProviderHelper<ILogBreedingUltrasonographyService>.Instance.LoadLogBreedingUltrasonographies(farmId.Value, filterEntity);
				// Rows are replaced only when CheckBusinessResult accepts the result; otherwise
				// the current list stays in place.
				if (CheckBusinessResult(businessResult))
				{
					this.InstanceFor<BoarResultDataProvider>(BoarResultDataProvider.Description).UpdateCache(businessResult.Value.Boars);
					// Same remark steps as Load: merge, test again, complete the remark values
					// only on success, then load the rows.
					BusinessResult<List<PreviewedRemarkValue>> loadRemarkValueResult = this.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.LogUltrasonography, RemarkSubConceptKind.None);
					businessResult.Merge(loadRemarkValueResult);
					if (businessResult.IsSuccess)
					{
						foreach (LogBreedingUltrasonography logUltrasonography in businessResult.Value.Ultrasonographies)
						{
							RemarkValuesView.CompleteRemarkValues(logUltrasonography.RemarkValues, loadRemarkValueResult.Value);
						}
					}
					CurrentEntities.LoadFrom(businessResult.Value.Ultrasonographies);

					// Sélectionne la première ligne
					if (CurrentEntities.Count > 0)
					{
						CurrentItems.MoveCurrentToFirst();
					}

					// Retire le groupe production unit s'il existe
					GroupDescription productionUnitIdGroup = CurrentItems.GroupDescriptions.FirstOrDefault(item => (item as PropertyGroupDescription).PropertyName == "ProductionUnitId");
					if (productionUnitIdGroup != null)
					{
						CurrentItems.GroupDescriptions.Remove(productionUnitIdGroup);
					}
					// on rajoute un groupe si plusieurs UP sont sélectionnées
					if (filterEntity.ProductionUnitIds.Count > 1)
					{
						CurrentItems.GroupDescriptions.Insert(0, new ExtendedPropertyGroupDescription("ProductionUnitId"));
					}
				}
			}
			else
			{
				// Without a farm, reports FarmIdIsNull and leaves the current rows untouched.
				CheckBusinessError(BusinessErrorKindsCore.FarmIdIsNull, "//Core.Common.Errors.FarmIdIsNull");
			}
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Rafraichit les statistiques des échographies.
		/// </summary>
		/// <param name="stats">Les statistiques</param>
		private void RefreshStatistics(LogBreedingUltrasonographyStatistic stats)
		{
			// Each resource string takes its count as a format argument, so the properties hold
			// display text rather than numbers.
			NbUltrasongraphiesFull = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Ultrasonographies.ResultLogBreedingUltrasonographyForm.NbUltrasonographiesFull", stats.NbFull);
			NbUltrasongraphiesEmpty = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Ultrasonographies.ResultLogBreedingUltrasonographyForm.NbUltrasonographiesEmpty", stats.NbEmpty);
			NbUltrasongraphiesDoubtful = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Ultrasonographies.ResultLogBreedingUltrasonographyForm.NbUltrasonographiesDoubtful", stats.NbDoubtful);
		}
		#endregion

		#region Print fiche de vie truie
		/// <summary>
		/// Affichage d'un l'aperçu avant impression fiche de vie de la truie.
		/// </summary>
		public ViewCommand ShowSowCareerSheetPreviewCommand
		{
			get
			{
				return GetValue(ShowSowCareerSheetPreviewCommandProperty);
			}
		}

		private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultLogBreedingUltrasonographyModule> e)
		{
			// Acts only when the sow life-history report function has exactly ReadOnly rights; any
			// other right type does nothing.
			if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.ReadOnly)
			{
				// Needs a non-empty list and a selected row, and previews the sheet for that row's
				// breeder only.
				if (!EnumerableHelper.IsNullOrEmpty(e.EntityView.CurrentItems) && e.EntityView.CurrentItems.CurrentItem != null)
				{
					e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.SowCareerSheet, new List<Guid> { e.EntityView.CurrentItems.CurrentItem.BreederId }, null, true));
				}
			}
		}

		/// <see cref="ModuleBase{TLogicalSourceNode}.NeedUniqueFieldsData"/>
		protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			POContext context = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
			String separator = ApplicationResources.Instance.GetString("//Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");

			// Counts are computed again here, so UF_DETAIL_LINE4 below reads values built from the
			// current filtered rows.
			var stats = new LogBreedingUltrasonographyStatistic();
			ComputeStatistics(CurrentItems.GetFilteredCollection().Select(view => view.Entity).ToList(), stats);
			RefreshStatistics(stats);

			// Field names that match no case keep the value they came in with.
			foreach (FieldData fieldData in e.FieldsData)
			{
				String fieldName = fieldData.Field.Name;
				switch (fieldName)
				{
					case "UF_FARMNAME":
						// The farm field is filled only when the context has a farm.
						if (context.FarmId != null)
						{
							BusinessResult<Farm> farmResult = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(context, context.FarmId.Value);
							// Falls back to the farm's GUID in "D" format when the farm cannot be
							// loaded.
							String farmName = (!farmResult.IsSuccess || farmResult.Value == null) ? context.FarmId.Value.ToString("D", CultureInfo.CurrentCulture) : farmResult.Value.Name;
							// With no units in the filter only the farm name is printed; otherwise
							// each unit's site number is added, or the unit's GUID when it cannot
							// be loaded.
							if (FilterModule.CurrentEntity.ProductionUnitIds.IsEmpty())
							{
								fieldData.Value = farmName;
							}
							else
							{
								// Les numéros de site
								List<String> siteNumbers = new List<String>();
								foreach (Guid productionunitId in FilterModule.CurrentEntity.ProductionUnitIds)
								{
									BusinessResult<ProductionUnit> productionUnit = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(context, productionunitId);
									siteNumbers.Add((productionUnit.IsSuccess && productionUnit.Value != null) ? productionUnit.Value.SiteNumber : productionunitId.ToString("D", CultureInfo.CurrentCulture));
								}
								// On construit la liste des UP et éventuellement de sites.
								fieldData.Value = ReportRule.GetFarmNameAndSiteNumbers(farmName, siteNumbers, ",");
							}
						}
						break;
					case "UF_TITLE":
						fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Ultrasonographies.ResultLogBreedingUltrasonographyForm.FormTitle").ToUpper(CultureInfo.CurrentCulture);
						break;
					case "UF_SHOWTITLE":
						fieldData.Value = 1;
						break;
					case "UF_DETAIL_LINE1":
						// Picks one of four period texts depending on which of the two filter
						// dates are set; with neither set the line is empty.
						if (FilterModule.CurrentEntity.DateFrom.HasValue && FilterModule.CurrentEntity.DateTo.HasValue)
						{
							fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodFromTo", FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture), FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
						}
						else if (FilterModule.CurrentEntity.DateFrom.HasValue)
						{
							fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodFrom", FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture));
						}
						else if (FilterModule.CurrentEntity.DateTo.HasValue)
						{
							fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodTo", FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
						}
						else
						{
							fieldData.Value = String.Empty;
						}
						break;
					case "UF_DETAIL_LINE2":
						// The line is built section by section. A section uses the FirstElement
						// template while nothing has been written yet, and the NextElement
						// template after that.
						fieldData.Value = String.Empty;

						// Lot enveloppe
						if (!FilterModule.CurrentEntity.BatchIds.IsEmpty())
						{
							String batchNames = String.Empty;
							foreach (Guid batchId in FilterModule.CurrentEntity.BatchIds)
							{
								// Batches are looked up against the first production unit of the
								// filter and the current user's specification id; a failed lookup
								// prints the batch GUID.
								BusinessResult<Batch> batch = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, FilterModule.CurrentEntity.ProductionUnitIds[0], batchId);
								if (batch.IsSuccess)
								{
									batchNames += separator + batch.Value.Name;
								}
								else
								{
									batchNames += separator + batchId.ToString("D", CultureInfo.CurrentCulture);
								}
							}
							String propertyName = String.IsNullOrEmpty(fieldData.Value as String) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
							// Each name list is built with a leading separator that Substring
							// removes: for separator s and names A and B the text sAsB becomes
							// AsB.
							fieldData.Value += ApplicationResources.Instance.GetString(propertyName, ApplicationResources.Instance.GetString("Core.Breeding.Logs.Ultrasonographies.ResultLogBreedingUltrasonographyForm.Batch"), batchNames.Substring(separator.Length));
						}

						// Groupe de truies
						if (!FilterModule.CurrentEntity.SowsGroupIds.IsEmpty())
						{
							String groupNames = String.Empty;
							foreach (Guid groupId in FilterModule.CurrentEntity.SowsGroupIds)
							{
								// Sow groups are looked up against the navigation context's
								// production unit, not against the filter's units.
								BusinessResult<SowsGroup> group = InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroup(context.ProductionUnitId.GetValueOrDefault(), groupId);
								groupNames += separator + (group.IsSuccess && group.Value != null ? group.Value.Name : groupId.ToString("D", CultureInfo.CurrentCulture));
							}
							String propertyName = String.IsNullOrEmpty(fieldData.Value as String) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
							fieldData.Value += ApplicationResources.Instance.GetString(propertyName, ApplicationResources.Instance.GetString("Core.Breeding.Logs.Ultrasonographies.FilterLogBreedingUltrasonographyControl.Group"), groupNames.Substring(separator.Length));
						}

						// Localisation
						if (!FilterModule.CurrentEntity.LocalizationIds.IsNullOrEmpty())
						{
							String localizationUltraName = String.Empty;
							// Turns all localization ids into a single text in one call; a failure
							// is reported and the section is printed with an empty name.
							var localizationKeysResult = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).KeysToText(FilterModule.CurrentEntity.LocalizationIds, separator);
							CheckBusinessResult(localizationKeysResult);
							if (localizationKeysResult.IsSuccess)
							{
								localizationUltraName = localizationKeysResult.Value;
							}
							String propertyName = String.IsNullOrEmpty(fieldData.Value as String) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
							fieldData.Value += ApplicationResources.Instance.GetString(propertyName, ApplicationResources.Instance.GetString("Core.Breeding.Results.LocalizationFollowUps.FilterLocalizationFollowUpControl.Localization"), localizationUltraName);
						}

						// Résultat échographie
						if (!FilterModule.CurrentEntity.UltrasonographyResults.IsEmpty())
						{
							String resultNames = String.Empty;
							foreach (BreedingEventNature ultrasonographyResult in FilterModule.CurrentEntity.UltrasonographyResults)
							{
								// Result names come from the enum's resource strings, in the order
								// they appear in the filter.
								resultNames += separator + EnumHelper.GetResourceString(ultrasonographyResult);
							}
							String propertyName = String.IsNullOrEmpty(fieldData.Value as String) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
							fieldData.Value += ApplicationResources.Instance.GetString(propertyName, ApplicationResources.Instance.GetString("Core.Breeding.Logs.Ultrasonographies.FilterLogBreedingUltrasonographyControl.UltrasonographyNature"), resultNames.Substring(separator.Length));
						}

						// Verrat
						if (FilterModule.CurrentEntity.BoarId != null)
						{
							String boarLabel = String.Empty;
							// ReSharper disable PossibleInvalidOperationException
							BoarResultIdentity boar = this.InstanceFor<BoarResultDataProvider>(BoarResultDataProvider.Description).LoadBoar(FilterModule.CurrentEntity.BoarId,FilterModule.CurrentEntity.ProductionUnitIds);
							// ReSharper restore PossibleInvalidOperationException
							boarLabel += (separator + (boar == null ? FilterModule.CurrentEntity.BoarId.Value.ToString("D", CultureInfo.CurrentCulture) :
								BoarRule.GetBoarLabel(boar.RegisterNo, boar.AdditionalNo, boar.Name, boar.Kind)));
							String propertyName = String.IsNullOrEmpty(fieldData.Value as String) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
							fieldData.Value += ApplicationResources.Instance.GetString(propertyName, ApplicationResources.Instance.GetString("Core.Breeding.Logs.Ultrasonographies.FilterLogBreedingUltrasonographyControl.Boar"), boarLabel.Substring(separator.Length));
						}

						// Opérateur tiers
						if (!FilterModule.CurrentEntity.OperatorThirdIds.IsEmpty())
						{
							String thirdsNames = String.Empty;
							foreach (Guid operatorThirdId in FilterModule.CurrentEntity.OperatorThirdIds)
							{
								// ReSharper disable PossibleInvalidOperationException
								BusinessResult<Third> third = InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird(context.FarmId.Value, operatorThirdId);
								// ReSharper restore PossibleInvalidOperationException
								thirdsNames += separator + (third.IsSuccess && third.Value != null ? third.Value.Name : operatorThirdId.ToString("D", CultureInfo.CurrentCulture));
							}
							String propertyName = String.IsNullOrEmpty(fieldData.Value as String) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
							fieldData.Value += ApplicationResources.Instance.GetString(propertyName, ApplicationResources.Instance.GetString("Core.Breeding.Logs.Ultrasonographies.FilterLogBreedingUltrasonographyControl.OperatorThird"), thirdsNames.Substring(separator.Length));
						}
						break;

					case "UF_DETAIL_LINE3":
						// Prints the number of rows after filtering, not the number of loaded
						// entities.
						fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Ultrasonographies.ResultLogBreedingUltrasonographyForm.ReportStat", CurrentItems.FilteredCount);
						break;

					case "UF_DETAIL_LINE4":
						// Joins the three formatted counts computed earlier in this method,
						// separated by three spaces.
						fieldData.Value = NbUltrasongraphiesFull;
						fieldData.Value += "   " + NbUltrasongraphiesEmpty;
						fieldData.Value += "   " + NbUltrasongraphiesDoubtful;
						break;

					case "UF_APPNAME":
						// Footer text built from the application name and the Millesime value of
						// the running application.
						fieldData.Value = ApplicationResources.Instance.GetString("Application.Main.ReportFooter", ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Lanlavik.Progiciel.Windows.Application.Current.Millesime);
						break;
				}
			}
		}

		private String LocalizationFullPathCode(Guid localizationId)
		{
			// Returns the full path code of one localization; a failure is reported through
			// CheckBusinessResult and yields null.
			var localizationNameResult = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(localizationId);
			CheckBusinessResult(localizationNameResult);
			return !localizationNameResult.IsSuccess ? null : localizationNameResult.Value;
		} 
		#endregion
	}
}
