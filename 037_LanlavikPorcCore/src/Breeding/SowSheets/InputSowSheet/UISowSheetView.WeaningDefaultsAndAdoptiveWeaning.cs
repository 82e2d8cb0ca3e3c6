using System;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using IwCode = Lanlavik.Windows.Data;
using IwUiDescription = Lanlavik.Windows.Data.PropertyDescription;
using IComponentModel = Lanlavik.ComponentModel;
using IP = Lanlavik.Porc;
using IPCoreBreeding = Lanlavik.Porc.Core.Breeding;
using IPCoreCommon = Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
	/// <summary>Entity view for UISowSheet
	/// </summary>
	public partial class UISowSheetView : IwCode.EntityViewBase<UISowSheet>
	{
		#region Update weaning default values methods

		/// <summary>
		/// Updates the weaning view from farrowing.
		/// </summary>
		/// <param name="weaningView">The weaning view to update with the farrowing values.</param>
		/// <param name="farrowing">The farrowing with values to to copy.</param>
		private static void UpdateWeaningViewFromFarrowing(UISowSheetBreedingWeaningView weaningView, SowSheetBreedingFarrowing farrowing)
		{
			// Piglets remark values
			IPCoreCommon.Remarks.RemarkValues farrowingPigletsRemarkValues = Data.CloneableManager.DeepCopy<IPCoreCommon.Remarks.RemarkValues>(farrowing.PigletsRemarkValues);
			// The copy is retargeted to the weaning sub-concept so the preview loaded below
			// matches weaning remarks, not farrowing ones.
			farrowingPigletsRemarkValues.SubConceptKind = IPCoreCommon.Remarks.RemarkSubConceptKind.SowSheetWeaning;
			// Entries without a value are dropped before previewing, so only remarks actually
			// filled at farrowing are carried to the weaning.
			farrowingPigletsRemarkValues.Values.RemoveAll(item => item.Value == null);
			// Fill preview text
			Data.BusinessResult<List<IPCoreCommon.Remarks.PreviewedRemarkValue>> businessResultRemarkValues = ((IComponentModel.IObjectProvider)weaningView.Module).InstanceFor<IPCoreCommon.Remarks.RemarkValuesPreviewedDataProvider>(IPCoreCommon.Remarks.RemarkValuesPreviewedDataProvider.Description)
														.LoadRemarkValuesPreviewed(farrowingPigletsRemarkValues.ConceptKind, farrowingPigletsRemarkValues.SubConceptKind);
			// When the preview load fails, the remarks are still set, only without preview text.
			if (businessResultRemarkValues.IsSuccess)
				IPCoreCommon.Remarks.RemarkValuesView.CompleteRemarkValues(farrowingPigletsRemarkValues, businessResultRemarkValues.Value);

			// Values are set without edit so that pre-filling does not count as a user change.
			weaningView.SetValueWithoutEdit(UISowSheetBreedingWeaningView.PigletsRemarkValuesProperty, farrowingPigletsRemarkValues);
			// Piglet mortality values
			weaningView.SetValueWithoutEdit(UISowSheetBreedingWeaningView.PigletMortalityValuesProperty, Data.CloneableManager.DeepCopy<List<IPCoreBreeding.PigletMortalityValues.PigletMortalityValue>>(farrowing.PigletMortalityValues));
			// Adopted piglet
			weaningView.SetValueWithoutEdit(UISowSheetBreedingWeaningView.AdoptedNumberProperty, farrowing.AdoptedNumber);
			// Removed piglet
			weaningView.SetValueWithoutEdit(UISowSheetBreedingWeaningView.RemovedNumberProperty, farrowing.RemovedNumber);
			// Stillborn piglet
			weaningView.SetValueWithoutEdit(UISowSheetBreedingWeaningView.DeadNumberProperty, farrowing.DeadNumber);
		}

		/// <summary>
		/// Updates the weaning view from weaning.
		/// </summary>
		/// <param name="weaningView">The weaning view to update with weaning values.</param>
		/// <param name="weaning">The weaning with values to copy.</param>
		private static void UpdateWeaningViewFromWeaning(UISowSheetBreedingWeaningView weaningView, UISowSheetBreedingWeaning weaning)
		{
			// Piglets remark values
			IPCoreCommon.Remarks.RemarkValues weaningPigletsRemarkValues = Data.CloneableManager.DeepCopy<IPCoreCommon.Remarks.RemarkValues>(weaning.PigletsRemarkValues);
			// Unlike the farrowing copy, empty remark entries are kept and no preview is loaded,
			// because the source is already a weaning.
			weaningPigletsRemarkValues.SubConceptKind = IPCoreCommon.Remarks.RemarkSubConceptKind.SowSheetWeaning;
			weaningView.SetValueWithoutEdit(UISowSheetBreedingWeaningView.PigletsRemarkValuesProperty, weaningPigletsRemarkValues);
			// Piglet mortality values
			weaningView.SetValueWithoutEdit(UISowSheetBreedingWeaningView.PigletMortalityValuesProperty, Data.CloneableManager.DeepCopy<List<IPCoreBreeding.PigletMortalityValues.PigletMortalityValue>>(weaning.PigletMortalityValues));
			// Adopted piglet
			weaningView.SetValueWithoutEdit(UISowSheetBreedingWeaningView.AdoptedNumberProperty, weaning.AdoptedNumber);
			// Removed piglet
			weaningView.SetValueWithoutEdit(UISowSheetBreedingWeaningView.RemovedNumberProperty, weaning.RemovedNumber);
			// Stillborn piglet
			weaningView.SetValueWithoutEdit(UISowSheetBreedingWeaningView.DeadNumberProperty, weaning.DeadNumber);
		}

		/// <summary>
		/// Updates the farrowing view from weaning.
		/// </summary>
		/// <param name="farrowingView">The farrowing view to update with weaning values.</param>
		/// <param name="weaning">The weaning with values to copy.</param>
		private static void UpdateFarrowingViewWithWeaning(SowSheetBreedingFarrowingView farrowingView, UISowSheetBreedingWeaning weaning)
		{
			// Piglets remark values
			IPCoreCommon.Remarks.RemarkValues weaningPigletsRemarkValues = Data.CloneableManager.DeepCopy<IPCoreCommon.Remarks.RemarkValues>(weaning.PigletsRemarkValues);
			// The sub-concept is switched back to farrowing so the remarks and preview match the
			// farrowing sheet.
			weaningPigletsRemarkValues.SubConceptKind = IPCoreCommon.Remarks.RemarkSubConceptKind.SowSheetBreedingFarrowing;
			// Remove values without result
			weaningPigletsRemarkValues.Values.RemoveAll(item => item.Value == null);
			// Fill preview text
			Data.BusinessResult<List<IPCoreCommon.Remarks.PreviewedRemarkValue>> businessResultRemarkValues = ((IComponentModel.IObjectProvider)farrowingView.Module).InstanceFor<IPCoreCommon.Remarks.RemarkValuesPreviewedDataProvider>(IPCoreCommon.Remarks.RemarkValuesPreviewedDataProvider.Description)
														.LoadRemarkValuesPreviewed(weaningPigletsRemarkValues.ConceptKind, weaningPigletsRemarkValues.SubConceptKind);
			// A failed preview load leaves the remarks without preview text but still applies
			// them.
			if (businessResultRemarkValues.IsSuccess)
				IPCoreCommon.Remarks.RemarkValuesView.CompleteRemarkValues(weaningPigletsRemarkValues, businessResultRemarkValues.Value);
			// The deep copies keep the farrowing and weaning from sharing the same remark and
			// mortality objects, so editing one does not change the other.
			farrowingView.SetValueWithoutEdit(SowSheetBreedingFarrowingView.PigletsRemarkValuesProperty, weaningPigletsRemarkValues);
			// Piglet mortality values
			farrowingView.SetValueWithoutEdit(SowSheetBreedingFarrowingView.PigletMortalityValuesProperty, Data.CloneableManager.DeepCopy<List<IPCoreBreeding.PigletMortalityValues.PigletMortalityValue>>(weaning.PigletMortalityValues));
			// Adopted piglet
			farrowingView.SetValueWithoutEdit(SowSheetBreedingFarrowingView.AdoptedNumberProperty, weaning.AdoptedNumber);
			// Removed piglet
			farrowingView.SetValueWithoutEdit(SowSheetBreedingFarrowingView.RemovedNumberProperty, weaning.RemovedNumber);
			// Stillborn piglet
			farrowingView.SetValueWithoutEdit(SowSheetBreedingFarrowingView.DeadNumberProperty, weaning.DeadNumber);
		}

		#region SowSheetBreedingWeaningView event methods

		/// <summary>
		/// Event method for SowSheetBreedingWeaningView instance, for SetDefaultValues event
		/// </summary>
		/// <param name="sender">Event raiser</param>
		/// <param name="e">Event arguments</param>
		private void SowSheetBreedingWeaningViewInstance_SetDefaultValues(object sender, IwUiDescription.EntityInstancePropertySetDefaultValuesEventArgs<UISowSheetBreedingWeaning, SowSheetBreedingWeaningView<UISowSheetBreedingWeaning>> e)
		{
			// The first farrowing with the same parity supplies the defaults; when none exists,
			// the new weaning keeps its own defaults.
			SowSheetBreedingFarrowing farrowing = UpdatingEntity.BreedingEvents.FirstOrDefault(item => item.Kind == IPCoreBreeding.BreedingEventKind.Farrowing && item.Parity == e.EntityView.Parity) as SowSheetBreedingFarrowing;
			if (farrowing != null)
			{
				// Copied deeply so the new weaning can be edited without changing the farrowing's
				// remarks.
				e.NewEntity.PigletsRemarkValues = Data.CloneableManager.DeepCopy<IPCoreCommon.Remarks.RemarkValues>(farrowing.PigletsRemarkValues);
				// Unlike the view update, empty remark entries are not removed here and no preview
				// text is loaded.
				e.NewEntity.PigletsRemarkValues.SubConceptKind = IPCoreCommon.Remarks.RemarkSubConceptKind.SowSheetWeaning;
				e.NewEntity.AdoptedNumber = farrowing.AdoptedNumber;
				e.NewEntity.RemovedNumber = farrowing.RemovedNumber;
				e.NewEntity.DeadNumber = farrowing.DeadNumber;
				e.NewEntity.PigletMortalityValues = Data.CloneableManager.DeepCopy<List<IPCoreBreeding.PigletMortalityValues.PigletMortalityValue>>(farrowing.PigletMortalityValues);
			}
		}

		#endregion

		#region SowSheetBreedingAdoptiveWeaningView event methods

		/// <summary>
		/// Event method for SowSheetBreedingAdoptiveWeaningViewInstance, for ValueChanging event on EventDateProperty property
		/// </summary>
		/// <param name="sender">Event raiser</param>
		/// <param name="e">Event arguments</param>
		private void AdoptiveWeaningEventDateProperty_Changing(object sender, IwUiDescription.UpdatablePropertyChangingEventArgs<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>, DateTime?> e)
		{
			#region Update business result

			// A cleared date skips every check, so an empty date raises no error or warning here.
			if (e.ProposedValue.HasValue)
			{
				// weaning control
				// --> Verification de la date de sevrage saisie par rapport à la date du jour
				Data.BusinessResult<IP.Core.Common.Preferences.PreferenceSpecification> businessResultPreference = ((IComponentModel.IObjectProvider)e.EntityView.Module).InstanceFor<IPCoreCommon.PreferenceDataProvider>(IPCoreCommon.PreferenceDataProvider.Description)
					.LoadPreferenceSpecification();
				// L'intégration de BusinessError venant de LoadPreferenceSpecification est particulier,
				// Ainsi, il faut utiliser une variable BussinessResult pour pouvoir utiliser la methode Merge(BusinessResult).
				e.BusinessResult.Merge(businessResultPreference);
				// Each check runs only while the result is still a success, so the first error
				// stops the later checks; the tolerance values are read only after the preference
				// load has merged without error.
				if (e.BusinessResult.IsSuccess)
					e.BusinessResult.Merge(IPCoreCommon.CheckRule.CheckCurrentDate(e.ProposedValue.Value, businessResultPreference.Value.WeaningDateToleranceMax, businessResultPreference.Value.WeaningDateToleranceMaxWarning));
				if (e.BusinessResult.IsSuccess)
					e.BusinessResult.Merge(SowSheetRule.CheckPresent(e.EntityView.Kind, e.EntityView.Nature, e.ProposedValue.Value, CurrentPUIdentity.UpdatingEntity));
				// A different event of the same kind on the same calendar day is an error; the
				// current event is excluded by Id, so re-saving its own date is not a duplicate.
				// The comparison covers all parities, not only the current one.
				if (e.BusinessResult.IsSuccess && UpdatingEntity.BreedingEvents.Any(item => !GuidHelper.IsEqual(item.Id, e.EntityView.Id) && item.Kind == e.EntityView.Kind && DateHelper.IsEqualTo(item.EventDate, e.ProposedValue)))
					e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.TwoWeaningSameDateError");
				// warning leading the message Core.Breeding.SowSheets.Errors.PigletTreatmentAfterWeaning 
				// if a treatment of pigs was done after this weaning.
				if (e.BusinessResult.IsSuccess && !UpdatingEntity.BreedingEvents.Any(item => item.Parity == e.EntityView.Parity && item.Kind == IPCoreBreeding.BreedingEventKind.AdoptiveWeaning && !GuidHelper.IsEqual(item.Id, e.EntityView.Id) && DateHelper.IsGreaterThan(item.EventDate, e.ProposedValue))
					&& Entity.PigletHealthTreatments.Any(item => GuidHelper.IsEqual(item.BreedingEventId, e.EntityView.Id) && DateHelper.IsGreaterThan(item.TreatmentDate, e.ProposedValue)))
				{
					e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.PigletTreatmentAfterWeaning");
				}
			}

			#endregion
		}

		/// <summary>
		/// Event method for SowSheetBreedingAdoptiveWeaningViewInstance, for ValueChanged event on EventDateProperty property
		/// </summary>
		/// <param name="sender">Event raiser</param>
		/// <param name="e">Event arguments</param>
		private void AdoptiveWeaningEventDateProperty_Changed(object sender, IwUiDescription.UpdatablePropertyChangedEventArgs<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>, DateTime?> e)
		{
			// A default location is proposed only when a date is set, the event has no location
			// yet and the identity has one, so a location the user already chose is never
			// overwritten.
			if (e.CurrentValue.HasValue && GuidHelper.IsNullOrEmpty(e.EntityView.LocalizationId) && !GuidHelper.IsNullOrEmpty(CurrentPUIdentity.LocalizationId))
			{
				// No default is proposed once the identity has an output or transfer output date.
				if (!CurrentPUIdentity.Output.EventDate.HasValue && !CurrentPUIdentity.TransferOutput.EventDate.HasValue)
				{
					Data.BusinessResult<Guid?> businessResult = GetDefaultLocalization(e.EntityView.UpdatingEntity, UpdatingEntity.BreedingEvents, CurrentPUIdentity.LocalizationId.Value);
					// The location is assigned only when the business result passes the view's
					// check.
					if (e.EntityView.CheckBusinessResult(businessResult))
						e.EntityView.LocalizationId = businessResult.Value;
				}
			}

			// Events at or after the last parity notify that the last event may have changed,
			// since a date change can alter which event is latest.
			if (e.EntityView.Parity >= LastParity)
				RaisePropertyChangedLastEventUP();
		}
		#endregion
		#endregion
	}
}
