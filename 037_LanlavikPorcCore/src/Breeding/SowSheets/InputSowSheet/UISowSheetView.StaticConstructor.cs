/*
 * Connects the sow sheet view to the change, validation, initialization, filtering and deletion
 * events of the sheet's own properties and of the row types it shows, and exposes two computed
 * properties. All wiring happens in the static constructor, which runs before the first instance
 * is created or any static member of UISowSheetView is used, so no instance code needs to
 * subscribe. The handler bodies live in the other parts of the partial class and do the actual
 * checks and updates; this part only decides which event reaches which handler. BirthDateRightType
 * turns the input preferences and the farm identity into an access level. CurrentNavigationContext
 * reads the navigation context from the module's object provider each time it is read.
 */
using System;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    /// <summary>
    /// Entité Fiche truie
    /// </summary>
    public partial class UISowSheetView : EntityViewBase<UISowSheet>
    {
        #region Constructors

        /// <summary>
        /// Runs once per type, so the handlers are attached for every sheet view rather than per
        /// instance; the partial class holds the handler bodies.
        /// The casts are needed because the properties are exposed through a general descriptor
        /// type, and only the concrete descriptor classes carry the Changing, Changed,
        /// PreviewFilter and DeleteItems events. Every descriptor and view instance wired here is a
        /// static member of its view type. Each subscription therefore applies to all rows of that
        /// event type, not to one sheet's rows, and goes through a forwarder that calls the handler
        /// on the sheet holding the row. With a generic view such as
        /// SowSheetBreedingEventView&lt;T&gt;, each closed type has its own static
        /// EventDateProperty and LocalizationIdProperty. So every event type needs its own lines
        /// below, and an event type that is not listed gets no date or location checks. Changing
        /// handlers run before a new value is accepted, and Changed handlers run after it. The
        /// order of the two += lines does not decide which one fires first.
        /// </summary>
        static UISowSheetView()
        {
            // The sheet view's own Initialized event is the only subscription here raised by the
            // sheet view instance itself rather than by a property descriptor or a row view.
            // CurrentParityProperty is the only UISowSheet property wired here that gets both a
            // Changing and a Changed handler.
            UISowSheetViewInstance.Initialized += SowSheetViewInstance_Initialized;
            ((UpdatablePropertyDescriptor<UISowSheet, UISowSheetView, int>)CurrentParityProperty).Changed += CurrentParityProperty_Changed;
            ((UpdatablePropertyDescriptor<UISowSheet, UISowSheetView, int>)CurrentParityProperty).Changing += CurrentParityProperty_Changing;
            // The handler is registered on the lookup-event entry keyed by OutputNatureProperty in
            // the breeding event nature lookup module. It therefore fires when that module's
            // lookup for this one property initializes, not for other lookups of the same module.
            // OutputNatureProperty also gets a Changed handler below, but no Changing handler is
            // attached to it here.
            UILookupModuleBase<LookupBreedingEventNatureModule, EnumEntity<BreedingEventNature>, EnumView<BreedingEventNature>, BreedingEventNature, BreedingEventNatureParams, EntityViewBase<BreedingEventNatureParams>>.LookupEvents[OutputNatureProperty].Initialize += BreedingEventNature_Initialize;

            ((ListPropertyDescriptor<UISowSheet, UISowSheetView, SowSheetBreedingEvent, IViewBase<SowSheetBreedingEvent>, IListView>)BreedingEventsProperty).PreviewFilter += OnBreedingEventsFilterProperty_PreviewFilter;
            ((UpdatablePropertyDescriptor<UISowSheet, UISowSheetView, BreedingEventNature>)OutputNatureProperty).Changed += OnOutputNatureProperty_Changed;
            ((UpdatablePropertyDescriptor<SowSheetFarmIdentity, SowSheetFarmIdentityView, DateTime?>)SowSheetFarmIdentityView.BirthDateProperty).Changing += OnBirthDateProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingEntry, SowSheetBreedingEventView<SowSheetBreedingEntry>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingEntry>.EventDateProperty).Changing += OnEntryEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingEntry, SowSheetBreedingEventView<SowSheetBreedingEntry>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingEntry>.EventDateProperty).Changed += OnEntryEventDateProperty_Changed;
            ((UpdatablePropertyDescriptor<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, string>)SowSheetProductionUnitIdentityView.EarTagNoProperty).Changing += OnEntryEarTagNoProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, string>)SowSheetProductionUnitIdentityView.RegisterNoProperty).Changing += OnEntryRegisterNoProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, Guid?>)SowSheetProductionUnitIdentityView.LocalizationIdProperty).Changing += OnCurrentLocalizationIdProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingOutput, SowSheetBreedingEventView<SowSheetBreedingOutput>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingOutput>.EventDateProperty).Changed += OnOutputEventDateProperty_Changed;
            ((UpdatablePropertyDescriptor<SowSheetBreedingOutput, SowSheetBreedingEventView<SowSheetBreedingOutput>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingOutput>.EventDateProperty).Changing += OnOutputEventDateProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingTransferOutput, SowSheetBreedingEventView<SowSheetBreedingTransferOutput>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingTransferOutput>.EventDateProperty).Changed += OnTransferOutputEventDateProperty_Changed;
            ((UpdatablePropertyDescriptor<SowSheetBreedingTransferOutput, SowSheetBreedingEventView<SowSheetBreedingTransferOutput>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingTransferOutput>.EventDateProperty).Changing += OnTransferOutputEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, string>)SowSheetBreedingTransferOutputView.RegisterNoProperty).Changing += OnTransferOutputRegisterNoProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, string>)SowSheetBreedingTransferOutputView.EarTagNoProperty).Changing += OnTransferOutputEarTagNoProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, Guid>)SowSheetBreedingTransferOutputView.DestinationProductionUnitIdProperty).Changing += OnDestinationProductionUnitIdProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingTransferEntry, SowSheetBreedingEventView<SowSheetBreedingTransferEntry>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingTransferEntry>.EventDateProperty).Changed += OnTransferEntryEventDateProperty_Changed;
            ((UpdatablePropertyDescriptor<SowSheetBreedingTransferEntry, SowSheetBreedingEventView<SowSheetBreedingTransferEntry>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingTransferEntry>.EventDateProperty).Changing += OnTransferEntryEventDateProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingHeat, SowSheetBreedingEventView<SowSheetBreedingHeat>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingHeat>.EventDateProperty).Changing += OnHeatEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingHeat, SowSheetBreedingEventView<SowSheetBreedingHeat>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingHeat>.EventDateProperty).Changed += OnHeatEventDateProperty_Changed;
            ((UpdatablePropertyDescriptor<SowSheetBreedingHeat, SowSheetBreedingEventView<SowSheetBreedingHeat>, Guid?>)SowSheetBreedingEventView<SowSheetBreedingHeat>.LocalizationIdProperty).Changing += OnBreedingHeatLocalizationIdProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingCovering, SowSheetBreedingEventView<SowSheetBreedingCovering>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingCovering>.EventDateProperty).Changing += OnCoveringEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingCovering, SowSheetBreedingEventView<SowSheetBreedingCovering>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingCovering>.EventDateProperty).Changed += OnCoveringEventDateProperty_Changed;
            // A Validating handler on the view instance checks a covering row as a whole, on top
            // of its date and location Changing checks. Among the breeding event types, only
            // covering, ultrasonography, abortion, farrowing, weaning and adoptive weaning get
            // such a handler here. Entry, output, the two transfers and heat rely only on their
            // property handlers.
            SowSheetBreedingCoveringView.SowSheetBreedingCoveringViewInstance.Validating += OnSowSheetBreedingCoveringViewInstance_Validating;
            ((UpdatablePropertyDescriptor<SowSheetBreedingCovering, SowSheetBreedingEventView<SowSheetBreedingCovering>, Guid?>)SowSheetBreedingEventView<SowSheetBreedingCovering>.LocalizationIdProperty).Changing += OnBreedingCoveringLocalizationIdProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingUltrasonography, SowSheetBreedingEventView<SowSheetBreedingUltrasonography>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingUltrasonography>.EventDateProperty).Changing += OnUltrasonographyEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingUltrasonography, SowSheetBreedingEventView<SowSheetBreedingUltrasonography>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingUltrasonography>.EventDateProperty).Changed += OnUltrasonographyEventDateProperty_Changed;
            // The same row-level hook is used for ultrasonography rows, wired to its own handler
            // method, distinct from the covering one. A validation rule changed in one handler
            // does not reach the other unless both call shared code.
            SowSheetBreedingUltrasonographyView.SowSheetBreedingUltrasonographyViewInstance.Validating += OnSowSheetBreedingUltrasonographyViewInstance_Validating;
            ((UpdatablePropertyDescriptor<SowSheetBreedingUltrasonography, SowSheetBreedingEventView<SowSheetBreedingUltrasonography>, Guid?>)SowSheetBreedingEventView<SowSheetBreedingUltrasonography>.LocalizationIdProperty).Changing += OnBreedingUltrasonographyLocalizationIdProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingAbortion, SowSheetBreedingEventView<SowSheetBreedingAbortion>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingAbortion>.EventDateProperty).Changing += OnAbortionEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingAbortion, SowSheetBreedingEventView<SowSheetBreedingAbortion>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingAbortion>.EventDateProperty).Changed += OnAbortionEventDateProperty_Changed;
            // Abortion rows follow the same four-part pattern as the types around them: EventDate
            // Changing and Changed, row Validating, and LocalizationId Changing.
            SowSheetBreedingAbortionView.SowSheetBreedingAbortionViewInstance.Validating += OnSowSheetBreedingAbortionViewInstance_Validating;
            ((UpdatablePropertyDescriptor<SowSheetBreedingAbortion, SowSheetBreedingEventView<SowSheetBreedingAbortion>, Guid?>)SowSheetBreedingEventView<SowSheetBreedingAbortion>.LocalizationIdProperty).Changing += OnBreedingAbortionLocalizationIdProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingFarrowing, SowSheetBreedingEventView<SowSheetBreedingFarrowing>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingFarrowing>.EventDateProperty).Changing += OnFarrowingEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingFarrowing, SowSheetBreedingEventView<SowSheetBreedingFarrowing>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingFarrowing>.EventDateProperty).Changed += OnFarrowingEventDateProperty_Changed;
            // Farrowing row validation has its own handler, like each validated event type. A new
            // validated event type needs a matching Validating line here, or it is checked only
            // through its property handlers.
            SowSheetBreedingFarrowingView.SowSheetBreedingFarrowingViewInstance.Validating += OnSowSheetBreedingFarrowingViewInstance_Validating;
            ((UpdatablePropertyDescriptor<SowSheetBreedingFarrowing, SowSheetBreedingEventView<SowSheetBreedingFarrowing>, Guid?>)SowSheetBreedingEventView<SowSheetBreedingFarrowing>.LocalizationIdProperty).Changing += OnBreedingFarrowingLocalizationIdProperty_Changing;

            ((UpdatablePropertyDescriptor<UISowSheetBreedingWeaning, SowSheetBreedingEventView<UISowSheetBreedingWeaning>, DateTime?>)SowSheetBreedingEventView<UISowSheetBreedingWeaning>.EventDateProperty).Changing += OnWeaningEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<UISowSheetBreedingWeaning, SowSheetBreedingEventView<UISowSheetBreedingWeaning>, DateTime?>)SowSheetBreedingEventView<UISowSheetBreedingWeaning>.EventDateProperty).Changed += OnWeaningEventDateProperty_Changed;
            // SowSheetBreedingWeaningView is generic, so this instance belongs to the view closed
            // over UISowSheetBreedingWeaning. Rows shown through a weaning view closed over
            // another type are not reached by this subscription or the next one.
            SowSheetBreedingWeaningView<UISowSheetBreedingWeaning>.SowSheetBreedingWeaningViewInstance.Validating += OnSowSheetBreedingWeaningViewInstance_Validating;
            // SetDefaultValues is subscribed for weaning rows alone, so weaning is the only event
            // type whose default values are supplied by a handler of this sheet view.
            SowSheetBreedingWeaningView<UISowSheetBreedingWeaning>.SowSheetBreedingWeaningViewInstance.SetDefaultValues += OnSowSheetBreedingWeaningViewInstance_SetDefaultValues;
            ((UpdatablePropertyDescriptor<UISowSheetBreedingWeaning, SowSheetBreedingEventView<UISowSheetBreedingWeaning>, Guid?>)SowSheetBreedingEventView<UISowSheetBreedingWeaning>.LocalizationIdProperty).Changing += OnBreedingWeaningLocalizationIdProperty_Changing;

            ((UpdatablePropertyDescriptor<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>.EventDateProperty).Changing += OnAdoptiveWeaningEventDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>, DateTime?>)SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>.EventDateProperty).Changed += OnAdoptiveWeaningEventDateProperty_Changed;
            SowSheetBreedingAdoptiveWeaningView.SowSheetBreedingAdoptiveWeaningViewInstance.Validating += OnSowSheetBreedingAdoptiveWeaningViewInstance_Validating;
            ((UpdatablePropertyDescriptor<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>, Guid?>)SowSheetBreedingEventView<SowSheetBreedingAdoptiveWeaning>.LocalizationIdProperty).Changing += OnBreedingAdoptiveWeaningLocalizationIdProperty_Changing;

            ((ListPropertyDescriptor<UISowSheet, UISowSheetView, SowSheetBreedingEvent, IViewBase<SowSheetBreedingEvent>, IListView>)BreedingEventsProperty).DeleteItems += OnBreedingEventsProperty_DeleteItems;
            // Piglet mortality values come from another namespace, yet their rows are validated by
            // a handler of this sheet view. The subscription sits on that view type's static
            // instance, so it covers every mortality value row, not only those of one sheet.
            PigletMortalityValueView.PigletMortalityValueViewInstance.Validating += OnPigletMortalityValueViewInstance_Validating;

            // Breeder health treatment rows get Initialized and Validating handlers plus
            // TreatmentDate Changing and Changed handlers, but no location checks. The two
            // instance events belong to the non-generic breeder view. The date descriptor belongs
            // to the generic SowSheetHealthTreatmentView closed over the breeder treatment type.
            SowSheetBreederHealthTreatmentView.SowSheetBreederHealthTreatmentViewInstance.Initialized += OnSowSheetBreederHealthTreatmentViewInstance_Initialized;
            // Breeder treatment validation is kept apart from the piglet treatment validation
            // below, with each row type wired to its own handler.
            SowSheetBreederHealthTreatmentView.SowSheetBreederHealthTreatmentViewInstance.Validating += OnSowSheetBreederHealthTreatmentViewInstance_Validating;
            ((UpdatablePropertyDescriptor<SowSheetBreederHealthTreatment, SowSheetHealthTreatmentView<SowSheetBreederHealthTreatment>, DateTime?>)SowSheetHealthTreatmentView<SowSheetBreederHealthTreatment>.TreatmentDateProperty).Changing += OnBreederHealthTreatmentDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetBreederHealthTreatment, SowSheetHealthTreatmentView<SowSheetBreederHealthTreatment>, DateTime?>)SowSheetHealthTreatmentView<SowSheetBreederHealthTreatment>.TreatmentDateProperty).Changed += OnBreederHealthTreatmentDateProperty_Changed;

            ((UpdatablePropertyDescriptor<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView, Guid?>)SowSheetPigletHealthTreatmentView.BreedingEventIdProperty).Changed += OnPigletHealthTreatmentBreedingEventIdProperty_Changed;
            // Piglet treatments also get the Changed handler on BreedingEventIdProperty,
            // subscribed just before this line, which reacts after the row's breeding event
            // reference changes. The Guid? type lets that reference hold null. No Changing handler
            // is attached, so the new reference is not checked here before it is accepted.
            SowSheetPigletHealthTreatmentView.SowSheetPigletHealthTreatmentViewInstance.Initialized += OnSowSheetPigletHealthTreatmentViewInstance_Initialized;
            // Row-level validation for piglet treatments. Together with the two TreatmentDate
            // lines that follow, this closes the static setup; nothing else is wired after them.
            SowSheetPigletHealthTreatmentView.SowSheetPigletHealthTreatmentViewInstance.Validating += OnSowSheetPigletHealthTreatmentViewInstance_Validating;
            ((UpdatablePropertyDescriptor<SowSheetPigletHealthTreatment, SowSheetHealthTreatmentView<SowSheetPigletHealthTreatment>, DateTime?>)SowSheetHealthTreatmentView<SowSheetPigletHealthTreatment>.TreatmentDateProperty).Changing += OnPigletHealthTreatmentDateProperty_Changing;
            ((UpdatablePropertyDescriptor<SowSheetPigletHealthTreatment, SowSheetHealthTreatmentView<SowSheetPigletHealthTreatment>, DateTime?>)SowSheetHealthTreatmentView<SowSheetPigletHealthTreatment>.TreatmentDateProperty).Changed += OnPigletHealthTreatmentDateProperty_Changed;
        }

        #endregion

        #region Property access

        /// <summary>
        /// Obtient le droit d'accès à la propriété BirthDateRightType
        /// </summary>
        public RightType BirthDateRightType
        {
            // The access level is recomputed on every read from the current preference and farm
            // identity, with no caching. A change in either value therefore shows on the next
            // read.
            get
            {
                // Adding is the default. It is kept when birth date input is enabled and the farm
                // identity does not report tattooing.
                RightType rightType = RightType.Adding;
                // The preference is checked first. When birth date input is off, the result is
                // None whatever the tattooing state; for example, IsInputBirthDate false with
                // ExistTattooing true still gives None.
                if (!PreferenceInput.IsInputBirthDate)
                {
                    // None is returned without consulting FarmIdentity, so FarmIdentity is read
                    // only when birth date input is enabled.
                    rightType = RightType.None;
                }
                else
                {
                    // Because of the explicit comparison with true, any other value leaves Adding
                    // in place. That includes false, or null if the property is nullable.
                    if (FarmIdentity.ExistTattooing == true)
                    {
                        // Tattooing locks the birth date. IsInputBirthDate true with
                        // ExistTattooing true gives ReadOnly.
                        rightType = RightType.ReadOnly;
                    }
                }
                // There are three possible results: None, ReadOnly or Adding, decided by the
                // preference first and then by tattooing.
                return rightType;
            }
        }

        #endregion

        #region Dependent properties

        /// <summary>
        /// Obtient le contexte de le navigation courante
        /// </summary>
        public Company.Navigations.NavigationContext CurrentNavigationContext
        {
            // Resolved on every read. Module is cast to IObjectProvider, which throws
            // InvalidCastException if the module does not implement it. The navigation data
            // provider is then fetched by its Description key and its current context returned, so
            // callers get whatever context the provider holds at that moment.
            get { return ((IObjectProvider)Module).InstanceFor<Company.Navigations.NavigationDataProvider>(Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext; }
        }

        #endregion
    }
}
