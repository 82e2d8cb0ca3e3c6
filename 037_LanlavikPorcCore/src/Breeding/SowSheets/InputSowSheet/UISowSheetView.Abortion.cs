/*
 * Validates and completes abortion events in a sow sheet editor: it checks a proposed abortion
 * date, fills defaults once the date is set, and, when an abortion entry is validated, rebuilds a
 * fictive covering and picks the abortion's batch. In the Changing handler, each later check runs
 * only while e.BusinessResult.IsSuccess still holds. The Changed handler works from the current
 * production unit identity, reading its localization and its output dates. The Validating handler
 * works on a sorted copy of the sheet's breeding events, and the batch it assigns depends on the
 * covering that the fictive covering step may have just added to that copy.
 */
namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Porc.Core.Breeding.Batches;

    public partial class UISowSheetView : EntityViewBase<UISowSheet>
    {
        #region "Event handler - AbortionEventDateProperty.Changing"
        private void AbortionEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingAbortion, SowSheetBreedingEventView<SowSheetBreedingAbortion>, DateTime?> e)
        {
            // A cleared date is accepted with no checks at all.
            if (e.ProposedValue == null)
            {
                return;
            }

            // If loading the preference specification fails, the merged result fails and the
            // tolerance check below, which reads businessResult.Value, is skipped.
            BusinessResult<PreferenceSpecification> businessResult = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
            e.BusinessResult.Merge(businessResult);

            if (e.BusinessResult.IsSuccess)
            {
                // The proposed date is checked against the two abortion date tolerances from
                // preferences: the maximum and the maximum warning.
                e.BusinessResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, businessResult.Value.AbortionDateToleranceMax, businessResult.Value.AbortionDateToleranceMaxWarning));
            }

            // checks is done depending on event nature = "present"
            if (e.BusinessResult.IsSuccess)
            {
                // The presence check gets the event's kind and nature, the proposed date and the
                // current production unit identity's updating entity.
                e.BusinessResult.Merge(SowSheetRule.CheckPresent(e.EntityView.Kind, e.EntityView.Nature, e.ProposedValue.Value, this.CurrentPUIdentity.UpdatingEntity));
            }

            // same proper date already exists in sowsheet
            if (e.BusinessResult.IsSuccess && this.UpdatingEntity.BreedingEvents.Any(
                item => !GuidHelper.IsEqual(item.Id, e.EntityView.Id) && item.Kind == e.EntityView.Kind && item.EventDate.IsEqualTo(e.ProposedValue, DateComparisonType.Day)))
            {
                // Reached when another event of the same kind, not the one being edited (matched
                // by Id), falls on the same day as the proposed date, because the comparison uses
                // day precision.
                e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.TwoAbortionSameDateError");
            }

            // date must be greater than the last weaning date with same parity - 1
            if (e.BusinessResult.IsSuccess)
            {
                // For an abortion at parity 3, this takes the last weaning with parity 2 in list
                // order. A proposed date on or before that weaning's day is rejected, so the
                // abortion must fall at least one day later.
                SowSheetBreedingEvent weaningEvent = this.UpdatingEntity.BreedingEvents.LastOrDefault(item => item.Parity == (e.EntityView.Parity - 1)
                    && item.Kind == BreedingEventKind.Weaning);

                if (weaningEvent != null)
                {
                    if (e.ProposedValue.Value.IsLessThanOrEqualTo(weaningEvent.EventDate.Value, DateComparisonType.Day))
                    {
                        e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.FarrowingBeforeWeaningInvalid", weaningEvent.EventDate.Value);
                    }
                }
            }

            // piglet treatments before the date
            if (e.BusinessResult.IsSuccess)
            {
                // Looks for an adoptive (AD) weaning of the same parity dated on or after the
                // view's current EventDate. This compares against that date, not against
                // e.ProposedValue.
                SowSheetBreedingEvent adoptiveWeaning = this.UpdatingEntity.BreedingEvents.FirstOrDefault(item => item.Parity == e.EntityView.Parity
                    && item.Kind == BreedingEventKind.Weaning
                    && item.Nature == BreedingEventNature.AD
                    && item.EventDate.IsGreaterThanOrEqualTo(e.EntityView.EventDate, DateComparisonType.Day));

                // Only piglet treatments linked to that weaning through BreedingEventId and dated
                // before the event's date trigger this. The result is a warning, not an error.
                if (adoptiveWeaning != null && this.Entity.PigletHealthTreatments.Any(item => GuidHelper.IsEqual(item.BreedingEventId, adoptiveWeaning.Id) && item.TreatmentDate.IsLessThan(e.EntityView.EventDate, DateComparisonType.Day)))
                {
                    e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.PigletTreatmentBeforeAbortionWarning");
                }
            }
        }
        #endregion

        #region "Event handler - AbortionEventDateProperty.Changed"
        private void AbortionEventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingAbortion, SowSheetBreedingEventView<SowSheetBreedingAbortion>, DateTime?> e)
        {
            // A default localization is set only when a date is present, the event has no
            // localization yet, and the current production unit identity has one.
            if (e.CurrentValue.HasValue && e.EntityView.LocalizationId.IsNullOrEmpty() && !this.CurrentPUIdentity.LocalizationId.IsNullOrEmpty())
            {
                // The default is skipped once the current production unit identity has an output
                // date or a transfer output date.
                if (!this.CurrentPUIdentity.Output.EventDate.HasValue)
                {
                    if (!this.CurrentPUIdentity.TransferOutput.EventDate.HasValue)
                    {
                        // The default comes from the abortion entity, all the sheet's breeding
                        // events and the current production unit identity's localization.
                        BusinessResult<Guid?> result = this.GetDefaultLocalization(e.EntityView.UpdatingEntity, this.UpdatingEntity.BreedingEvents, this.CurrentPUIdentity.LocalizationId.Value);
                        // The localization is assigned only when CheckBusinessResult accepts the
                        // result.
                        if (e.EntityView.CheckBusinessResult(result))
                        {
                            e.EntityView.LocalizationId = result.Value;
                        }
                    }
                }
            }

            // The last-event notification is raised only for an abortion at or above LastParity.
            // Edits to older parities skip it.
            if (e.EntityView.Parity >= this.LastParity)
            {
                this.RaisePropertyChangedLastEventUP();
            }
        }
        #endregion

        #region "Event handler - SowSheetBreedingAbortionViewInstance.Validating"
        private void SowSheetBreedingAbortionViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SowSheetBreedingAbortion, SowSheetBreedingAbortionView> e)
        {
            BusinessResult result = new BusinessResult();

            if (result.IsSuccess)
            {
                // The abortion entity is checked against the preference limits.
                result.Merge(SowSheetRule.CheckBreedingAbortion(e.EntityView.UpdatingEntity, BreedingPreferenceContext.DefaultContext.PreferenceLimit));
            }

            // ToList builds a new list, so removing or adding coverings below changes only this
            // working copy. Events on the same date are ordered by Kind.
            List<SowSheetBreedingEvent> breedingEvents = this.UpdatingEntity.BreedingEvents.OrderBy(item => item.EventDate)
                                                                                           .ThenBy(item => item.Kind)
                                                                                           .ToList();

            // generate fictive covering
            // don't generate fictive covering when user can input covering event and fictive covering is not real
            if (result.IsSuccess)
            {
                // Finds the covering for the abortion's parity and date in the working list.
                SowSheetBreedingEvent fictiveCovering = SowSheetRule.GetFertilizedCovering(e.EntityView.Parity.Value, e.EntityView.EventDate, breedingEvents);

                // The covering is rebuilt when covering input is disabled in preferences, or when
                // the covering found is fictive (IsReal false). A real covering with covering
                // input enabled is left alone, and with input enabled and no covering found,
                // nothing is generated.
                if ((!PreferenceInput.IsInputCoveringEvent) || ((fictiveCovering != null) && (!fictiveCovering.IsReal)))
                {
                    // remove existing fictive covering in order to generate it again
                    if ((fictiveCovering != null) && (!fictiveCovering.IsReal))
                    {
                        // The old fictive covering is removed from the working list so that the
                        // generator does not see it.
                        breedingEvents.Remove(fictiveCovering);
                    }

                    // These maps are keyed by ProductionUnitId. Dictionary.Add throws if two
                    // production unit identities share the same id.
                    Dictionary<Guid, PreferenceAverageValue> listPreferenceAverageValue = new Dictionary<Guid, PreferenceAverageValue>();
                    Dictionary<Guid, PreferenceBatchesManagement> listPreferenceBatchesManagement = new Dictionary<Guid, PreferenceBatchesManagement>();
                    Dictionary<Guid, BatchSchedule> listBatchSchedule = new Dictionary<Guid, BatchSchedule>();

                    foreach (SowSheetProductionUnitIdentity productionUnitIdentity in this.UpdatingEntity.ProductionUnitIdentities)
                    {
                        listPreferenceAverageValue.Add(productionUnitIdentity.ProductionUnitId, BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(productionUnitIdentity.ProductionUnitId));
                        listPreferenceBatchesManagement.Add(productionUnitIdentity.ProductionUnitId, BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(productionUnitIdentity.ProductionUnitId));
                        // Each production unit's batch schedule is loaded for the current user's
                        // specification, and its Value is stored.
                        listBatchSchedule.Add(productionUnitIdentity.ProductionUnitId, this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, productionUnitIdentity.ProductionUnitId).Value);
                    }

                    // The generator receives the farm birth date, the production unit identities,
                    // the abortion, the working list and the per-unit averages and schedules. A
                    // null Value means no covering was produced.
                    BusinessResult<SowSheetBreedingCovering> businessResult = SowSheetRule.ManageAbortionFictiveCovering(this.FarmIdentity.BirthDate.Value, this.UpdatingEntity.ProductionUnitIdentities, e.EntityView.UpdatingEntity, breedingEvents, BreedingPreferenceContext.DefaultContext.PreferenceLimit, listPreferenceAverageValue, listBatchSchedule);
                    result.Merge(businessResult);

                    // force refresh grid if a fictive covering has been generated
                    if (result.IsSuccess && businessResult.Value != null)
                    {
                        // The new covering is appended and the list re-sorted, so the lookup below
                        // can find it.
                        breedingEvents.Add(businessResult.Value);
                        breedingEvents = breedingEvents.OrderBy(item => item.EventDate)
                                                       .ThenBy(item => item.Kind)
                                                       .ToList();
                    }
                }
            }

            if (result.IsSuccess)
            {
                // Batch assignment happens only when the event has a date and batch management for
                // the abortion's production unit is not None.
                PreferenceBatchesManagement preferenceBatch = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(e.EntityView.ProductionUnitId);
                if (e.EntityView.EventDate.HasValue && preferenceBatch.BatchesManagementMode != BatchesManagementMode.None)
                {
                    // This lookup uses the abortion's parity, and it runs on the list that may
                    // already hold the covering just generated.
                    SowSheetBreedingEvent fictiveCovering = SowSheetRule.GetFertilizedCovering(e.EntityView.Parity.Value, e.EntityView.EventDate, breedingEvents);

                    if (fictiveCovering != null)
                    {
                        // When the covering belongs to the abortion's production unit, its BatchId
                        // is reused directly.
                        if (GuidHelper.IsEqual(fictiveCovering.ProductionUnitId, e.EntityView.ProductionUnitId))
                        {
                            e.EntityView.BatchId = fictiveCovering.BatchId;
                        }
                        else if (!fictiveCovering.TransferBatchId.IsNullOrEmpty())
                        {
                            // When the covering is in another unit, its TransferBatchId is used if
                            // it is set.
                            e.EntityView.BatchId = fictiveCovering.TransferBatchId;
                        }
                        else
                        {
                            // Otherwise a default batch is computed from the covering's date, id,
                            // kind and nature, using the abortion's production unit and that
                            // unit's batch schedule.
                            var params_ = new BatchBreedingEventParams() { CoveringDate = fictiveCovering.EventDate, Id = fictiveCovering.Id, Kind = fictiveCovering.Kind, ProductionUnitId = e.EntityView.ProductionUnitId, Nature = fictiveCovering.Nature };
                            var batchSchedule = this.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, e.EntityView.ProductionUnitId);
                            var businessResultBatch = BatchRule.GetDefaultBatch(params_, batchSchedule.Value);

                            if (businessResultBatch.IsSuccess)
                            {
                                e.EntityView.BatchId = businessResultBatch.Value;

                                // Finds the covering's row in the BreedingEvents view list by Id.
                                // The cast goes through object to reach the heterogeneous list
                                // type.
                                var coveringView = ((HeterogeneousListView<IViewBase<SowSheetBreedingEvent>>)(object)BreedingEvents).FirstOrDefault(item => GuidHelper.IsEqual(((ISowSheetBreedingEventView)item).Id, fictiveCovering.Id));
                                // The computed batch is written to the covering row as
                                // TransferBatchId without starting an edit. If it reaches the
                                // covering, a later validation takes the TransferBatchId branch
                                // instead of computing the batch again.
                                if (coveringView != null)
                                {
                                    ((SowSheetBreedingCoveringView)coveringView).SetValueWithoutEdit(SowSheetBreedingCoveringView.TransferBatchIdProperty, businessResultBatch.Value);
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no covering found for the abortion's parity, the abortion's batch
                        // is cleared.
                        e.EntityView.BatchId = null;
                    }
                }
            }

            // All errors and warnings gathered here are reported through the view. The covering
            // and batch steps above ran only while the result stayed successful.
            e.EntityView.CheckBusinessResult(result);
        }
        #endregion
    }
}
