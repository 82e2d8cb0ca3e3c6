/*
 * Validates edits on a sow sheet: the proposed localization ids of breeding events and of the
 * current production-unit identity, and the proposed birth, entry and heat dates. The seven
 * breeding-event localization handlers all pass the proposed id to CheckUniquePlaceLocalization.
 * For a localization with a single place that another breeder holds, that method asks the user to
 * confirm, then either frees the place through the breeder service or adds an occupied error.
 * CurrentLocalizationIdProperty_Changing runs the same sequence for the identity view. The date
 * handlers load the preference specification on every call and merge their checks into the event's
 * BusinessResult; an entry date change also recomputes the birth date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Localization = Lanlavik.Porc.Core.Common.Localizations.Localization;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    /// <summary>This class handles the representation of the SowSheet edited by the UI.</summary>
    public partial class UISowSheetView : EntityViewBase<UISowSheet>
    {
        //-----------------------------------------------------------------------
        //Dependant property checker

        private void BreedingCoveringLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingCovering, SowSheetBreedingEventView<SowSheetBreedingCovering>, Guid?> e)
        {
            // Only changes whose trigger is Edition are checked here; changes from any other
            // trigger pass through untouched.
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.Edition)
            {
                // A cleared (null) localization skips the check, so removing a localization is
                // always accepted by this handler.
                if (e.ProposedValue.HasValue)
                    e.EntityView.CheckBusinessResult(CheckUniquePlaceLocalization(e.EntityView, e.ProposedValue.Value));
            }
        }

        /// <summary>
        /// Same check as the covering handler, applied to farrowing events.
        /// </summary>
        private void BreedingFarrowingLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingEventView<SowSheetBreedingFarrowing>, Guid?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.Edition)
            {
                if (e.ProposedValue.HasValue)
                    e.EntityView.CheckBusinessResult(CheckUniquePlaceLocalization(e.EntityView, e.ProposedValue.Value));
            }
        }

        /// <summary>
        /// Same check, applied to heat events.
        /// </summary>
        private void BreedingHeatLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingHeat, SowSheetBreedingEventView<SowSheetBreedingHeat>, Guid?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.Edition)
            {
                if (e.ProposedValue.HasValue)
                    e.EntityView.CheckBusinessResult(CheckUniquePlaceLocalization(e.EntityView, e.ProposedValue.Value));
            }
        }


        /// <summary>
        /// Same check, applied to abortion events.
        /// </summary>
        private void BreedingAbortionLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingAbortion, SowSheetBreedingEventView<SowSheetBreedingAbortion>, Guid?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.Edition)
            {
                if (e.ProposedValue.HasValue)
                    e.EntityView.CheckBusinessResult(CheckUniquePlaceLocalization(e.EntityView, e.ProposedValue.Value));
            }
        }

        /// <summary>
        /// Same check, applied to UI weaning events.
        /// </summary>
        private void BreedingWeaningLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UISowSheetBreedingWeaning, SowSheetBreedingEventView<UISowSheetBreedingWeaning>, Guid?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.Edition)
            {
                if (e.ProposedValue.HasValue)
                    e.EntityView.CheckBusinessResult(CheckUniquePlaceLocalization(e.EntityView, e.ProposedValue.Value));
            }
        }

        /// <summary>
        /// Same check, applied to adoptive weaning events.
        /// </summary>
        private void BreedingAdoptiveWeaningLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>, Guid?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.Edition)
            {
                if (e.ProposedValue.HasValue)
                    e.EntityView.CheckBusinessResult(CheckUniquePlaceLocalization(e.EntityView, e.ProposedValue.Value));
            }
        }

        /// <summary>
        /// Same check, applied to ultrasonography events.
        /// </summary>
        private void BreedingUltrasonographyLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingUltrasonography, SowSheetBreedingEventView<SowSheetBreedingUltrasonography>, Guid?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.Edition)
            {
                if (e.ProposedValue.HasValue)
                    e.EntityView.CheckBusinessResult(CheckUniquePlaceLocalization(e.EntityView, e.ProposedValue.Value));
            }
        }
        //-----------------------------------------------------------------------
        //Dependant property checker

        private BusinessResult CheckUniquePlaceLocalization(ISowSheetBreedingEventView breedingEventView, Guid newLocalizationId)
        {
            // Starts as an empty result, so an event that is not the most recent returns it
            // unchanged and passes. The most recent event is found by sorting on EventDate
            // descending, then Kind descending; of two events on the same date, the one with the
            // higher Kind counts as most recent.
            BusinessResult result = new BusinessResult();

            //Only the most recent event of the sow sheet needs the unique place localization check.
            if (GuidHelper.IsEqual(this.UpdatingEntity.BreedingEvents
                                       .OrderByDescending(item => item.EventDate)
                                       .ThenByDescending(item => item.Kind)
                                       .FirstOrDefault().Id, breedingEventView.Id))
            {
                // Only replaced inside the single-place branch below; otherwise it stays empty and
                // is never read.
                BusinessResult<List<ProductionUnitBreeder>> resultBreeders = new BusinessResult<List<ProductionUnitBreeder>>();

                // The localization is loaded on every check, and any load error is merged first.
                // Each later step tests result.IsSuccess, so a failed load stops the chain there.
                BusinessResult<Localization> resultLocalization = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
                                                                        .LoadLocalization(newLocalizationId);

                result.Merge(resultLocalization);

                // Only localizations with PlaceNumber equal to 1 are checked. For example, a
                // localization with PlaceNumber 4 returns the result holding only the load
                // outcome.
                if (result.IsSuccess && resultLocalization.Value != null && resultLocalization.Value.PlaceNumber == 1)
                {
                    // Asks the localization service for the breeders that occupy this single-place
                    // localization.
                    resultBreeders = ServiceProviderHelper<ILocalizationService>.Instance.GetLocalizationUniquePlace(newLocalizationId);
                    result.Merge(resultBreeders);

                    // There is a conflict only when the list is non-empty and at least one entry
                    // has an Id different from this view's Id. A list that contains only this
                    // sheet's own entry raises no prompt.
                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(resultBreeders.Value) &&
                        resultBreeders.Value.Exists(item => !GuidHelper.IsEqual(item.Id, Id)))
                    {
                        // The register number shown to the user comes from the first entry in the
                        // list.
                        string registerNo = resultBreeders.Value[0].RegisterNo;

                        // The full path code is only needed for the confirmation text. A failure
                        // to get it skips the dialog.
                        BusinessResult<string> resultFullPathCode = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
                                                                         .GetFullPathCode(newLocalizationId);

                        result.Merge(resultFullPathCode);

                        if (result.IsSuccess)
                        {
                            // This is a blocking confirmation that names the occupied localization
                            // by its path code and the current occupant by its register number.
                            MessageBoxResult resultDialogBox = DialogBox.Confirm(ApplicationResources.Instance.GetString(
                                "Core.Common.Localizations.Messages.ConfirmLocalizationOccupied", resultFullPathCode.Value, registerNo));

                            if (resultDialogBox == MessageBoxResult.OK)
                            {
                                // On OK, the sows are freed from this localization, and any error
                                // from that call becomes the result of the check.
                                BusinessResult resultSetFreeSowsLocalization = ServiceProviderHelper<IBreederService>.Instance.
                                                                                        SetFreeSowsLocalization(newLocalizationId);

                                result.Merge(resultSetFreeSowsLocalization);
                            }
                            else
                            {
                                // Any answer other than OK adds an occupied error carrying the
                                // register number. This leaves the localization as it is.
                                result.AddError(BusinessErrorKindsCore.Localization.LocalizationOccupied, "Core.Common.Localizations.Messages.LocalizationOccupied", registerNo);
                            }
                        }
                    }
                }
            }


            // Each breeding-event handler passes this result to CheckBusinessResult on the edited
            // event view.
            return result;
        }

        /// <summary>
        /// Runs the same sequence as CheckUniquePlaceLocalization, but without the
        /// most-recent-event condition, so every edition of the current localization is checked.
        /// </summary>
        private void CurrentLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, Guid?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.Edition)
            {
                if (e.ProposedValue.HasValue)
                {
                    BusinessResult result = new BusinessResult();

                    BusinessResult<List<ProductionUnitBreeder>> resultBreeders = new BusinessResult<List<ProductionUnitBreeder>>();

                    BusinessResult<Localization> resultLocalization = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
                                                                            .LoadLocalization(e.ProposedValue.Value);

                    result.Merge(resultLocalization);

                    // Both the single-place test and the IsSuccess test must hold before the
                    // occupancy lookup runs.
                    if (result.IsSuccess && resultLocalization.Value != null && resultLocalization.Value.PlaceNumber == 1)
                    {
                        resultBreeders = ServiceProviderHelper<ILocalizationService>.Instance.GetLocalizationUniquePlace(e.ProposedValue.Value);

                        result.Merge(resultBreeders);

                        // As in CheckUniquePlaceLocalization, an entry whose Id matches this
                        // view's Id does not count as an occupant.
                        if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(resultBreeders.Value) &&
                            resultBreeders.Value.Exists(item => !GuidHelper.IsEqual(item.Id, this.Id)))
                        {
                            string registerNo = resultBreeders.Value[0].RegisterNo;

                            BusinessResult<string> resultFullPathCode = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
                                                                             .GetFullPathCode(e.ProposedValue.Value);

                            result.Merge(resultFullPathCode);

                            if (result.IsSuccess)
                            {
                                MessageBoxResult resultDialogBox = DialogBox.Confirm(ApplicationResources.Instance.GetString(
                                    "Core.Common.Localizations.Messages.ConfirmLocalizationOccupied", resultFullPathCode.Value, registerNo));

                                // OK frees the sows from the localization. Any other answer
                                // records the occupied error.
                                if (resultDialogBox == MessageBoxResult.OK)
                                {
                                    BusinessResult br = ServiceProviderHelper<IBreederService>.Instance.SetFreeSowsLocalization(e.ProposedValue.Value);
                                    result.Merge(br);
                                }
                                else
                                {
                                    result.AddError(BusinessErrorKindsCore.Localization.LocalizationOccupied, "Core.Common.Localizations.Messages.LocalizationOccupied", registerNo);
                                }
                            }
                        }

                        // This line is reached only for single-place localizations, so outcomes
                        // from the other paths are not passed to the identity view.
                        e.EntityView.CheckBusinessResult(result);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the localization handlers, this one has no Edition test, so it checks the
        /// proposed birth date for every trigger.
        /// </summary>
        private void BirthDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetFarmIdentity, SowSheetFarmIdentityView, DateTime?> e)
        {
            if (e.ProposedValue.HasValue)
            {
                BusinessResult<PreferenceSpecification> resultPrefSpecification = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description)
                                                                                                      .LoadPreferenceSpecification();
                e.BusinessResult.Merge(resultPrefSpecification);

                // The tolerance values are read only after the preferences load has succeeded. The
                // proposed date is checked against the maximum birth-date tolerance and its
                // warning threshold.
                if (e.BusinessResult.IsSuccess)
                    e.BusinessResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, resultPrefSpecification.Value.BirthDateToleranceMax,
                                                                      resultPrefSpecification.Value.BirthDateToleranceMaxWarning));
            }
        }

        /// <summary>
        /// Validates the entry date the same way the birth date is validated, using the entry-date
        /// tolerances instead.
        /// </summary>
        private void EntryEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingEntry, SowSheetBreedingEventView<SowSheetBreedingEntry>, DateTime?> e)
        {
            if (e.ProposedValue.HasValue)
            {
                BusinessResult<PreferenceSpecification> resultPrefSpecification = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description)
                                                                                                      .LoadPreferenceSpecification();
                e.BusinessResult.Merge(resultPrefSpecification);

                if (e.BusinessResult.IsSuccess)
                    e.BusinessResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, resultPrefSpecification.Value.EntryDateToleranceMax,
                                                                      resultPrefSpecification.Value.EntryDateToleranceMaxWarning));
            }
        }

        /// <summary>
        /// After an entry date is set, the birth date is derived from it unless preferences say the
        /// birth date is entered by hand. For example, with an average entry age of 180, the birth
        /// date becomes the entry date minus 180 days.
        /// </summary>
        private void EntryEventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingEntry, SowSheetBreedingEventView<SowSheetBreedingEntry>, DateTime?> e)
        {
            if (e.CurrentValue.HasValue && !PreferenceInput.IsInputBirthDate)
            {
                // The farm identity is put into edit mode before its BirthDate is assigned.
                FarmIdentity.BeginEdit();
                FarmIdentity.BirthDate = e.CurrentValue.Value.AddDays(-PreferenceAverageValue.AverageAgeInTheEntry.Value);
            }
        }

        /// <summary>
        /// The heat date goes through a chain of checks: tolerance, presence, duplicate day, then
        /// order against the previous parity. Each check runs only while the result is still
        /// successful, so only the first failure is reported.
        /// </summary>
        private void HeatEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingHeat, SowSheetBreedingEventView<SowSheetBreedingHeat>, DateTime?> e)
        {
            if (!e.ProposedValue.HasValue)
                return;

            BusinessResult<PreferenceSpecification> resultPrefSpecification = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description)
                                                                                                  .LoadPreferenceSpecification();
            e.BusinessResult.Merge(resultPrefSpecification);

            if (e.BusinessResult.IsSuccess)
                e.BusinessResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, resultPrefSpecification.Value.HeatDateToleranceMax,
                                                                  resultPrefSpecification.Value.HeatDateToleranceMaxWarning));

            // Checks the heat against the sow's presence, using the event kind, nature, proposed
            // date and the current production-unit identity entity.
            if (e.BusinessResult.IsSuccess)
                e.BusinessResult.Merge(SowSheetRule.CheckPresent(e.EntityView.Kind, e.EntityView.Nature, e.ProposedValue.Value, this.CurrentPUIdentity.UpdatingEntity));

            // Two events of the same kind may not share a calendar day; only the date part is
            // compared. The edited event itself is excluded by its Id, so re-saving the same date
            // passes.
            if (e.BusinessResult.IsSuccess && this.UpdatingEntity.BreedingEvents.Any(item => !GuidHelper.IsEqual(item.Id, e.EntityView.Id) &&
                                                                                            item.Kind == e.EntityView.Kind &&
                                                                                            DateHelper.IsEqualTo(item.EventDate, e.ProposedValue, DateComparisonType.DateOnly)))
            {
                e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.TwoHeatSameDateError");
            }

            if (e.BusinessResult.IsSuccess)
            {
                // Finds the last farrowing or abortion of the preceding parity, in collection
                // order. For example, a heat at parity 3 is compared with the last farrowing or
                // abortion at parity 2.
                SowSheetBreedingEvent resultBreedingEvent = this.UpdatingEntity.BreedingEvents
                                                                .LastOrDefault(item => item.Parity == e.EntityView.Parity - 1 &&
                                                                              (item.Kind == BreedingEventKind.Farrowing || item.Kind == BreedingEventKind.Abortion));

                // A heat dated earlier than that event, by date only, is rejected, and the event's
                // date is added to the message. The same day is allowed, and no check is made when
                // no such event exists.
                if (resultBreedingEvent != null && DateHelper.IsLessThan(e.ProposedValue, resultBreedingEvent.EventDate, DateComparisonType.DateOnly))
                    e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CoveringBeforeFarrowingInvalid", resultBreedingEvent.EventDate.Value);
            }
        }
    }
}
