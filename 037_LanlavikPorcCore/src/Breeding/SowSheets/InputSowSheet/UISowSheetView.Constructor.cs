/*
 * Routes events raised by sow-sheet rows, by lists and by the sheet's own properties to the
 * instance handlers of the UISowSheetView that owns them. Each static forwarder takes the view
 * carried by its event arguments, which is the row view in most cases and the list view for
 * filtering and deleting. It passes that view to SheetOf and calls the instance handler of the
 * same name on the sheet found, passing sender and arguments through unchanged. SheetOf climbs the
 * ParentView links of EditableAdapterBase views until it meets a UISowSheetView. The forwarders
 * keep no state, and the sheet is looked up again on every event from the parent links as they
 * stand at that moment.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    #region UISowSheetViewPropertyDescriptions
    #region UISowSheetPropertyDescriptions

    public partial class UISowSheetView : EntityViewBase<UISowSheet>
    {
        // The descriptor and instance events refuse a sheet as handler target, so each is attached
        // once in the static constructor to a forwarder that calls the handler on the sheet that
        // holds the row or list the event concerns, and does nothing for a row of no sheet.
        private static void OnBreedingEventsFilterProperty_PreviewFilter(object sender, PreviewFilterEventArgs<IViewBase<SowSheetBreedingEvent>> e)
        {
            // The filter concerns a whole list, so the lookup starts from e.ListView and SheetOf
            // climbs from that list to its sheet. When no sheet sits above the list, the sheet's
            // filter handler is not called and the preview keeps whatever the event arguments
            // already hold.
            SheetOf(e.ListView)?.BreedingEventsFilterProperty_PreviewFilter(sender, e);
        }

        private static void OnOutputNatureProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UISowSheet, UISowSheetView, BreedingEventNature> e)
        {
            // Here the edited view is the sheet itself, so SheetOf returns it at once: the first
            // test of its loop sees a UISowSheetView and no climbing takes place.
            SheetOf(e.EntityView)?.OutputNatureProperty_Changed(sender, e);
        }

        private static void OnBirthDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetFarmIdentity, SowSheetFarmIdentityView, DateTime?> e)
        {
            // The farm identity row sits under the sheet; for a row of no sheet the sheet-level
            // birth date handling is skipped entirely.
            SheetOf(e.EntityView)?.BirthDateProperty_Changing(sender, e);
        }

        private static void OnEntryEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingEntry, SowSheetBreedingEventView<SowSheetBreedingEntry>, DateTime?> e)
        {
            // Entry date has both a Changing and a Changed forwarder, and each looks up the sheet
            // on its own. The pair reaches the same sheet only while the row's parent links stay
            // the same between the two events.
            SheetOf(e.EntityView)?.EntryEventDateProperty_Changing(sender, e);
        }

        private static void OnEntryEventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingEntry, SowSheetBreedingEventView<SowSheetBreedingEntry>, DateTime?> e)
        {
            SheetOf(e.EntityView)?.EntryEventDateProperty_Changed(sender, e);
        }

        private static void OnEntryEarTagNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, string> e)
        {
            // Ear tag and register number share the view type SowSheetProductionUnitIdentityView
            // and a string value, and are reached from the production-unit identity row.
            SheetOf(e.EntityView)?.EntryEarTagNoProperty_Changing(sender, e);
        }

        private static void OnEntryRegisterNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, string> e)
        {
            SheetOf(e.EntityView)?.EntryRegisterNoProperty_Changing(sender, e);
        }

        private static void OnCurrentLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, Guid?> e)
        {
            // The place value here is a nullable Guid, and a null proposed place is handed on to
            // the handler inside the same arguments.
            SheetOf(e.EntityView)?.CurrentLocalizationIdProperty_Changing(sender, e);
        }

        private static void OnOutputEventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingOutput, SowSheetBreedingEventView<SowSheetBreedingOutput>, DateTime?> e)
        {
            // The output date forwarders take the generic event view
            // SowSheetBreedingEventView<SowSheetBreedingOutput>, not a dedicated output view.
            SheetOf(e.EntityView)?.OutputEventDateProperty_Changed(sender, e);
        }

        private static void OnOutputEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingOutput, SowSheetBreedingEventView<SowSheetBreedingOutput>, DateTime?> e)
        {
            SheetOf(e.EntityView)?.OutputEventDateProperty_Changing(sender, e);
        }

        private static void OnTransferOutputEventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingTransferOutput, SowSheetBreedingEventView<SowSheetBreedingTransferOutput>, DateTime?> e)
        {
            // Transfer-out dates follow the same Changed and Changing pairing as the output dates
            // above.
            SheetOf(e.EntityView)?.TransferOutputEventDateProperty_Changed(sender, e);
        }

        private static void OnTransferOutputEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingTransferOutput, SowSheetBreedingEventView<SowSheetBreedingTransferOutput>, DateTime?> e)
        {
            SheetOf(e.EntityView)?.TransferOutputEventDateProperty_Changing(sender, e);
        }

        private static void OnTransferOutputRegisterNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, string> e)
        {
            // The transfer-out number and ear tag forwarders use the dedicated
            // SowSheetBreedingTransferOutputView, while the transfer-out date forwarders use the
            // generic event view; SheetOf accepts either, as long as it is an EditableAdapterBase.
            SheetOf(e.EntityView)?.TransferOutputRegisterNoProperty_Changing(sender, e);
        }

        private static void OnTransferOutputEarTagNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, string> e)
        {
            SheetOf(e.EntityView)?.TransferOutputEarTagNoProperty_Changing(sender, e);
        }

        private static void OnDestinationProductionUnitIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, Guid> e)
        {
            // The destination unit is typed as a non-nullable Guid, unlike the nullable place ids,
            // so this handler never receives a null value.
            SheetOf(e.EntityView)?.DestinationProductionUnitIdProperty_Changing(sender, e);
        }

        private static void OnTransferEntryEventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingTransferEntry, SowSheetBreedingEventView<SowSheetBreedingTransferEntry>, DateTime?> e)
        {
            // Transfer entry dates get the same Changed and Changing pair as transfer-out dates.
            SheetOf(e.EntityView)?.TransferEntryEventDateProperty_Changed(sender, e);
        }

        private static void OnTransferEntryEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingTransferEntry, SowSheetBreedingEventView<SowSheetBreedingTransferEntry>, DateTime?> e)
        {
            SheetOf(e.EntityView)?.TransferEntryEventDateProperty_Changing(sender, e);
        }

        private static void OnHeatEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingHeat, SowSheetBreedingEventView<SowSheetBreedingHeat>, DateTime?> e)
        {
            // Heat, covering, scan, abortion, farrowing, weaning and adoptive weaning each get
            // forwarders for date Changing, date Changed and place Changing.
            SheetOf(e.EntityView)?.HeatEventDateProperty_Changing(sender, e);
        }

        private static void OnHeatEventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingHeat, SowSheetBreedingEventView<SowSheetBreedingHeat>, DateTime?> e)
        {
            SheetOf(e.EntityView)?.HeatEventDateProperty_Changed(sender, e);
        }

        private static void OnBreedingHeatLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingHeat, SowSheetBreedingEventView<SowSheetBreedingHeat>, Guid?> e)
        {
            // Heat is the only one of those event kinds without a Validating forwarder, so only
            // its date and place edits reach the sheet.
            SheetOf(e.EntityView)?.BreedingHeatLocalizationIdProperty_Changing(sender, e);
        }

        private static void OnCoveringEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingCovering, SowSheetBreedingEventView<SowSheetBreedingCovering>, DateTime?> e)
        {
            SheetOf(e.EntityView)?.CoveringEventDateProperty_Changing(sender, e);
        }

        private static void OnCoveringEventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingCovering, SowSheetBreedingEventView<SowSheetBreedingCovering>, DateTime?> e)
        {
            // For a covering row this reaches CoveringEventDateProperty_Changed, which picks a
            // batch and a default place from the new date and clears the batch when the date is
            // cleared. For a row of no sheet none of that happens, and the batch keeps its old
            // value.
            SheetOf(e.EntityView)?.CoveringEventDateProperty_Changed(sender, e);
        }

        private static void OnSowSheetBreedingCoveringViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SowSheetBreedingCovering, SowSheetBreedingCoveringView> e)
        {
            // Validating is raised for the whole instance rather than for one property, so its
            // arguments name the dedicated SowSheetBreedingCoveringView; the sheet lookup is the
            // same.
            SheetOf(e.EntityView)?.SowSheetBreedingCoveringViewInstance_Validating(sender, e);
        }

        private static void OnBreedingCoveringLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingCovering, SowSheetBreedingEventView<SowSheetBreedingCovering>, Guid?> e)
        {
            SheetOf(e.EntityView)?.BreedingCoveringLocalizationIdProperty_Changing(sender, e);
        }

        private static void OnUltrasonographyEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingUltrasonography, SowSheetBreedingEventView<SowSheetBreedingUltrasonography>, DateTime?> e)
        {
            // The scan Changing handler merges its date checks into e.BusinessResult. When no
            // sheet is found nothing is merged, so a date outside the tolerance, or on the same
            // day as another scan, is not refused at this level.
            SheetOf(e.EntityView)?.UltrasonographyEventDateProperty_Changing(sender, e);
        }

        private static void OnUltrasonographyEventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingUltrasonography, SowSheetBreedingEventView<SowSheetBreedingUltrasonography>, DateTime?> e)
        {
            // Reaches the handler that fills a default place for the scan and refreshes the
            // latest-cycle display when the scan's parity is the last one or a later one.
            SheetOf(e.EntityView)?.UltrasonographyEventDateProperty_Changed(sender, e);
        }

        private static void OnSowSheetBreedingUltrasonographyViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SowSheetBreedingUltrasonography, SowSheetBreedingUltrasonographyView> e)
        {
            // Reaches the scan validation, which checks the scan rules and then takes its batch
            // from the fertilizing covering of its parity. For a scan of no sheet, its batch is
            // left as it was.
            SheetOf(e.EntityView)?.SowSheetBreedingUltrasonographyViewInstance_Validating(sender, e);
        }

        private static void OnBreedingUltrasonographyLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingUltrasonography, SowSheetBreedingEventView<SowSheetBreedingUltrasonography>, Guid?> e)
        {
            SheetOf(e.EntityView)?.BreedingUltrasonographyLocalizationIdProperty_Changing(sender, e);
        }

        private static void OnAbortionEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingAbortion, SowSheetBreedingEventView<SowSheetBreedingAbortion>, DateTime?> e)
        {
            // Abortion dates follow the same Changing, Changed and Validating pattern as coverings
            // and scans.
            SheetOf(e.EntityView)?.AbortionEventDateProperty_Changing(sender, e);
        }

        private static void OnAbortionEventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingAbortion, SowSheetBreedingEventView<SowSheetBreedingAbortion>, DateTime?> e)
        {
            SheetOf(e.EntityView)?.AbortionEventDateProperty_Changed(sender, e);
        }

        private static void OnSowSheetBreedingAbortionViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SowSheetBreedingAbortion, SowSheetBreedingAbortionView> e)
        {
            SheetOf(e.EntityView)?.SowSheetBreedingAbortionViewInstance_Validating(sender, e);
        }

        private static void OnBreedingAbortionLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingAbortion, SowSheetBreedingEventView<SowSheetBreedingAbortion>, Guid?> e)
        {
            SheetOf(e.EntityView)?.BreedingAbortionLocalizationIdProperty_Changing(sender, e);
        }

        private static void OnFarrowingEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingEventView<SowSheetBreedingFarrowing>, DateTime?> e)
        {
            SheetOf(e.EntityView)?.FarrowingEventDateProperty_Changing(sender, e);
        }

        private static void OnFarrowingEventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingEventView<SowSheetBreedingFarrowing>, DateTime?> e)
        {
            SheetOf(e.EntityView)?.FarrowingEventDateProperty_Changed(sender, e);
        }

        private static void OnSowSheetBreedingFarrowingViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingFarrowingView> e)
        {
            // Farrowing validation is reached the same way; the farrowing row's ParentView chain
            // must lead to a sheet for any sheet-level check to run.
            SheetOf(e.EntityView)?.SowSheetBreedingFarrowingViewInstance_Validating(sender, e);
        }

        private static void OnBreedingFarrowingLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingEventView<SowSheetBreedingFarrowing>, Guid?> e)
        {
            SheetOf(e.EntityView)?.BreedingFarrowingLocalizationIdProperty_Changing(sender, e);
        }

        private static void OnWeaningEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UISowSheetBreedingWeaning, SowSheetBreedingEventView<UISowSheetBreedingWeaning>, DateTime?> e)
        {
            // The weaning forwarders are typed on UISowSheetBreedingWeaning, and the validating
            // and default-value ones also on
            // SowSheetBreedingWeaningView<UISowSheetBreedingWeaning>, so they match events raised
            // for that weaning type only.
            SheetOf(e.EntityView)?.WeaningEventDateProperty_Changing(sender, e);
        }

        private static void OnWeaningEventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UISowSheetBreedingWeaning, SowSheetBreedingEventView<UISowSheetBreedingWeaning>, DateTime?> e)
        {
            SheetOf(e.EntityView)?.WeaningEventDateProperty_Changed(sender, e);
        }

        private static void OnSowSheetBreedingWeaningViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UISowSheetBreedingWeaning, SowSheetBreedingWeaningView<UISowSheetBreedingWeaning>> e)
        {
            SheetOf(e.EntityView)?.SowSheetBreedingWeaningViewInstance_Validating(sender, e);
        }

        private static void OnSowSheetBreedingWeaningViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<UISowSheetBreedingWeaning, SowSheetBreedingWeaningView<UISowSheetBreedingWeaning>> e)
        {
            // Weaning is the only event kind here with a SetDefaultValues forwarder. When no sheet
            // is found, the sheet sets no default values on the new weaning.
            SheetOf(e.EntityView)?.SowSheetBreedingWeaningViewInstance_SetDefaultValues(sender, e);
        }

        private static void OnBreedingWeaningLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UISowSheetBreedingWeaning, SowSheetBreedingEventView<UISowSheetBreedingWeaning>, Guid?> e)
        {
            SheetOf(e.EntityView)?.BreedingWeaningLocalizationIdProperty_Changing(sender, e);
        }

        private static void OnAdoptiveWeaningEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>, DateTime?> e)
        {
            SheetOf(e.EntityView)?.AdoptiveWeaningEventDateProperty_Changing(sender, e);
        }

        private static void OnAdoptiveWeaningEventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>, DateTime?> e)
        {
            SheetOf(e.EntityView)?.AdoptiveWeaningEventDateProperty_Changed(sender, e);
        }

        private static void OnSowSheetBreedingAdoptiveWeaningViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView> e)
        {
            SheetOf(e.EntityView)?.SowSheetBreedingAdoptiveWeaningViewInstance_Validating(sender, e);
        }

        private static void OnBreedingAdoptiveWeaningLocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>, Guid?> e)
        {
            SheetOf(e.EntityView)?.BreedingAdoptiveWeaningLocalizationIdProperty_Changing(sender, e);
        }

        private static void OnBreedingEventsProperty_DeleteItems(object sender, DeleteItemsEventArgs<IViewBase<SowSheetBreedingEvent>> e)
        {
            // Deleting items concerns the event list, so, as with the filter, the lookup starts
            // from e.ListView. If that list has no sheet above it, the sheet's delete handler does
            // not run for those items.
            SheetOf(e.ListView)?.BreedingEventsProperty_DeleteItems(sender, e);
        }

        private static void OnPigletMortalityValueViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
        {
            // Mortality values are checked through the sheet in the same way as breeding events,
            // starting from the PigletMortalityValueView row.
            SheetOf(e.EntityView)?.PigletMortalityValueViewInstance_Validating(sender, e);
        }

        private static void OnSowSheetBreederHealthTreatmentViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<SowSheetBreederHealthTreatment, SowSheetBreederHealthTreatmentView> e)
        {
            // Breeder treatments have an Initialized forwarder as well as a Validating one, and
            // both go to the sheet that holds the treatment row.
            SheetOf(e.EntityView)?.SowSheetBreederHealthTreatmentViewInstance_Initialized(sender, e);
        }

        private static void OnSowSheetBreederHealthTreatmentViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SowSheetBreederHealthTreatment, SowSheetBreederHealthTreatmentView> e)
        {
            SheetOf(e.EntityView)?.SowSheetBreederHealthTreatmentViewInstance_Validating(sender, e);
        }

        private static void OnBreederHealthTreatmentDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreederHealthTreatment, SowSheetHealthTreatmentView<SowSheetBreederHealthTreatment>, DateTime?> e)
        {
            // Treatment dates use the generic
            // SowSheetHealthTreatmentView<SowSheetBreederHealthTreatment>, not the dedicated
            // breeder treatment view used by the two forwarders above.
            SheetOf(e.EntityView)?.BreederHealthTreatmentDateProperty_Changing(sender, e);
        }

        private static void OnBreederHealthTreatmentDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreederHealthTreatment, SowSheetHealthTreatmentView<SowSheetBreederHealthTreatment>, DateTime?> e)
        {
            SheetOf(e.EntityView)?.BreederHealthTreatmentDateProperty_Changed(sender, e);
        }

        private static void OnPigletHealthTreatmentBreedingEventIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView, Guid?> e)
        {
            // The piglet treatment forwards a change of its BreedingEventId, a nullable Guid, to
            // the sheet.
            SheetOf(e.EntityView)?.PigletHealthTreatmentBreedingEventIdProperty_Changed(sender, e);
        }

        private static void OnSowSheetPigletHealthTreatmentViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView> e)
        {
            SheetOf(e.EntityView)?.SowSheetPigletHealthTreatmentViewInstance_Initialized(sender, e);
        }

        private static void OnSowSheetPigletHealthTreatmentViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView> e)
        {
            SheetOf(e.EntityView)?.SowSheetPigletHealthTreatmentViewInstance_Validating(sender, e);
        }

        private static void OnPigletHealthTreatmentDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetPigletHealthTreatment, SowSheetHealthTreatmentView<SowSheetPigletHealthTreatment>, DateTime?> e)
        {
            // Piglet treatment dates use
            // SowSheetHealthTreatmentView<SowSheetPigletHealthTreatment>, while its Initialized
            // and Validating forwarders take SowSheetPigletHealthTreatmentView.
            SheetOf(e.EntityView)?.PigletHealthTreatmentDateProperty_Changing(sender, e);
        }

        private static void OnPigletHealthTreatmentDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetPigletHealthTreatment, SowSheetHealthTreatmentView<SowSheetPigletHealthTreatment>, DateTime?> e)
        {
            SheetOf(e.EntityView)?.PigletHealthTreatmentDateProperty_Changed(sender, e);
        }

        /// <summary>
        /// The sheet that is or holds <paramref name="view"/>, through the rows and lists between
        /// them, or null.
        /// </summary>
        private static UISowSheetView SheetOf(object view)
        {
            // A null view, or one that is not an EditableAdapterBase, gives null here. The loop is
            // then skipped and null is returned, so the ?. call in every forwarder does nothing.
            EditableAdapterBase current = view as EditableAdapterBase;
            // The test runs before the first climb, so a sheet passed in is returned as it is. For
            // example, if a covering row's ParentView is the events list and that list's
            // ParentView is the sheet, the loop climbs twice, from row to list and from list to
            // sheet, and then stops.
            while (current != null && !(current is UISowSheetView))
            {
                // A parent that is null, or not an EditableAdapterBase, turns current into null
                // and ends the climb, so a view detached from any sheet yields null rather than an
                // exception.
                current = current.ParentView as EditableAdapterBase;
            }
            // At this point current is either null or a UISowSheetView, so the cast never turns a
            // sheet that was found into null.
            return current as UISowSheetView;
        }
    }
    #endregion
    #endregion
}
