/*
 * Drives the result grid of the farrowing work sheet. It loads every farrowing row for the current
 * farm and production unit page by page, works out each sow's expected farrowing date, batch and
 * week, and exposes per-column access rights from the breeding input preferences. SendFilterToView
 * stores the filter as a string dictionary and GetFilterFromView reads it back, while
 * UpdateBreedingPreference keeps the batch-or-week choice in line with the unit's batch management
 * mode. Static handlers attached by the static constructor route lookup, preference and production
 * unit events to the owning instance, which acts only once its guard flags are set.
 * NeedUniqueFieldsData fills the report header fields from the current filter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings.ResultWorkSheetBreedingFarrowing;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Lanlavik.Reporting.Data.Behaviors.Request;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings
{
	/// <summary>
	/// Implemente le module de resultat d'interrogation des mises bas.
	/// </summary>
	public class ResultWorkSheetBreedingFarrowingModule : POWorkSheetModule<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, FilterWorkSheetBreedingFarrowingModule>
	{
		#region Public properties
		/// <summary>
		/// Obtient les préférences de saisie d'une UPP spécifique
		/// </summary>
		public PreferenceInputProductionUnit PreferenceInputProductionUnit
		{
			get
			{
				// The preference is looked up again on every read, keyed by the production unit of
				// the current navigation context. That context must hold a unit, because reading
				// Value on an empty nullable Guid throws InvalidOperationException.
				return BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value);
			}
		}

		/// <summary>
		/// Obtient le droit d'utilisation de la colonne de Numéro Additionnel
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		public RightType AdditionalNumberColumnRightType
		{
			get
			{
				// Unlike the column rights below, this one reads the farm-level input preference
				// rather than the production unit one, so there is no null test on a unit
				// preference.
				if (BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo)
				{
					return RightType.Read;
				}
				return RightType.NoAccess;
			}
		}

		/// <summary>
		/// Obtient le droit d'utilisation de la colonne de Race
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ApplyFilterChanged")]
		public RightType BreedColumnRightType
		{
			get
			{
				// Every unit-preference right below follows this shape: Read when a unit
				// preference exists and its input flag is on, and NoAccess when the preference is
				// missing or the flag is off. For example, a unit with IsInputBreed false hides
				// the breed column even though the rows carry the data.
				if (this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputBreed)
				{
					return RightType.Read;
				}
				return RightType.NoAccess;
			}
		}

		/// <summary>
		/// Obtient le droit d'utilisation de la colonne de Bande
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ApplyFilterChanged")]
		public RightType BatchColumnRightType
		{
			get
			{
				// Here the test is inverted: a unit whose batch management mode is None gets
				// NoAccess, and every other mode gets Read. This reads the batch preference
				// directly, with no null test, and needs a production unit in the navigation
				// context.
				if (BreedingPreferenceContext.GetPreferenceBatchesManagement(this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode == BatchesManagementMode.None)
				{
					return RightType.NoAccess;
				}
				return RightType.Read;
			}
		}

		/// <summary>
		/// Obtient le droit d'utilisation de la colonne Moment de la journée
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ApplyFilterChanged")]
		public RightType DayMomentColumnRightType
		{
			get
			{
				// The day moment column follows the covering moment input flag of the unit.
				if (this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputCoveringMoment)
				{
					return RightType.Read;
				}
				return RightType.NoAccess;
			}
		}

		/// <summary>
		/// Obtient le droit d'utilisation de la colonne Nés totaux
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ApplyFilterChanged")]
		public RightType TotalBornColumnRightType
		{
			get
			{
				if (this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputTotalBorn)
				{
					return RightType.Read;
				}
				return RightType.NoAccess;
			}
		}

		/// <summary>
		/// Obtient le droit d'utilisation de la colonne Nés morts
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ApplyFilterChanged")]
		public RightType StillbornColumnRightType
		{
			get
			{
				if (this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputStillborn)
				{
					return RightType.Read;
				}
				return RightType.NoAccess;
			}
		}

		/// <summary>
		/// Obtient le droit d'utilisation de la colonne Momifiés
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ApplyFilterChanged")]
		public RightType MummifiedColumnRightType
		{
			get
			{
				if (this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputMummified)
				{
					return RightType.Read;
				}
				return RightType.NoAccess;
			}
		}

		/// <summary>
		/// Obtient le droit d'utilisation de la colonne Nés vivants (MALE)
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ApplyFilterChanged")]
		public RightType LivebornMaleColumnRightType
		{
			get
			{
				if (this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputMaleLiveborn)
				{
					return RightType.Read;
				}
				return RightType.NoAccess;
			}
		}

		/// <summary>
		/// Obtient le droit d'utilisation de la colonne Nés vivants (FEMELLES)
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ApplyFilterChanged")]
		public RightType LivebornFemaleColumnRightType
		{
			get
			{
				if (this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputFemaleLiveborn)
				{
					return RightType.Read;
				}
				return RightType.NoAccess;
			}
		}

		/// <summary>
		/// Obtient le droit d'utilisation de la colonne Gardés
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ApplyFilterChanged")]
		public RightType KeptColumnRightType
		{
			get
			{
				if (this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputKept)
				{
					return RightType.Read;
				}
				return RightType.NoAccess;
			}
		}

		/// <summary>
		/// Obtient le droit d'utilisation de la colonne Poids des nés vivants
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ApplyFilterChanged")]
		public RightType LivebornWeightColumnRightType
		{
			get
			{
				if (this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputLivebornWeight)
				{
					return RightType.Read;
				}
				return RightType.NoAccess;
			}
		}

		/// <summary>
		/// Obtient le droit d'utilisation de la colonne de Groupe de truies
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ApplyFilterChanged")]
		public RightType SowsGroupColumnRightType
		{
			get
			{
				if (this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputSowGroup)
				{
					return RightType.Read;
				}
				return RightType.NoAccess;
			}
		}

		/// <summary>
		/// Obtient le droit d'utilisation de la colonne de Localization de la mise bas
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ApplyFilterChanged")]
		public RightType LocalizationColumnRightType
		{
			get
			{
				// This tests the same flag as LocalizationRightType below, so the two localization
				// rights always return the same value.
				if (this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputLocalization)
				{
					return RightType.Read;
				}
				return RightType.NoAccess;
			}
		}

		/// <summary>
		/// Obtient le droit d'utilisation de la colonne de Localization
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ApplyFilterChanged")]
		public RightType LocalizationRightType
		{
			get
			{
				// This repeats the test of LocalizationColumnRightType. Changing one flag check
				// without the other would let the two localization rights disagree.
				if (this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputLocalization)
				{
					return RightType.Read;
				}
				return RightType.NoAccess;
			}
		}

		/// <summary>
		/// Obtient le droit d'utilisation de la colonne d'opérateur 3
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("ApplyFilterChanged")]
		public RightType OperatorThirdColumnRightType
		{
			get
			{
				// The third operator column depends on the event operator input flag rather than
				// on a flag of its own.
				if (this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputEventOperator)
				{
					return RightType.Read;
				}
				return RightType.NoAccess;
			}
		}

		/// <summary>
		/// Obtient le module de filtre
		/// </summary>
		public override FilterWorkSheetBreedingFarrowingModule FilterModule
		{
			get
			{
				// The filter module is resolved through InstanceFor on each read rather than
				// cached. The handlers below reach the filter's CurrentItem and CurrentEntity
				// through it.
				return this.InstanceFor<FilterWorkSheetBreedingFarrowingModule>();
			}
		}
		#endregion

		#region OnInitialized
		/// <summary>
		/// Fin d'initialisation de la visualisation courante.
		/// </summary>
		public override void OnInitialized()
		{ 
			// The unit is read before the base initialization so the default filter already
			// carries it. Like the other navigation reads, this needs a production unit to be set.
			var productionUnitId = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value;

			// Définition des valeurs par défaut du filtre
			this.DefaultFilterEntity = new FilterWorkSheetBreedingFarrowing
									   {
										   ProductionUnitId = productionUnitId,
										   CountryCode = ClientContext.Current.InstalledLicence.Country,
										   IsBatchSelected = true
									   };

			// The default filter is assigned before this call so it is in place while the base
			// initialization runs. IsBatchSelected starts true and may later be switched to week
			// mode by UpdateBreedingPreference when the unit has no batch management.
			base.OnInitialized();

			// Callback sur le changement de l'unité de production, traité à partir d'ici
			this._handlesProductionUnitChanged = true;
		}
		#endregion

		#region SendFilterToView
		/// <summary>
		/// Envoi les donnée du filtre vers la vue.
		/// </summary>
		/// <param name="filter">Filtre.</param>
		/// <returns>Données.</returns>
		/// <exception cref="System.ArgumentNullException">La valeur pour le paramêtre 'filter' ne peut être null.</exception>
		protected override Dictionary<string, string> SendFilterToView(FilterWorkSheetBreedingFarrowing filter)
		{
			// GetFilterFromView later reads back the dictionary built here. Every key must
			// therefore use the same view property name, in a format that method parses.
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			// Booleans are written with the invariant culture as True or False, which
			// Boolean.Parse accepts on the way back. The three selection flags are always present.
			var data = new Dictionary<string, string>
					   {
						   { FilterWorkSheetBreedingFarrowingView.IsBatchSelectedProperty.Name, Convert.ToString(filter.IsBatchSelected, CultureInfo.InvariantCulture) },
						   { FilterWorkSheetBreedingFarrowingView.IsWeekSelectedProperty.Name, Convert.ToString(filter.IsWeekSelected, CultureInfo.InvariantCulture)},
						   { FilterWorkSheetBreedingFarrowingView.IsPeriodSelectedProperty.Name, Convert.ToString(filter.IsPeriodSelected, CultureInfo.InvariantCulture) },
					   };

			// The covering-to-farrowing start value is stored only in period mode.
			// GetFilterFromView likewise applies it only when period mode ends up selected.
			if (filter.IsPeriodSelected)
			{
				data.Add(FilterWorkSheetBreedingFarrowingView.CoveringFarrowingValueFromProperty.Name, Convert.ToString(filter.CoveringFarrowingValueFrom, CultureInfo.InvariantCulture));
			}

			data.Add(FilterWorkSheetBreedingFarrowingView.ExcludedDelayProperty.Name, Convert.ToString(filter.ExcludedDelay, CultureInfo.InvariantCulture));

			// DelayExceedingTo is written only when the delay exclusion is on. The ExcludedDelay
			// flag itself is always written, so the reader knows whether to look for it.
			if (filter.ExcludedDelay)
			{
				data.Add(FilterWorkSheetBreedingFarrowingView.DelayExceedingToProperty.Name, Convert.ToString(filter.DelayExceedingTo, CultureInfo.InvariantCulture));
			}

			// The free line number is always written; as an invariant-culture integer it reads
			// back unchanged through Int32.TryParse.
			data.Add(FilterWorkSheetBreedingFarrowingView.FreeLineNumberProperty.Name, Convert.ToString(filter.FreeLineNumber, CultureInfo.InvariantCulture));

			return data;
		}
		#endregion
		
		#region GetFilterFromView
		/// <summary>
		/// Reçoit les données du filtre venant de la vue.
		/// </summary>
		/// <param name="data">Données.</param>
		protected override void GetFilterFromView(Dictionary<string, string> data)
		{
			// Values are applied to DefaultFilterEntity in place. Nothing happens when either the
			// data or the default filter is null, and a missing key leaves the current value
			// untouched.
			if (data != null && this.DefaultFilterEntity != null)
			{
				if (data.ContainsKey(FilterWorkSheetBreedingFarrowingView.IsBatchSelectedProperty.Name))
				{
					// Boolean.Parse throws FormatException on anything other than a True or False
					// text, so the stored strings must come from SendFilterToView.
					this.DefaultFilterEntity.IsBatchSelected = Boolean.Parse(data[FilterWorkSheetBreedingFarrowingView.IsBatchSelectedProperty.Name]);
				}
				if (data.ContainsKey(FilterWorkSheetBreedingFarrowingView.IsWeekSelectedProperty.Name))
				{
					this.DefaultFilterEntity.IsWeekSelected = Boolean.Parse(data[FilterWorkSheetBreedingFarrowingView.IsWeekSelectedProperty.Name]);
				}
				if (data.ContainsKey(FilterWorkSheetBreedingFarrowingView.IsPeriodSelectedProperty.Name))
				{
					this.DefaultFilterEntity.IsPeriodSelected = Boolean.Parse(data[FilterWorkSheetBreedingFarrowingView.IsPeriodSelectedProperty.Name]);
					// Selecting period mode resets the range to a seven-day window starting today.
					// If today is day 10 of a month, DateFrom is day 10 and DateTo is day 16, both
					// at midnight because DateTime.Today has no time part.
					if (this.DefaultFilterEntity.IsPeriodSelected)
					{
						this.DefaultFilterEntity.DateFrom = DateTime.Today;
						this.DefaultFilterEntity.DateTo = DateTime.Today.AddDays(6);
					}
				}
				// This tests the entity rather than the parsed key. A filter already in period
				// mode therefore still takes the stored start value even when the period flag key
				// is absent.
				if (this.DefaultFilterEntity.IsPeriodSelected)
				{
					if (data.ContainsKey(FilterWorkSheetBreedingFarrowingView.CoveringFarrowingValueFromProperty.Name))
					{
						int coveringFarrowingValueFrom;
						// An unparseable value is ignored and the previous start value is kept,
						// unlike the booleans above, which throw.
						if (Int32.TryParse(data[FilterWorkSheetBreedingFarrowingView.CoveringFarrowingValueFromProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out coveringFarrowingValueFrom))
						{
							this.DefaultFilterEntity.CoveringFarrowingValueFrom = coveringFarrowingValueFrom;
						}
					}
				}
				if (data.ContainsKey(FilterWorkSheetBreedingFarrowingView.ExcludedDelayProperty.Name))
				{
					this.DefaultFilterEntity.ExcludedDelay = Boolean.Parse(data[FilterWorkSheetBreedingFarrowingView.ExcludedDelayProperty.Name]);
				}
				// As with the period value, the delay limit is applied only when the delay
				// exclusion is on after its flag has been read.
				if (this.DefaultFilterEntity.ExcludedDelay)
				{
					if (data.ContainsKey(FilterWorkSheetBreedingFarrowingView.DelayExceedingToProperty.Name))
					{
						int delayExceedingTo;
						if (Int32.TryParse(data[FilterWorkSheetBreedingFarrowingView.DelayExceedingToProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out delayExceedingTo))
						{
							this.DefaultFilterEntity.DelayExceedingTo = delayExceedingTo;
						}
					}
				}
				if (data.ContainsKey(FilterWorkSheetBreedingFarrowingView.FreeLineNumberProperty.Name))
				{
					int freeLineNumber;
					if (Int32.TryParse(data[FilterWorkSheetBreedingFarrowingView.FreeLineNumberProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out freeLineNumber))
					{
						this.DefaultFilterEntity.FreeLineNumber = freeLineNumber;
					}
				}

				// The mode check uses the filter's own production unit, not the navigation
				// context. The call may flip the batch and week selection right after the stored
				// flags were restored.
				var isBatchManagementMode = BreedingPreferenceContext.GetPreferenceBatchesManagement(this.DefaultFilterEntity.ProductionUnitId).BatchesManagementMode != BatchesManagementMode.None;
				UpdateBreedingPreference(this.DefaultFilterEntity, isBatchManagementMode);
			}
		}
		#endregion

		#region Load
		/// <summary>
		/// Chargement des données d'interrogation des mises bas
		/// </summary>
		/// <returns>Retourne résultat.</returns>
		protected override BusinessResult<IList<WorkSheetBreedingFarrowing>> Load()
		{
			// The wait status is shown before the service calls; the row loading below may show it
			// again after a batch schedule update.
			Wait.ShowWaitStatus();

			var result = base.Load();
			// The value is reset to an empty list so that a failed load still returns a list
			// rather than whatever the base put there.
			result.Value = new List<WorkSheetBreedingFarrowing>();

			// A missing farm becomes Guid.Empty through GetValueOrDefault, whereas the production
			// unit must be present because its Value is read directly.
			var resultLoadWorkSheetBreedingFarrowings = this.LoadWorkSheetBreedingFarrowings(this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.FarmId.GetValueOrDefault(), this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value);

			// Merging folds the outcome of the row load into the returned result before IsSuccess
			// is checked.
			result.Merge(resultLoadWorkSheetBreedingFarrowings);

			if (result.IsSuccess)
			{
				// The loaded list is exposed only on success; on failure the empty list set above
				// is kept.
				result.Value = resultLoadWorkSheetBreedingFarrowings.Value;
			}
     
			return result;
		}

		/// <summary>
		/// Charge les données d'interrogation des mises bas
		/// </summary>
		/// <param name="farmId">Identifiant de l'élevage.</param>
		/// <param name="productionUnitId">Identifiant de l'unité de production.</param>
		/// <returns>Retourne une liste d'interrogations des mises bas.</returns>
		private BusinessResult<List<WorkSheetBreedingFarrowing>> LoadWorkSheetBreedingFarrowings(Guid farmId, Guid productionUnitId)
		{
			// The list gathers rows from every page, while the result accumulates the merged
			// outcome of every call. On any failure the list is emptied before returning.
			var list = new List<WorkSheetBreedingFarrowing>();
			var result = new BusinessResult<List<WorkSheetBreedingFarrowing>>();

			// Chargement des données de visu des dernières mises bas
			var resultWorkSheetBreedingFarrowingsPaginated = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingFarrowing>>();
			// The first request passes a null key, and each later request passes the NextKey of
			// the page before it.
			Guid? fromId = null;

			do
			{
				resultWorkSheetBreedingFarrowingsPaginated = ServiceProviderHelper<IWorkSheetBreedingFarrowingService>.Instance.LoadWorkSheetBreedingFarrowingPaginated(UserContext.Current.Specification.Id, farmId, productionUnitId, fromId, 1300, DateTime.Today);

				result.Merge(resultWorkSheetBreedingFarrowingsPaginated);

				// Pages are appended only while every call so far has succeeded and the page has
				// rows, and fromId advances only in that case. The loop ends at the first failure
				// or at the first page without a NextKey.
				if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(resultWorkSheetBreedingFarrowingsPaginated.Value))
				{
					list.AddRange(resultWorkSheetBreedingFarrowingsPaginated.Value);
					fromId = resultWorkSheetBreedingFarrowingsPaginated.NextKey;
				}
			}
			while (result.IsSuccess && resultWorkSheetBreedingFarrowingsPaginated.NextKey.HasValue);

			// Annulation du chargement des résultats
			if (!result.IsSuccess)
			{
				// A failure on any page discards the rows already gathered, so the caller never
				// receives a partial list.
				list.Clear();
			}
			else
			{
				// From here on the result object is the last page's result, and the schedule and
				// remark loads below are merged into it.
				result = resultWorkSheetBreedingFarrowingsPaginated;
				// The batch schedule is loaded once for the whole list and reused for every sow
				// that needs a default batch.
				var resultBatchSchedule = this.InstanceFor<BatchDataProvider>().LoadBatchSchedule(UserContext.Current.Specification.Id, productionUnitId);
				var resultCoveringRemarkLabels = new BusinessResult<List<PreviewedRemarkValue>>();
				var resultFarrowingRemarkLabels = new BusinessResult<List<PreviewedRemarkValue>>();

				result.Merge(resultBatchSchedule);

				// Each later load runs only if every earlier one succeeded. A failed schedule load
				// therefore also skips both remark label loads and the per-row pass.
				if (result.IsSuccess)
				{
					resultCoveringRemarkLabels = this.InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.WorkSheetBreedingFarrowing, RemarkSubConceptKind.WorkSheetBreedingFarrowingCovering);
					result.Merge(resultCoveringRemarkLabels);
				}

				if (result.IsSuccess)
				{
					resultFarrowingRemarkLabels = this.InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.WorkSheetBreedingFarrowing, RemarkSubConceptKind.WorkSheetBreedingFarrowingFarrowing);
					result.Merge(resultFarrowingRemarkLabels);
				}

				if (result.IsSuccess)
				{
					var preferenceAverageValue = BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(productionUnitId);
					var preferenceBatchesManagement = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(productionUnitId);
					var preferenceLimit = BreedingPreferenceContext.DefaultContext.PreferenceLimit;
					// isFirstMessage limits the schedule update question to the first row that
					// raises it. isToInitBatch limits the CalledBatchSchedule warning to one per
					// load.
					var isFirstMessage = true;
					var isToInitBatch = true;

					foreach (var item in list)
					{
						// A sow whose last event is a farrowing, or a move other than a move out,
						// takes its covering date plus the average covering-to-farrowing delay. A
						// covering on day 10 with an average of 115 gives day 125. A missing
						// average counts as 0 days, which leaves the covering date itself.
						if ((item.LastEventKind == BreedingEventKind.Farrowing) || (item.LastEventKind == BreedingEventKind.Move && item.LastEventNature != BreedingEventNature.MoveOut))
						{
							item.ExpectedDate = item.CoveringDate.Value.AddDays(preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());
						}
						else
						{
							// For other sows, SowRule.InitCoveringDate first estimates a covering
							// date from birth, entry and last event data with the limit
							// preferences, and the same average delay is then added. Its result is
							// read with Value, so it must return a date.
							item.ExpectedDate = SowRule.InitCoveringDate(item.BirthDate, item.EntryDate, item.EntryNature, item.LastEventKind, item.LastEventDate, preferenceLimit, preferenceAverageValue, true).Value.AddDays(preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());
						}

						// The expected batch and batch date are worked out only when the unit
						// manages batches; with mode None both stay as loaded.
						if (preferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.None)
						{
							if ((item.LastEventKind == BreedingEventKind.Farrowing) || (item.LastEventKind == BreedingEventKind.Move && item.LastEventNature != BreedingEventNature.MoveOut))
							{
								// The same gestation test as above applies: such a sow stays in
								// the batch of its covering.
								item.ExpectedBatchId = item.CoveringBatchId;
							}
							else
							{
								// For other sows, a default batch is looked up in the schedule for
								// a covering event whose farrowing falls on the expected date.
								BatchBreedingEventParams batchBreedingEventParams = new BatchBreedingEventParams()
								{
									FarrowingDate = item.ExpectedDate,
									Kind = BreedingEventKind.Covering
								};

								// Initialisation de la bande par défaut
								var resultDefaultBatch = BatchRule.GetDefaultBatch(batchBreedingEventParams, resultBatchSchedule.Value);
								// An UpdatedBatchSchedule violation asks the user only on the
								// first such row. Only an OK answer updates the schedule, and the
								// update's result then replaces the default batch result for that
								// row.
								if (resultDefaultBatch.HasViolations(BusinessErrorKindsCore.UpdatedBatchSchedule))
								{
									if (isFirstMessage)
									{
										if(DialogBox.Confirm(resultDefaultBatch.AllViolations(BusinessErrorKindsCore.UpdatedBatchSchedule)[0].Message) == System.Windows.MessageBoxResult.OK)
										{
											Wait.ShowWaitStatus();
											resultDefaultBatch = this.InstanceFor<BatchDataProvider>().UpdateBatchSchedule(UserContext.Current.Specification.Id, productionUnitId, preferenceBatchesManagement.BatchesManagementMode, preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), batchBreedingEventParams, ClientContext.Current.InstalledLicence.Country);
										}
										// This is set whether the user accepted or not. Later rows
										// with the same violation keep their own result without a
										// new question.
										isFirstMessage = false;
									}
								}

								// Only the first CalledBatchSchedule violation adds the warning to
								// the load result; later ones add nothing.
								if (isToInitBatch && resultDefaultBatch.HasViolations(BusinessErrorKindsCore.CalledBatchSchedule))
								{
									result.AddWarning(BusinessErrorKindsCore.CalledBatchSchedule, "Core.Breeding.Errors.CalledBatchSchedule");
									isToInitBatch = false;
								}

								// A failed default batch lookup leaves the row without an expected
								// batch, which also skips the batch name and date below.
								item.ExpectedBatchId = resultDefaultBatch.IsSuccess ? resultDefaultBatch.Value : (Guid?)null;
							}

							// Each row with a batch makes its own batch load call, so the number
							// of calls grows with the number of such rows.
							if (!item.ExpectedBatchId.IsNullOrEmpty())
							{
								var resultExpectedBatch = this.InstanceFor<BatchDataProvider>().LoadBatch(UserContext.Current.Specification.Id, productionUnitId, item.ExpectedBatchId.Value);

								// A failed or empty batch load leaves the row with no batch name
								// or date and does not mark the load result as failed.
								if (resultExpectedBatch.IsSuccess && resultExpectedBatch.Value != null)
								{
									item.ExpectedBatchName = resultExpectedBatch.Value.Name;

									if ((item.LastEventKind == BreedingEventKind.Farrowing) || (item.LastEventKind == BreedingEventKind.Move && item.LastEventNature != BreedingEventNature.MoveOut))
									{
										// For a gestating sow, the batch date is the farrowing
										// date that the batch rule derives from the batch's event
										// date, the management mode and the two averages.
										item.ExpectedBatchDate = BatchRule.GetFarrowingDate(BatchRule.ConvertBatchesManagementMode(preferenceBatchesManagement.BatchesManagementMode), preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), resultExpectedBatch.Value.EventDate);
									}
									else
									{
										// For other sows the batch rule gives a covering date, and
										// the next line shifts it by the average delay to a
										// farrowing date, matching how ExpectedDate was built.
										// With no date from the rule, GetValueOrDefault turns it
										// into DateTime.MinValue plus the delay.
										item.ExpectedBatchDate = BatchRule.GetCoveringDate(BatchRule.ConvertBatchesManagementMode(preferenceBatchesManagement.BatchesManagementMode), preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), resultExpectedBatch.Value.EventDate);
										item.ExpectedBatchDate = item.ExpectedBatchDate.GetValueOrDefault().AddDays(preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());
									}
								}
							}
						}

						// The week id is computed with the country of the installed licence. Rows
						// without an expected date keep their week id as loaded.
						if (item.ExpectedDate.HasValue)
						{
							item.ExpectedWeekId = PODateHelper.GetWeekNumber(item.ExpectedDate.Value, ClientContext.Current.InstalledLicence.Country);
						}
						// The labels loaded once above are joined into each row's covering and
						// farrowing remark values.
						RemarkValuesView.CompleteRemarkValues(item.CoveringRemarkValues, resultCoveringRemarkLabels.Value);
						RemarkValuesView.CompleteRemarkValues(item.FarrowingRemarkValues, resultFarrowingRemarkLabels.Value);
					}
				}
			}

			// Rows are sorted by register number with the default string comparer. On failure, the
			// empty list still passes through here and comes back empty.
			result.Value = list.OrderBy(item => item.RegisterNo).ToList();
			return result;
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Vrai une fois le constructeur terminé : le changement fait par le constructeur de base n'est pas traité.
		/// </summary>
		private bool _handlesBreedingPreferenceContextChanged;

		/// <summary>
		/// Vrai une fois OnInitialized terminé : un changement d'unité pendant l'initialisation de base n'est pas traité.
		/// </summary>
		private bool _handlesProductionUnitChanged;

		/// <summary>
		/// Attache une seule fois pour le type les gestionnaires des lookups, du contexte de préférences
		/// et du changement d'unité de production ; ils s'exécutent sur le module de résultat concerné.
		/// </summary>
		static ResultWorkSheetBreedingFarrowingModule()
		{
			// On affecte aux lookups les uiLoader associés
			LookupWorkSheetBatchModule.LookupEvents[FilterWorkSheetBreedingFarrowingView.BatchIdsProperty].Initialize += OnLookupWorkSheetBatch_Initialize;
			// The week lookup is registered the same way on the WeekIds entry. Both handlers are
			// static and shared by every instance, so they must find their module from the sender.
			LookupWorkSheetWeekModule.LookupEvents[FilterWorkSheetBreedingFarrowingView.WeekIdsProperty].Initialize += OnLookupWorkSheetWeek_Initialize;

			// Preference context changes for any module of the base type arrive here. The handler
			// casts the module and drops any that is not a result module of this class with its
			// flag set.
			BreedingPreferenceContextChangedProperty.Changed += OnBreedingPreferenceContextChangedProperty_Changed;

			// Callback sur le changement de l'unité de production
			FilterWorkSheetBreedingFarrowingModule.ProductionUnitChangedProperty.Changed += OnProductionUnitChangedProperty_Changed;
		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe ResultWorkSheetBreedingFarrowingModule.
		/// </summary>
		public ResultWorkSheetBreedingFarrowingModule() :
			this(new UIModuleOption[] { UIModuleBaseOptions.NotNotifyEditing })
        {
        }

		/// <summary>
		/// Initialise une nouvelle instance de la classe ResultWorkSheetBreedingFarrowingModule.
		/// </summary>
		/// <param name="options">Liste des options du module</param>
		public ResultWorkSheetBreedingFarrowingModule(UIModuleOption[] options) :
			base(options)
		{
			// Data is shown from the start; a production unit change sets this back to false
			// before the default load.
			this.ShowData = true;

			// The row predicate comes from the work sheet rule, the same rule class that the
			// lookups and report header use to filter rows.
			this.FilterPredicate = WorkSheetBreedingFarrowingRule.Filtered;

			// Preference changes are handled from here on, not the one made by the base constructor.
			this._handlesBreedingPreferenceContextChanged = true;
		}
		#endregion

		#region BreedingPreferenceContextChangedProperty_Changed
		/// <summary>
		/// Transmet le changement au module de résultat qui le lève (il est la vue de l'évènement).
		/// </summary>
		private static void OnBreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<WorkSheetBreedingFarrowing>, POWorkSheetModule<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, NavigationManager, FilterWorkSheetBreedingFarrowingModule>, bool> e)
		{
			// EntityView is the module that raised the change. A failed cast or a cleared flag
			// means the change came from another module type or during construction, and it is
			// dropped.
			var module = e.EntityView as ResultWorkSheetBreedingFarrowingModule;
			if (module != null && module._handlesBreedingPreferenceContextChanged)
			{
				module.BreedingPreferenceContextChangedProperty_Changed(sender, e);
			}
		}

		/// <summary>
		/// Méthode appelée lors du changement sur la propriété BreedingPreferenceContext
		/// </summary>
		/// <param name="sender">Objet envoyant l'évènement.</param>
		/// <param name="e">Arguments de l'évènement.</param>
		private void BreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<WorkSheetBreedingFarrowing>, POWorkSheetModule<WorkSheetBreedingFarrowing, WorkSheetBreedingFarrowingView, FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, NavigationManager, FilterWorkSheetBreedingFarrowingModule>, bool> e)
		{
			// The batch mode is checked against the navigation context's unit. The filter's
			// working entity is then realigned and written back to the filter item.
			var isBatchManagementMode = BreedingPreferenceContext.GetPreferenceBatchesManagement(this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.None;
			UpdateBreedingPreference(this.FilterModule.CurrentItem.UpdatingEntity, isBatchManagementMode);
			// SetValues pushes the adjusted working entity back into the filter item so the batch
			// or week choice reaches it.
			this.FilterModule.CurrentItem.SetValues(this.FilterModule.CurrentItem.UpdatingEntity, false);
		}

		/// <summary>
		/// Transmet le changement au module de résultat auquel appartient le module de filtre qui le lève.
		/// </summary>
		private static void OnProductionUnitChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterWorkSheetBreedingFarrowing>, POFilterBreedingNavigationModule<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, NavigationManager>, bool> e)
		{
			// The event is raised on the filter module; its owner is the result module that initialized it.
			var module = e.EntityView.ModuleOwner as ResultWorkSheetBreedingFarrowingModule;
			// The owner link is the only route from the filter module back to this module; a
			// filter owned by another module type is ignored.
			if (module != null && module._handlesProductionUnitChanged)
			{
				module.ProductionUnitChangedProperty_Changed(sender, e);
			}
		}

		/// <summary>
		/// Méthode appelée lors du changement sur la propriété ProductionUnitChangedProperty
		/// </summary>
		/// <param name="sender">Objet envoyant l'évènement.</param>
		/// <param name="e">Arguments de l'évènement.</param>
		private void ProductionUnitChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterWorkSheetBreedingFarrowing>, POFilterBreedingNavigationModule<FilterWorkSheetBreedingFarrowing, FilterWorkSheetBreedingFarrowingView, NavigationManager>, bool> e)
		{
			// Data is hidden first, before the manager resets the module to its default load.
			this.ShowData = false;

			this.Manager.LoadExecutedDefault(this);

			// The new unit may use a different batch management mode, so the batch or week choice
			// is recomputed for it and pushed back to the filter item.
			var isBatchManagementMode = BreedingPreferenceContext.GetPreferenceBatchesManagement(this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.None;
			UpdateBreedingPreference(this.FilterModule.CurrentItem.UpdatingEntity, isBatchManagementMode);
			this.FilterModule.CurrentItem.SetValues(this.FilterModule.CurrentItem.UpdatingEntity, false);
		}
		#endregion

		#region LookupWorkSheetBatch_Initialize
		/// <summary>
		/// Transmet l'ouverture du lookup des bandes au module de résultat du filtre d'où il est ouvert.
		/// </summary>
		private static void OnLookupWorkSheetBatch_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetBatchParams> e)
		{
			// The lookup is raised with the filter view it is bound to as sender; the view's module
			// is the filter module, whose owner is the result module.
			var view = sender as FilterWorkSheetBreedingFarrowingView;
			// Each step of the chain is null-checked. A lookup raised from another view, a view
			// without this filter module, or a filter owned by another module type does nothing.
			var filterModule = view == null ? null : view.Module as FilterWorkSheetBreedingFarrowingModule;
			var module = filterModule == null ? null : filterModule.ModuleOwner as ResultWorkSheetBreedingFarrowingModule;
			if (module != null)
			{
				module.LookupWorkSheetBatch_Initialize(sender, e);
			}
		}

		/// <summary>
		/// Tentative d'ouverture du lookup des bandes.
		/// </summary>
		/// <param name="sender">Objet envoyant l'évènement.</param>
		/// <param name="e">Argument de l'évènement.</param>
		private void LookupWorkSheetBatch_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetBatchParams> e)
		{
			// All reads here use the filter's production unit, which can differ from the one in
			// the navigation context.
			var productionUnitId = this.FilterModule.CurrentItem.ProductionUnitId;

			var preferenceAverageValue = BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(productionUnitId);
			var preferenceBatchesManagement = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(productionUnitId);
			var preferenceLimit = BreedingPreferenceContext.DefaultContext.PreferenceLimit;

			// The schedule is reloaded each time the lookup opens rather than reused from Load.
			var resultBatchSchedule = this.InstanceFor<BatchDataProvider>().LoadBatchSchedule(UserContext.Current.Specification.Id, productionUnitId);

			// Expected values are recomputed for the current rows before filtering, so the batches
			// offered follow the current preferences. Rows without a register number are left as
			// they are. Unlike Load, this asks no question, adds no warning and sets no batch
			// name. The cast assumes CurrentEntities holds this list type and throws
			// InvalidCastException otherwise.
			foreach (var item in ((List<WorkSheetBreedingFarrowing>)this.CurrentEntities))
			{
				if (!string.IsNullOrEmpty(item.RegisterNo))
				{
					if ((item.LastEventKind == BreedingEventKind.Farrowing) || (item.LastEventKind == BreedingEventKind.Move && item.LastEventNature != BreedingEventNature.MoveOut))
					{
						item.ExpectedDate = item.CoveringDate.Value.AddDays(preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());
					}
					else
					{
						item.ExpectedDate = SowRule.InitCoveringDate(item.BirthDate, item.EntryDate, item.EntryNature, item.LastEventKind, item.LastEventDate, preferenceLimit, preferenceAverageValue, true).Value.AddDays(preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());
					}

					// Here the batch is assigned whatever the batch management mode, whereas Load
					// skips these steps when the mode is None.
					if ((item.LastEventKind == BreedingEventKind.Farrowing) || (item.LastEventKind == BreedingEventKind.Move && item.LastEventNature != BreedingEventNature.MoveOut))
					{
						item.ExpectedBatchId = item.CoveringBatchId;
					}
					else
					{
						BatchBreedingEventParams batchBreedingEventParams = new BatchBreedingEventParams()
						{
							FarrowingDate = item.ExpectedDate,
							Kind = BreedingEventKind.Covering
						};

						// Initialisation de la bande par défaut
						var resultDefaultBatch = BatchRule.GetDefaultBatch(batchBreedingEventParams, resultBatchSchedule.Value);
						// Any unsuccessful default batch result, including one that Load would
						// turn into a schedule update question, leaves the row without a batch.
						item.ExpectedBatchId = resultDefaultBatch.IsSuccess ? resultDefaultBatch.Value : (Guid?)null;
					}

					if (!item.ExpectedBatchId.IsNullOrEmpty())
					{
						var resultExpectedBatch = this.InstanceFor<BatchDataProvider>().LoadBatch(UserContext.Current.Specification.Id, productionUnitId, item.ExpectedBatchId.Value);

						if (resultExpectedBatch.IsSuccess && resultExpectedBatch.Value != null)
						{
							if ((item.LastEventKind == BreedingEventKind.Farrowing) || (item.LastEventKind == BreedingEventKind.Move && item.LastEventNature != BreedingEventNature.MoveOut))
							{
								item.ExpectedBatchDate = BatchRule.GetFarrowingDate(BatchRule.ConvertBatchesManagementMode(preferenceBatchesManagement.BatchesManagementMode), preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), resultExpectedBatch.Value.EventDate);
							}
							else
							{
								item.ExpectedBatchDate = BatchRule.GetCoveringDate(BatchRule.ConvertBatchesManagementMode(preferenceBatchesManagement.BatchesManagementMode), preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), resultExpectedBatch.Value.EventDate);
								// As in Load, the batch covering date plus the average delay gives
								// the batch's expected farrowing date.
								item.ExpectedBatchDate = item.ExpectedBatchDate.GetValueOrDefault().AddDays(preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());
							}
						}
					}
				}
			}

			// With no rows, the lookup parameters are left as given; otherwise only rows passing
			// the current filter feed the batch list.
			if (!EnumerableHelper.IsNullOrEmpty(this.CurrentEntities))
			{
				var filteredWorkSheetBatches = new List<IWorkSheetBatch>();
				filteredWorkSheetBatches.AddRange(WorkSheetBreedingFarrowingRule.WorkSheetBreedingFarrowingFiltered((List<WorkSheetBreedingFarrowing>)this.CurrentEntities, this.FilterModule.CurrentItem.UpdatingEntity));
				// The filtered rows are passed as IWorkSheetBatch items and reduced by the work
				// sheet rule to the list the lookup receives.
				e.Params.WorkSheetBatches = WorkSheetRule.InitLookupWorkSheetBatch(filteredWorkSheetBatches).ToList();
				e.Params.ProductionUnitId = this.FilterModule.CurrentItem.ProductionUnitId;
			}
		}
		#endregion

		#region LookupWorkSheetWeek_Initialize
		/// <summary>
		/// Transmet l'ouverture du lookup des semaines au module de résultat du filtre d'où il est ouvert.
		/// </summary>
		private static void OnLookupWorkSheetWeek_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetWeekParams> e)
		{
			// Same path as for the batch lookup: filter view, filter module, then its owner.
			var view = sender as FilterWorkSheetBreedingFarrowingView;
			var filterModule = view == null ? null : view.Module as FilterWorkSheetBreedingFarrowingModule;
			var module = filterModule == null ? null : filterModule.ModuleOwner as ResultWorkSheetBreedingFarrowingModule;
			if (module != null)
			{
				module.LookupWorkSheetWeek_Initialize(sender, e);
			}
		}

		/// <summary>
		/// Tentative d'ouverture du lookup des semaines.
		/// </summary>
		/// <param name="sender">Objet envoyant l'évènement.</param>
		/// <param name="e">Argument de l'évènement.</param>
		private void LookupWorkSheetWeek_Initialize(object sender, InitializeLookupModuleEventArgs<WorkSheetWeekParams> e)
		{
			// Unlike the batch lookup, the rows are not recomputed before filtering. The weeks are
			// built with the licence country.
			if (!EnumerableHelper.IsNullOrEmpty(this.CurrentEntities))
			{
				var filteredWorkSheetWeeks = new List<IWorkSheetWeek>();
				filteredWorkSheetWeeks.AddRange(WorkSheetBreedingFarrowingRule.WorkSheetBreedingFarrowingFiltered((List<WorkSheetBreedingFarrowing>)this.CurrentEntities, this.FilterModule.CurrentItem.UpdatingEntity));
				e.Params.WorkSheetWeeks = WorkSheetRule.InitLookupWorkSheetWeek(filteredWorkSheetWeeks, ClientContext.Current.InstalledLicence.Country).ToList();
				e.Params.ProductionUnitId = this.FilterModule.CurrentItem.ProductionUnitId;
			}
		}
		#endregion

		#region UpdateBreedingPreference
		/// <summary>
		/// Méthode utilitaire permettant la mise à jour du lookup en fonction de la configuration de gestion de bandes
		/// </summary>
		/// <param name="filter">Représente le filtre.</param>
		/// <param name="isBatchManagementMode">Indique si la gestion de bande est présente.</param>
		private static void UpdateBreedingPreference(FilterWorkSheetBreedingFarrowing filter, bool isBatchManagementMode)
		{
			// The selection mode is aligned with batch management: batch mode without batch
			// management becomes week mode, and week mode with batch management becomes batch
			// mode. Period mode is never changed.
			if (filter.IsBatchSelected && !isBatchManagementMode)
			{
				filter.IsWeekSelected = true;
				filter.IsBatchSelected = false;
			}

			// Both tests run in turn, but the first sets week mode only when batch management is
			// off, so this second test cannot undo it. For IsBatchSelected true and no batch
			// management, the end state is week true and batch false.
			if (filter.IsWeekSelected && isBatchManagementMode)
			{
				filter.IsWeekSelected = false;
				filter.IsBatchSelected = true;
			}
		}
		#endregion

		#region CreateEmptyEntity
		/// <summary>
		/// Méthode utilitaire permettant de charger une entité vide
		/// </summary>
		/// <returns>Représente l'entité.</returns>
		protected override WorkSheetBreedingFarrowing CreateEmptyEntity()
		{
			// The base creates the entity, and remark labels are then attached so an empty row
			// carries the same remark values as loaded rows.
			var result = base.CreateEmptyEntity();

			var resultLoadCoveringRemarkValuesPreviewed = this.InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.WorkSheetBreedingFarrowing, RemarkSubConceptKind.WorkSheetBreedingFarrowingCovering);
			// A failed label load is skipped silently, which leaves that set of remark values as
			// the base created them.
			if (resultLoadCoveringRemarkValuesPreviewed.IsSuccess)
			{
				RemarkValuesView.CompleteRemarkValues(result.CoveringRemarkValues, resultLoadCoveringRemarkValuesPreviewed.Value);
			}

			var resultLoadFarrowingRemarkValuesPreviewed = this.InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.WorkSheetBreedingFarrowing, RemarkSubConceptKind.WorkSheetBreedingFarrowingFarrowing);
			if (resultLoadFarrowingRemarkValuesPreviewed.IsSuccess)
			{
				RemarkValuesView.CompleteRemarkValues(result.FarrowingRemarkValues, resultLoadFarrowingRemarkValuesPreviewed.Value);
			}

			return result;
		}
		#endregion
		
		#region ShowSowCareerSheetPreviewCommand
		/// <summary>
		/// Obtient la commande permettant d'afficher la prévisualisation du rapport de fiche de vie.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<WorkSheetBreedingFarrowing>>.ViewCommandProperty<ResultWorkSheetBreedingFarrowingModule> ShowSowCareerSheetPreviewCommandProperty =
			new ViewBase<ListOfEntities<WorkSheetBreedingFarrowing>>.ViewCommandProperty<ResultWorkSheetBreedingFarrowingModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);
		
		/// <summary>
		/// Obtient la commande permettant d'afficher la prévisualisation du rapport de fiche de vie.
		/// </summary>
		public ViewCommand ShowSowCareerSheetPreviewCommand
		{
			get
			{
				return this.GetValue(ShowSowCareerSheetPreviewCommandProperty);
			}
		}
		
		/// <summary>
		/// Méthode utilitaire appelée lors de l'exécution de la commande ShowSowCareerSheetPreviewCommand.
		/// </summary>
		/// <param name="sender">Objet envoyant l'évènement.</param>
		/// <param name="e">Arguments de l'évènement.</param>
		private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultWorkSheetBreedingFarrowingModule> e)
		{
			// The preview opens only with full access to the life history report function; any
			// lesser right ignores the command without a message.
			if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.FullAccess)
			{
				// The preview needs a selected row. Its sow id is sent as a one-element list, and
				// the outcome goes through CheckBusinessResult.
				if (!EnumerableHelper.IsNullOrEmpty(e.EntityView.CurrentItems) && e.EntityView.CurrentItems.CurrentItem != null)
				{
					e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.BreedingStandardDetails, new List<Guid> { e.EntityView.CurrentItems.CurrentItem.SowId }, null, true));
				}
			}
		}
		#endregion

		#region NeedUniqueFieldsData
		/// <summary>
		/// Méthode utilitaire permettant les besoins de données.
		/// </summary>
		/// <param name="e">Représente les données d'un besoins d'une variable de type string.</param>
		/// <exception cref="System.ArgumentNullException">e.</exception>
		protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// The navigation context supplies the farm and the sows group unit, while the filter
			// entity gives the production unit for the other lookups.
			var context = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.POContext;
			// The separator is prefixed to each value while a list is built, and the first one is
			// cut off afterwards with Substring.
			var valuesSeparator = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");

			foreach (var field in e.FieldsData)
			{
				// Compte le nombre d'enregistrements filtrés
				var filteredPredicate = WorkSheetBreedingFarrowingRule.ReportFarrowingFiltered((List<WorkSheetBreedingFarrowing>)this.CurrentEntities, this.FilterModule.CurrentEntity);

				// Each case ends with continue, which moves on to the next field; a field whose
				// name is not listed keeps its value.
				switch (field.Field.Name)
				{
					// Forçage de la ferme/site
					case "UF_FARMNAME":
						BusinessResult<Farm> resultFarm;

						// Without a farm in the context, the field is left unchanged.
						if (!context.FarmId.HasValue)
						{
							continue;
						}

						resultFarm = this.InstanceFor<FarmDataProvider>().LoadFarm(context, context.FarmId.Value);

						// If the farm cannot be loaded, its id in D format stands in for the name.
						var farmName = resultFarm.IsSuccess && resultFarm.Value != null ? resultFarm.Value.Name : context.FarmId.Value.ToString("D", CultureInfo.CurrentCulture);
						var siteNumber = string.Empty;

						// With no production unit in the filter, the farm name is shown alone.
						// Otherwise the site number is added, falling back to the unit id when the
						// unit cannot be loaded.
						if (this.FilterModule.CurrentEntity.ProductionUnitId.IsNullOrEmpty())
						{
							field.Value = farmName;
							continue;
						}

						var resultProductionUnit = this.InstanceFor<FarmDataProvider>().LoadProductionUnit(context, this.FilterModule.CurrentEntity.ProductionUnitId);

						siteNumber = resultProductionUnit.IsSuccess && resultProductionUnit.Value != null ? resultProductionUnit.Value.SiteNumber : this.FilterModule.CurrentEntity.ProductionUnitId.ToString("D", CultureInfo.CurrentCulture);

						field.Value = ReportRule.GetFarmNameAndSiteNumber(farmName, siteNumber);

						continue;

					// Forçage des libellés de l'état
					case "UF_TITLE":
						// The title resource is formatted with the current view name and
						// upper-cased in the current culture.
						field.Value = ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Common.ReportTitle", ViewManager.CurrentView.Name).ToUpper(CultureInfo.CurrentCulture);
						continue;

					case "UF_SHOWTITLE":
						// Boolean.GetHashCode returns 1 for true, so this field receives the
						// integer 1.
						field.Value = true.GetHashCode();
						continue;

					case "UF_DETAIL_LINE1":
						// Only one of batch, week or period is described, in that order of
						// priority.
						if (this.FilterModule.CurrentEntity.IsBatchSelected)
						{
							var batchListName = string.Empty;
							foreach (var batchId in this.FilterModule.CurrentEntity.BatchIds)
							{
								var resultBatch = this.InstanceFor<BatchDataProvider>().LoadBatch(UserContext.Current.Specification.Id, this.FilterModule.CurrentEntity.ProductionUnitId, batchId);

								// Batches that fail to load are left out. For names A and B the
								// loop builds sep A sep B, and cutting off the separator's length
								// leaves A sep B.
								if (resultBatch.IsSuccess)
								{
									batchListName = string.Concat(batchListName, valuesSeparator, resultBatch.Value.Name);
								}
							}

							if (!string.IsNullOrEmpty(batchListName))
							{
								batchListName = batchListName.Substring(valuesSeparator.Length);
							}

							// The first-element form is used when the field is still empty and the
							// next-element form when text is already there, so the header
							// continues earlier text.
							var batchForm = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterHeaderListFirstElement" : "Core.Breeding.Logs.Common.FilterHeaderListNextElement";

							field.Value = string.Concat(field.Value, ApplicationResources.Instance.GetString(batchForm, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Farrowings.ResultWorkSheetBreedingFarrowingForm.Batch"), batchListName));
						}
						else
						{
							if (this.FilterModule.CurrentEntity.IsWeekSelected)
							{
								var filteredWorkSheetWeeks = new List<IWorkSheetWeek>();
								filteredWorkSheetWeeks.AddRange(filteredPredicate);
								var filteredWorkSheetWeeksList = WorkSheetRule.InitLookupWorkSheetWeek(filteredWorkSheetWeeks, ClientContext.Current.InstalledLicence.Country).ToList();
								var weekListNo = string.Empty;
								DateTime? dateFrom = null;
								DateTime? dateTo = null;

								foreach (var weekId in this.FilterModule.CurrentEntity.WeekIds)
								{
									// Selected weeks missing from the lookup list built from the
									// filtered rows are skipped.
									var resultWeek = filteredWorkSheetWeeksList.FirstOrDefault(item => item.WeekId == weekId);

									if (resultWeek != null)
									{
										weekListNo = string.Concat(weekListNo, valuesSeparator, resultWeek.WeekNo);

										// The period spans the earliest DateFrom and the latest
										// DateTo of the selected weeks found. For example, weeks
										// 10 and 12 give a range from the start of week 10 to the
										// end of week 12.
										if (!dateFrom.HasValue || resultWeek.DateFrom.IsLessThan(dateFrom, DateComparisonType.ZeroTime))
										{
											dateFrom = resultWeek.DateFrom;
										}

										if (!dateTo.HasValue || resultWeek.DateTo.IsGreaterThan(dateTo, DateComparisonType.ZeroTime))
										{
											dateTo = resultWeek.DateTo;
										}
									}
								}

								if (!string.IsNullOrEmpty(weekListNo))
								{
									weekListNo = weekListNo.Substring(valuesSeparator.Length);
								}

								var weekForm = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterHeaderListFirstElement" : "Core.Breeding.Logs.Common.FilterHeaderListNextElement";

								var period = string.Empty;

								// The period text stays empty unless both ends were found.
								if (dateFrom.HasValue && dateTo.HasValue)
								{
									period = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterFromTo", dateFrom.Value.ToString("d", CultureInfo.CurrentCulture), dateTo.Value.ToString("d", CultureInfo.CurrentCulture));
								}

								field.Value = string.Concat(field.Value, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.ReportWeek", weekListNo, period));
							}
							else
							{
								if (this.FilterModule.CurrentEntity.IsPeriodSelected)
								{
									// When DateTo is set, DateFrom must be set too, because it is
									// read with Value. Without a DateTo the field is cleared.
									if (this.FilterModule.CurrentEntity.DateTo != null)
									{
										field.Value = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterFromTo", this.FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture), this.FilterModule.CurrentEntity.DateTo.Value.ToString("d", CultureInfo.CurrentCulture));
									}
									else
									{
										field.Value = string.Empty;
									}
								}
							}
						}
						continue;

					case "UF_DETAIL_LINE2":
						// The count covers filtered rows with a sow id, so rows without a sow are
						// not counted. Period mode adds the covering-to-farrowing start value,
						// which is read with Value and must be set.
						if (!this.FilterModule.CurrentEntity.IsPeriodSelected)
						{
							field.Value = string.Concat(field.Value, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Farrowings.ResultWorkSheetBreedingFarrowingForm.ReportFilteredCount", filteredPredicate.Count(item => !item.SowId.IsNullOrEmpty())));
						}
						else
						{
							field.Value = string.Concat(field.Value, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Farrowings.ResultWorkSheetBreedingFarrowingForm.ReportFilteredCountPeriod", filteredPredicate.Count(item => !item.SowId.IsNullOrEmpty()), this.FilterModule.CurrentItem.CoveringFarrowingValueFrom.Value));
						}

						// Groupe de truies
						if (!EnumerableHelper.IsEmpty(this.FilterModule.CurrentEntity.SowsGroupIds))
						{
							var sowsGroupListName = string.Empty;
							foreach (var sowsGroupId in this.FilterModule.CurrentEntity.SowsGroupIds)
							{
								var resultSowGroup = this.InstanceFor<SowsGroupDataProvider>().LoadSowsGroup(context.ProductionUnitId.GetValueOrDefault(), sowsGroupId);

								sowsGroupListName = string.Concat(sowsGroupListName, valuesSeparator, resultSowGroup.IsSuccess && resultSowGroup.Value != null ? resultSowGroup.Value.Code : sowsGroupId.ToString("D", CultureInfo.CurrentCulture));
							}

							var sowsGroupForm = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";

							// Since SowsGroupIds is not empty, at least one separator leads the
							// string, and cutting its length leaves the codes joined by the
							// separator.
							field.Value = string.Concat(field.Value, ApplicationResources.Instance.GetString(sowsGroupForm, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.Group"), sowsGroupListName.Substring(valuesSeparator.Length)));
						}

						// Localisation
						if (!EnumerableHelper.IsNullOrEmpty(this.FilterModule.CurrentEntity.LocalizationIds))
						{
							var localizationListName = string.Empty;

							// KeysToText returns the localization names already joined by the
							// separator. A failure is reported through CheckBusinessResult and
							// leaves an empty name list in the text.
							var resultLocalisationList = this.InstanceFor<LocalizationDataProvider>().KeysToText(this.FilterModule.CurrentEntity.LocalizationIds, valuesSeparator);
							this.CheckBusinessResult(resultLocalisationList);

							if (resultLocalisationList.IsSuccess)
							{
								localizationListName = resultLocalisationList.Value;
							}

							var localizationForm = string.IsNullOrEmpty((string)field.Value) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";

							field.Value = string.Concat(field.Value, ApplicationResources.Instance.GetString(localizationForm, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Farrowings.FilterWorkSheetBreedingFarrowingControl.Localization"), localizationListName));
						}

						continue;

					case "UF_APPNAME":
						// The footer combines the application name with the application's
						// Millesime value through the footer resource.
						field.Value = ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Lanlavik.Progiciel.Windows.Application.Current.Millesime);
						continue;
				}
			}
		}
		#endregion
	}
}
