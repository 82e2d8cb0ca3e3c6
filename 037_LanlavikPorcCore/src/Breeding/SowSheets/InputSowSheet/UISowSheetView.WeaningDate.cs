/*
 * Validates and reacts to edits of a weaning event's date on a sow sheet. The Changing handler
 * runs before a date is accepted: a non-null date is checked against preference tolerances,
 * presence rules, duplicate dates and later piglet treatments, each check running only while the
 * result is still successful. It then checks that a default batch can be derived. The Changed
 * handler assigns that batch, fills a default localization when appropriate and refreshes
 * last-event state. Both handlers derive the batch from the same-parity farrowing and its
 * fertilized covering, and clearing the date clears the batch.
 */
using System;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Reporting;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    public partial class UISowSheetView
    {
        private void WeaningEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UISowSheetBreedingWeaning, SowSheetBreedingEventView<UISowSheetBreedingWeaning>, DateTime?> e)
        {

            // The farrowing of the weaning's parity may be null; it feeds both the treatment
            // warning and the batch derivation below.
            var farrowing = UpdatingEntity.BreedingEvents.FirstOrDefault(item => item.Parity == e.EntityView.Parity && item.Kind == BreedingEventKind.Farrowing);

            if (e.ProposedValue != null)
            {
                // The preference load result is merged first, so if loading fails every later
                // check is skipped and the tolerances are never read.
                var breedingUnitSpecification = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                e.BusinessResult.Merge(breedingUnitSpecification);
                if (e.BusinessResult.IsSuccess)
                    e.BusinessResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, breedingUnitSpecification.Value.WeaningDateToleranceMax, breedingUnitSpecification.Value.WeaningDateToleranceMaxWarning));

                if (e.BusinessResult.IsSuccess)
                    e.BusinessResult.Merge(SowSheetRule.CheckPresent(e.EntityView.Kind, e.EntityView.Nature, e.ProposedValue.Value, (CurrentPUIdentity).UpdatingEntity));
                // Any other event of the same kind (a different Id) with an equal date counts as a
                // duplicate, whatever its parity, and gives an error.
                if (e.BusinessResult.IsSuccess && UpdatingEntity.BreedingEvents.Any(item => !GuidHelper.IsEqual(item.Id, e.EntityView.Id) && item.Kind == e.EntityView.Kind && (DateHelper.IsEqualTo(item.EventDate, e.ProposedValue))))
                {
                    e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.TwoWeaningSameDateError");
                }
                // The warning needs a farrowing, no other piglet health treatment event of this
                // parity dated after the proposed date, and a treatment linked to the farrowing
                // whose treatment date is after it.
                if (e.BusinessResult.IsSuccess && farrowing != null && !UpdatingEntity.BreedingEvents.Any(item => item.Parity == e.EntityView.Parity && !GuidHelper.IsEqual(item.Id, e.EntityView.Id) && item.Kind == BreedingEventKind.PigletHealthTreatment && (DateHelper.IsGreaterThan(item.EventDate, e.ProposedValue))) && Entity.PigletHealthTreatments.Any(item => GuidHelper.IsEqual(item.BreedingEventId, farrowing.Id) && (DateHelper.IsGreaterThan(item.TreatmentDate, e.ProposedValue))))
                {
                    e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.PigletTreatmentAfterWeaning");
                }

            }

            // This block also runs when the proposed date is null, as long as no earlier check
            // failed.
            if (e.BusinessResult.IsSuccess)
            {
                var weaning = e.EntityView as UISowSheetBreedingWeaningView;
                SowSheetBreedingEvent fertilizedCovering = null;
                if (farrowing != null)
                {
                    fertilizedCovering = SowSheetRule.GetFertilizedCovering(CurrentParity, farrowing.EventDate, UpdatingEntity.BreedingEvents);
                }
                // A null covering or farrowing date is passed on when those events are missing.
                // The derived result is only checked here, so a batch failure is reported before
                // the date is accepted.
                e.EntityView.CheckBusinessResult(BatchHelper.GetDefaultBatch(weaning.Module, UserContext.Current.Specification.Id, weaning.ProductionUnitId, fertilizedCovering == null ? (DateTime?)null : fertilizedCovering.EventDate,
                                                                                    farrowing == null ? (DateTime?)null : farrowing.EventDate, e.ProposedValue, weaning.Kind,
                                                                                    weaning.Nature, weaning.BatchId, (farrowing == null ? (Guid?)null : farrowing.BatchId),
                                                                                    UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(weaning.ProductionUnitId).BatchesManagementMode,
                                                                                    UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(weaning.ProductionUnitId), Progiciel.ServiceModel.ClientContext.Current.InstalledLicence.Country));
            }

        }

        private void WeaningEventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UISowSheetBreedingWeaning, SowSheetBreedingEventView<UISowSheetBreedingWeaning>, DateTime?> e)
        {
            if (e.CurrentValue != null)
            {
                var weaning = e.EntityView as UISowSheetBreedingWeaningView;
                var farrowing = UpdatingEntity.BreedingEvents.FirstOrDefault(item => item.Parity == e.EntityView.Parity && item.Kind == BreedingEventKind.Farrowing);
                SowSheetBreedingEvent fertilizedCovering = null;
                if (farrowing != null)
                {
                    fertilizedCovering = SowSheetRule.GetFertilizedCovering(CurrentParity, farrowing.EventDate, UpdatingEntity.BreedingEvents);
                }

                // The batch is derived again with the now accepted date, using the same inputs as
                // in the Changing handler.
                var batchId = BatchHelper.GetDefaultBatch(weaning.Module, UserContext.Current.Specification.Id, e.EntityView.ProductionUnitId, fertilizedCovering == null ? (DateTime?)null : fertilizedCovering.EventDate,
                                                                                    farrowing == null ? (DateTime?)null : farrowing.EventDate, e.CurrentValue, weaning.Kind,
                                                                                    weaning.Nature, weaning.BatchId, (farrowing == null ? (Guid?)null : farrowing.BatchId),
                                                                                    UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(weaning.ProductionUnitId).BatchesManagementMode,
                                                                                    UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(weaning.ProductionUnitId), Progiciel.ServiceModel.ClientContext.Current.InstalledLicence.Country);
                // The batch is only assigned on success, but a failure is still reported through
                // the merged result at the end.
                if (batchId.IsSuccess)
                {
                    e.EntityView.BatchId = batchId.Value;
                }
                BusinessResult<Guid?> localizationId;

                // A default localization is only looked up when the event has none and the
                // production unit identity has one.
                if ((e.EntityView.LocalizationId.IsNullOrEmpty() && !(CurrentPUIdentity.LocalizationId.IsNullOrEmpty())))
                {
                    // The lookup is skipped when the production unit has an output or transfer
                    // output date.
                    if (!(CurrentPUIdentity.Output.EventDate != null || CurrentPUIdentity.TransferOutput.EventDate != null))
                    {
                        localizationId = GetDefaultLocalization(e.EntityView.UpdatingEntity, UpdatingEntity.BreedingEvents, CurrentPUIdentity.LocalizationId.Value);
                        // Merging lets a localization failure show together with any batch failure
                        // in the single check below.
                        batchId.Merge(localizationId);
                        if (localizationId.IsSuccess)
                        {
                            e.EntityView.LocalizationId = localizationId.Value;
                        }
                    }
                }


                e.EntityView.CheckBusinessResult(batchId);
                // Only a weaning at or beyond the last known parity raises the last-event change.
                if (e.EntityView.Parity >= LastParity)
                {
                    RaisePropertyChangedLastEventUP();
                }

            }
            else
            {
                // Clearing the date removes the batch, and any localization is left unchanged.
                e.EntityView.BatchId = null;
            }

        }

    }
}
