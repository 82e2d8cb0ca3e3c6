/*
 * Validates a farrowing entered on the sow sheet through a chain of business checks, each run only
 * while the shared BusinessResult is still successful. The sheet's breeding events are sorted once
 * and used to find the weanings around this farrowing, to check piglet mortality and, when
 * coverings are not entered or the covering is fictive, to build a fictive covering. Later stages
 * check remark category totals and compare piglet treatments with the piglet balance on each
 * treatment date, asking the user to confirm. If the batch changed, batches are updated, and after
 * the view accepts the result the weaning views are refreshed from the farrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
	/// <summary>
	/// Defines the UISowSheet input user interface.
	/// </summary>
	/// <remarks>
	/// This class has been generated to encapsulate the <see cref="Lanlavik.Porc.Core.Breeding.SowSheets.UISowSheet"/> entity object.
	/// </remarks>
	public partial class UISowSheetView : EntityViewBase<UISowSheet>
	{
		/// <summary>
		/// Validating handler for a farrowing view; e.EntityView is the edited view and its
		/// UpdatingEntity is the farrowing being checked.
		/// </summary>
		private void SowSheetBreedingFarrowingViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView> e)
		{
			var farrowing = e.EntityView.UpdatingEntity;

			Lanlavik.Data.BusinessResult result = new Lanlavik.Data.BusinessResult();

			// Sorting by date, then by kind, lets LastOrDefault and FirstOrDefault below pick the
			// weaning nearest to the farrowing on each side.
			List<SowSheetBreedingEvent> breedingEvents = base.UpdatingEntity.BreedingEvents
				.OrderBy(item => item.EventDate).ThenBy(item => item.Kind).ToList();

			if (result.IsSuccess)
			{
				// Checks the farrowing against the preference limits, the input and
				// batch-management preferences of the view's production unit, and that unit's
				// batch schedule loaded for the current user's specification.
				result.Merge(SowSheetRule.CheckBreedingFarrowing(farrowing,
					Lanlavik.Windows.UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit,
					Lanlavik.Windows.UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(e.EntityView.ProductionUnitId),
					Lanlavik.Windows.UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(e.EntityView.ProductionUnitId),
					this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, e.EntityView.ProductionUnitId).Value, true));
			}

			UISowSheetBreedingWeaning previousWeaning;
			UISowSheetBreedingWeaning weaningInSowSheet = null;

			if (result.IsSuccess)
			{
				// Walking the date-sorted list, the last weaning that the farrowing follows is the
				// closest preceding weaning; `as` gives null when none is found or the item is not
				// a UISowSheetBreedingWeaning.
				previousWeaning = breedingEvents.LastOrDefault(item =>
					item.Kind == Lanlavik.Porc.Core.Breeding.BreedingEventKind.Weaning
					&& SowSheetRule.IsFarrowingOccuredAfterWeaning(farrowing, ((SowSheetBreedingWeaning)item))) as UISowSheetBreedingWeaning;

				// The first weaning after the farrowing is its own weaning; it stays null when the
				// sheet has none, and later stages depend on that.
				weaningInSowSheet = breedingEvents.FirstOrDefault(item =>
					item.Kind == Lanlavik.Porc.Core.Breeding.BreedingEventKind.Weaning
					&& SowSheetRule.IsFarrowingOccuredBeforeWeaning(farrowing, ((SowSheetBreedingWeaning)item))) as UISowSheetBreedingWeaning;

				result.Merge(SowSheetRule.CheckPigletMortalityValuesNormalParity(farrowing.PigletMortalityValues, farrowing,
					previousWeaning, weaningInSowSheet, Lanlavik.Windows.UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit,
					Lanlavik.Windows.UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(e.EntityView.ProductionUnitId)));
			}

			SowSheetBreedingEvent fertilizedCovering;
			if (result.IsSuccess)
			{
				// Finds the fertilized covering for the view's parity and date among the sorted
				// events.
				fertilizedCovering = SowSheetRule.GetFertilizedCovering(e.EntityView.Parity.Value, e.EntityView.EventDate, breedingEvents);

				// Runs when coverings are not entered or the found covering is not real; a
				// non-real covering is removed first so that a fresh fictive one can take its
				// place.
				if (!this.PreferenceInput.IsInputCoveringEvent || (fertilizedCovering != null && !fertilizedCovering.IsReal))
				{
					//The Covering must be removed from the breeding event for the fictive covering creation process.
					if (fertilizedCovering != null && !fertilizedCovering.IsReal)
						breedingEvents.Remove(fertilizedCovering);

					//Create dictionaries for the AverageValue to avoid multiple calls.
					Dictionary<Guid, PreferenceAverageValue> averageValueDictionary = new Dictionary<Guid, PreferenceAverageValue>();
					Dictionary<Guid, PreferenceBatchesManagement> preferenceBatchDictionary = new Dictionary<Guid, PreferenceBatchesManagement>();
					Dictionary<Guid, BatchSchedule> preferenceBatchScheduleDictionary = new Dictionary<Guid, BatchSchedule>();
					// One entry per production unit identity; Dictionary.Add throws
					// ArgumentException if the identities repeat a production unit id.
					foreach (Breeding.SowSheets.SowSheetProductionUnitIdentity identity in base.UpdatingEntity.ProductionUnitIdentities)
					{
						averageValueDictionary.Add(identity.ProductionUnitId,
							Lanlavik.Windows.UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(identity.ProductionUnitId));
						preferenceBatchDictionary.Add(identity.ProductionUnitId,
							Lanlavik.Windows.UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(identity.ProductionUnitId));
						preferenceBatchScheduleDictionary.Add(identity.ProductionUnitId,
							this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, identity.ProductionUnitId).Value);
					}

					// Builds a fictive covering from the farm birth date, the production units,
					// the farrowing and the remaining events; its result is merged so that a
					// failure stops the later stages.
					Lanlavik.Data.BusinessResult<SowSheetBreedingCovering> fictiveFarrowingCovering = SowSheetRule.ManageFarrowingFictiveCovering(this.FarmIdentity.BirthDate.Value,
						base.UpdatingEntity.ProductionUnitIdentities, farrowing, breedingEvents, Lanlavik.Windows.UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit,
						averageValueDictionary, preferenceBatchScheduleDictionary);

					result.Merge(fictiveFarrowingCovering);
					if (result.IsSuccess && fictiveFarrowingCovering.Value != null)
					{
						// The added covering is re-sorted into date order so that the weaning
						// lookup further down still sees a sorted list.
						breedingEvents.Add(fictiveFarrowingCovering.Value);
						breedingEvents = breedingEvents
							.OrderBy(item => item.EventDate).ThenBy(item => item.Kind).ToList();
					}
				}
			}

			if (result.IsSuccess)
			{
				// Only fields with a value are added. For example, with 12 liveborn, 1 stillborn
				// and no later weaning, the dictionary holds Borns=12 and Stillborns=1, while the
				// adopted, dead and removed counts are left out.
				Dictionary<RemarksCategoryControlField, decimal> valueDictionary = new Dictionary<RemarksCategoryControlField, decimal>();
				if (e.EntityView.LivebornNumber.HasValue)
					valueDictionary.Add(RemarksCategoryControlField.Borns, e.EntityView.LivebornNumber.Value);
				if (e.EntityView.MummifiedNumber.HasValue)
					valueDictionary.Add(RemarksCategoryControlField.Mummified, e.EntityView.MummifiedNumber.Value);
				if (e.EntityView.StillbornNumber.HasValue)
					valueDictionary.Add(RemarksCategoryControlField.Stillborns, e.EntityView.StillbornNumber.Value);
				if (weaningInSowSheet != null)
				{
					if (e.EntityView.AdoptedNumber.HasValue)
						valueDictionary.Add(RemarksCategoryControlField.PigSow, e.EntityView.AdoptedNumber.Value);
					if (e.EntityView.DeadNumber.HasValue)
						valueDictionary.Add(RemarksCategoryControlField.Deads, e.EntityView.DeadNumber.Value);
					if (e.EntityView.RemovedNumber.HasValue)
						valueDictionary.Add(RemarksCategoryControlField.Removed, e.EntityView.RemovedNumber.Value);
				}

				result.Merge(e.EntityView.PigletsRemarkValues.CheckCategoryTotals(valueDictionary));
			}

			if (result.IsSuccess)
			{
				// This takes the first weaning after this farrowing in the sorted list used above.
				SowSheetBreedingWeaning weanig = breedingEvents.FirstOrDefault(item => item.Kind == Lanlavik.Porc.Core.Breeding.BreedingEventKind.Weaning
					&& SowSheetRule.IsFarrowingOccuredBeforeWeaning(farrowing, ((SowSheetBreedingWeaning)item))) as SowSheetBreedingWeaning;
				// Both stay null when no weaning follows, which the balance computation receives
				// as no weaning.
				DateTime? weaningDate = null;
				int? weanedByNumber = null;
				if (weanig != null)
				{
					weaningDate = weanig.EventDate;
					weanedByNumber = weanig.WeanedByNumber;
				}

				SowSheetPigletHealthTreatment treatment = null;
				bool isZeroNumberValidated = false;
				// Only treatments with a date are checked, read from base.Entity rather than the
				// updating entity.
				foreach (SowSheetPigletHealthTreatment item in base.Entity.PigletHealthTreatments.Where(item => item.TreatmentDate != null))
				{
					DateTime date = item.TreatmentDate.Value;

					var farrowingMortality = farrowing.PigletMortalityValues;
					var farrowingLiveborn = e.EntityView.LivebornNumber;
					var weaningPigSow = e.EntityView.AdoptedNumber;
					// Piglet count still present on the treatment date, computed from mortality
					// values, liveborn, adopted (0 when empty) and the weaning date and count.
					int pigToTreat = HealthRule.GetPigletBalanceAtTreatmentDate(date, farrowingMortality, farrowingLiveborn, weaningPigSow.GetValueOrDefault(), weaningDate, weanedByNumber);

					// A zero balance on any treatment date selects the zero-number message below.
					if (pigToTreat == 0)
						isZeroNumberValidated = true;

					// The first treatment above its balance is picked; after that, any treatment
					// with more piglets, or equal piglets on a later day, replaces it. Example: A
					// treats 5 with a balance of 4 and is picked; B treats 7 with a balance of 10
					// and still replaces it, because 7 > 5.
					if (item.PigletNumber > pigToTreat && treatment == null)
						treatment = item;
					else if (treatment != null)
					{
						//To manage null values => when PigNumber has no value, this treatments is put at the end.
						if (item.PigletNumber > treatment.PigletNumber
							|| (item.PigletNumber == treatment.PigletNumber && DateHelper.IsGreaterThan(item.TreatmentDate, treatment.TreatmentDate, Lanlavik.DateComparisonType.Day)))
							treatment = item;
					}
				}
				if (treatment != null)
				{
					MessageBoxResult confirm = MessageBoxResult.None;
					if (isZeroNumberValidated)
						confirm = Lanlavik.Windows.DialogBox.Confirm("Core.Breeding.SowSheets.InputSowSheetForm.PigletTreatmentNumberZeroConfirmMessage");
					else
						confirm = Lanlavik.Windows.DialogBox.Confirm("Core.Breeding.SowSheets.InputSowSheetForm.PigletTreatmentNumberAdjustConfirmMessage");

					// Any answer other than OK adds an error on LivebornNumber, citing the chosen
					// treatment's piglet number and date.
					if (confirm != MessageBoxResult.OK)
						result.AddError<int?>(() => e.EntityView.LivebornNumber,
							BusinessErrorKindsCore.SowSheet.LivebornNumberInvalid,
							"Core.Breeding.SowSheets.Errors.PigletTreatmentRemainingNumber", treatment.PigletNumber, treatment.TreatmentDate);
				}
			}

			// A batch id on the view that differs from the stored entity's means the batch was
			// changed, so batches are recomputed for this entity.
			if (result.IsSuccess &&
				!GuidHelper.IsEqual(e.EntityView.BatchId, e.EntityView.Entity.BatchId))
			{
				UpdateBatches(e.EntityView.Entity.Id);
			}

			// The view evaluates the merged result; the weaning views are updated only when it
			// reports success.
			if (e.EntityView.CheckBusinessResult(result))
			{
				// The list is cast through object to the heterogeneous list type so that only
				// weaning views are picked from the mixed event views.
				foreach (UISowSheetBreedingWeaningView weaningView in ((Lanlavik.Windows.Data.HeterogeneousListView<Lanlavik.Windows.Data.Internal.IViewBase<SowSheetBreedingEvent>>)(object)BreedingEvents).Where(item => item is UISowSheetBreedingWeaningView))
				{
					UpdateWeaningViewFromFarrowing(weaningView as UISowSheetBreedingWeaningView, farrowing);
				}
			}
		}
	}
}
