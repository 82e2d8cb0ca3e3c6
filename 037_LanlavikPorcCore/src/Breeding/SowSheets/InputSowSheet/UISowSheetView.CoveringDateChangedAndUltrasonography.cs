/*
 * Event handlers on the sow sheet view react to covering and ultrasonography dates being set or
 * cleared. When a covering date is set, they pick its batch and may fill in a default
 * localization. Before an ultrasonography date is accepted, it goes through a chain of checks.
 * When an ultrasonography instance is validated, its batch is taken from the fertilizing covering
 * of its parity. Both date-changed handlers fill in the localization through
 * GetDefaultLocalization, which reads the shared BreedingEvents list of the sheet being updated.
 * Both then call RaisePropertyChangedLastEventUP when the event's parity is at or past LastParity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using System.Windows.Controls;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;
using SF = Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    public partial class UISowSheetView : EntityViewBase<UISowSheet>
    {
        #region Localizations

        /// <summary>
        /// Runs after a covering date is set or cleared. A set date first gets a batch, either
        /// reused from the same parity's farrowing or weaning or computed by
        /// BatchHelper.GetDefaultBatch. It then may get a default localization. A cleared date only
        /// clears the batch and leaves the localization as it is.
        /// </summary>
        private void CoveringEventDateProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<SowSheetBreedingCovering, SowSheetBreedingEventView<SowSheetBreedingCovering>, DateTime?> e)
        {
            if (e.CurrentValue != null)
            {
                #region Batch Management

                // si pas de création de nouvelle bande pour les saillies, essaie de récupérer la bande des mises bas ou du sevrage si elles existes
                bool doGetFromPreviousBreedingEvent = false;
                // Reusing a previous event's batch is only tried when the production unit's batch
                // mode is not Global and the recalculate-from-farrowing preference is on;
                // otherwise the default batch is always computed.
                if (UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.Global)
                {
                    if (PreferenceInput.IsCoveringDateRecalculateFromFarrowingDate == true)
                    {
                        // Looks for a covering of the same parity dated strictly after the new
                        // date, comparing dates only, so a covering on the same day does not
                        // count.
                        SowSheetBreedingEvent prevCovering = base.UpdatingEntity.BreedingEvents
                            .FirstOrDefault(
                                item => item.Kind == BreedingEventKind.Covering
                                    && item.Parity == e.EntityView.Parity
                                    && DateHelper.IsGreaterThan(item.EventDate, e.CurrentValue, DateComparisonType.OnlyDate));
                        // Takes the first farrowing of the same parity found in the list, whatever
                        // its date.
                        SowSheetBreedingEvent prevFarrowing = base.UpdatingEntity.BreedingEvents.FirstOrDefault(
                                item => item.Kind == BreedingEventKind.Farrowing
                                    && item.Parity == e.EntityView.Parity);
                        if (prevFarrowing == null)
                        {
                            // With no farrowing for this parity, the weaning of the same parity is
                            // used as the batch source instead.
                            prevFarrowing = base.UpdatingEntity.BreedingEvents.FirstOrDefault(
                                item => item.Kind == BreedingEventKind.Weaning
                                    && item.Parity == e.EntityView.Parity);
                        }

                        // Example: parity 3 has a farrowing in batch B and no covering dated after
                        // the new date, so the covering gets batch B and GetDefaultBatch is
                        // skipped.
                        if (prevCovering == null && prevFarrowing != null)
                        {
                            doGetFromPreviousBreedingEvent = true;
                            //on affecte la dernière bande disponible
                            e.EntityView.BatchId = prevFarrowing.BatchId;
                        }
                    }
                }



                if (!doGetFromPreviousBreedingEvent)
                {
                    // The covering's current BatchId, the new date, the Covering kind and
                    // Effective nature go in with the unit's batch mode, average-value preference
                    // and licence country.
                    BusinessResult<Guid?> resultOfGetDefaultBatch = BatchHelper.GetDefaultBatch(e.EntityView.Module,
                        UserContext.Current.Specification.Id,
                        CurrentNavigationContext.ProductionUnitId.Value,
                        e.CurrentValue.Value,
                        null, null,
                        BreedingEventKind.Covering,
                        BreedingEventNature.Effective,
                        e.EntityView.BatchId, null,
                        UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode,
                        UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(CurrentNavigationContext.ProductionUnitId.Value),
                        ClientContext.Current.InstalledLicence.Country);

                    if (e.EntityView.CheckBusinessResult(resultOfGetDefaultBatch))
                    {

                        // The batch is only replaced when CheckBusinessResult returns true for the
                        // lookup; otherwise the previous BatchId stays.
                        e.EntityView.BatchId = resultOfGetDefaultBatch.Value;
                    }
                }
                #endregion

                // A localization is only filled in when the event has none yet and the production
                // unit identity has one to offer.
                if (e.EntityView.LocalizationId.IsNullOrEmpty()
                    && (!CurrentPUIdentity.LocalizationId.IsNullOrEmpty()))
                {
                    // No default is applied once the identity records an output date or a transfer
                    // output date.
                    if (CurrentPUIdentity.Output.EventDate == null)
                    {
                        if (CurrentPUIdentity.TransferOutput.EventDate == null)
                        {
                            BusinessResult<Guid?> resultOfLocalizationSet = GetDefaultLocalization(e.EntityView.UpdatingEntity, base.UpdatingEntity.BreedingEvents, CurrentPUIdentity.LocalizationId.Value);
                            if (e.EntityView.CheckBusinessResult(resultOfLocalizationSet))
                            {
                                // The value may be null when GetDefaultLocalization found the
                                // event not to be the latest or the localization incompatible.
                                e.EntityView.LocalizationId = resultOfLocalizationSet.Value;
                            }
                        }
                    }
                }
            }
            else
            {
                // Clearing the date removes the batch so that a dateless covering keeps no batch.
                e.EntityView.BatchId = null;
            }
            #region last Parity

            // Runs whether the date was set or cleared, so the last-event state is refreshed
            // either way.
            if (e.EntityView.Parity >= LastParity)
            {
                RaisePropertyChangedLastEventUP();
            }

            #endregion
        }

        /// <summary>
        /// Proposes currentLocalizationId only when the event is the most recent one by date and
        /// the loaded localization's sub-stage fits the event kind. In every other case the
        /// returned Value stays null. Errors from loading the localization are not merged into
        /// result, so a failed load just leaves the value unset. The caller must pass an event with
        /// a non-null EventDate, because its Value is read.
        /// </summary>
        private BusinessResult<Guid?> GetDefaultLocalization(SowSheetBreedingEvent breedingEvent, List<SowSheetBreedingEvent> breedingEvents, Guid currentLocalizationId)
        {
            BusinessResult<Guid?> result = new BusinessResult<Guid?>();

            // The latest career event is looked up from the list together with this event's Id.
            SowSheetBreedingEvent lastCareerBreedingEvent = GetLastCareerBreedingEventByDate(breedingEvents, breedingEvent.Id);

            // Example: if the latest other event is dated 10 March and this event is dated 12
            // March, the date test passes. An event dated 10 March or earlier fails, because only
            // strictly earlier dates qualify.
            if (lastCareerBreedingEvent == null
                || DateHelper.IsLessThan(lastCareerBreedingEvent.EventDate, breedingEvent.EventDate.Value, DateComparisonType.OnlyDate))
            {
                var breedingEventLoc = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(currentLocalizationId);
                // The load must succeed and LocalizationRule must accept the event kind for the
                // localization's sub-stage type.
                if (breedingEventLoc.IsSuccess && LocalizationRule.IsCompatibleBreedingSubStageTypeWithEvent(breedingEvent.Kind, breedingEventLoc.Value.SubStageType))
                {
                    result.Value = currentLocalizationId;
                }
            }
            return result;
        }

        #region Ultrasonography
        /// <summary>
        /// ultrasonographies the date property_ changing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs&lt;SowSheetBreedingUltrasonography,SowSheetBreedingEventView&lt;SowSheetBreedingUltrasonography&gt;,DateTime?&gt;"/> instance containing the event data.</param>
        private void UltrasonographyEventDateProperty_Changing(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<SowSheetBreedingUltrasonography, SowSheetBreedingEventView<SowSheetBreedingUltrasonography>, DateTime?> e)
        {
            // The checks run in sequence, and each one only runs while the merged BusinessResult
            // is still successful, so the first failure stops the rest. A null proposed date skips
            // them all.
            DateTime? ultrasonographyDate = e.ProposedValue;
            if (ultrasonographyDate != null)
            {
                //load specification
                var resultOfLoadSpec = e.EntityView.Module.InstanceFor<Common.PreferenceDataProvider>(Common.PreferenceDataProvider.Description).LoadPreferenceSpecification();
                e.BusinessResult.Merge(resultOfLoadSpec);
                //check with current date
                if (e.BusinessResult.IsSuccess)
                {
                    // The allowed distance from the current date comes from the loaded
                    // specification's ultrasonography tolerance, with separate error and warning
                    // limits.
                    e.BusinessResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, resultOfLoadSpec.Value.UltrasonographyDateToleranceMax, resultOfLoadSpec.Value.UltrasonographyDateToleranceMaxWarning, null));
                }
                //check la présence au calendrier ou du jour
                if (e.BusinessResult.IsSuccess)
                {
                    e.BusinessResult.Merge(SowSheetRule.CheckPresent(e.EntityView.Kind, e.EntityView.Nature, e.ProposedValue.Value, CurrentPUIdentity.UpdatingEntity));
                }

                if (e.BusinessResult.IsSuccess)
                {
                    // Every other event of the same kind (a different Id) on the same calendar day
                    // counts as a duplicate. Time of day is ignored, so two scans at different
                    // hours of one day are rejected.
                    if (base.UpdatingEntity.BreedingEvents.Any(
                        item => !GuidHelper.IsEqual(item.Id, e.EntityView.Id)
                        && item.Kind == e.EntityView.Kind
                        && DateHelper.IsEqualTo(item.EventDate, e.ProposedValue, DateComparisonType.OnlyDate)))
                    {
                        e.BusinessResult.AddError(SF.EventDateInvalid, "Core.Breeding.SowSheets.Errors.TwoUltrasonographySameDateError");
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the covering handler, no batch is assigned here; that happens during instance
        /// validation. A cleared date leaves batch and localization as they are.
        /// </summary>
        private void UltrasonographyEventDateProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<SowSheetBreedingUltrasonography, SowSheetBreedingEventView<SowSheetBreedingUltrasonography>, DateTime?> e)
        {
            if (e.CurrentValue != null)
            {
                // The localization defaulting uses the same conditions as for coverings: the event
                // has no localization, the identity offers one, and no output or transfer output
                // date is recorded.
                if (e.EntityView.LocalizationId.IsNullOrEmpty()
                    && (!CurrentPUIdentity.LocalizationId.IsNullOrEmpty()))
                {
                    if (CurrentPUIdentity.Output.EventDate == null)
                    {
                        if (CurrentPUIdentity.TransferOutput.EventDate == null)
                        {
                            BusinessResult<Guid?> resultOfLocalizationSet = GetDefaultLocalization(e.EntityView.UpdatingEntity, base.UpdatingEntity.BreedingEvents, CurrentPUIdentity.LocalizationId.Value);
                            if (e.EntityView.CheckBusinessResult(resultOfLocalizationSet))
                            {
                                e.EntityView.LocalizationId = resultOfLocalizationSet.Value;
                            }
                        }
                    }
                }
            }

            #region last Parity

            // Runs even when the date was cleared, matching the covering handler.
            if (e.EntityView.Parity >= LastParity)
            {
                RaisePropertyChangedLastEventUP();
            }

            #endregion
        }

        /// <summary>
        /// Validates a scan and sets its batch from the fertilizing covering of its parity. That
        /// batch is only assigned after SowSheetRule.CheckBreedingUltrasonography succeeds, and the
        /// combined result is reported on the view at the end.
        /// </summary>
        private void SowSheetBreedingUltrasonographyViewInstance_Validating(object sender, Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<SowSheetBreedingUltrasonography, SowSheetBreedingUltrasonographyView> e)
        {
            BusinessResult result = new BusinessResult();

            // Events are sorted by date and then by kind. The default comparer puts events with a
            // null date first.
            List<SowSheetBreedingEvent> orderedBreedingEvents = base.UpdatingEntity.BreedingEvents.OrderBy(item => item.EventDate).ThenBy(item => item.Kind).ToList();

            if (result.IsSuccess)
            {
                result.Merge(SowSheetRule.CheckBreedingUltrasonography(e.EntityView.UpdatingEntity));
            }

            //si plusieurs bandes sont affectées on affecte celle de l'échographie à partir de celle de la première saillie fécondante
            if (result.IsSuccess)
            {
                // The batch preference is read for the scan's own production unit, not the
                // navigation context's unit used by the covering handler.
                PreferenceBatchesManagement preferenceBatchesManagement = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(e.EntityView.ProductionUnitId);
                // An undated scan, or Global batch mode, leaves BatchId untouched.
                if (e.EntityView.EventDate != null && preferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.Global)
                {
                    // The scan's batch follows the fertilizing covering of the scan's parity
                    // found in the events ordered by date and then by kind, so the order of that
                    // list matters when events share a date.
                    SowSheetBreedingEvent firstEffectiveCovering = SowSheetRule.GetFertilizedCovering(e.EntityView.Parity.Value, e.EntityView.EventDate, orderedBreedingEvents);
                    if (firstEffectiveCovering != null)
                    {
                        // A covering recorded in the same production unit as the scan passes its
                        // own batch straight to the scan.
                        if (GuidHelper.IsEqual(firstEffectiveCovering.ProductionUnitId, e.EntityView.ProductionUnitId))
                        {
                            e.EntityView.BatchId = firstEffectiveCovering.BatchId;
                        }
                        else
                        {
                            // A covering from another production unit supplies its transfer batch
                            // when it has one.
                            if (!GuidHelper.IsNullOrEmpty(firstEffectiveCovering.TransferBatchId))
                            {
                                e.EntityView.BatchId = firstEffectiveCovering.TransferBatchId;
                            }
                            else
                            {
                                // With no transfer batch, a batch is computed from the covering's
                                // date, kind and nature against the batch schedule of the scan's
                                // production unit.
                                BusinessResult<Guid?> resultOfGetDefaultBatch = BatchRule.GetDefaultBatch(
                                    new BatchBreedingEventParams
                                    {
                                        CoveringDate = firstEffectiveCovering.EventDate,
                                        Id = firstEffectiveCovering.Id,
                                        Kind = firstEffectiveCovering.Kind,
                                        Nature = firstEffectiveCovering.Nature,
                                        ProductionUnitId = e.EntityView.ProductionUnitId
                                    },
                                    Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, e.EntityView.ProductionUnitId).Value);
                                if (resultOfGetDefaultBatch.IsSuccess)
                                {
                                    // The computed batch is also stored as the covering's
                                    // TransferBatchId without an edit. A later validation of this
                                    // scan then takes the transfer-batch branch instead of
                                    // recomputing.
                                    e.EntityView.BatchId = resultOfGetDefaultBatch.Value;
                                    // On affecte la bande de transfert du saillie qui nous a servi à trouver la bande de l'écho
                                    var matchingview = ((HeterogeneousListView<IViewBase<SowSheetBreedingEvent>>)BreedingEvents).FirstOrDefault(item => GuidHelper.IsEqual((item as ISowSheetBreedingEventView).Id, firstEffectiveCovering.Id));
                                    if (matchingview != null)
                                    {
                                        (matchingview as SowSheetBreedingCoveringView).SetValueWithoutEdit<SowSheetBreedingEventView<SowSheetBreedingCovering>, Guid?>(SowSheetBreedingEventView<SowSheetBreedingCovering>.TransferBatchIdProperty, resultOfGetDefaultBatch.Value);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no fertilizing covering found for the parity, the scan gets no
                        // batch.
                        e.EntityView.BatchId = null;
                    }
                }
            }
            e.EntityView.CheckBusinessResult(result);
        }
        #endregion
        #endregion
    }
}
