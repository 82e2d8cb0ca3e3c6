using System;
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
        /// <summary>
        /// The casts are needed because the properties are exposed through a general descriptor
        /// type, and only the concrete descriptor classes carry the Changing, Changed,
        /// PreviewFilter and DeleteItems events. Every descriptor and view instance wired here is a
        /// static member of its view type. Each subscription therefore applies to all rows of that
        /// event type, not to one sheet's rows. With a generic view such as
        /// SowSheetBreedingEventView&lt;T&gt;, each closed type has its own static
        /// EventDateProperty and LocalizationIdProperty. So every event type needs its own lines
        /// below, and an event type that is not listed gets no date or location checks. Changing
        /// handlers run before a new value is accepted, and Changed handlers run after it. The
        /// order of the two += lines does not decide which one fires first.
        /// </summary>
        public UISowSheetView()
        {
            ((ListPropertyDescriptor<UISowSheet, UISowSheetView, SowSheetBreedingEvent, IViewBase<SowSheetBreedingEvent>, IListView>)BreedingEventsProperty).PreviewFilter += BreedingEventsFilterProperty_PreviewFilter;
            ((UpdatablePropertyDescriptor<UISowSheet, UISowSheetView, BreedingEventNature>)OutputNatureProperty).Changed += OutputNatureProperty_Changed;
            ((UpdatablePropertyDescriptor<SowSheetFarmIdentity, SowSheetFarmIdentityView, DateTime?>)SowSheetFarmIdentityView.BirthDateProperty).Changing += BirthDateProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingEntry, SowSheetBreedingEventView<SowSheetBreedingEntry>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingEntry>.EventDateProperty).Changing += EntryEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingEntry, SowSheetBreedingEventView<SowSheetBreedingEntry>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingEntry>.EventDateProperty).Changed += EntryEventDateProperty_Changed;
            ((UpdatablePropertyDescriptor<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, string>)SowSheetProductionUnitIdentityView.EarTagNoProperty).Changing += EntryEarTagNoProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, string>)SowSheetProductionUnitIdentityView.RegisterNoProperty).Changing += EntryRegisterNoProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, Guid?>)SowSheetProductionUnitIdentityView.LocalizationIdProperty).Changing += CurrentLocalizationIdProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingOutput, SowSheetBreedingEventView<SowSheetBreedingOutput>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingOutput>.EventDateProperty).Changed += OutputEventDateProperty_Changed;
            ((UpdatablePropertyDescriptor<SowSheetBreedingOutput, SowSheetBreedingEventView<SowSheetBreedingOutput>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingOutput>.EventDateProperty).Changing += OutputEventDateProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingTransferOutput, SowSheetBreedingEventView<SowSheetBreedingTransferOutput>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingTransferOutput>.EventDateProperty).Changed += TransferOutputEventDateProperty_Changed;
            ((UpdatablePropertyDescriptor<SowSheetBreedingTransferOutput, SowSheetBreedingEventView<SowSheetBreedingTransferOutput>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingTransferOutput>.EventDateProperty).Changing += TransferOutputEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, string>)SowSheetBreedingTransferOutputView.RegisterNoProperty).Changing += TransferOutputRegisterNoProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, string>)SowSheetBreedingTransferOutputView.EarTagNoProperty).Changing += TransferOutputEarTagNoProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, Guid>)SowSheetBreedingTransferOutputView.DestinationProductionUnitIdProperty).Changing += DestinationProductionUnitIdProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingTransferEntry, SowSheetBreedingEventView<SowSheetBreedingTransferEntry>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingTransferEntry>.EventDateProperty).Changed += TransferEntryEventDateProperty_Changed;
            ((UpdatablePropertyDescriptor<SowSheetBreedingTransferEntry, SowSheetBreedingEventView<SowSheetBreedingTransferEntry>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingTransferEntry>.EventDateProperty).Changing += TransferEntryEventDateProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingHeat, SowSheetBreedingEventView<SowSheetBreedingHeat>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingHeat>.EventDateProperty).Changing += HeatEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingHeat, SowSheetBreedingEventView<SowSheetBreedingHeat>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingHeat>.EventDateProperty).Changed += HeatEventDateProperty_Changed;
            ((UpdatablePropertyDescriptor<SowSheetBreedingHeat, SowSheetBreedingEventView<SowSheetBreedingHeat>, Guid?>)SowSheetBreedingEventView<SowSheetBreedingHeat>.LocalizationIdProperty).Changing += BreedingHeatLocalizationIdProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingCovering, SowSheetBreedingEventView<SowSheetBreedingCovering>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingCovering>.EventDateProperty).Changing += CoveringEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingCovering, SowSheetBreedingEventView<SowSheetBreedingCovering>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingCovering>.EventDateProperty).Changed += CoveringEventDateProperty_Changed;
            // Covering has a whole-row Validating hook as well as the per-field date and location
            // hooks. Checks that involve several fields of one covering belong in the handler
            // wired here.
            SowSheetBreedingCoveringView.SowSheetBreedingCoveringViewInstance.Validating += SowSheetBreedingCoveringViewInstance_Validating;
            ((UpdatablePropertyDescriptor<SowSheetBreedingCovering, SowSheetBreedingEventView<SowSheetBreedingCovering>, Guid?>)SowSheetBreedingEventView<SowSheetBreedingCovering>.LocalizationIdProperty).Changing += BreedingCoveringLocalizationIdProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingUltrasonography, SowSheetBreedingEventView<SowSheetBreedingUltrasonography>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingUltrasonography>.EventDateProperty).Changing += UltrasonographyEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingUltrasonography, SowSheetBreedingEventView<SowSheetBreedingUltrasonography>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingUltrasonography>.EventDateProperty).Changed += UltrasonographyEventDateProperty_Changed;
            // Scan rows get the same row-level validation hook as coverings, beside their date and
            // location handlers.
            SowSheetBreedingUltrasonographyView.SowSheetBreedingUltrasonographyViewInstance.Validating += SowSheetBreedingUltrasonographyViewInstance_Validating;
            ((UpdatablePropertyDescriptor<SowSheetBreedingUltrasonography, SowSheetBreedingEventView<SowSheetBreedingUltrasonography>, Guid?>)SowSheetBreedingEventView<SowSheetBreedingUltrasonography>.LocalizationIdProperty).Changing += BreedingUltrasonographyLocalizationIdProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingAbortion, SowSheetBreedingEventView<SowSheetBreedingAbortion>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingAbortion>.EventDateProperty).Changing += AbortionEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingAbortion, SowSheetBreedingEventView<SowSheetBreedingAbortion>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingAbortion>.EventDateProperty).Changed += AbortionEventDateProperty_Changed;
            // Abortion rows are validated as a whole here, separately from the per-field date and
            // location checks.
            SowSheetBreedingAbortionView.SowSheetBreedingAbortionViewInstance.Validating += SowSheetBreedingAbortionViewInstance_Validating;
            ((UpdatablePropertyDescriptor<SowSheetBreedingAbortion, SowSheetBreedingEventView<SowSheetBreedingAbortion>, Guid?>)SowSheetBreedingEventView<SowSheetBreedingAbortion>.LocalizationIdProperty).Changing += BreedingAbortionLocalizationIdProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingFarrowing, SowSheetBreedingEventView<SowSheetBreedingFarrowing>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingFarrowing>.EventDateProperty).Changing += FarrowingEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingFarrowing, SowSheetBreedingEventView<SowSheetBreedingFarrowing>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingFarrowing>.EventDateProperty).Changed += FarrowingEventDateProperty_Changed;
            // Farrowing rows get row-level validation in addition to their date and location
            // hooks.
            SowSheetBreedingFarrowingView.SowSheetBreedingFarrowingViewInstance.Validating += SowSheetBreedingFarrowingViewInstance_Validating;
            ((UpdatablePropertyDescriptor<SowSheetBreedingFarrowing, SowSheetBreedingEventView<SowSheetBreedingFarrowing>, Guid?>)SowSheetBreedingEventView<SowSheetBreedingFarrowing>.LocalizationIdProperty).Changing += BreedingFarrowingLocalizationIdProperty_Changing;

            ((UpdatablePropertyDescriptor<UISowSheetBreedingWeaning, SowSheetBreedingEventView<UISowSheetBreedingWeaning>, DateTime?>)SowSheetBreedingEventView<UISowSheetBreedingWeaning>.EventDateProperty).Changing += WeaningEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<UISowSheetBreedingWeaning, SowSheetBreedingEventView<UISowSheetBreedingWeaning>, DateTime?>)SowSheetBreedingEventView<UISowSheetBreedingWeaning>.EventDateProperty).Changed += WeaningEventDateProperty_Changed;
            // The weaning hooks are bound to the closed type built on UISowSheetBreedingWeaning.
            // They fire only for views of that exact type argument.
            SowSheetBreedingWeaningView<UISowSheetBreedingWeaning>.SowSheetBreedingWeaningViewInstance.Validating += SowSheetBreedingWeaningViewInstance_Validating;
            // Weaning is the only event type wired here with a SetDefaultValues handler. Any
            // prefilled values for a new weaning row come from this handler, not from the date or
            // location hooks.
            SowSheetBreedingWeaningView<UISowSheetBreedingWeaning>.SowSheetBreedingWeaningViewInstance.SetDefaultValues += SowSheetBreedingWeaningViewInstance_SetDefaultValues;
            ((UpdatablePropertyDescriptor<UISowSheetBreedingWeaning, SowSheetBreedingEventView<UISowSheetBreedingWeaning>, Guid?>)SowSheetBreedingEventView<UISowSheetBreedingWeaning>.LocalizationIdProperty).Changing += BreedingWeaningLocalizationIdProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>.EventDateProperty).Changing += AdoptiveWeaningEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>.EventDateProperty).Changed += AdoptiveWeaningEventDateProperty_Changed;
            // Adoptive weaning uses its own view instance, so it needs separate validation, date
            // and location wiring. It shares none of the weaning hooks above.
            SowSheetBreedingAdoptiveWeaningView.SowSheetBreedingAdoptiveWeaningViewInstance.Validating += SowSheetBreedingAdoptiveWeaningViewInstance_Validating;
            ((UpdatablePropertyDescriptor<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>, Guid?>)SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>.LocalizationIdProperty).Changing += BreedingAdoptiveWeaningLocalizationIdProperty_Changing;

            ((ListPropertyDescriptor<UISowSheet, UISowSheetView, SowSheetBreedingEvent, IViewBase<SowSheetBreedingEvent>, IListView>)BreedingEventsProperty).DeleteItems += BreedingEventsProperty_DeleteItems;
            // Piglet mortality entries are checked at row level only. No per-field Changing or
            // Changed handler is attached to them here.
            PigletMortalityValueView.PigletMortalityValueViewInstance.Validating += PigletMortalityValueViewInstance_Validating;

            // Breeder health treatments hook Initialized as well as Validating. Setup that must
            // happen when a treatment view is created belongs in the handler wired here.
            SowSheetBreederHealthTreatmentView.SowSheetBreederHealthTreatmentViewInstance.Initialized += SowSheetBreederHealthTreatmentViewInstance_Initialized;
            // Row-level checks for breeder treatments, alongside the treatment-date handlers that
            // follow.
            SowSheetBreederHealthTreatmentView.SowSheetBreederHealthTreatmentViewInstance.Validating += SowSheetBreederHealthTreatmentViewInstance_Validating;
            ((UpdatablePropertyDescriptor<SowSheetBreederHealthTreatment, SowSheetHealthTreatmentView<SowSheetBreederHealthTreatment>, DateTime?>)SowSheetHealthTreatmentView<SowSheetBreederHealthTreatment>.TreatmentDateProperty).Changing += BreederHealthTreatmentDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreederHealthTreatment, SowSheetHealthTreatmentView<SowSheetBreederHealthTreatment>, DateTime?>)SowSheetHealthTreatmentView<SowSheetBreederHealthTreatment>.TreatmentDateProperty).Changed += BreederHealthTreatmentDateProperty_Changed;

            ((UpdatablePropertyDescriptor<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView, Guid?>)SowSheetPigletHealthTreatmentView.BreedingEventIdProperty).Changed += PigletHealthTreatmentBreedingEventIdProperty_Changed;
            // Piglet treatments also react to changes of BreedingEventIdProperty (wired above),
            // which links a treatment to a breeding event. Initialized covers setup when the view
            // is created, before any such change.
            SowSheetPigletHealthTreatmentView.SowSheetPigletHealthTreatmentViewInstance.Initialized += SowSheetPigletHealthTreatmentViewInstance_Initialized;
            // Row-level checks for piglet treatments, beside their Initialized hook and the
            // treatment-date handlers that follow.
            SowSheetPigletHealthTreatmentView.SowSheetPigletHealthTreatmentViewInstance.Validating += SowSheetPigletHealthTreatmentViewInstance_Validating;
            ((UpdatablePropertyDescriptor<SowSheetPigletHealthTreatment, SowSheetHealthTreatmentView<SowSheetPigletHealthTreatment>, DateTime?>)SowSheetHealthTreatmentView<SowSheetPigletHealthTreatment>.TreatmentDateProperty).Changing += PigletHealthTreatmentDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetPigletHealthTreatment, SowSheetHealthTreatmentView<SowSheetPigletHealthTreatment>, DateTime?>)SowSheetHealthTreatmentView<SowSheetPigletHealthTreatment>.TreatmentDateProperty).Changed += PigletHealthTreatmentDateProperty_Changed;
        }
    }
    #endregion
    #endregion
}
