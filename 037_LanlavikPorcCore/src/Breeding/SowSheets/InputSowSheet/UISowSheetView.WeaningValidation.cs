/*
 * Validates an edited weaning event on the sow sheet and, if the result is accepted, passes the
 * new values to the other weaning event and the farrowing of the same parity. The checks share one
 * BusinessResult: the general weaning rule, a piglet balance check that may correct the adopted or
 * dead count in place, remark category totals, average weaned weight limits, piglet mortality
 * values and piglet health treatment counts. Each check after the first runs only while the result
 * is still successful, so the first failure skips the checks after it. The treatment check can
 * open confirmation dialogs, so validation may wait on the user.
 */
namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Reflection;
	using System.Windows;

	using Lanlavik;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Data.Query;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data.PropertyDescription;

	using Lanlavik.Porc.Core;
	using Lanlavik.Porc.Core.Administration;
	using Lanlavik.Porc.Core.Common.Remarks;
	using Lanlavik.Porc.Core.Breeding;
	using Lanlavik.Porc.Core.Breeding.SowSheets;
	using Lanlavik.Porc.Core.Breeding.Batches;
	using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
	using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
	using Lanlavik.Porc.Core.Breeding.Preferences;
	using Lanlavik.Porc.Core.Health;
	using Lanlavik.Porc.Core.Health.Preferences;
	using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
	using Math = System.Math;

	public partial class UISowSheetView : EntityViewBase<UISowSheet>
	{
		/// <summary>
		/// Event lookups match other events to the edited view by its Parity, so the handler
		/// assumes at most one farrowing and one event of each weaning nature per parity;
		/// FirstOrDefault takes the first if there are more.
		/// </summary>
		private void SowSheetBreedingWeaningViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UISowSheetBreedingWeaning, SowSheetBreedingWeaningView<UISowSheetBreedingWeaning>> e)
		{
			// Every check merges errors or warnings into this single result, and the IsSuccess
			// tests below read it to decide whether the next check still runs.
			BusinessResult result = new BusinessResult();
			UISowSheetBreedingWeaningView weaningView = e.EntityView as UISowSheetBreedingWeaningView;

			// The batch schedule is loaded for the current user's specification and the view's
			// production unit, and its Value is passed on together with the preference limits and
			// the batch management setting.
			result.Merge(SowSheetRule.CheckBreedingWeaning(weaningView.UpdatingEntity, BreedingPreferenceContext.DefaultContext.PreferenceLimit, BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(weaningView.ProductionUnitId), this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, weaningView.ProductionUnitId).Value));

			// Null when the parity has no farrowing; the balance, remark, mortality and treatment
			// checks that need liveborn counts then skip their farrowing parts.
			SowSheetBreedingFarrowing farrowing = this.UpdatingEntity.BreedingEvents.FirstOrDefault(item => item.Parity == weaningView.Parity && item.Kind == BreedingEventKind.Farrowing) as SowSheetBreedingFarrowing;
			// Stays null unless the partial-weaning branch below finds a Weaning-nature event, and
			// the remark totals only include weaning counts if it is set or the view itself is a
			// Weaning.
			SowSheetBreedingWeaning weaning = null;

			if (result.IsSuccess && weaningView.Nature == BreedingEventNature.FarrowingWeaning && farrowing != null)
			{
				weaning = this.UpdatingEntity.BreedingEvents.FirstOrDefault(item => item.Parity == weaningView.Parity && item.Kind == BreedingEventKind.Weaning && item.Nature == BreedingEventNature.Weaning) as SowSheetBreedingWeaning;

				// Null counts are treated as zero; a negative balance means the weaning figures do
				// not fit the liveborn count, and the input mode decides which figure is
				// recalculated.
				int balance = BreedingFarrowingRule.CalculateBalance(farrowing.LivebornNumber, weaningView.DeadNumber ?? 0, weaningView.AdoptedNumber ?? 0, weaningView.RemovedNumber ?? 0, weaningView.WeanedByNumber ?? 0);
				if (balance < 0)
				{
					// In this mode the adopted count is recalculated so the figures match, e.g.
					// liveborn 10, removed 1, dead 2 and weaned 9 give adopted 2.
					if (this.PreferenceInput.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.DeadCalculate)
					{
						weaningView.AdoptedNumber = (weaningView.RemovedNumber ?? 0) + (weaningView.DeadNumber ?? 0) + (weaningView.WeanedByNumber ?? 0) - farrowing.LivebornNumber;
					}
					else if (this.PreferenceInput.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.RemovedCalculate && (weaningView.DeadNumber ?? 0) >= Math.Abs(balance))
					{
						// Used only when the dead count already covers the shortfall; e.g.
						// liveborn 10, adopted 0, removed 1 and weaned 8 give dead 1.
						weaningView.DeadNumber = farrowing.LivebornNumber + (weaningView.AdoptedNumber ?? 0) - (weaningView.RemovedNumber ?? 0) - (weaningView.WeanedByNumber ?? 0);
					}
					else
					{
						// No input mode allowed a correction, so the error reports every count and
						// the balance so the user can see the mismatch.
						result.AddError(BusinessErrorKindsCore.Farrowing.IncorrectBalanceWithPartialWeaning, "Core.Breeding.Inputs.Farrowings.Errors.IncorrectBalanceWithPartialWeaning", farrowing.LivebornNumber, weaningView.AdoptedNumber, weaningView.RemovedNumber, weaningView.WeanedByNumber, weaningView.DeadNumber, balance);
					}
				}
			}

			if (result.IsSuccess)
			{
				// Each key is added at most once, so Dictionary.Add cannot hit a duplicate key
				// here; mummified is left out when the farrowing has none recorded.
				Dictionary<RemarksCategoryControlField, decimal> remarkValues = new Dictionary<RemarksCategoryControlField, decimal>();
				if (farrowing != null)
				{
					remarkValues.Add(RemarksCategoryControlField.LivebornCount, farrowing.LivebornNumber);
					remarkValues.Add(RemarksCategoryControlField.StillbornCount, farrowing.StillbornNumber);
					if (farrowing.MummifiedNumber != null)
					{
						remarkValues.Add(RemarksCategoryControlField.MummifiedCount, (decimal)farrowing.MummifiedNumber.Value);
					}
				}
				// Weaning counts are included for a Weaning event, or for a farrowing weaning when
				// a Weaning event of the same parity was found in the balance branch.
				if (weaningView.Nature == BreedingEventNature.Weaning || weaning != null)
				{
					if (weaningView.AdoptedNumber != null)
						remarkValues.Add(RemarksCategoryControlField.AdoptedCount, weaningView.AdoptedNumber.Value);
					if (weaningView.RemovedNumber != null)
						remarkValues.Add(RemarksCategoryControlField.RemovedCount, weaningView.RemovedNumber.Value);
					if (weaningView.DeadNumber != null)
						remarkValues.Add(RemarksCategoryControlField.DeadCount, weaningView.DeadNumber.Value);

					if (weaningView.WeanedByNumber != null)
						remarkValues.Add(RemarksCategoryControlField.WeanedByCount, weaningView.WeanedByNumber.Value);
				}

				// The piglet remark categories must add up to these counts; a key left out for a
				// null count is not passed to the check.
				result.Merge(weaningView.PigletsRemarkValues.CheckCategoryTotals(remarkValues));
			}

			if (result.IsSuccess)
			{
				if (weaningView.WeanedTotalWeight != null)
				{
					// A weaned count of zero gives an average of zero instead of dividing by zero.
					// A null weaned count is treated as zero.
					decimal weanedAverageWeight = (weaningView.WeanedByNumber ?? 0) != 0 ? weaningView.WeanedTotalWeight.Value / weaningView.WeanedByNumber.Value : decimal.Zero;
					// Null limits are compared as -1, and only one of the max or min warnings can
					// be added, because the min test is in the else branch.
					if (weanedAverageWeight > (PreferenceLimit.WeanedWeightMaxWarning ?? -1))
					{
						result.AddWarning(() => weaningView.WeanedTotalWeight, BusinessErrorKindsCore.SowSheet.WeanedTotalWeightInvalid, "Core.Breeding.SowSheets.Errors.WeanedAverageWeightMaxWarningInvalid", PreferenceLimit.WeanedWeightMaxWarning ?? -1);
					}
					else if (weanedAverageWeight < (PreferenceLimit.WeanedWeightMinWarning ?? -1))
					{
						result.AddWarning(() => weaningView.WeanedTotalWeight, BusinessErrorKindsCore.SowSheet.WeanedTotalWeightInvalid, "Core.Breeding.SowSheets.Errors.WeanedAverageWeightMinWarningInvalid", PreferenceLimit.WeanedWeightMinWarning ?? -1);
					}
				}
			}

			if (result.IsSuccess && farrowing != null)
			{
				if (weaningView.Nature == BreedingEventNature.Weaning)
				{
					// For a Weaning event, the farrowing weaning of the same parity gives the date
					// and count of the earlier partial weaning; both are passed as null when it
					// does not exist.
					UISowSheetBreedingWeaning weaningFarrowing = this.UpdatingEntity.BreedingEvents.FirstOrDefault(item => item.Parity == weaningView.Parity && item.Kind == BreedingEventKind.Weaning && item.Nature == BreedingEventNature.FarrowingWeaning) as UISowSheetBreedingWeaning;

					// farrowing.EventDate.Value assumes the farrowing has a date; the
					// farrowing-time check in the else branch instead uses this view's own date
					// and weaned count.
					result.Merge(PigletMortalityValueRule.CheckPigletMortalityValuesAtWeaning(weaningView.UpdatingEntity.PigletMortalityValues, PreferenceLimit, PreferenceInput.AdoptedRemovedDeadInputMode, farrowing.EventDate.Value, farrowing.LivebornNumber, weaningView.AdoptedNumber ?? 0, weaningView.RemovedNumber ?? 0, weaningFarrowing?.EventDate, weaningFarrowing?.WeanedByNumber, weaningView.EventDate));
				}
				else
					result.Merge(PigletMortalityValueRule.CheckPigletMortalityValuesAtFarrowing(weaningView.UpdatingEntity.PigletMortalityValues, PreferenceLimit, PreferenceInput.AdoptedRemovedDeadInputMode, farrowing.EventDate.Value, farrowing.LivebornNumber, weaningView.AdoptedNumber ?? 0, weaningView.RemovedNumber ?? 0, weaningView.EventDate, weaningView.WeanedByNumber));
			}

			if (result.IsSuccess && farrowing != null)
			{
				// For a farrowing weaning, piglet balances at each treatment date use this view's
				// edited date and weaned count.
				if (weaningView.Nature == BreedingEventNature.FarrowingWeaning)
				{

					// maxSowcard is the first treatment whose piglet count exceeds its balance;
					// after that, any later treatment with more piglets, or the same count and a
					// later date, replaces it, even if it does not exceed its own balance.
					SowSheetPigletHealthTreatment maxSowcard = null;
					// Set when any treatment falls on a date where the balance is zero, and it
					// then picks the zero-piglet confirmation text instead of the adjust text.
					bool isBalanceOne = false;
					foreach (var treatment in this.Entity.PigletHealthTreatments.Where(item =>
							item.BreedingEventId.IsEqual(farrowing.Id) && item.PigletNumber.HasValue))
					{
						// Only treatments linked to this farrowing and having a piglet count are
						// checked; the balance uses the edited mortality values and adopted count.
						int balancePigletSowCard = HealthRule.GetPigletBalanceAtTreatmentDate(treatment.TreatmentDate.Value, e.EntityView.UpdatingEntity.PigletMortalityValues, farrowing.LivebornNumber,
													e.EntityView.UpdatingEntity.AdoptedNumber, e.EntityView.EventDate, e.EntityView.WeanedByNumber);

						if (balancePigletSowCard == 0)
						{
							isBalanceOne = true;
						}

						if ((treatment.PigletNumber > balancePigletSowCard) && maxSowcard == null)
						{
							maxSowcard = treatment;
						}
						else if (maxSowcard != null && (treatment.PigletNumber > maxSowcard.PigletNumber || (treatment.PigletNumber == maxSowcard.PigletNumber && treatment.TreatmentDate.IsGreaterThan(maxSowcard.TreatmentDate, DateComparisonType.DateOnly))))
						{
							maxSowcard = treatment;
						}
					}

					// The user must confirm that treatments recorded for more piglets than remain
					// will be adjusted; any answer other than OK turns this into an error naming
					// the chosen treatment's count and date.
					if (maxSowcard != null)
					{
						MessageBoxResult result2 = MessageBoxResult.None;
						if (isBalanceOne)
						{
							result2 = DialogBox.Confirm("Core.Breeding.SowSheets.InputSowSheetForm.PigletTreatmentNumberZeroConfirmMessage");

						}
						else
						{
							result2 = DialogBox.Confirm("Core.Breeding.SowSheets.InputSowSheetForm.PigletTreatmentNumberAdjustConfirmMessage");
						}

						if (result2 != MessageBoxResult.OK)
						{
							result.AddError(BusinessErrorKindsCore.SowSheet.WeanedByNumberInvalid, "Core.Breeding.SowSheets.Errors.PigletTreatmentRemainingNumber", maxSowcard.PigletNumber, maxSowcard.TreatmentDate);
						}
					}
				}
				else if (result.IsSuccess && weaningView.EventDate.IsEqualTo(((EditableAdapterBase<UISowSheetBreedingWeaning>)e.EntityView).Entity.EventDate, DateComparisonType.DateOnly))
				{
					// This branch runs only when the Weaning event's date is unchanged by day, and
					// it takes the partial weaning's date and count from the farrowing weaning
					// event of the same parity.
					SowSheetBreedingWeaning weaningWeaning = this.UpdatingEntity.BreedingEvents.FirstOrDefault(item => item.Parity == e.EntityView.Parity && item.Kind == BreedingEventKind.Weaning && item.Nature == BreedingEventNature.FarrowingWeaning) as SowSheetBreedingWeaning;

					// Both stay null when there is no farrowing weaning, and the balance is then
					// worked out without a partial weaning.
					DateTime? weaningDate = null;
					int? weaningWeaned = null;
					if (weaningWeaning != null)
					{
						weaningDate = weaningWeaning.EventDate;
						weaningWeaned = weaningWeaning.WeanedByNumber;
					}


					SowSheetPigletHealthTreatment maxSowcard = null;
					bool isBalanceOne = false;
					foreach (var treatment in this.Entity.PigletHealthTreatments.Where(item =>
							item.BreedingEventId.IsEqual(farrowing.Id) && item.PigletNumber.HasValue))
					{
						// This loop matches the one above, but here the date and weaned count come
						// from the farrowing weaning, not from the edited view.
						int balancePigletSowCard = HealthRule.GetPigletBalanceAtTreatmentDate(treatment.TreatmentDate.Value, e.EntityView.UpdatingEntity.PigletMortalityValues, farrowing.LivebornNumber,
													e.EntityView.UpdatingEntity.AdoptedNumber, weaningDate, weaningWeaned);

						if (balancePigletSowCard == 0)
						{
							isBalanceOne = true;
						}

						if ((treatment.PigletNumber > balancePigletSowCard) && maxSowcard == null)
						{
							maxSowcard = treatment;
						}
						else if (maxSowcard != null && (treatment.PigletNumber > maxSowcard.PigletNumber || (treatment.PigletNumber == maxSowcard.PigletNumber && treatment.TreatmentDate.IsGreaterThan(maxSowcard.TreatmentDate, DateComparisonType.DateOnly))))
						{
							maxSowcard = treatment;
						}
					}

					// The dialog and error follow the same rule as in the farrowing weaning
					// branch.
					if (maxSowcard != null)
					{
						MessageBoxResult result2 = MessageBoxResult.None;
						if (isBalanceOne)
						{
							result2 = DialogBox.Confirm("Core.Breeding.SowSheets.InputSowSheetForm.PigletTreatmentNumberZeroConfirmMessage");

						}
						else
						{
							result2 = DialogBox.Confirm("Core.Breeding.SowSheets.InputSowSheetForm.PigletTreatmentNumberAdjustConfirmMessage");
						}

						if (result2 != MessageBoxResult.OK)
						{
							result.AddError(BusinessErrorKindsCore.SowSheet.WeanedByNumberInvalid, "Core.Breeding.SowSheets.Errors.PigletTreatmentRemainingNumber", maxSowcard.PigletNumber, maxSowcard.TreatmentDate);
						}
					}

				}

			}

			// Batches are refreshed only after the checks pass and only when the edited batch
			// differs from the stored entity's batch.
			if (result.IsSuccess && !weaningView.BatchId.IsEqual(e.EntityView.Entity.BatchId))
			{
				UpdateBatches(e.EntityView.Entity.Id);
			}

			// CheckBusinessResult decides whether the result is accepted; only then are the
			// related events of the same parity synchronized.
			if (weaningView.CheckBusinessResult(result))
			{
				// update other evenement (FarrowWeaning or Weaning)
				UISowSheetBreedingWeaningView weaningFarrowingView = ((HeterogeneousListView<IViewBase<SowSheetBreedingEvent>>)BreedingEvents).FirstOrDefault(item => item.UpdatingEntity.Parity == weaningView.Parity && item.UpdatingEntity.Kind == BreedingEventKind.Weaning && item.UpdatingEntity.Nature != BreedingEventNature.WeaningRemarks && item.UpdatingEntity.Id.IsEqual(weaningView.Id) == false) as UISowSheetBreedingWeaningView;
				// The match leaves out WeaningRemarks events and the edited event itself, so only
				// the other weaning nature of the parity is updated.
				if (weaningFarrowingView != null)
				{
					UpdateWeaningViewFromWeaning(weaningFarrowingView, e.EntityView.UpdatingEntity);
				}

				// update Farrowing
				SowSheetBreedingFarrowingView farrowingView = ((HeterogeneousListView<IViewBase<SowSheetBreedingEvent>>)BreedingEvents).FirstOrDefault(item => item.UpdatingEntity.Parity == weaningView.Parity && item.UpdatingEntity.Kind == BreedingEventKind.Farrowing) as SowSheetBreedingFarrowingView;
				// No update happens when the parity has no farrowing view in the list.
				if (farrowingView != null)
				{
					UpdateFarrowingViewWithWeaning(farrowingView, e.EntityView.UpdatingEntity);
				}
			}
		}
	}
}
