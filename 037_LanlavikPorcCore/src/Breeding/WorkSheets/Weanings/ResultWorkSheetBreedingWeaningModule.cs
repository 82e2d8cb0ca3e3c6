/*
 * Backs the weaning worksheet result grid: it loads, page by page, the weaning rows for the
 * current production unit and gives each row its expected batch, expected weaning date, expected
 * week and completed farrowing and weaning remark values. Applying filters resets nine litter
 * totals and adds up the rows that pass the filter. Column right types are recomputed when the
 * breeding preferences or the applied filter change, so each column follows the production unit's
 * input preferences. Filter state is saved to a string dictionary and read back, and batch or week
 * selection is aligned with the batch management mode. Static handlers, registered once for the
 * type, pass lookup, preference and production unit events to the owning instance, which also
 * fills report header fields and opens the sow career sheet preview.
 */
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings
{
	using Lanlavik;
	using Lanlavik.Data;
	using Lanlavik.Progiciel.Data.Licence;
	using Lanlavik.Progiciel.ServiceModel;
	using Lanlavik.Reporting.Data.Behaviors.Request;
	using Lanlavik.Rights;
	using Lanlavik.ServiceModel;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Input;
	using Lanlavik.Windows.Lookups;
	using Lanlavik.Windows.Rights;
	using Lanlavik.Porc.Common;
	using Lanlavik.Porc.Core.Administration;
	using Lanlavik.Porc.Core.Breeding.Batches;
	using Lanlavik.Porc.Core.Breeding.Preferences;
	using Lanlavik.Porc.Core.Breeding.Reports;
	using Lanlavik.Porc.Core.Breeding.SowsGroups;
	using Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.ResultWorkSheetBreedingWeaning;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Porc.Core.Common.Localizations;
	using Lanlavik.Porc.Core.Common.Modules;
	using Lanlavik.Porc.Core.Common.Reports;
	using Lanlavik.Porc.Core.Common.Remarks;
	using Lanlavik.Porc.Core.Company;
	using Lanlavik.Porc.Core.Company.Navigations;
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;

	/// <summary>
	/// The ResultWorkSheetBreedingWeaning module.
	/// </summary>
	public class ResultWorkSheetBreedingWeaningModule : POWorkSheetModule<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, FilterWorkSheetBreedingWeaningModule>
	{
		#region Properties

		/// <summary>
		/// Gets the PreferenceInputProductionUnit property.
		/// </summary>
		public Lanlavik.Porc.Core.Breeding.Preferences.PreferenceInputProductionUnit PreferenceInputProductionUnit
		{
			// Reads the preference for the production unit in the current navigation context on
			// every get, with no caching. The column getters below call it up to twice per
			// evaluation, once for the null check and once for the flag.
			get
			{
				// ProductionUnitId is nullable and is read with .Value, so a production unit must
				// be selected in the navigation context or the getter throws
				// InvalidOperationException.
				return BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value);
			}
		}

		/// <summary>
		/// Gets the AdditionalNumberColumnRightType property.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("BreedingPreferenceContextChanged")]
		public RightType AdditionalNumberColumnRightType
		{
			get
			{
				// Unlike the other columns, this one follows the farm-level input preference
				// rather than the production unit one. It is ReadOnly when additional numbers are
				// entered on the farm and None otherwise.
				return BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo ? RightType.ReadOnly : RightType.None;
			}
		}

		/// <summary>
		/// Gets the BreedColumnRightType property.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("BreedingPreferenceContextChanged")]
		[Lanlavik.Data.DependOnAttribute("ApplyFilterChanged")]
		public RightType BreedColumnRightType
		{
			get
			{
				// Pattern shared by most column rights here: a missing production unit preference
				// or a cleared input flag gives None, and only a set flag gives ReadOnly. The
				// DependOn attributes tie re-evaluation to preference changes and to the applied
				// filter.
				return this.PreferenceInputProductionUnit == null || !this.PreferenceInputProductionUnit.IsInputBreed ? RightType.None : RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gets the BatchColumnRightType property.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("BreedingPreferenceContextChanged")]
		[Lanlavik.Data.DependOnAttribute("ApplyFilterChanged")]
		public RightType BatchColumnRightType
		{
			get
			{
				// The right comes from the batch management mode, not from an input flag:
				// NumberBorn gives None, and every other mode gives ReadOnly. The preference
				// object returned here is used without a null check.
				return BreedingPreferenceContext.GetPreferenceBatchesManagement(this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode == BatchesManagementMode.NumberBorn ? RightType.None : RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gets the TotalBornColumnRightType property.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("BreedingPreferenceContextChanged")]
		[Lanlavik.Data.DependOnAttribute("ApplyFilterChanged")]
		public RightType TotalBornColumnRightType
		{
			get
			{
				// Total born column: ReadOnly only when the production unit preference exists and
				// IsInputTotalBorn is set.
				return this.PreferenceInputProductionUnit == null || !this.PreferenceInputProductionUnit.IsInputTotalBorn ? RightType.None : RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gets the StillbornColumnRightType property.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("BreedingPreferenceContextChanged")]
		[Lanlavik.Data.DependOnAttribute("ApplyFilterChanged")]
		public RightType StillbornColumnRightType
		{
			get
			{
				return this.PreferenceInputProductionUnit == null || !this.PreferenceInputProductionUnit.IsInputStillborn ? RightType.None : RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gets the MummifiedColumnRightType property.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("BreedingPreferenceContextChanged")]
		[Lanlavik.Data.DependOnAttribute("ApplyFilterChanged")]
		public RightType MummifiedColumnRightType
		{
			get
			{
				return this.PreferenceInputProductionUnit == null || !this.PreferenceInputProductionUnit.IsInputMummified ? RightType.None : RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gets the MaleLivebornColumnRightType property.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("BreedingPreferenceContextChanged")]
		[Lanlavik.Data.DependOnAttribute("ApplyFilterChanged")]
		public RightType MaleLivebornColumnRightType
		{
			get
			{
				return this.PreferenceInputProductionUnit == null || !this.PreferenceInputProductionUnit.IsInputMaleLiveborn ? RightType.None : RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gets the FemaleLivebornColumnRightType property.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("BreedingPreferenceContextChanged")]
		[Lanlavik.Data.DependOnAttribute("ApplyFilterChanged")]
		public RightType FemaleLivebornColumnRightType
		{
			get
			{
				return this.PreferenceInputProductionUnit == null || !this.PreferenceInputProductionUnit.IsInputFemaleLiveborn ? RightType.None : RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gets the KeptColumnRightType property.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("BreedingPreferenceContextChanged")]
		[Lanlavik.Data.DependOnAttribute("ApplyFilterChanged")]
		public RightType KeptColumnRightType
		{
			get
			{
				return this.PreferenceInputProductionUnit == null || !this.PreferenceInputProductionUnit.IsInputKept ? RightType.None : RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gets the AdoptedRemovedColumnRightType property.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("BreedingPreferenceContextChanged")]
		[Lanlavik.Data.DependOnAttribute("ApplyFilterChanged")]
		public RightType AdoptedRemovedColumnRightType
		{
			get
			{
				// Shown read-only for exactly three input modes: AdoptedRemoved,
				// AdoptedRemovedDeath and DeathAdoptedAndRemoved. Any other mode, or a missing
				// preference, gives None. To add a mode that carries adopted and removed counts,
				// extend this condition.
				return this.PreferenceInputProductionUnit == null || (this.PreferenceInputProductionUnit.AdoptedRemovedDeadInputMode != AdoptedRemovedDeadInputMode.AdoptedRemoved && this.PreferenceInputProductionUnit.AdoptedRemovedDeadInputMode != AdoptedRemovedDeadInputMode.AdoptedRemovedDeath && this.PreferenceInputProductionUnit.AdoptedRemovedDeadInputMode != AdoptedRemovedDeadInputMode.DeathAdoptedAndRemoved) ? RightType.None : RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gets the SowsGroupColumnRightType property.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("BreedingPreferenceContextChanged")]
		[Lanlavik.Data.DependOnAttribute("ApplyFilterChanged")]
		public RightType SowsGroupColumnRightType
		{
			get
			{
				return this.PreferenceInputProductionUnit == null || !this.PreferenceInputProductionUnit.IsInputSowGroup ? RightType.None : RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gets the LocalizationColumnRightType property.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("BreedingPreferenceContextChanged")]
		[Lanlavik.Data.DependOnAttribute("ApplyFilterChanged")]
		public RightType LocalizationColumnRightType
		{
			get
			{
				// The column right and LocalizationRightType below both follow the same
				// IsInputLocalization flag, so changing one rule without the other makes them
				// disagree.
				return this.PreferenceInputProductionUnit == null || !this.PreferenceInputProductionUnit.IsInputLocalization ? RightType.None : RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gets the LocalizationRightType property.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("BreedingPreferenceContextChanged")]
		[Lanlavik.Data.DependOnAttribute("ApplyFilterChanged")]
		public RightType LocalizationRightType
		{
			get
			{
				return this.PreferenceInputProductionUnit == null || !this.PreferenceInputProductionUnit.IsInputLocalization ? RightType.None : RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gets the OperatorThirdColumnRightType property.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("BreedingPreferenceContextChanged")]
		[Lanlavik.Data.DependOnAttribute("ApplyFilterChanged")]
		public RightType OperatorThirdColumnRightType
		{
			get
			{
				// The operator column follows the IsInputEventOperator flag of the production unit
				// preference.
				return this.PreferenceInputProductionUnit == null || !this.PreferenceInputProductionUnit.IsInputEventOperator ? RightType.None : RightType.ReadOnly;
			}
		}

		/// <summary>
		/// Gets or sets the SumTotalBornNumber property.
		/// </summary>
		public int? SumTotalBornNumber
		{
			get
			{
				// The value is stored through the static SumTotalBornNumberProperty descriptor
				// declared at the end of the class, not in a field. The other Sum properties
				// follow the same pattern with their own descriptors.
				return this.GetValue(SumTotalBornNumberProperty);
			}

			set
			{
				this.SetValue(SumTotalBornNumberProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the SumLivebornNumber property.
		/// </summary>
		public int? SumLivebornNumber
		{
			get
			{
				return this.GetValue(SumLivebornNumberProperty);
			}

			set
			{
				this.SetValue(SumLivebornNumberProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the SumStillbornNumber property.
		/// </summary>
		public int? SumStillbornNumber
		{
			get
			{
				return this.GetValue(SumStillbornNumberProperty);
			}

			set
			{
				this.SetValue(SumStillbornNumberProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the SumMummifiedNumber property.
		/// </summary>
		public int? SumMummifiedNumber
		{
			get
			{
				return this.GetValue(SumMummifiedNumberProperty);
			}

			set
			{
				this.SetValue(SumMummifiedNumberProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the SumMaleLivebornNumber property.
		/// </summary>
		public int? SumMaleLivebornNumber
		{
			get
			{
				return this.GetValue(SumMaleLivebornNumberProperty);
			}

			set
			{
				this.SetValue(SumMaleLivebornNumberProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the SumFemaleLivebornNumber property.
		/// </summary>
		public int? SumFemaleLivebornNumber
		{
			get
			{
				return this.GetValue(SumFemaleLivebornNumberProperty);
			}

			set
			{
				this.SetValue(SumFemaleLivebornNumberProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the SumKeptNumber property.
		/// </summary>
		public int? SumKeptNumber
		{
			get
			{
				return this.GetValue(SumKeptNumberProperty);
			}

			set
			{
				this.SetValue(SumKeptNumberProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the SumAdoptedNumber property.
		/// </summary>
		public int? SumAdoptedNumber
		{
			get
			{
				return this.GetValue(SumAdoptedNumberProperty);
			}

			set
			{
				this.SetValue(SumAdoptedNumberProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the SumRemovedNumber property.
		/// </summary>
		public int? SumRemovedNumber
		{
			get
			{
				return this.GetValue(SumRemovedNumberProperty);
			}

			set
			{
				this.SetValue(SumRemovedNumberProperty, value);
			}
		}

		/// <summary>
		/// Gets the FilterModule property.
		/// </summary>
		public override FilterWorkSheetBreedingWeaningModule FilterModule
		{
			get
			{
				// Resolved through InstanceFor on each access rather than stored, so every caller
				// in this class gets whatever instance InstanceFor returns for the filter module
				// type.
				return this.InstanceFor<FilterWorkSheetBreedingWeaningModule>();
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Called when the module is initialized.
		/// </summary>
		public override void OnInitialized()
		{
			// The production unit comes from the navigation context, so a unit must be selected
			// before initialization.
			Guid productionUnitId = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value;
			// The default filter is built before the base initialization runs, so it already
			// exists when that runs. Batch selection is the starting mode, and GetFilterFromView
			// may switch it to week selection through UpdateBreedingPreference.
			this.DefaultFilterEntity = new FilterWorkSheetBreedingWeaning { ProductionUnitId = productionUnitId, CountryCode = ClientContext.Current.InstalledLicence.Country, IsBatchSelected = true };
			base.OnInitialized();
		}

		/// <summary>
		/// Sends the filter to view.
		/// </summary>
		/// <param name="filter">The filter.</param>
		/// <returns>The dictionary of serializable properties and values to save.</returns>
		protected override Dictionary<string, string> SendFilterToView(FilterWorkSheetBreedingWeaning filter)
		{
			// The method is the inverse of GetFilterFromView. Keys are the filter view property
			// names and values are invariant-culture strings, so saved settings parse the same way
			// under any user culture.
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			Dictionary<string, string> filters = new Dictionary<string, string>();
			// bool.ToString gives "True" or "False", the forms that bool.Parse reads back on
			// restore.
			filters.Add(FilterWorkSheetBreedingWeaningView.IsBatchSelectedProperty.Name, filter.IsBatchSelected.ToString(CultureInfo.InvariantCulture));
			filters.Add(FilterWorkSheetBreedingWeaningView.IsWeekSelectedProperty.Name, filter.IsWeekSelected.ToString(CultureInfo.InvariantCulture));
			filters.Add(FilterWorkSheetBreedingWeaningView.IsPeriodSelectedProperty.Name, filter.IsPeriodSelected.ToString(CultureInfo.InvariantCulture));
			// The lactation duration is saved only in period mode, and the restore side reads it
			// only when period mode is set. The date range itself is never saved; on restore it is
			// rebuilt from today's date.
			if (filter.IsPeriodSelected)
			{
				filters.Add(FilterWorkSheetBreedingWeaningView.LactationDurationFromProperty.Name, Convert.ToString(filter.LactationDurationFrom, CultureInfo.InvariantCulture));
			}

			// The delay flag is always saved. Its companion value is saved only when the flag is
			// set, and it is read back under the same condition.
			filters.Add(FilterWorkSheetBreedingWeaningView.ExcludedDelayProperty.Name, Convert.ToString(filter.ExcludedDelay, CultureInfo.InvariantCulture));
			if (filter.ExcludedDelay)
			{
				filters.Add(FilterWorkSheetBreedingWeaningView.DelayExceedingToProperty.Name, Convert.ToString(filter.DelayExceedingTo, CultureInfo.InvariantCulture));
			}

			// FreeLineNumber is always saved. On restore it goes through int.TryParse, so text
			// that cannot be parsed leaves the current value in place.
			filters.Add(FilterWorkSheetBreedingWeaningView.FreeLineNumberProperty.Name, Convert.ToString(filter.FreeLineNumber, CultureInfo.InvariantCulture));

			return filters;
		}

		/// <summary>
		/// Gets view data to filter.
		/// </summary>
		/// <param name="data">Data to filter.</param>
		protected override void GetFilterFromView(Dictionary<string, string> data)
		{
			// Restores the saved settings onto DefaultFilterEntity. A null dictionary or a missing
			// default filter makes this a no-op, and a missing key keeps the current value. Flags
			// use bool.Parse, which throws on text other than a boolean. Numbers use TryParse and
			// silently ignore bad text.
			if (data != null && this.DefaultFilterEntity != null)
			{
				if (data.ContainsKey(FilterWorkSheetBreedingWeaningView.IsBatchSelectedProperty.Name))
				{
					this.DefaultFilterEntity.IsBatchSelected = bool.Parse(data[FilterWorkSheetBreedingWeaningView.IsBatchSelectedProperty.Name]);
				}

				if (data.ContainsKey(FilterWorkSheetBreedingWeaningView.IsWeekSelectedProperty.Name))
				{
					this.DefaultFilterEntity.IsWeekSelected = bool.Parse(data[FilterWorkSheetBreedingWeaningView.IsWeekSelectedProperty.Name]);
				}

				if (data.ContainsKey(FilterWorkSheetBreedingWeaningView.IsPeriodSelectedProperty.Name))
				{
					this.DefaultFilterEntity.IsPeriodSelected = bool.Parse(data[FilterWorkSheetBreedingWeaningView.IsPeriodSelectedProperty.Name]);
					// A restored period is a rolling week starting today, not the dates that were
					// saved.
					if (this.DefaultFilterEntity.IsPeriodSelected)
					{
						this.DefaultFilterEntity.DateFrom = DateTime.Today;
						// For a given day D, DateFrom is D at midnight and DateTo is D plus 7 days
						// minus one millisecond, that is D plus 6 at 23:59:59.999. The range
						// therefore covers seven whole days with no overlap into the eighth.
						this.DefaultFilterEntity.DateTo = DateTime.Today.AddDays(7).AddMilliseconds(-1);
					}
				}

				// This test reads IsPeriodSelected after the block above may have restored it, so
				// the two blocks must stay in this order.
				if (this.DefaultFilterEntity.IsPeriodSelected && data.ContainsKey(FilterWorkSheetBreedingWeaningView.LactationDurationFromProperty.Name))
				{
					int lactationFrom;
					// Parsed with the invariant culture to match how SendFilterToView wrote the
					// number.
					if (int.TryParse(data[FilterWorkSheetBreedingWeaningView.LactationDurationFromProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out lactationFrom))
					{
						this.DefaultFilterEntity.LactationDurationFrom = lactationFrom;
					}
				}

				if (data.ContainsKey(FilterWorkSheetBreedingWeaningView.ExcludedDelayProperty.Name))
				{
					this.DefaultFilterEntity.ExcludedDelay = bool.Parse(data[FilterWorkSheetBreedingWeaningView.ExcludedDelayProperty.Name]);
				}

				// This depends on ExcludedDelay being restored just above. A saved delay value is
				// ignored when the restored flag is false.
				if (this.DefaultFilterEntity.ExcludedDelay && data.ContainsKey(FilterWorkSheetBreedingWeaningView.DelayExceedingToProperty.Name))
				{
					int delayTo;
					if (int.TryParse(data[FilterWorkSheetBreedingWeaningView.DelayExceedingToProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out delayTo))
					{
						this.DefaultFilterEntity.DelayExceedingTo = delayTo;
					}
				}

				if (data.ContainsKey(FilterWorkSheetBreedingWeaningView.FreeLineNumberProperty.Name))
				{
					int lineNumberToShow;
					// An unparsable line count keeps the default filter's current FreeLineNumber.
					if (int.TryParse(data[FilterWorkSheetBreedingWeaningView.FreeLineNumberProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out lineNumberToShow))
					{
						this.DefaultFilterEntity.FreeLineNumber = lineNumberToShow;
					}
				}

				// The batch mode is taken from the filter's own production unit, not the
				// navigation context. The restored batch or week choice is then aligned with that
				// mode, so a saved batch selection becomes a week selection under NumberBorn.
				bool isBatchManagementMode = BreedingPreferenceContext.GetPreferenceBatchesManagement(this.DefaultFilterEntity.ProductionUnitId).BatchesManagementMode != BatchesManagementMode.NumberBorn;
				UpdateBreedingPreference(this.DefaultFilterEntity, isBatchManagementMode);
			}
		}

		/// <summary>
		/// Loads this instance.
		/// </summary>
		/// <returns>Business result with the workSheetBreedingWeanings.</returns>
		protected override BusinessResult<IList<WorkSheetBreedingWeaning>> Load()
		{
			// The wait indicator is shown before the paged loading, which may make several service
			// calls.
			Wait.ShowWaitStatus();

			// The base result is kept for its status and messages. Its value is replaced with an
			// empty list, so on failure the grid receives an empty list rather than the base
			// content.
			BusinessResult<IList<WorkSheetBreedingWeaning>> result = base.Load();
			result.Value = new List<WorkSheetBreedingWeaning>();

			var loadWorkSheetBreedingWeaningResult = this.LoadWorkSheetBreedingWeanings(this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value);
			// Merging brings the loader's success state and messages into the returned result.
			result.Merge(loadWorkSheetBreedingWeaningResult);

			if (result.IsSuccess)
			{
				// The loaded rows are taken only when every merged result succeeded. Otherwise the
				// empty list set above stays.
				result.Value = loadWorkSheetBreedingWeaningResult.Value;
			}

			return result;
		}

		/// <summary>
		/// Loads worksheetBreedingWeanings.
		/// </summary>
		/// <param name="productionUnitId">The productionUnit Id.</param>
		/// <returns>Business result with worksheetBreedingWeanings.</returns>
		private BusinessResult<List<WorkSheetBreedingWeaning>> LoadWorkSheetBreedingWeanings(Guid productionUnitId)
		{
			// Collects every page into one list. Paging is keyed by animal id, starting from a
			// null key for the first page.
			List<WorkSheetBreedingWeaning> workSheetBreedingWeanings = new List<WorkSheetBreedingWeaning>();
			BusinessResult<List<WorkSheetBreedingWeaning>> businessResult = new BusinessResult<List<WorkSheetBreedingWeaning>>();
			PaginatedBusinessResult<Guid?, List<WorkSheetBreedingWeaning>> paginatedBusinessResult = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingWeaning>>();
			Guid? animalId = null;
			do
			{
				// Each call asks for up to 1500 rows after the last key, for today's date. The
				// NextKey of one page becomes the start key of the next call.
				paginatedBusinessResult = ServiceProviderHelper<IWorkSheetBreedingWeaningService>.Instance.LoadWorkSheetBreedingWeaningPaginated(UserContext.Current.Specification.Id, productionUnitId, animalId, 1500, DateTime.Today);
				businessResult.Merge(paginatedBusinessResult);
				// Rows are appended and the key advances only while the accumulated result is
				// successful and the page has rows.
				if (businessResult.IsSuccess && !paginatedBusinessResult.Value.IsNullOrEmpty())
				{
					workSheetBreedingWeanings.AddRange(paginatedBusinessResult.Value);
					animalId = paginatedBusinessResult.NextKey;
				}

				// A failed page ends the loop at once. Otherwise the loop continues while the last
				// page reports a NextKey.
				if (!businessResult.IsSuccess)
				{
					break;
				}
			}
			while (paginatedBusinessResult.NextKey.HasValue);

			if (!businessResult.IsSuccess)
			{
				// On any failure, rows gathered from earlier pages are dropped, so a partial list
				// is never returned.
				workSheetBreedingWeanings.Clear();
			}
			else
			{
				// From here on, the object returned is the last page's result. Its Value is
				// overwritten with the sorted list at the end of the method.
				businessResult = paginatedBusinessResult;

				// The batch schedule result is merged so that its failure stops both remark loads
				// and the per-row enrichment below.
				BusinessResult<BatchSchedule> businessBatchSchedule = this.InstanceFor<BatchDataProvider>().LoadBatchSchedule(UserContext.Current.Specification.Id, productionUnitId);

				// Both remark results start as new empty results, so the variables are assigned
				// even when a load is skipped.
				var livebornRemarkResult = new BusinessResult<List<PreviewedRemarkValue>>();
				var weaningRemarkResult = new BusinessResult<List<PreviewedRemarkValue>>();

				businessResult.Merge(businessBatchSchedule);
				if (businessResult.IsSuccess)
				{
					// Loads the remark definitions for farrowing, which are used to complete each
					// row's farrowing remark values. It runs only if everything merged so far
					// succeeded.
					livebornRemarkResult = this.InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingSows, RemarkSubConceptKind.BreedingSowsFarrowing);
					businessResult.Merge(livebornRemarkResult);
				}

				if (businessResult.IsSuccess)
				{
					// Loads the remark definitions for weaning, under the same success gate. A
					// failure here leaves every row without enrichment.
					weaningRemarkResult = this.InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingSows, RemarkSubConceptKind.BreedingSowsWeaning);
					businessResult.Merge(weaningRemarkResult);
				}

				if (businessResult.IsSuccess)
				{
					// The average values and the batch management preference are read once per
					// load and shared by all rows. A missing average is later treated as 0 through
					// GetValueOrDefault.
					PreferenceAverageValue preferenceAverageValue = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(productionUnitId);
					PreferenceBatchesManagement preferenceBatchesManagement = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(productionUnitId);
					foreach (WorkSheetBreedingWeaning item in workSheetBreedingWeanings)
					{
						// The expected batch always starts as the covering batch. Rows without a
						// covering batch skip the batch lookup and fall through to the date
						// fallback below.
						item.ExpectedBatchId = item.CoveringBatchId;
						if (!item.ExpectedBatchId.IsNullOrEmpty())
						{
							// One LoadBatch call per row that has a batch. A failed or empty load
							// leaves the batch name and batch date unset for that row.
							var expectedBatchResult = this.InstanceFor<BatchDataProvider>().LoadBatch(UserContext.Current.Specification.Id, productionUnitId, item.ExpectedBatchId.Value);
							if (expectedBatchResult.IsSuccess && expectedBatchResult.Value != null)
							{
								item.ExpectedBatchName = expectedBatchResult.Value.Name;
								// The batch date is the batch event date carried forward by
								// GetWeaningDate. The event kind is converted from the management
								// mode, and the covering-to-farrowing average and the average age
								// at weaning give the offsets.
								item.ExpectedBatchDate = BatchRule.GetWeaningDate(BatchRule.ConvertBatchesManagementMode(preferenceBatchesManagement.BatchesManagementMode), preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), expectedBatchResult.Value.EventDate);
							}

							// In Weaning mode the batch event is itself the weaning date. It is
							// used as the expected date unless the sow farrowed after it.
							if (preferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.Weaning && expectedBatchResult.IsSuccess && expectedBatchResult.Value != null)
							{
								if (item.FarrowingDate.HasValue)
								{
									// Example: if farrowing falls on or before the batch event
									// date, the expected date is the batch date. If farrowing
									// falls one day after it, the expected date is computed
									// forward from the farrowing date.
									if (item.FarrowingDate.Value.CompareTo(expectedBatchResult.Value.EventDate) <= 0)
									{
										item.ExpectedDate = expectedBatchResult.Value.EventDate;
									}
									else
									{
										item.ExpectedDate = BatchRule.GetWeaningDate(Lanlavik.Porc.Core.Breeding.BreedingEventKind.Farrowing, preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), item.FarrowingDate.Value);
									}
								}
								else
								{
									item.ExpectedDate = expectedBatchResult.Value.EventDate;
								}
							}
						}

						// Fallback for rows that still have no expected date, which covers other
						// modes, rows without a batch, or a failed batch load. The date comes from
						// farrowing when known and from covering otherwise.
						if (!item.ExpectedDate.HasValue)
						{
							if (item.FarrowingDate.HasValue)
							{
								item.ExpectedDate = BatchRule.GetWeaningDate(Lanlavik.Porc.Core.Breeding.BreedingEventKind.Farrowing, preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), item.FarrowingDate.Value);
							}
							else
							{
								// Here CoveringDate is read with .Value, so a row that reaches
								// this branch must have a covering date.
								item.ExpectedDate = BatchRule.GetWeaningDate(Lanlavik.Porc.Core.Breeding.BreedingEventKind.BreedingCovering, preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), item.CoveringDate.Value);
							}
						}

						// The week id follows the licence country's week numbering, which is the
						// same rule the week lookup and the report use.
						item.ExpectedWeekId = PODateHelper.GetWeekNumber(item.ExpectedDate.Value, ClientContext.Current.InstalledLicence.Country);
						// Completes each row's farrowing and weaning remark values against the
						// definitions loaded above.
						RemarkValuesView.CompleteRemarkValues(item.FarrowingRemarkValues, livebornRemarkResult.Value);
						RemarkValuesView.CompleteRemarkValues(item.WeaningRemarkValues, weaningRemarkResult.Value);
					}
				}
			}

			// Runs on both paths, so the result always holds a list sorted by RegisterNo. That
			// list is empty when any load failed.
			businessResult.Value = workSheetBreedingWeanings.OrderBy(item => item.RegisterNo).ToList();
			return businessResult;
		}

		/// <summary>
		/// Called when [apply filters].
		/// </summary>
		/// <param name="filterEntity">The filterEntity.</param>
		protected override void OnApplyFilters(FilterWorkSheetBreedingWeaning filterEntity)
		{
			// The totals are reset before the base applies the filter, then summed over only the
			// items that pass. Example: two passing rows with liveborn counts 12 and null give
			// SumLivebornNumber 12.
			this.InitWeaningSums();
			base.OnApplyFilters(filterEntity);
			// Visible rows are found by asking CurrentItems.PassesFilter for each item, so the
			// totals match the filtered grid and not every loaded entity.
			foreach (WorkSheetBreedingWeaningView item in this.CurrentItems.Where(item => this.CurrentItems.PassesFilter(item)))
			{
				this.CalculateWeaningSums(item.Entity);
			}
		}

		/// <summary>
		/// Weaning sums initialisation.
		/// </summary>
		private void InitWeaningSums()
		{
			// The totals are set to 0 rather than null because adding to a null int? gives null,
			// which would leave every later total null.
			this.SumLivebornNumber = 0;
			this.SumTotalBornNumber = 0;
			this.SumStillbornNumber = 0;
			this.SumMummifiedNumber = 0;
			this.SumMaleLivebornNumber = 0;
			this.SumFemaleLivebornNumber = 0;
			this.SumKeptNumber = 0;
			this.SumAdoptedNumber = 0;
			this.SumRemovedNumber = 0;
		}

		/// <summary>
		/// Calculates the weaning sums.
		/// </summary>
		/// <param name="breederWS">The breeder worksheet.</param>
		private void CalculateWeaningSums(WorkSheetBreedingWeaning breederWS)
		{
			// Missing counts on a row add 0, so one incomplete row does not blank out a total.
			this.SumLivebornNumber += breederWS.LivebornNumber.GetValueOrDefault();
			this.SumTotalBornNumber += breederWS.TotalBornNumber.GetValueOrDefault();
			this.SumStillbornNumber += breederWS.StillbornNumber.GetValueOrDefault();
			this.SumMummifiedNumber += breederWS.MummifiedNumber.GetValueOrDefault();
			this.SumMaleLivebornNumber += breederWS.MaleLivebornNumber.GetValueOrDefault();
			this.SumFemaleLivebornNumber += breederWS.FemaleLivebornNumber.GetValueOrDefault();
			this.SumKeptNumber += breederWS.KeptNumber.GetValueOrDefault();
			this.SumAdoptedNumber += breederWS.AdoptedNumber.GetValueOrDefault();
			this.SumRemovedNumber += breederWS.RemovedNumber.GetValueOrDefault();
		}

		/// <summary>
		/// Common initialization.
		/// </summary>
		public ResultWorkSheetBreedingWeaningModule()
			: this(new UIModuleOption[] { UIModuleBaseOptions.NotNotifyEditing })
		{
		}

		/// <summary>
		/// Common initialization.
		/// </summary>
		/// <param name="options">The options.</param>
		public ResultWorkSheetBreedingWeaningModule(UIModuleOption[] options)
			: base(options)
		{
			// Data is shown from the start. A production unit change turns this off before
			// reloading.
			this.ShowData = true;
			// The rule used to decide which rows pass the filter comes from
			// WorkSheetBreedingWeaningRule.
			this.FilterPredicate = WorkSheetBreedingWeaningRule.Filtered;
			// The context change flipped by the base constructor is not handled; later ones are.
			this._isBreedingPreferenceContextChangedHandled = true;
		}

		/// <summary>
		/// Attaches the handlers once for the type to the static events; each runs on the module
		/// that owns the filter or whose preference context changed.
		/// </summary>
		static ResultWorkSheetBreedingWeaningModule()
		{
			// Lookup events are keyed by the filter view property, so this handler fires for the
			// batch lookup bound to BatchIds. Because the registration is static, it runs once for
			// the type, not once per instance.
			LookupWorkSheetBatchModule.LookupEvents[FilterWorkSheetBreedingWeaningView.BatchIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<WorkSheetBatchParams>>(OnLookupWorkSheetBatch_Initialize);
			LookupWorkSheetWeekModule.LookupEvents[FilterWorkSheetBreedingWeaningView.WeekIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<WorkSheetWeekParams>>(OnLookupWorkSheetWeek_Initialize);
			// The preference-change event belongs to the shared generic base, so every instance
			// raises it. The static handler picks the instance from the event arguments.
			BreedingPreferenceContextChangedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ListOfEntities<WorkSheetBreedingWeaning>, POWorkSheetModule<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, NavigationManager, FilterWorkSheetBreedingWeaningModule>, bool>>(OnBreedingPreferenceContextChangedProperty_Changed);
			// The production unit change is raised by the filter navigation module, not by this
			// module. The static handler reaches this module through the filter's owner.
			POFilterBreedingNavigationModule<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, NavigationManager>.ProductionUnitChangedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterWorkSheetBreedingWeaning>, POFilterBreedingNavigationModule<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, NavigationManager>, bool>>(OnProductionUnitChangedProperty_Changed);
		}

		/// <summary>
		/// Stays false until the constructor body sets it, so the static handler ignores preference
		/// changes raised while the instance is being built.
		/// </summary>
		private bool _isBreedingPreferenceContextChangedHandled;

		private static void OnBreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<WorkSheetBreedingWeaning>, POWorkSheetModule<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, NavigationManager, FilterWorkSheetBreedingWeaningModule>, bool> e)
		{
			// Events from other modules that share the generic base fail the cast and are ignored.
			var module = e.EntityView as ResultWorkSheetBreedingWeaningModule;
			if (module != null && module._isBreedingPreferenceContextChangedHandled)
			{
				module.BreedingPreferenceContextChangedProperty_Changed(sender, e);
			}
		}

		/// <summary>
		/// Handles the BreedingPreferenceContextChangedProperty event of the view.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs{Lanlavik.Windows.Data.ListOfEntities{WorkSheetBreedingWeaning}, POWorkSheetModule{WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, NavigationManager, FilterWorkSheetBreedingWeaningModule}, System.Boolean}"/> instance containing the event data.</param>
		private void BreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<WorkSheetBreedingWeaning>, POWorkSheetModule<WorkSheetBreedingWeaning, WorkSheetBreedingWeaningView, FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, NavigationManager, FilterWorkSheetBreedingWeaningModule>, bool> e)
		{
			// The batch mode of the navigation production unit decides whether the filter uses
			// batch or week selection. The adjusted updating entity is then written back to the
			// filter's current item through SetValues with false.
			bool isBatchManagementMode = BreedingPreferenceContext.GetPreferenceBatchesManagement(this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.NumberBorn;
			UpdateBreedingPreference(this.FilterModule.CurrentItem.UpdatingEntity, isBatchManagementMode);
			this.FilterModule.CurrentItem.SetValues(this.FilterModule.CurrentItem.UpdatingEntity, false);
		}

		private static void OnProductionUnitChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterWorkSheetBreedingWeaning>, POFilterBreedingNavigationModule<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, NavigationManager>, bool> e)
		{
			// The event is raised on the filter module; the module it was initialized for reacts.
			var module = e.EntityView.ModuleOwner as ResultWorkSheetBreedingWeaningModule;
			if (module != null)
			{
				module.ProductionUnitChangedProperty_Changed(sender, e);
			}
		}

		/// <summary>
		/// Handles the ProductionUnitChangedProperty event of the view.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs{ItemOfEntity{FilterWorkSheetBreedingWeaning}, POFilterBreedingNavigationModule{FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, NavigationManager}, System.Boolean}"/> instance containing the event data.</param>
		private void ProductionUnitChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterWorkSheetBreedingWeaning>, POFilterBreedingNavigationModule<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView, NavigationManager>, bool> e)
		{
			// Data is hidden before the default load runs for the new production unit.
			this.ShowData = false;

			// The default load is run through the manager for this module.
			this.Manager.LoadExecutedDefault(this);

			// Update filterEntity
			bool isBatchManagementMode = BreedingPreferenceContext.GetPreferenceBatchesManagement(this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.NumberBorn;
			// The filter is aligned with the new unit's batch mode after the load, then pushed
			// back to the filter's current item.
			UpdateBreedingPreference(this.FilterModule.CurrentItem.UpdatingEntity, isBatchManagementMode);
			this.FilterModule.CurrentItem.SetValues(this.FilterModule.CurrentItem.UpdatingEntity, false);
		}

		private static void OnLookupWorkSheetBatch_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetBatchParams> e)
		{
			// The lookup is raised with the filter view it is bound to as sender; the module the
			// filter module was initialized for fills it.
			var view = sender as FilterWorkSheetBreedingWeaningView;
			// The chain runs from the sending view to its filter module to that module's owner. If
			// any link is missing or of another type, the call is a no-op.
			var filterModule = view == null ? null : view.Module as FilterWorkSheetBreedingWeaningModule;
			var module = filterModule == null ? null : filterModule.ModuleOwner as ResultWorkSheetBreedingWeaningModule;
			if (module != null)
			{
				module.LookupWorkSheetBatch_Initialize(sender, e);
			}
		}

		private static void OnLookupWorkSheetWeek_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetWeekParams> e)
		{
			// The same resolution chain as for the batch lookup, applied to the week lookup event.
			var view = sender as FilterWorkSheetBreedingWeaningView;
			var filterModule = view == null ? null : view.Module as FilterWorkSheetBreedingWeaningModule;
			var module = filterModule == null ? null : filterModule.ModuleOwner as ResultWorkSheetBreedingWeaningModule;
			if (module != null)
			{
				module.LookupWorkSheetWeek_Initialize(sender, e);
			}
		}

		/// <summary>
		/// Handles the Initialize event of the LookupWorkSheetBatch control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="InitializeLookupModuleEventArgs{WorkSheetBatchParams}"/> instance containing the event data.</param>
		private void LookupWorkSheetBatch_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetBatchParams> e)
		{
			// Uses the filter's production unit, whereas Load uses the navigation context.
			// Expected batch names and batch dates are refreshed for every loaded entity before
			// the lookup is built, but expected dates are not recalculated here.
			Guid productionUnitId = this.FilterModule.CurrentItem.ProductionUnitId;
			PreferenceAverageValue preferenceAverageValue = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(productionUnitId);
			PreferenceBatchesManagement preferenceBatchesManagement = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(productionUnitId);
			foreach (WorkSheetBreedingWeaning item in this.CurrentEntities)
			{
				item.ExpectedBatchId = item.CoveringBatchId;
				if (!item.ExpectedBatchId.IsNullOrEmpty() && !item.ExpectedBatchId.IsNullOrEmpty())
				{
					var expectedBatchResult = this.InstanceFor<BatchDataProvider>().LoadBatch(UserContext.Current.Specification.Id, productionUnitId, item.ExpectedBatchId.Value);
					if (expectedBatchResult.IsSuccess && expectedBatchResult.Value != null)
					{
						item.ExpectedBatchName = expectedBatchResult.Value.Name;
						item.ExpectedBatchDate = BatchRule.GetWeaningDate(BatchRule.ConvertBatchesManagementMode(preferenceBatchesManagement.BatchesManagementMode), preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), expectedBatchResult.Value.EventDate);
					}
				}
			}

			// When no entities are loaded, the lookup parameters are left as they were, with no
			// batch list and no production unit.
			if (!this.CurrentEntities.IsNullOrEmpty())
			{
				List<IWorkSheetBatch> batches = new List<IWorkSheetBatch>();
				// The lookup is built from the rows that pass the filter's updating entity, so
				// only batches present in the filtered rows are offered.
				batches.AddRange(WorkSheetBreedingWeaningRule.WorkSheetBreedingWeaningFiltered(this.CurrentEntities, this.FilterModule.CurrentItem.UpdatingEntity));
				e.Params.WorkSheetBatches = WorkSheetRule.InitLookupWorkSheetBatch(batches).ToList();
				e.Params.ProductionUnitId = this.FilterModule.CurrentItem.ProductionUnitId;
			}
		}

		/// <summary>
		/// Handles the Initialize event of the LookupWorkSheetWeek control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="InitializeLookupModuleEventArgs{WorkSheetWeekParams}"/> instance containing the event data.</param>
		private void LookupWorkSheetWeek_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetWeekParams> e)
		{
			// The week lookup uses the same guard and filtering, grouping the rows into weeks by
			// the licence country's week rule.
			if (!this.CurrentEntities.IsNullOrEmpty())
			{
				List<IWorkSheetWeek> weeks = new List<IWorkSheetWeek>();
				weeks.AddRange(WorkSheetBreedingWeaningRule.WorkSheetBreedingWeaningFiltered(this.CurrentEntities, this.FilterModule.CurrentItem.UpdatingEntity));
				e.Params.WorkSheetWeeks = WorkSheetRule.InitLookupWorkSheetWeek(weeks, ClientContext.Current.InstalledLicence.Country).ToList();
				e.Params.ProductionUnitId = this.FilterModule.CurrentItem.ProductionUnitId;
			}
		}

		/// <summary>
		/// Update filter.
		/// </summary>
		/// <param name="filter">The filter.</param>
		/// <param name="isBatchManagementMode">The value to know if batch management mode or week management mode.</param>
		private static void UpdateBreedingPreference(FilterWorkSheetBreedingWeaning filter, bool isBatchManagementMode)
		{
			// Aligns the selection with the management mode. With batch selection in NumberBorn
			// mode, it switches to weeks. With week selection in any other mode, it switches to
			// batches. Period selection and combinations that already match are left untouched.
			// The filter must not be null.
			if (filter.IsBatchSelected && !isBatchManagementMode)
			{
				filter.IsWeekSelected = true;
				filter.IsBatchSelected = false;
			}
			else if (filter.IsWeekSelected && isBatchManagementMode)
			{
				filter.IsWeekSelected = false;
				filter.IsBatchSelected = true;
			}
		}

		/// <summary>
		/// Create an empty weaning worksheet.
		/// </summary>
		/// <returns>The created element.</returns>
		protected override WorkSheetBreedingWeaning CreateEmptyEntity()
		{
			// The remark definitions are loaded on every call. If a load fails, that set of remark
			// values stays as the base created it, and the entity is still returned.
			var entity = base.CreateEmptyEntity();
			var liveBornRemarkResult = this.InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingSows, RemarkSubConceptKind.BreedingSowsFarrowing);
			if (liveBornRemarkResult.IsSuccess)
			{
				// Fills the new row's farrowing remark values from the definitions, as Load does
				// for existing rows.
				RemarkValuesView.CompleteRemarkValues(entity.FarrowingRemarkValues, liveBornRemarkResult.Value);
			}

			var weaningRemarkResult = this.InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.BreedingSows, RemarkSubConceptKind.BreedingSowsWeaning);
			if (weaningRemarkResult.IsSuccess)
			{
				RemarkValuesView.CompleteRemarkValues(entity.WeaningRemarkValues, weaningRemarkResult.Value);
			}

			return entity;
		}

		/// <summary>
		/// Gets the ShowSowCareerSheetPreviewCommand property.
		/// </summary>
		public ViewCommand ShowSowCareerSheetPreviewCommand
		{
			get
			{
				return this.GetValue(ShowSowCareerSheetPreviewCommandProperty);
			}
		}

		/// <summary>
		/// Handles the ShowSowCareerSheetPreviewCommand event of the view.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs{ResultWorkSheetBreedingWeaningModule}"/> instance containing the event data.</param>
		private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultWorkSheetBreedingWeaningModule> e)
		{
			// The preview opens only when the user has Edition rights on the sow card report
			// function and the grid has a current item. The preview covers that row's sow alone.
			if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Edition && !e.EntityView.CurrentItems.IsNullOrEmpty() && e.EntityView.CurrentItems.CurrentItem != null)
			{
				// Any failure from the preview is passed to CheckBusinessResult on the module
				// rather than thrown.
				e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(Lanlavik.Porc.Core.Common.Reports.ReportFunctionalityId.SowCareerSheet, new List<Guid> { e.EntityView.CurrentItems.CurrentItem.SowId }, null, true, false));
			}
		}

		#endregion Methods

		/// <summary>
		/// Filtered workSheetBreedingWeaning.
		/// </summary>
		/// <param name="e">Fields for report.</param>
		protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
		{
			// Fills report header fields by name. Field names not handled by a case keep their
			// incoming value.
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			POContext poContext = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.POContext;
			// Lists are built by putting the separator in front of every value, then removing the
			// first separator. Example: with separator ", " and names A and B, ", A, B" becomes
			// "A, B".
			string filterSeparatorBetweenValues = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");
			foreach (var fieldDataForColumns in e.FieldsData)
			{
				// The filtered rows are recomputed for each field, using the filter module's
				// current entity, not its updating entity.
				var workSheetBreedingWeaningFiltered = WorkSheetBreedingWeaningRule.ReportWeaningFiltered(this.CurrentEntities, this.FilterModule.CurrentEntity);
				string fieldName = fieldDataForColumns.Field.Name;
				switch (fieldName)
				{
					case "UF_FARMNAME":
						// The farm field is filled only when the navigation context has a farm. If
						// the farm cannot be loaded, its id in "D" GUID format stands in for the
						// name.
						if (poContext.FarmId != null)
						{
							var businessResult = this.InstanceFor<FarmDataProvider>().LoadFarm(poContext, poContext.FarmId.Value);
							string farmName = businessResult.IsSuccess && businessResult.Value != null ? businessResult.Value.Name : poContext.FarmId.Value.ToString("D", CultureInfo.CurrentCulture);
							string siteNumber = string.Empty;
							// With no production unit in the filter, only the farm name is shown.
							// Otherwise it is combined with the site number, which falls back to
							// the unit id when the unit cannot be loaded.
							if (this.FilterModule.CurrentEntity.ProductionUnitId.IsNullOrEmpty())
							{
								fieldDataForColumns.Value = farmName;
							}
							else
							{
								var resultSiteNumber = this.InstanceFor<FarmDataProvider>().LoadProductionUnit(poContext, this.FilterModule.CurrentEntity.ProductionUnitId);
								siteNumber = resultSiteNumber.IsSuccess && resultSiteNumber.Value != null ? resultSiteNumber.Value.SiteNumber : this.FilterModule.CurrentEntity.ProductionUnitId.ToString("D", CultureInfo.CurrentCulture);
								fieldDataForColumns.Value = ReportRule.GetFarmNameAndSiteNumber(farmName, siteNumber);
							}
						}

						break;

					case "UF_TITLE":
						// The title is built from the current view name and upper-cased with the
						// user's culture.
						fieldDataForColumns.Value = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Common.ReportTitle", ViewManager.CurrentView.Name).ToUpper(CultureInfo.CurrentCulture);
						break;

					case "UF_SHOWTITLE":
						// The report reads UF_SHOWTITLE as the number 1.
						fieldDataForColumns.Value = 1;
						break;

					case "UF_DETAIL_LINE1":
						// Detail line one describes the selection mode. The batch and week
						// branches append to the existing field value, while the period branches
						// replace it.
						if (this.FilterModule.CurrentEntity.IsBatchSelected)
						{
							string batchValue = string.Empty;
							foreach (Guid id in this.FilterModule.CurrentEntity.BatchIds)
							{
								// Each selected batch id is loaded separately. Batches that fail
								// to load are left out of the list.
								var batch = this.InstanceFor<BatchDataProvider>().LoadBatch(UserContext.Current.Specification.Id, this.FilterModule.CurrentEntity.ProductionUnitId, id);
								if (batch.IsSuccess)
								{
									batchValue += filterSeparatorBetweenValues + batch.Value.Name;
								}
							}

							if (!string.IsNullOrEmpty(batchValue))
							{
								batchValue = batchValue.Substring(filterSeparatorBetweenValues.Length);
							}

							// The first-element format is used when the field is still empty and
							// the next-element format otherwise, so several appended filters read
							// as one list.
							string formatKey = string.IsNullOrEmpty((string)fieldDataForColumns.Value) ? "Core.Breeding.Logs.Common.FilterHeaderListFirstElement" : "Core.Breeding.Logs.Common.FilterHeaderListNextElement";
							fieldDataForColumns.Value = (string)fieldDataForColumns.Value + ApplicationResources.Instance.GetString(formatKey, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Weanings.ResultWorkSheetBreedingWeaningForm.Batch"), batchValue);
						}
						else if (this.FilterModule.CurrentEntity.IsWeekSelected)
						{
							List<IWorkSheetWeek> reportWeeks = new List<IWorkSheetWeek>();
							reportWeeks.AddRange(workSheetBreedingWeaningFiltered);
							// The week list is rebuilt from the filtered rows so that selected
							// week ids can be mapped to week numbers and date ranges. Ids not
							// found among those rows are skipped.
							List<WorkSheetWeek> weeks = WorkSheetRule.InitLookupWorkSheetWeek(reportWeeks, ClientContext.Current.InstalledLicence.Country).ToList();

							string weekValue = string.Empty;
							DateTime? weekFrom = null;
							DateTime? weekTo = null;
							foreach (string weekId in this.FilterModule.CurrentEntity.WeekIds)
							{
								WorkSheetWeek week = weeks.FirstOrDefault(item => item.WeekId == weekId);
								if (week != null)
								{
									weekValue += filterSeparatorBetweenValues + week.WeekNo;
									// Tracks the widest range over the matched weeks. Example:
									// weeks 10 and 12 give a period from week 10's DateFrom to
									// week 12's DateTo, including the gap between them.
									if (!weekFrom.HasValue || DateHelper.IsLessThan(week.DateFrom, weekFrom))
									{
										weekFrom = week.DateFrom;
									}

									if (!weekTo.HasValue || DateHelper.IsGreaterThan(week.DateTo, weekTo))
									{
										weekTo = week.DateTo;
									}
								}
							}

							if (!string.IsNullOrEmpty(weekValue))
							{
								// Removes the leading separator, leaving for example "10, 12".
								weekValue = weekValue.Substring(filterSeparatorBetweenValues.Length);
							}

							string period = string.Empty;
							// The period text is added only when at least one selected week
							// matched. Otherwise the week text is shown without a range.
							if (weekFrom.HasValue && weekTo.HasValue)
							{
								period = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterFromTo", weekFrom.Value.ToString("d", CultureInfo.CurrentCulture), weekTo.Value.ToString("d", CultureInfo.CurrentCulture));
							}

							fieldDataForColumns.Value = (string)fieldDataForColumns.Value + ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Weanings.FilterWorkSheetBreedingWeaningControl.ReportWeek", weekValue, period);
						}
						else if (this.FilterModule.CurrentEntity.IsPeriodSelected && this.FilterModule.CurrentEntity.DateFrom != null && this.FilterModule.CurrentEntity.DateTo != null)
						{
							// Period mode with both dates set replaces the field with the date
							// range in the user's short date format.
							fieldDataForColumns.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterFromTo", this.FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture), this.FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
						}
						else if (this.FilterModule.CurrentEntity.IsPeriodSelected)
						{
							// Period mode with a missing date clears the field.
							fieldDataForColumns.Value = string.Empty;
						}

						break;

					case "UF_DETAIL_LINE2":
						if (this.FilterModule.CurrentEntity.IsPeriodSelected)
						{
							// Counts only filtered rows that have a sow. The period variant also
							// shows the lactation duration, read with .Value, so it must be set in
							// period mode.
							fieldDataForColumns.Value = (string)fieldDataForColumns.Value + ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Weanings.ResultWorkSheetBreedingWeaningForm.ReportFilteredCountPeriod", workSheetBreedingWeaningFiltered.Count(item => !item.SowId.IsNullOrEmpty()), this.FilterModule.CurrentEntity.LactationDurationFrom.Value);
						}
						else
						{
							fieldDataForColumns.Value = (string)fieldDataForColumns.Value + ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Weanings.ResultWorkSheetBreedingWeaningForm.ReportFilteredCount", workSheetBreedingWeaningFiltered.Count(item => !item.SowId.IsNullOrEmpty()));
						}

						// Sow groups are listed by code. A group that cannot be loaded shows its
						// id instead, so the list always has one entry per selected group.
						if (!this.FilterModule.CurrentEntity.SowsGroupIds.IsEmpty())
						{
							string sowsGroupCode = string.Empty;
							foreach (Guid item in this.FilterModule.CurrentEntity.SowsGroupIds)
							{
								var detailResult = this.InstanceFor<SowsGroupDataProvider>().LoadSowsGroup(poContext.ProductionUnitId.GetValueOrDefault(), item);

								sowsGroupCode += filterSeparatorBetweenValues + ((detailResult.IsSuccess && detailResult.Value != null) ? detailResult.Value.Code : item.ToString("D", CultureInfo.CurrentCulture));
							}

							string formatKey = string.IsNullOrEmpty((string)fieldDataForColumns.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
							fieldDataForColumns.Value = (string)fieldDataForColumns.Value + ApplicationResources.Instance.GetString(formatKey, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Weanings.FilterWorkSheetBreedingWeaningControl.Group"), sowsGroupCode.Substring(filterSeparatorBetweenValues.Length));
						}

						if (!this.FilterModule.CurrentEntity.LocalizationIds.IsNullOrEmpty())
						{
							string localizations = string.Empty;
							// The localization names are joined with the same separator. A failure
							// is reported through CheckBusinessResult and leaves the localization
							// text empty.
							var localizationResult = this.InstanceFor<LocalizationDataProvider>().KeysToText(this.FilterModule.CurrentEntity.LocalizationIds, filterSeparatorBetweenValues);
							this.CheckBusinessResult(localizationResult);
							if (localizationResult.IsSuccess)
							{
								localizations = localizationResult.Value;
							}

							// The same first or next element choice keeps the localization part
							// consistent with what line two already holds.
							string formatKey = string.IsNullOrEmpty((string)fieldDataForColumns.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
							fieldDataForColumns.Value = (string)fieldDataForColumns.Value + ApplicationResources.Instance.GetString(formatKey, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Weanings.FilterWorkSheetBreedingWeaningControl.Localization"), localizations);
						}

						break;

					case "UF_APPNAME":
						// The footer combines the application name with the application's
						// Millesime value.
						fieldDataForColumns.Value = ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Lanlavik.Progiciel.Windows.Application.Current.Millesime);
						break;
				}
			}
		}

		/// <summary>
		/// WeaningSumTotalBornNumber data property description.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?> SumTotalBornNumberProperty = new ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?>("SumTotalBornNumber");

		/// <summary>
		/// WeaningSumLivebornNumber data property description.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?> SumLivebornNumberProperty = new ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?>("SumLivebornNumber");

		/// <summary>
		/// WeaningSumStillbornNumber data property description.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?> SumStillbornNumberProperty = new ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?>("SumStillbornNumber");

		/// <summary>
		/// WeaningSumMummifiedNumber data property description.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?> SumMummifiedNumberProperty = new ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?>("SumMummifiedNumber");

		/// <summary>
		/// WeaningSumMaleLivebornNumber data property description.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?> SumMaleLivebornNumberProperty = new ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?>("SumMaleLivebornNumber");

		/// <summary>
		/// WeaningSumFemaleLivebornNumber data property description.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?> SumFemaleLivebornNumberProperty = new ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?>("SumFemaleLivebornNumber");

		/// <summary>
		/// WeaningSumKeptNumber data property description.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?> SumKeptNumberProperty = new ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?>("SumKeptNumber");

		/// <summary>
		/// WeaningSumAdoptedNumber data property description.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?> SumAdoptedNumberProperty = new ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?>("SumAdoptedNumber");

		/// <summary>
		/// WeaningSumRemovedNumber data property description.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?> SumRemovedNumberProperty = new ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewValueProperty<ResultWorkSheetBreedingWeaningModule, int?>("SumRemovedNumber");

		/// <summary>
		/// ShowSowCareerSheetPreviewCommand data property description.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewCommandProperty<ResultWorkSheetBreedingWeaningModule> ShowSowCareerSheetPreviewCommandProperty = new ViewBase<ListOfEntities<Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.WorkSheetBreedingWeaning>>.ViewCommandProperty<ResultWorkSheetBreedingWeaningModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute, new IExtendedInputGesture[0]);
	}
}
