/*
 * Builds, once per type, the static descriptors that a view over a BreedingFarrowingWeaning entity
 * uses to expose its fields: a tattooing command bound to F4, an instance descriptor, and one
 * descriptor per entity field, each keyed by a name string. Creation comes first because every
 * later step dereferences these static fields, and hooking an event on a field that is still null
 * throws NullReferenceException. The constructor then attaches Changing and Changed handlers to
 * SowId, the two dates and most litter counts. It marks seven counts as not nullable and gives
 * fields an input type or number format. The runtime runs this static constructor once, before the
 * first instance is created or a static member is used, so every view shares these descriptors and
 * their handlers.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Input;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning
{
    /// <summary>
    /// Vue sur le mise bas/sevrage {Code Metier : INPUT_BREEDING_FARROWINGWEANING}
    /// </summary>
    public partial class BreedingFarrowingWeaningView : Lanlavik.Windows.Data.EntityViewBase<BreedingFarrowingWeaning>
    {
        #region Constructeurs

        /// <summary>
        /// Initialisation des propriétés statiques.
        /// </summary>
        static BreedingFarrowingWeaningView()
        {
            // The command descriptor is named "TattooingCommand" and takes two static delegates,
            // one to run the command and one to decide whether it may run. Its gesture array holds
            // a single F4 key gesture, and because the descriptor is static the same one serves
            // every view instance.
            TattooingCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<BreedingFarrowingWeaning>.ViewCommandProperty<BreedingFarrowingWeaningView>("TattooingCommand", TattooingCommandProperty_Execute, TattooingCommandProperty_CanExecute, new Lanlavik.Windows.Input.IExtendedInputGesture[] { new Lanlavik.Windows.Input.ExtendedKeyGesture(Key.F4) });
            #region Instance Property
            // Must be assigned before the SetDefaultValues, Validating and Initialized
            // subscriptions below, which dereference it. Left null, those += statements would
            // throw. An exception escaping a static constructor surfaces as
            // TypeInitializationException and leaves the whole type unusable.
            BreedingFarrowingWeaningViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView>();
            #endregion // Instance Property

            #region Properties initialization
            // The Guid here is not nullable, unlike most identifiers in this list. The name is
            // passed as a string literal, which the compiler never checks against any member name.
            FarrowingIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Guid>("FarrowingId");
            // Later gets a Changing handler and the RegisterNo input type, and both of those casts
            // name non-nullable System.Guid. The type argument here and in those casts must agree,
            // or the explicit cast throws InvalidCastException during type initialization.
            SowIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Guid>("SowId");
            // Nullable Guid, later given the BatchNumber input type. No Changing or Changed
            // handler is attached to it in this constructor.
            BatchIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Guid>>("BatchId");
            // A list of bare Guid values, built with EntityListPrimitiveProperty rather than
            // EntityListProperty. Its items are primitives with no view type of their own, unlike
            // PigletMortalityValues and PigletHealthTreatments.
            SowsGroupIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Guid>("SowsGroupIds");
            // Nullable int with neither an input type nor a handler set here, so it keeps whatever
            // defaults the descriptor class gives.
            ParityProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("Parity");
            // Gets both a Changing and a Changed handler below, and the Changing subscription is
            // made first. Both casts name Nullable<DateTime>, matching the type argument here.
            FarrowingDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.DateTime>>("FarrowingDate");
            // Further down, this descriptor receives Changing and Changed handlers, has IsNullable
            // set to false, and takes the PositiveTwoDigitsIntegerValue input type.
            LivebornNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("LivebornNumber");
            // Set up the same way as LivebornNumber: both handlers, not nullable, and the
            // two-digit input type.
            StillbornNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("StillbornNumber");
            // Has a Changed handler but no Changing handler, is marked not nullable, and takes the
            // PositiveTwoDigitsIntegerValue input type.
            TotalBornNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("TotalBornNumber");
            // Gets a Changed handler and the two-digit input type but stays nullable, unlike
            // TotalBornNumber, LivebornNumber and StillbornNumber.
            MummifiedNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("MummifiedNumber");
            // Changed handler only, plus the two-digit input type; it is left nullable.
            MaleLivebornNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("MaleLivebornNumber");
            // Mirrors MaleLivebornNumber: Changed handler, two-digit input type, nullable.
            FemaleLivebornNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("FemaleLivebornNumber");
            // Changing and Changed handlers, IsNullable false, and the two-digit input type are
            // applied below.
            AdoptedNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("AdoptedNumber");
            // Configured exactly like AdoptedNumber: both handlers, not nullable, two-digit input
            // type.
            RemovedNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("RemovedNumber");
            // Configured like AdoptedNumber and RemovedNumber: both handlers, not nullable,
            // two-digit input type.
            DeadNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("DeadNumber");
            // Has both Changing and Changed handlers and the two-digit input type, yet is not
            // among the descriptors marked not nullable.
            KeptNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("KeptNumber");
            // Decimal weight, configured further down. It is displayed with "#0.00" and entered
            // through "00.00", with fixed integer and decimal parts, "-" excluded from input, and
            // a minimum of 0. With "#0.00", 12.5 displays as 12.50 and 0.5 as 0.50. No maximum is
            // set, unlike WeanedTotalWeight, which is capped at 1000.
            LivebornTotalWeightProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>("LivebornTotalWeight");
            // Nullable Guid with no handler or input type attached in this constructor.
            FarrowingOperatorIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Guid>>("FarrowingOperatorId");
            // Reference descriptor, so the value is a RemarkValues object presented through its
            // own RemarkValuesView rather than a scalar.
            FarrowingRemarkValuesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::Lanlavik.Porc.Core.Common.Remarks.RemarkValues, global::Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("FarrowingRemarkValues");
            // Uses the same RemarkValues and RemarkValuesView type pair as FarrowingRemarkValues,
            // under a separate name, so the two reference fields are described independently.
            PigletsRemarkValuesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::Lanlavik.Porc.Core.Common.Remarks.RemarkValues, global::Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("PigletsRemarkValues");
            // List descriptor whose items are PigletMortalityValue entities, each presented
            // through a PigletMortalityValueView.
            PigletMortalityValuesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue, global::Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView>("PigletMortalityValues");
            // Nullable Boolean, so the value can be true, false or unset. Nothing else is
            // configured for it here.
            ForceCoveringCreationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Boolean>>("ForceCoveringCreation");
            // Nullable Boolean with no handler or input type set in this constructor.
            ExistChildProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Boolean>>("ExistChild");
            // Nullable Guid, with no handler or input type attached here.
            FarrowingLocalizationIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Guid>>("FarrowingLocalizationId");
            // Nullable DateTime; no handler is attached to it in this constructor, unlike
            // FarrowingDate and WeaningDate.
            MinPigletHealthTreatmentDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.DateTime>>("MinPigletHealthTreatmentDate");
            // List of FarrowingWeaningPigletHealthTreatment items. The item view type sits in this
            // same namespace, while the item entity type sits one namespace up.
            PigletHealthTreatmentsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.FarrowingWeaningPigletHealthTreatment, global::Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning.FarrowingWeaningPigletHealthTreatmentView>("PigletHealthTreatments");
            // Nullable Guid with no further configuration here.
            ChildBreedIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Guid>>("ChildBreedId");
            // Nullable Boolean with no further configuration here.
            ExistBreederTattooingProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Boolean>>("ExistBreederTattooing");
            // Nullable int. Unlike the litter counts, the three tattooing counts receive no input
            // type, no handler and no IsNullable change here.
            FemalesTattooingNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("FemalesTattooingNumber");
            // Same setup as FemalesTattooingNumber.
            MalesTattooingNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("MalesTattooingNumber");
            // Same setup as the other two tattooing counts.
            StillbornsTattooingNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("StillbornsTattooingNumber");
            // Nullable DateTime with no handler attached here.
            TattooingsMortalityMinDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.DateTime>>("TattooingsMortalityMinDate");
            // Non-nullable Guid, like FarrowingId and SowId, but it gets no handler or input type
            // here.
            WeaningIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Guid>("WeaningId");
            // Nullable Boolean with no further configuration here.
            ToCullProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Boolean>>("ToCull");
            // Gets both a Changing and a Changed handler below, like FarrowingDate. Both casts
            // name Nullable<DateTime>.
            WeaningDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.DateTime>>("WeaningDate");
            // Nullable int given the PositiveTwoDigitsIntegerValue input type, with no handler
            // attached.
            PigletsAgeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("PigletsAge");
            // Has a Changing handler but no Changed handler, is marked not nullable, and takes the
            // two-digit input type.
            WeanedByNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("WeanedByNumber");
            // Takes the two-digit input type only; it stays nullable and has no handler.
            WeanedOfNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("WeanedOfNumber");
            // Decimal weight bounded to 0 through 1000 further down, with "##0.00" as both display
            // and input format. It also has fixed integer and decimal parts, and "-" is excluded
            // from input. With that format, 250.4 displays as 250.40.
            WeanedTotalWeightProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>("WeanedTotalWeight");
            // Nullable int with no input type or handler set here, unlike WeanedByNumber and
            // WeanedOfNumber.
            PartialWeanedByNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>("PartialWeanedByNumber");
            // Nullable Guid with no further configuration here.
            WeaningOperatorIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Guid>>("WeaningOperatorId");
            // Third RemarkValues reference, sharing its type pair with FarrowingRemarkValues and
            // PigletsRemarkValues.
            WeaningRemarkValuesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::Lanlavik.Porc.Core.Common.Remarks.RemarkValues, global::Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("WeaningRemarkValues");
            // Nullable Guid with no further configuration here.
            WeaningLocalizationIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Guid>>("WeaningLocalizationId");
            // Last field descriptor created. Every cast and subscription below depends on all of
            // these fields already being assigned, so new descriptors belong above this point.
            MaxPigletHealthTreatmentDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.DateTime>>("MaxPigletHealthTreatmentDate");
            // Set Default Values and specific Validation
            BreedingFarrowingWeaningViewInstance.SetDefaultValues += BreedingFarrowingWeaningViewInstance_SetDefaultValues;
            // A method group used in a static constructor without an instance must be a static
            // method. Each handler therefore attaches once to the single shared instance
            // descriptor rather than per view, and no subscription is removed here.
            BreedingFarrowingWeaningViewInstance.Validating += BreedingFarrowingWeaningViewInstance_Validating;
            // Hooked after SetDefaultValues and Validating. All three subscriptions must follow
            // the assignment of the instance descriptor above.
            BreedingFarrowingWeaningViewInstance.Initialized += BreedingFarrowingWeaningViewInstance_Initialized;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.DateTime>>)FarrowingDateProperty).Changing += FarrowingDateProperty_Changing;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)KeptNumberProperty).Changing += KeptNumberProperty_Changing;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)DeadNumberProperty).Changing += DeadNumberProperty_Changing;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)LivebornNumberProperty).Changing += LivebornNumberProperty_Changing;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)StillbornNumberProperty).Changing += StillbornNumberProperty_Changing;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)AdoptedNumberProperty).Changing += AdoptedNumberProperty_Changing;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)RemovedNumberProperty).Changing += RemovedNumberProperty_Changing;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.DateTime>>)WeaningDateProperty).Changing += WeaningDateProperty_Changing;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.DateTime>>)WeaningDateProperty).Changed += WeaningDateProperty_Changed;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)WeanedByNumberProperty).Changing += WeanedByNumberProperty_Changing;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Guid>)SowIdProperty).Changing += SowIdProperty_Changing;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.DateTime>>)FarrowingDateProperty).Changed += FarrowingDateProperty_Changed;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)MaleLivebornNumberProperty).Changed += MaleLivebornNumberProperty_Changed;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)FemaleLivebornNumberProperty).Changed += FemaleLivebornNumberProperty_Changed;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)LivebornNumberProperty).Changed += LivebornNumberProperty_Changed;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)StillbornNumberProperty).Changed += StillbornNumberProperty_Changed;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)TotalBornNumberProperty).Changed += TotalBornNumberProperty_Changed;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)MummifiedNumberProperty).Changed += MummifiedNumberProperty_Changed;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)KeptNumberProperty).Changed += KeptNumberProperty_Changed;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)AdoptedNumberProperty).Changed += AdoptedNumberProperty_Changed;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)RemovedNumberProperty).Changed += RemovedNumberProperty_Changed;
            ((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)DeadNumberProperty).Changed += DeadNumberProperty_Changed;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)TotalBornNumberProperty).IsNullable = false;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)LivebornNumberProperty).IsNullable = false;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)StillbornNumberProperty).IsNullable = false;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)AdoptedNumberProperty).IsNullable = false;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)RemovedNumberProperty).IsNullable = false;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)DeadNumberProperty).IsNullable = false;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)WeanedByNumberProperty).IsNullable = false;
            #endregion // Properties initialization

            #region Global Properties
            // Gives SowId the RegisterNo input type. The generic argument and the cast both name
            // non-nullable Guid to match its creation, while BatchId on the next line uses
            // Nullable<Guid>.
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Guid>((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Guid>)(SowIdProperty), global::Lanlavik.Porc.Core.Common.POPropertyType.RegisterNo);
            // Gives BatchId the BatchNumber input type, with a cast to the nullable Guid
            // descriptor matching its creation.
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Guid>>((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Guid>>)(BatchIdProperty), global::Lanlavik.Porc.Core.Common.POPropertyType.BatchNumber);
            // From here on, thirteen integer descriptors receive the same
            // PositiveTwoDigitsIntegerValue input type. They are the total born, liveborn,
            // stillborn, mummified, male and female liveborn, adopted, removed, dead and kept
            // counts, both weaned counts, and PigletsAge.
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)(TotalBornNumberProperty), global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            // Every cast in this run names Nullable<Int32>, matching how each of these descriptors
            // was created.
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)(LivebornNumberProperty), global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            // Same input type for StillbornNumber, which was also marked not nullable above.
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)(StillbornNumberProperty), global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            // MummifiedNumber takes the input type even though it stays nullable.
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)(MummifiedNumberProperty), global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            // Applied to MaleLivebornNumber, which has only a Changed handler.
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)(MaleLivebornNumberProperty), global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            // Applied to FemaleLivebornNumber, matching the male count.
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)(FemaleLivebornNumberProperty), global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            // AdoptedNumber gets the input type in addition to both handlers and IsNullable false.
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)(AdoptedNumberProperty), global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            // Same for RemovedNumber.
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)(RemovedNumberProperty), global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            // Same for DeadNumber.
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)(DeadNumberProperty), global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            // KeptNumber gets the input type here even though it was not marked not nullable
            // above.
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)(KeptNumberProperty), global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            // WeanedByNumber, the only weaning count marked not nullable, takes the same input
            // type.
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)(WeanedByNumberProperty), global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            // WeanedOfNumber takes the input type, while PartialWeanedByNumber gets none.
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)(WeanedOfNumberProperty), global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            // Last of the thirteen. The statements after it set formats and bounds on the two
            // decimal weights only, so no integer descriptor gets a MinValue or MaxValue in this
            // constructor.
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Int32>>)(PigletsAgeProperty), global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>)(LivebornTotalWeightProperty)).FormatText = "#0.00";
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>)(LivebornTotalWeightProperty)).InputFormatText = "00.00";
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>)(LivebornTotalWeightProperty)).FixedDecimal = true;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>)(LivebornTotalWeightProperty)).FixedInteger = true;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>)(LivebornTotalWeightProperty)).FilterChar = "-";
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>)(LivebornTotalWeightProperty)).FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.Exclude;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>)(LivebornTotalWeightProperty)).MinValue = 0;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>)(WeanedTotalWeightProperty)).MinValue = 0;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>)(WeanedTotalWeightProperty)).MaxValue = 1000;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>)(WeanedTotalWeightProperty)).FixedInteger = true;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>)(WeanedTotalWeightProperty)).FixedDecimal = true;
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>)(WeanedTotalWeightProperty)).FormatText = "##0.00";
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>)(WeanedTotalWeightProperty)).InputFormatText = "##0.00";
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>)(WeanedTotalWeightProperty)).FilterChar = "-";
            ((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, global::System.Nullable<global::System.Decimal>>)(WeanedTotalWeightProperty)).FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.Exclude;
            #endregion // Global Properties
        }
        #endregion // Public Constructors
    }
}
