/*
 * Shows the breeding weaning log as a results grid, loading weaning records from
 * ILogBreedingWeaningService in one of two ways: Load uses the last consulted filter, and
 * OnApplyFilters uses a filter the user applies. Both loaders fill in each record's remark values
 * before handing the list to CurrentEntities. Whenever the filtered collection changes,
 * ComputeStatistics folds the visible records into a LogBreedingWeaningStatistic, and
 * RefreshStatistics copies it into the bindable summary properties. Grouping by ProductionUnitId
 * is stripped from saved grid layouts and re-added by the loaders only when the filter covers more
 * than one production unit. NeedUniqueFieldsData fills the printed report's header fields from the
 * current filter and the same statistics.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Data;
using Lanlavik;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Windows.Rights;
using Lanlavik.Runtime.InteropServices;

namespace Lanlavik.Porc.Core.Breeding.Logs.Weanings
{
	///<summary>
	/// aperçu des tables de synthese pour LogBreedingWeaning
	///</summary>
	public class ResultLogBreedingWeaningModule : POLogListModule<LogBreedingWeaning, LogBreedingWeaningView, FilterLogBreedingWeaning, FilterLogBreedingWeaningView, FilterLogBreedingWeaningModule>
	{
		#region types
		/// <summary>
		/// Statistiques associées au résultats du journal des sevrages.
		/// </summary>
		class LogBreedingWeaningStatistic
		{
			/// <summary>
			/// Per-kind counters are plain ints, so an empty result set gives 0 for each kind
			/// rather than null; ComputeStatistics only increments the one matching a record's
			/// WeaningKind.
			/// </summary>
			public int NbPartialWeanings
			{
				get;
				set;
			}
			public int NbStandardWeanings
			{
				get;
				set;
			}
			public int NbAdoptiveWeanings
			{
				get;
				set;
			}
			public int NbArtificialWeanings
			{
				get;
				set;
			}
			/// <summary>
			/// Sums and averages are nullable so that an empty set, or a set with no usable values,
			/// shows as blank rather than as 0; a freshly constructed instance (as used by
			/// OnClearFilters) has all of them null.
			/// </summary>
			public int? SumOfAdopteds
			{
				get;
				set;
			}
			public decimal? AvgOfAdopteds
			{
				get;
				set;
			}
			public int? SumOfRemoveds
			{
				get;
				set;
			}
			public decimal? AvgOfRemoveds
			{
				get;
				set;
			}
			public int? SumOfDeads
			{
				get;
				set;
			}
			public decimal? AvgOfDeads
			{
				get;
				set;
			}
			public int? SumOfWeaneds
			{
				get;
				set;
			}
			public decimal? AvgOfWeaneds
			{
				get;
				set;
			}
			/// <summary>
			/// Weighted by the number of weaned piglets, not a plain mean over records; see
			/// ComputeStatistics.
			/// </summary>
			public decimal? AvgOfWeanedAges
			{
				get;
				set;
			}
			/// <summary>
			/// Only records that carry a WeanedTotalWeight contribute to this and the two weight
			/// averages below.
			/// </summary>
			public decimal? SumOfWeanedTotalWeights
			{
				get;
				set;
			}
			/// <summary>
			/// Mean total weight per record that has a weight, as opposed to the next property,
			/// which divides by piglets.
			/// </summary>
			public decimal? AvgOfWeanedTotalWeights
			{
				get;
				set;
			}
			/// <summary>
			/// Total weight divided by the number of piglets weaned in the weighted records, giving
			/// a per-piglet weight.
			/// </summary>
			public decimal? AvgOfWeanedAverageWeights
			{
				get;
				set;
			}
		}
		#endregion

		#region constructors
		/// <summary>
		/// Chains to the option-taking constructor with an empty option array, so the base class
		/// never receives null options from here.
		/// </summary>
		public ResultLogBreedingWeaningModule()
			: this(new UIModuleOption[0])
		{
		}

		public ResultLogBreedingWeaningModule(UIModuleOption[] moduleOptions)
			: base(moduleOptions)
		{
		}
		#endregion

		#region initialization
		/// <summary>
		/// Runs base initialization first, then hooks the format-state filter and the statistics
		/// refresh, so both act on every later layout application and every change of the filtered
		/// view.
		/// </summary>
		public override void OnInitialized()
		{
			base.OnInitialized();
			// Every saved grid layout passes through BeforeApplyFormatState before it is applied,
			// which keeps the production-unit grouping under this module's control.
			ViewManager.BeforeApplyFormatState = BeforeApplyFormatState;
			// Keeps the summary figures in step with what the grid shows, including after the user
			// filters the grid locally.
			CurrentItems.FilteredCollectionChanged += CurrentItems_FilteredCollectionChanged;
		}

		/// <summary>
		/// Recalcul des statistiques lorsque la collection filtrée change
		/// </summary>
		/// <param name="sender">émetteur de l'évènement</param>
		/// <param name="e">argument de l'évènement</param>
		private void CurrentItems_FilteredCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// A new statistic object is built on each change, so the figures are recomputed from
			// scratch rather than updated incrementally.
			LogBreedingWeaningStatistic stats = new LogBreedingWeaningStatistic();
			// Works on the filtered view's entities, not on CurrentEntities, so rows hidden by
			// grid filters are left out of the figures; ToList materialises the sequence once
			// before the single pass.
			ComputeStatistics(CurrentItems.GetFilteredCollection().Select(view => view.Entity).ToList(), stats);
			RefreshStatistics(stats);
			// Refreshes the reporting ribbon after the statistics, so it sees the new values.
			RefreshReportingContextualRibbon();
		}

		/// <summary>
		/// Applique le filtre donné
		/// </summary>
		/// <param name="filter">valeur du filtre a appliquer</param>
		internal void ApplyFilter(FilterLogBreedingWeaning filter)
		{
			// Lets other code in the assembly trigger the same load path the base class uses when
			// filters are applied, including the null check and grouping logic of OnApplyFilters.
			OnApplyFilters(filter);
		}

		/// <summary>
		/// Retire le regroupement par unité de production de l'état de mise en forme avant son application
		/// </summary>
		/// <param name="formatState">état de mise en forme</param>
		/// <returns>état de mise en forme</returns>
		protected MainFormatState BeforeApplyFormatState(MainFormatState formatState)
		{
			// The format state is required; a null one is rejected rather than passed through.
			if (formatState == null)
			{
				throw new ArgumentNullException(nameof(formatState));
			}

			// Matches the exact ExtendedDataGridFormatState type, so a subclass instance would not
			// be picked; only the first matching grid state is edited.
			var gridFormatState = formatState.FormatStates.FirstOrDefault(item => item.GetType() == typeof(ExtendedDataGridFormatState)) as ExtendedDataGridFormatState;
			// Only a non-empty group list is touched; removing a name that is absent leaves the
			// list as it was.
			if (gridFormatState != null && !gridFormatState.GroupDescriptions.IsNullOrEmpty())
			{
				// Grouping on ProductionUnitId is decided by Load and OnApplyFilters from the
				// number of units in the filter, so a layout saved with that grouping must not
				// force it back.
				gridFormatState.GroupDescriptions.Remove("ProductionUnitId");
			}
			// The same instance is returned, modified in place.
			return formatState;
		}
		#endregion

		#region public properties from ResultLogBreedingWeaningForm
		/// <summary>
		/// Each summary value is stored through a ViewValueProperty registered under a name string
		/// equal to the property name; the setters are called only by RefreshStatistics. This one
		/// holds the localized sentence giving the four per-kind weaning counts.
		/// </summary>
		public static readonly ViewValueProperty<ResultLogBreedingWeaningModule, string> NbWeaningsByNatureProperty = new ViewValueProperty<ResultLogBreedingWeaningModule, string>("NbWeaningsByNature");
		public string NbWeaningsByNature
		{
			get
			{
				return GetValue(NbWeaningsByNatureProperty);
			}
			set
			{
				SetValue(NbWeaningsByNatureProperty, value);
			}
		}
		/// <summary>
		/// Total adopted piglets over the visible records; null when no record is visible.
		/// </summary>
		public static readonly ViewValueProperty<ResultLogBreedingWeaningModule, int?> SumOfAdoptedsProperty = new ViewValueProperty<ResultLogBreedingWeaningModule, int?>("SumOfAdopteds");
		public int? SumOfAdopteds
		{
			get
			{
				return GetValue(SumOfAdoptedsProperty);
			}
			set
			{
				SetValue(SumOfAdoptedsProperty, value);
			}
		}
		public static readonly ViewValueProperty<ResultLogBreedingWeaningModule, decimal?> AvgOfAdoptedsProperty = new ViewValueProperty<ResultLogBreedingWeaningModule, decimal?>("AvgOfAdopteds");
		public decimal? AvgOfAdopteds
		{
			get
			{
				return GetValue(AvgOfAdoptedsProperty);
			}
			set
			{
				SetValue(AvgOfAdoptedsProperty, value);
			}
		}
		/// <summary>
		/// Total removed piglets; missing values on a record count as 0.
		/// </summary>
		public static readonly ViewValueProperty<ResultLogBreedingWeaningModule, int?> SumOfRemovedsProperty = new ViewValueProperty<ResultLogBreedingWeaningModule, int?>("SumOfRemoveds");
		public int? SumOfRemoveds
		{
			get
			{
				return GetValue(SumOfRemovedsProperty);
			}
			set
			{
				SetValue(SumOfRemovedsProperty, value);
			}
		}
		public static readonly ViewValueProperty<ResultLogBreedingWeaningModule, decimal?> AvgOfRemovedsProperty = new ViewValueProperty<ResultLogBreedingWeaningModule, decimal?>("AvgOfRemoveds");
		public decimal? AvgOfRemoveds
		{
			get
			{
				return GetValue(AvgOfRemovedsProperty);
			}
			set
			{
				SetValue(AvgOfRemovedsProperty, value);
			}
		}
		/// <summary>
		/// Total dead piglets; missing values on a record count as 0.
		/// </summary>
		public static readonly ViewValueProperty<ResultLogBreedingWeaningModule, int?> SumOfDeadsProperty = new ViewValueProperty<ResultLogBreedingWeaningModule, int?>("SumOfDeads");
		public int? SumOfDeads
		{
			get
			{
				return GetValue(SumOfDeadsProperty);
			}
			set
			{
				SetValue(SumOfDeadsProperty, value);
			}
		}
		public static readonly ViewValueProperty<ResultLogBreedingWeaningModule, decimal?> AvgOfDeadsProperty = new ViewValueProperty<ResultLogBreedingWeaningModule, decimal?>("AvgOfDeads");
		public decimal? AvgOfDeads
		{
			get
			{
				return GetValue(AvgOfDeadsProperty);
			}
			set
			{
				SetValue(AvgOfDeadsProperty, value);
			}
		}
		/// <summary>
		/// Total weaned piglets, also the divisor basis for the per-record weaned average.
		/// </summary>
		public static readonly ViewValueProperty<ResultLogBreedingWeaningModule, int?> SumOfWeanedsProperty = new ViewValueProperty<ResultLogBreedingWeaningModule, int?>("SumOfWeaneds");
		public int? SumOfWeaneds
		{
			get
			{
				return GetValue(SumOfWeanedsProperty);
			}
			set
			{
				SetValue(SumOfWeanedsProperty, value);
			}
		}
		public static readonly ViewValueProperty<ResultLogBreedingWeaningModule, decimal?> AvgOfWeanedsProperty = new ViewValueProperty<ResultLogBreedingWeaningModule, decimal?>("AvgOfWeaneds");
		public decimal? AvgOfWeaneds
		{
			get
			{
				return GetValue(AvgOfWeanedsProperty);
			}
			set
			{
				SetValue(AvgOfWeanedsProperty, value);
			}
		}
		/// <summary>
		/// Piglet-weighted mean weaning age, to one decimal place; null when no visible record has
		/// an age with weaned piglets.
		/// </summary>
		public static readonly ViewValueProperty<ResultLogBreedingWeaningModule, decimal?> AvgOfWeanedAgesProperty = new ViewValueProperty<ResultLogBreedingWeaningModule, decimal?>("AvgOfWeanedAges");
		public decimal? AvgOfWeanedAges
		{
			get
			{
				return GetValue(AvgOfWeanedAgesProperty);
			}
			set
			{
				SetValue(AvgOfWeanedAgesProperty, value);
			}
		}
		/// <summary>
		/// Sum of recorded total weaning weights; null when no visible record has a weight.
		/// </summary>
		public static readonly ViewValueProperty<ResultLogBreedingWeaningModule, decimal?> SumOfWeanedTotalWeightsProperty = new ViewValueProperty<ResultLogBreedingWeaningModule, decimal?>("SumOfWeanedTotalWeights");
		public decimal? SumOfWeanedTotalWeights
		{
			get
			{
				return GetValue(SumOfWeanedTotalWeightsProperty);
			}
			set
			{
				SetValue(SumOfWeanedTotalWeightsProperty, value);
			}
		}
		public static readonly ViewValueProperty<ResultLogBreedingWeaningModule, decimal?> AvgOfWeanedTotalWeightsProperty = new ViewValueProperty<ResultLogBreedingWeaningModule, decimal?>("AvgOfWeanedTotalWeights");
		public decimal? AvgOfWeanedTotalWeights
		{
			get
			{
				return GetValue(AvgOfWeanedTotalWeightsProperty);
			}
			set
			{
				SetValue(AvgOfWeanedTotalWeightsProperty, value);
			}
		}
		public static readonly ViewValueProperty<ResultLogBreedingWeaningModule, decimal?> AvgOfWeanedAverageWeightsProperty = new ViewValueProperty<ResultLogBreedingWeaningModule, decimal?>("AvgOfWeanedAverageWeights");
		public decimal? AvgOfWeanedAverageWeights
		{
			get
			{
				return GetValue(AvgOfWeanedAverageWeightsProperty);
			}
			set
			{
				SetValue(AvgOfWeanedAverageWeightsProperty, value);
			}
		}

		#endregion

		#region methods

		/// <summary>
		/// Calcul des statistiques associées aux résultats de journal de sevrage
		/// </summary>
		/// <param name="logBreedingWeanings">liste des sevrage à parcourir pour le calcul</param>
		/// <param name="stats">objet <see cref="LogBreedingWeaningStatistic"/> a renseigner avec les valeur calculées</param>
		static void ComputeStatistics(IEnumerable<LogBreedingWeaning> logBreedingWeanings, LogBreedingWeaningStatistic stats)
		{
			// Single pass over the records. The integer counters gather sums, and the three
			// separate divisors (nbItems, sumWeanedBy2, nbTotalWeightItem) let each average skip
			// records lacking its value. Example: with record A (WeanedBy 10, age 21, weight 70)
			// and record B (WeanedBy 12, no age, no weight), AvgOfWeaneds is 22/2 = 11.0.
			// AvgOfWeanedAges is 210/10 = 21.0. AvgOfWeanedTotalWeights is 70/1 = 70.00, and
			// AvgOfWeanedAverageWeights is 70/10 = 7.00.
			var nbItems = 0;
			var nbPartial = 0;
			var nbStandard = 0;
			var nbAdoptive = 0;
			var nbArtificial = 0;
			var sumAdopted = 0;
			var sumRemoved = 0;
			var sumDead = 0;
			// Counts every record's weaned piglets, used for SumOfWeaneds and AvgOfWeaneds.
			var sumWeanedBy = 0;
			// Counts weaned piglets only for records that have an average age; this is the divisor
			// of the weighted age average.
			var sumWeanedBy2 = 0;
			var sumWeanedAge = 0;
			decimal sumWeanedTotalWeight = 0;
			// Number of records that have a total weight; divisor of AvgOfWeanedTotalWeights.
			var nbTotalWeightedItemAdopted = 0;
			// Weaned piglets of the records that have a total weight; divisor of
			// AvgOfWeanedAverageWeights.
			var nbTotalWeightItem = 0;

			foreach (var logBreedingWeaning in logBreedingWeanings)
			{
				nbItems++;
				// A kind outside the four listed cases falls to default and is counted in nbItems
				// but in none of the per-kind counters.
				switch (logBreedingWeaning.WeaningKind)
				{
					case BreedingWeaningKind.Partial:
						nbPartial++;
						break;
					case BreedingWeaningKind.Standard:
						nbStandard++;
						break;
					case BreedingWeaningKind.Adoptive:
						nbAdoptive++;
						break;
					case BreedingWeaningKind.Artificial:
						nbArtificial++;
						break;
					default:
						break;
				}
				// A null Adopted, Removed or Dead value adds 0 while the record still counts in
				// nbItems, so it lowers the average instead of being left out of it.
				sumAdopted += logBreedingWeaning.Adopted ?? 0;
				sumRemoved += logBreedingWeaning.Removed ?? 0;
				sumDead += logBreedingWeaning.Dead ?? 0;
				sumWeanedBy += logBreedingWeaning.WeanedBy;
				if (logBreedingWeaning.WeanedAverageAge.HasValue)
				{
					sumWeanedBy2 += logBreedingWeaning.WeanedBy;
					// The record's average age is multiplied by its piglet count so that larger
					// litters weigh more in the final mean; a record with an age but WeanedBy 0
					// adds nothing to either side.
					sumWeanedAge += logBreedingWeaning.WeanedAverageAge.Value * logBreedingWeaning.WeanedBy;
				}
				// The weight branch is independent of the age branch, so a record can take part in
				// one average and not the other.
				if (logBreedingWeaning.WeanedTotalWeight.HasValue)
				{
					nbTotalWeightedItemAdopted++;
					nbTotalWeightItem += logBreedingWeaning.WeanedBy;
					sumWeanedTotalWeight += logBreedingWeaning.WeanedTotalWeight.Value;
				}
			}

			// Per-kind counts are copied as they are; the four may sum to less than nbItems when a
			// record has another kind.
			stats.NbPartialWeanings = nbPartial;
			stats.NbStandardWeanings = nbStandard;
			stats.NbAdoptiveWeanings = nbAdoptive;
			stats.NbArtificialWeanings = nbArtificial;
			// Every sum and average tied to nbItems becomes null on an empty set, which both
			// avoids the division by zero and leaves the summary blank.
			stats.SumOfAdopteds = nbItems == 0 ? null : (int?)sumAdopted;
			// Decimal division keeps the fraction before rounding to one decimal place with
			// RoundKind.Full; for example 7 adopted over 3 records is 2.333… before rounding.
			stats.AvgOfAdopteds = nbItems == 0 ? null : (decimal?)Math.Round(Math.RoundKind.Full, (decimal)sumAdopted / nbItems, 1);
			stats.SumOfRemoveds = nbItems == 0 ? null : (int?)sumRemoved;
			stats.AvgOfRemoveds = nbItems == 0 ? null : (decimal?)Math.Round(Math.RoundKind.Full, (decimal)sumRemoved / nbItems, 1);
			stats.SumOfDeads = nbItems == 0 ? null : (int?)sumDead;
			stats.AvgOfDeads = nbItems == 0 ? null : (decimal?)Math.Round(Math.RoundKind.Full, (decimal)sumDead / nbItems, 1);
			stats.SumOfWeaneds = nbItems == 0 ? null : (int?)sumWeanedBy;
			stats.AvgOfWeaneds = nbItems == 0 ? null : (decimal?)Math.Round(Math.RoundKind.Full, (decimal)sumWeanedBy / nbItems, 1);
			// Guarded on the piglet count rather than on nbItems, so records with ages but no
			// weaned piglets still yield null.
			stats.AvgOfWeanedAges = sumWeanedBy2 == 0 ? null : (decimal?)Math.Round(Math.RoundKind.Full, (decimal)sumWeanedAge / sumWeanedBy2, 1);
			stats.SumOfWeanedTotalWeights = nbTotalWeightedItemAdopted == 0 ? null : (decimal?)sumWeanedTotalWeight;
			// Weight averages are rounded to two decimal places, unlike the count averages, which
			// use one.
			stats.AvgOfWeanedTotalWeights = nbTotalWeightedItemAdopted == 0 ? null : (decimal?)Math.Round(Math.RoundKind.Full, sumWeanedTotalWeight / nbTotalWeightedItemAdopted, 2);
			// Guarded separately because weighted records can all have WeanedBy 0, which would
			// leave nbTotalWeightedItemAdopted above 0 but this divisor at 0.
			stats.AvgOfWeanedAverageWeights = nbTotalWeightItem == 0 ? null : (decimal?)Math.Round(Math.RoundKind.Full, sumWeanedTotalWeight / nbTotalWeightItem, 2);

		}

		/// <summary>
		/// Rafraichissement de statistique associée au résultat de premier journal chargé
		/// </summary>
		/// <param name="stats"><see cref="LogBreedingWeaningStatistic"/> contenant les valeur calculées</param>
		void RefreshStatistics(LogBreedingWeaningStatistic stats)
		{
			// The resource string is formatted with the four counts in the order partial,
			// standard, adoptive, artificial; its placeholders must follow that order.
			// NeedUniqueFieldsData reuses this text as UF_DETAIL_LINE3.
			NbWeaningsByNature = ApplicationResources.Instance.GetString(new[] { "Core.Breeding.Logs.Weanings.ResultLogBreedingWeaningForm.StatsNbWeaningsByNature" }, stats.NbPartialWeanings, stats.NbStandardWeanings, stats.NbAdoptiveWeanings, stats.NbArtificialWeanings);
			// The remaining values are copied one to one, nulls included, which blanks the summary
			// when the statistic holds no data.
			SumOfAdopteds = stats.SumOfAdopteds;
			AvgOfAdopteds = stats.AvgOfAdopteds;
			SumOfRemoveds = stats.SumOfRemoveds;
			AvgOfRemoveds = stats.AvgOfRemoveds;
			SumOfDeads = stats.SumOfDeads;
			AvgOfDeads = stats.AvgOfDeads;
			SumOfWeaneds = stats.SumOfWeaneds;
			AvgOfWeaneds = stats.AvgOfWeaneds;
			AvgOfWeanedAges = stats.AvgOfWeanedAges;
			SumOfWeanedTotalWeights = stats.SumOfWeanedTotalWeights;
			AvgOfWeanedTotalWeights = stats.AvgOfWeanedTotalWeights;
			AvgOfWeanedAverageWeights = stats.AvgOfWeanedAverageWeights;
		}

		/// <summary>
		/// Gestion de la colonne sur unité de production (sites d'élevage)
		/// </summary>
		/// <remarks>
		/// Colonne présente lorsque plusieurs unité de production sont visible pour l'utilisateur.
		/// </remarks>
		public RightType ProductionUnitColumnRightType
		{
			// Reads the current navigation context on each call and carries no DependOn attribute,
			// unlike the preference-based column rights below.
			get
			{
				// The column is hidden (None) unless the context reports several breeding
				// production units, and is then shown read-only.
				if (!InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit)
				{
					return RightType.None;
				}
				return RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gestion de la colonne sur Nr aditionnel
		/// </summary>
		/// <remarks>
		/// Colonne présente lorsque la saisie du Nr aditionnel est activé dans les préférences élevage
		/// </remarks>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType AdditionalNumberColumnRightType
		{
			get
			{
				// Read-only when the farm input preference enables the additional number, None
				// otherwise.
				if (!BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo)
				{
					return RightType.None;
				}
				return RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gestion de la colonne sur Nr spécifique
		/// </summary>
		/// <remarks>
		/// Colonne présente lorsque la saisie du Nr spécifique est activé dans les préférences élevage
		/// </remarks>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType SpecificNoColumnRightType
		{
			get
			{
				// Read-only when the farm input preference enables the specific number, None
				// otherwise.
				if (!BreedingPreferenceContext.PreferenceInputFarm.IsInputSpecificNo)
				{
					return RightType.None;
				}
				return RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gestion de la colonne saisie bande
		/// </summary>
		/// <remarks>
		/// Colonne présente lorsque la saisie bande est activé dans les préférences élevage
		/// </remarks>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType BatchColumnRightType
		{
			get
			{
				// Shown when any production unit's batch management mode differs from None; an
				// empty preference set hides the column.
				if (!BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Values.Any(pbm => pbm.BatchesManagementMode != BatchesManagementMode.None))
				{
					return RightType.None;
				}
				return RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gestion de la colonne insémination race
		/// </summary>
		/// <remarks>
		/// Colonne présente lorsque l'usage de l'insémination race est activé dans au moins un site d'élevage
		/// </remarks>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType BreedColumnRightType
		{
			get
			{
				// Shown when at least one production unit's input preference enables breed input;
				// with no unit preferences, Any returns false and the column is hidden.
				if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed))
				{
					return RightType.None;
				}
				return RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gestion de la colonne intervenant tiers
		/// </summary>
		/// <remarks>
		/// Colonne présente lorsque l'usage de l'intervenant tiers est activé dans au moins un site d'élevage
		/// </remarks>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType OperatorThirdColumnRightType
		{
			get
			{
				// Shown when at least one production unit's input preference enables the event
				// operator.
				if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputEventOperator))
				{
					return RightType.None;
				}
				return RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gestion de la colonne localisation
		/// </summary>
		/// <remarks>
		/// Colonne présente lorsque l'usage de la localisation est activé dans au moins un site d'élevage
		/// </remarks>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType LocalizationColumnRightType
		{
			get
			{
				// Shown when at least one production unit's input preference enables localization.
				if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization))
				{
					return RightType.None;
				}
				return RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Module de filtre associé au journal.
		/// </summary>
		public override FilterLogBreedingWeaningModule FilterModule
		{
			get
			{
				// The filter module is fetched on each access rather than held in a field.
				return InstanceFor<FilterLogBreedingWeaningModule>(FilterLogBreedingWeaningModule.Description);
			}
		}

		/// <summary>
		/// Charge les données du journal
		/// </summary>
		protected override void Load()
		{
			// Without a current production unit there is nothing to reload, so only a default
			// filter is set and no records are loaded.
			var productionUnitId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;

			if (productionUnitId != null)
			{
				Wait.ShowWaitStatus();
				// Asks the service for the last consulted log together with its filter, dated
				// today.
				BusinessResult<LogBreedingWeaningLoaded> result = ServiceProviderHelper<ILogBreedingWeaningService>.Instance.LoadLogBreedingWeaningLoaded(productionUnitId.Value, DateTime.Today);
				// A failed load, or a saved filter rejected by the rule below, leaves the grid and
				// the filter module untouched.
				if (result.IsSuccess)
				{
					/* Contrôle des valeurs du filtre du dernier journal consulté */
					if (LogBreedingWeaningRule.CheckLogBreedingWeaningFilter(result.Value.Filter).IsSuccess)
					{
						/* Valorisation du filtre avec celui de la dernière consultation */
						FilterModule.SetDefaultFilter(result.Value.Filter);

						// Loads the remark definitions for weanings and for piglets; each result
						// is merged into the main one so that any failure clears IsSuccess.
						var remarkBreedingWeaningResult = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingWeaning, RemarkSubConceptKind.Weaning);
						result.Merge(remarkBreedingWeaningResult);
						var remarkPigletResult = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingSowProductionPiglet, RemarkSubConceptKind.None);
						result.Merge(remarkPigletResult);

						// If a remark load failed, the records are still loaded below but without
						// their remark values completed.
						if (result.IsSuccess)
						{
							foreach (var logBreedingWeaning in result.Value.Values)
							{
								// Each record gets two remark sets completed: its own weaning
								// remarks and its piglets' remarks, each from its own definitions.
								RemarkValuesView.CompleteRemarkValues(logBreedingWeaning.RemarkValues, remarkBreedingWeaningResult.Value);
								RemarkValuesView.CompleteRemarkValues(logBreedingWeaning.PigletsRemarkValues, remarkPigletResult.Value);
							}
						}

						// Loading the entities is expected to change the filtered view, which
						// triggers the statistics recalculation hooked in OnInitialized.
						CurrentEntities.LoadFrom(result.Value.Values);
						if (CurrentEntities.Count > 0)
						{
							// The first row is selected only when there is one, so an empty result
							// leaves no current item.
							CurrentItems.MoveCurrentToFirst();
						}

						// Any existing ProductionUnitId grouping is removed first, so the grouping
						// is never added twice across reloads.
						var currentUnitGroupDescription = CurrentItems.GroupDescriptions.FirstOrDefault(item => (item as PropertyGroupDescription).PropertyName == "ProductionUnitId");
						if (currentUnitGroupDescription != null)
						{
							CurrentItems.GroupDescriptions.Remove(currentUnitGroupDescription);
						}
						// Grouping by unit is added, as the outermost level, only when the saved
						// filter covers more than one production unit.
						if (result.Value.Filter.ProductionUnitIds.Count > 1)
						{
							CurrentItems.GroupDescriptions.Insert(0, new ExtendedPropertyGroupDescription("ProductionUnitId"));
						}
					}
				}
			}
			else
			{
				// Default window when no production unit is selected: from three months before
				// today to today, with no other criteria.
				FilterModule.SetDefaultFilter(new FilterLogBreedingWeaning()
				{
					DateTo = DateTime.Today,
					DateFrom = DateTime.Today.AddMonths(-3)
				});
			}
		}

		/// <summary>
		/// Action d'initialisation du filtre
		/// </summary>
		protected override void OnClearFilters()
		{
			// Action d'initialisation du filtre
			Wait.ShowWaitStatus();
			// Clears the grid by loading an empty list rather than by reloading with an empty
			// filter.
			CurrentEntities.LoadFrom(new List<LogBreedingWeaning>());

			// An all-default statistic sets each count to 0 and each sum or average to null, and
			// shows the counts sentence with zeros.
			RefreshStatistics(new LogBreedingWeaningStatistic());
		}

		/// <summary>
		/// Action d'application du filtre
		/// </summary>
		/// <param name="filterEntity">valeur du filtrer a appliquer</param>
		protected override void OnApplyFilters(FilterLogBreedingWeaning filterEntity)
		{
			// A null filter is rejected before any service call.
			if (filterEntity == null)
			{
				throw new ArgumentNullException(nameof(filterEntity));
			}

			Wait.ShowWaitStatus();
			BusinessResult<List<LogBreedingWeaning>> result = ServiceProviderHelper<ILogBreedingWeaningService>.Instance.LoadLogBreedingWeanings(filterEntity);
			// Unlike Load, a failed service result goes through CheckBusinessResult, and nothing
			// further happens when it fails.
			if (CheckBusinessResult(result))
			{
				var remarkBreedingWeaningResult = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingWeaning, RemarkSubConceptKind.Weaning);
				// Same remark completion as in Load: a failed remark load skips completion but the
				// records are still loaded.
				result.Merge(remarkBreedingWeaningResult);
				var remarkPigletResult = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingSowProductionPiglet, RemarkSubConceptKind.None);
				result.Merge(remarkPigletResult);

				if (result.IsSuccess)
				{
					foreach (var logBreedingWeaning in result.Value)
					{
						RemarkValuesView.CompleteRemarkValues(logBreedingWeaning.RemarkValues, remarkBreedingWeaningResult.Value);
						RemarkValuesView.CompleteRemarkValues(logBreedingWeaning.PigletsRemarkValues, remarkPigletResult.Value);
					}
				}

				CurrentEntities.LoadFrom(result.Value);
				if (CurrentEntities.Count > 0)
				{
					CurrentItems.MoveCurrentToFirst();
				}

				var currentUnitGroupDescription = CurrentItems.GroupDescriptions.FirstOrDefault(item => (item as PropertyGroupDescription).PropertyName == "ProductionUnitId");
				if (currentUnitGroupDescription != null)
				{
					CurrentItems.GroupDescriptions.Remove(currentUnitGroupDescription);
				}
				// Grouping is decided from the filter passed in here, whereas Load uses the filter
				// returned by the service.
				if (filterEntity.ProductionUnitIds.Count > 1)
				{
					CurrentItems.GroupDescriptions.Insert(0, new ExtendedPropertyGroupDescription("ProductionUnitId"));
				}
			}
		}

		/// <summary>
		/// Registers the command under its name together with its static handler, which receives
		/// the module through the event arguments.
		/// </summary>
		public static readonly ViewCommandProperty<ResultLogBreedingWeaningModule> ShowSowCareerSheetPreviewCommandProperty = new ViewCommandProperty<ResultLogBreedingWeaningModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);

		/// <summary>
		/// Commande de la ruban d'aperçu de la fiche de vie de la truie
		/// </summary>
		public ViewCommand ShowSowCareerSheetPreviewCommand
		{
			get
			{
				return GetValue(ShowSowCareerSheetPreviewCommandProperty);
			}
		}

		/// <summary>
		/// Gestion de la commande <see cref="ShowSowCareerSheetPreviewCommandProperty"/>
		/// </summary>
		/// <param name="sender">émetteur de la commande</param>
		/// <param name="e">argument de l'exécution de la commande</param>
		private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultLogBreedingWeaningModule> e)
		{
			// Runs only when the user has full rights on the sow life-history report function;
			// otherwise the command does nothing.
			if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Full)
			{
				// Needs a current row, and skips artificial weanings.
				if (!e.EntityView.CurrentItems.IsNullOrEmpty()
					&& e.EntityView.CurrentItems.CurrentItem != null
					&& e.EntityView.CurrentItems.CurrentItem.WeaningKind != BreedingWeaningKind.Artificial)
				{
					// Previews the life-history sheet for the breeder of the current row only; a
					// failed preview result goes through CheckBusinessResult.
					e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.LifeHistorySowCard, new List<Guid>() { e.EntityView.CurrentItems.CurrentItem.BreederId }));
				}
			}
		}

		/// <summary>
		/// Fills each requested report field by name. Statistics are recomputed first so that
		/// UF_DETAIL_LINE3 matches the rows currently visible, and fields with unknown names keep
		/// the value they arrived with.
		/// </summary>
		protected override void NeedUniqueFieldsData(Reporting.Data.Behaviors.Request.NeedUniqueFieldsDataEventArgs e)
		{
			// The event arguments are required; null is rejected before any field is filled.
			if (e == null)
			{
				throw new ArgumentNullException(nameof(e));
			}

			var navigation = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

			// Separator placed between listed values in UF_DETAIL_LINE2 and passed to the
			// localization text join.
			var intervalBetweenValueCharacter = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");

			//Calcul statistique
			LogBreedingWeaningStatistic stats = new LogBreedingWeaningStatistic();
			// Same recalculation as on a filtered-collection change, repeated here so the counts
			// sentence is current at print time.
			ComputeStatistics(CurrentItems.GetFilteredCollection().Select(view => view.Entity).ToList(), stats);
			RefreshStatistics(stats);

			foreach (var fieldData in e.FieldsData)
			{
				var fieldName = fieldData.Field.Name;

				switch (fieldName)
				{
					case "UF_FARMNAME":
						// With no farm in the navigation context, the field is left unchanged.
						if (navigation.FarmId.HasValue)
						{
							var resultFarm = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(navigation, navigation.FarmId.Value);
							// Falls back to the farm id formatted as a GUID when the farm cannot
							// be loaded or is null.
							var farmName = resultFarm.IsSuccess && resultFarm.Value != null ? resultFarm.Value.Name : navigation.FarmId.Value.ToString("D", CultureInfo.CurrentCulture);
							// Jeu de valeur vide => Elevage actif
							if (FilterModule.CurrentEntity.ProductionUnitIds.IsEmpty())
							{
								fieldData.Value = farmName;
							}
							else
							{
								// Each filtered production unit contributes its site number, or
								// its GUID when it cannot be loaded, and the names are passed to
								// ReportRule with a comma separator.
								List<string> siteNumbers = new List<string>();
								foreach (var item in FilterModule.CurrentEntity.ProductionUnitIds)
								{
									var resultPSU = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(navigation, item);
									siteNumbers.Add(resultPSU.IsSuccess && resultPSU.Value != null ? resultPSU.Value.SiteNumber : item.ToString("D", CultureInfo.CurrentCulture));
								}

								fieldData.Value = ReportRule.GetFarmNameAndSiteNumbers(farmName, siteNumbers, ",");
							}
						}
						break;
					case "UF_TITLE":
						// The localized form title is upper-cased with the current culture.
						fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Weanings.ResultLogBreedingWeaningForm.FormTitle").ToUpper(CultureInfo.CurrentCulture);
						break;
					case "UF_SHOWTITLE":
						fieldData.Value = 1;
						break;
					case "UF_DETAIL_LINE1":
						// Four cases give the period line: with both dates the from–to text, with
						// one date the from-only or to-only text, and with neither an empty line.
						if (FilterModule.CurrentEntity.DateFrom.HasValue)
						{
							if (FilterModule.CurrentEntity.DateTo.HasValue)
							{
								fieldData.Value =
									ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodFromTo",
									FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture), FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
							}
							else
							{
								fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodFrom", FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture));
							}
						}
						else
						{
							if (FilterModule.CurrentEntity.DateTo.HasValue)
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
							// The line starts empty; each non-empty criterion list below appends
							// one section. The first section uses the FilterListFirstElement key
							// and later ones the FilterListNextElement key, chosen by testing
							// whether the line is still empty.
							fieldData.Value = string.Empty;
							if (!FilterModule.CurrentEntity.BatchIds.IsEmpty())
							{
								StringBuilder batchs = new StringBuilder();
								// Each list is built by prefixing every value with the separator,
								// then Substring drops the leading one; for example, values A and
								// B give sepAsepB, and then AsepB.
								foreach (var item in FilterModule.CurrentEntity.BatchIds)
								{
									// Batches are looked up under the first production unit of the
									// filter. Batches that fail to load are left out, unlike the
									// other lists, which fall back to the GUID.
									var resultBatch = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, FilterModule.CurrentEntity.ProductionUnitIds[0], item);
									if (resultBatch.IsSuccess)
									{
										batchs.Append(intervalBetweenValueCharacter).Append(resultBatch.Value.Name);
									}
								}

								var keyPart1 = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
								// If no batch loaded, the section is still added, with an empty
								// value list.
								fieldData.Value = fieldData.Value +
									ApplicationResources.Instance.GetString(keyPart1, ApplicationResources.Instance.GetString("Core.Breeding.Logs.Weanings.ResultLogBreedingWeaningForm.Batch"), batchs.Length > 0 ? batchs.ToString().Substring(intervalBetweenValueCharacter.Length) : string.Empty);

							}

							if (!FilterModule.CurrentEntity.SowsGroupIds.IsEmpty())
							{
								StringBuilder eartags = new StringBuilder();
								foreach (var item in FilterModule.CurrentEntity.SowsGroupIds)
								{
									// Sow groups are looked up under the navigation's production
									// unit, or under the default Guid when it has none.
									var resultEartag = InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroup(navigation.ProductionUnitId.GetValueOrDefault(), item);
									eartags.Append(intervalBetweenValueCharacter).Append(resultEartag.IsSuccess && resultEartag.Value != null ? resultEartag.Value.Name : item.ToString("D", CultureInfo.CurrentCulture));
								}

								var keyPart1 = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
								fieldData.Value = fieldData.Value +
									ApplicationResources.Instance.GetString(keyPart1, ApplicationResources.Instance.GetString("Core.Breeding.Logs.Weanings.FilterLogBreedingWeaningControl.Group"), eartags.ToString().Substring(intervalBetweenValueCharacter.Length));
							}

							if (!FilterModule.CurrentEntity.LocalizationIds.IsNullOrEmpty())
							{
								StringBuilder localizationLabels = new StringBuilder();
								// The localization provider joins the labels itself with the same
								// separator, so no leading separator needs removing here.
								var localizationResult = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).KeysToText(FilterModule.CurrentEntity.LocalizationIds, intervalBetweenValueCharacter);
								// A failure is reported through CheckBusinessResult, and the
								// section is still added with an empty label list.
								CheckBusinessResult(localizationResult);
								if (localizationResult.IsSuccess)
								{
									localizationLabels.Append(localizationResult.Value);
								}

								var keyPart1 = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
								fieldData.Value = fieldData.Value +
									ApplicationResources.Instance.GetString(keyPart1, ApplicationResources.Instance.GetString("Core.Breeding.Results.LocalizationFollowUps.FilterLocalizationFollowUpControl.Localization"), localizationLabels.ToString());
							}

							if (!FilterModule.CurrentEntity.OperatorThirdIds.IsEmpty())
							{
								StringBuilder operatorThird = new StringBuilder();
								foreach (var item in FilterModule.CurrentEntity.OperatorThirdIds)
								{
									// Third parties are looked up in the navigation's farm, with
									// the GUID as fallback when one cannot be loaded.
									var resultOperatorThird = InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird(navigation.FarmId.Value, item);
									operatorThird.Append(intervalBetweenValueCharacter).Append(resultOperatorThird.IsSuccess && resultOperatorThird.Value != null ? resultOperatorThird.Value.Name : item.ToString("D", CultureInfo.CurrentCulture));
								}

								var keyPart1 = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
								fieldData.Value = fieldData.Value +
									ApplicationResources.Instance.GetString(keyPart1, ApplicationResources.Instance.GetString("Core.Breeding.Logs.Weanings.ResultLogBreedingWeaningForm.OperatorThird"), operatorThird.ToString().Substring(intervalBetweenValueCharacter.Length));
							}

							if (!FilterModule.CurrentEntity.WeaningKinds.IsEmpty())
							{

								StringBuilder weaningKinds = new StringBuilder();
								foreach (var item in FilterModule.CurrentEntity.WeaningKinds)
								{
									// Each weaning kind is shown through its enum resource string
									// rather than its raw name.
									weaningKinds.Append(intervalBetweenValueCharacter).Append(EnumHelper.GetResourceString(item));
								}

								var keyPart1 = string.IsNullOrEmpty((string)fieldData.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
								fieldData.Value = fieldData.Value +
													ApplicationResources.Instance.GetString(keyPart1, ApplicationResources.Instance.GetString("Core.Breeding.Logs.Weanings.FilterLogBreedingWeaningControl.WeaningNature"),
														weaningKinds.ToString().Substring(intervalBetweenValueCharacter.Length));
							}

						}
						break;
					case "UF_DETAIL_LINE3":
						// Reuses the counts sentence set by RefreshStatistics at the start of this
						// method.
						fieldData.Value = NbWeaningsByNature;
						break;
					case "UF_APPNAME":
						// Footer text built from the application name and the running
						// application's Millesime value.
						fieldData.Value = ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Application.Current.Millesime);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Récupère le chemin de localisation d'une localisation
		/// </summary>
		/// <param name="localizationId"><see cref="Guid"/> de la localisation</param>
		/// <returns>Chemin de localisation</returns>
		string LocalizationFullPathCode(Guid localizationId)
		{
			// Asks the localization provider for the full path code of one localization, passing
			// null as its second argument.
			var result = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(localizationId, null);
			// A failed result is reported through CheckBusinessResult, and null is returned
			// instead of a path.
			if (!CheckBusinessResult(result))
			{
				return null;
			}

			return result.Value;
		}
		#endregion
	}
}
