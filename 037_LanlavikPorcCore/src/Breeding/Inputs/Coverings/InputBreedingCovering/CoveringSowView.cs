/*
 * Exposes the covering-related data of a CoveringSow as typed properties of a view. Each of the 29
 * stored properties reads and writes through the base class's GetValue and SetValue, using a
 * static descriptor object that carries the field's name. SowsGroupIds is a list of Guids and uses
 * a list descriptor; every other stored property uses a value descriptor. Three read-only display
 * properties have no descriptor. Each read recomputes them from the stored values through
 * BreederRule or SowRule, so they always reflect whatever was last set on EntryDate, EntryParity,
 * ExistCovering, OutputDate and the four last-parity event fields.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering
{
    /// <summary>
    /// Represents the view layer of : Lanlavik.Porc.Core.Breeding.CoveringSow
    /// </summary>
    public class CoveringSowView : EntityViewBase<CoveringSow>
    {


        #region EntityInstanceProperty
        /// <summary>
        /// The instance descriptor ties CoveringSow to this view type. Unlike every other
        /// descriptor in the class, it is built without a field name. Being static and readonly,
        /// one object is shared by every CoveringSowView, as are all the property descriptors
        /// below.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<CoveringSow, CoveringSowView> CoveringSowViewInstance = new EntityInstanceProperty<CoveringSow, CoveringSowView>();
        #endregion

        #region Properties accessors
        #region Input and output properties
        #region Input properties
        #region non-converter Input properties
        /// <summary>
        /// Id is the only Guid property here that is not nullable. LastEventId,
        /// LastEventLocalizationId and LocalizationId are Guid? and may hold null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Guid Id
        {
            // The getter passes the static descriptor to the base GetValue. The descriptor's last
            // type argument, Guid here, is the type that comes back, which is why no cast appears
            // in this or any other accessor of the class.
            get { return GetValue(IdProperty); }
            // Getter and setter must name the same descriptor. If one of them pointed at another
            // property's descriptor, reads and writes would go to different fields and a value
            // just set would not come back from the getter.
            set { SetValue(IdProperty, value); }
        }
        /// <summary>
        /// The string given to the descriptor matches the C# property name. The same holds for
        /// every value and list descriptor in this class, all 29 checked one by one. Renaming a
        /// property without changing its string, or the reverse, breaks that match.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Guid> IdProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Guid>("Id");
        /// <summary>
        /// RegisterNo, AdditionalNo and EarTagNo are plain strings. Nothing in this class checks,
        /// trims or formats them: whatever is assigned goes straight to SetValue, and none of them
        /// feeds a display property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.String RegisterNo
        {
            get { return GetValue(RegisterNoProperty); }
            set { SetValue(RegisterNoProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.String> RegisterNoProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.String>("RegisterNo");
        /// <summary>
        /// AdditionalNo uses the same string descriptor pattern as RegisterNo, with its own name
        /// string "AdditionalNo".
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.String AdditionalNo
        {
            get { return GetValue(AdditionalNoProperty); }
            set { SetValue(AdditionalNoProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.String> AdditionalNoProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.String>("AdditionalNo");
        /// <summary>
        /// EarTagNo, like the other two number strings, can be set to null or empty without any
        /// check in this view.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.String EarTagNo
        {
            get { return GetValue(EarTagNoProperty); }
            set { SetValue(EarTagNoProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.String> EarTagNoProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.String>("EarTagNo");
        /// <summary>
        /// BirthDate is a DateTime? that no display getter reads. Changing it has no effect on
        /// LastEventKindDisplay, LastEventParityDisplay or LastEventDateDisplay.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.DateTime> BirthDate
        {
            get { return GetValue(BirthDateProperty); }
            set { SetValue(BirthDateProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.DateTime>> BirthDateProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.DateTime>>("BirthDate");
        /// <summary>
        /// SowsGroupIds is the only collection property. Its getter returns IList&lt;Guid&gt; from
        /// the base GetValue, so callers work with a list object rather than a single value.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<global::System.Guid> SowsGroupIds
        {
            get { return GetValue(SowsGroupIdsProperty); }
            set { SetValue(SowsGroupIdsProperty, value); }
        }
        /// <summary>
        /// EntityListPrimitiveProperty takes the element type Guid as its last type argument, not
        /// IList&lt;Guid&gt;. Value descriptors, by contrast, take the full property type, such as
        /// Guid? or String.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<CoveringSow, CoveringSowView, global::System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<CoveringSow, CoveringSowView, global::System.Guid>("SowsGroupIds");
        /// <summary>
        /// EntryDate decides whether the two BreederRule display getters call BreederRule at all.
        /// Its .Value is read only after HasValue has been checked, so a null here never throws in
        /// those getters.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.DateTime> EntryDate
        {
            get { return GetValue(EntryDateProperty); }
            set { SetValue(EntryDateProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.DateTime>> EntryDateProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.DateTime>>("EntryDate");
        /// <summary>
        /// EntryNature is a non-nullable BreedingEventNature, while LastEventLastParityNature and
        /// LastEventNature are nullable. None of the display properties reads EntryNature.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Breeding.BreedingEventNature EntryNature
        {
            get { return GetValue(EntryNatureProperty); }
            set { SetValue(EntryNatureProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::Lanlavik.Porc.Core.Breeding.BreedingEventNature> EntryNatureProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>("EntryNature");
        /// <summary>
        /// EntryParity reaches SowRule.GetParityLabel only through GetValueOrDefault. For example,
        /// a null EntryParity arrives there as 0, and a stored 2 arrives as 2.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Int32> EntryParity
        {
            get { return GetValue(EntryParityProperty); }
            set { SetValue(EntryParityProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Int32>> EntryParityProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Int32>>("EntryParity");
        /// <summary>
        /// LastEventLastParityDate is passed unchanged, null included, to both
        /// BreederRule.GetLastEventKindLabel and BreederRule.GetLastEventDate. It is one of the
        /// inputs that keeps the display kind and display date consistent.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.DateTime> LastEventLastParityDate
        {
            get { return GetValue(LastEventLastParityDateProperty); }
            set { SetValue(LastEventLastParityDateProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.DateTime>> LastEventLastParityDateProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.DateTime>>("LastEventLastParityDate");
        /// <summary>
        /// LastEventLastParityKind is read only by LastEventKindDisplay. It is forwarded as a
        /// nullable enum with no default substituted, so BreederRule receives null when nothing is
        /// stored.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind> LastEventLastParityKind
        {
            get { return GetValue(LastEventLastParityKindProperty); }
            set { SetValue(LastEventLastParityKindProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind>> LastEventLastParityKindProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind>>("LastEventLastParityKind");
        /// <summary>
        /// LastEventLastParityNature, like the kind above, is forwarded as it stands only to
        /// GetLastEventKindLabel. LastEventDateDisplay does not use it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature> LastEventLastParityNature
        {
            get { return GetValue(LastEventLastParityNatureProperty); }
            set { SetValue(LastEventLastParityNatureProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>> LastEventLastParityNatureProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("LastEventLastParityNature");
        /// <summary>
        /// LastEventLastParityParity is the only parity value handed to SowRule without
        /// GetValueOrDefault. A null here stays null in the call, while EntryParity and
        /// ExistCovering beside it are defaulted.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Int32> LastEventLastParityParity
        {
            get { return GetValue(LastEventLastParityParityProperty); }
            set { SetValue(LastEventLastParityParityProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Int32>> LastEventLastParityParityProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Int32>>("LastEventLastParityParity");
        /// <summary>
        /// OutputDate is passed as a DateTime? to both BreederRule methods without being checked.
        /// Unlike EntryDate, a null OutputDate does not stop either call.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.DateTime> OutputDate
        {
            get { return GetValue(OutputDateProperty); }
            set { SetValue(OutputDateProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.DateTime>> OutputDateProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.DateTime>>("OutputDate");
        /// <summary>
        /// LastEventId is stored and exposed here but not read by any getter in this class, so
        /// changes to it leave every display property unaffected.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Guid> LastEventId
        {
            get { return GetValue(LastEventIdProperty); }
            set { SetValue(LastEventIdProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Guid>> LastEventIdProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Guid>>("LastEventId");
        /// <summary>
        /// LastEventDate is separate from LastEventDateDisplay. The display value comes from
        /// BreederRule.GetLastEventDate over EntryDate, LastEventLastParityDate and OutputDate, so
        /// the two can differ.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.DateTime> LastEventDate
        {
            get { return GetValue(LastEventDateProperty); }
            set { SetValue(LastEventDateProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.DateTime>> LastEventDateProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.DateTime>>("LastEventDate");
        /// <summary>
        /// LastEventKind is a nullable enum, unlike NextToLastEventKind further down, which is
        /// non-nullable.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind> LastEventKind
        {
            get { return GetValue(LastEventKindProperty); }
            set { SetValue(LastEventKindProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind>> LastEventKindProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventKind>>("LastEventKind");
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature> LastEventNature
        {
            get { return GetValue(LastEventNatureProperty); }
            set { SetValue(LastEventNatureProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>> LastEventNatureProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("LastEventNature");
        /// <summary>
        /// LastEventParity is separate from LastEventLastParityParity. Only the latter is passed to
        /// SowRule.GetParityLabel by LastEventParityDisplay.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Int32> LastEventParity
        {
            get { return GetValue(LastEventParityProperty); }
            set { SetValue(LastEventParityProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Int32>> LastEventParityProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Int32>>("LastEventParity");
        /// <summary>
        /// LastEventLocalizationId and LocalizationId are two distinct nullable Guid fields with
        /// their own descriptors. Setting one does not change the other.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Guid> LastEventLocalizationId
        {
            get { return GetValue(LastEventLocalizationIdProperty); }
            set { SetValue(LastEventLocalizationIdProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Guid>> LastEventLocalizationIdProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Guid>>("LastEventLocalizationId");
        /// <summary>
        /// NextToLastEventDate is a DateTime? that no display getter in this class reads.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.DateTime> NextToLastEventDate
        {
            get { return GetValue(NextToLastEventDateProperty); }
            set { SetValue(NextToLastEventDateProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.DateTime>> NextToLastEventDateProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.DateTime>>("NextToLastEventDate");
        /// <summary>
        /// NextToLastEventKind is declared as a plain BreedingEventKind rather than a nullable one.
        /// Code that expects null for "no event" cannot get it from this property, while it can
        /// from LastEventKind.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Breeding.BreedingEventKind NextToLastEventKind
        {
            get { return GetValue(NextToLastEventKindProperty); }
            set { SetValue(NextToLastEventKindProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::Lanlavik.Porc.Core.Breeding.BreedingEventKind> NextToLastEventKindProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::Lanlavik.Porc.Core.Breeding.BreedingEventKind>("NextToLastEventKind");
        /// <summary>
        /// ExistCovering is a bool? that reaches SowRule through GetValueOrDefault. For example,
        /// with EntryParity null, LastEventLastParityParity 3 and ExistCovering null, the call made
        /// is GetParityLabel(0, 3, false).
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Boolean> ExistCovering
        {
            get { return GetValue(ExistCoveringProperty); }
            set { SetValue(ExistCoveringProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Boolean>> ExistCoveringProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Boolean>>("ExistCovering");
        /// <summary>
        /// LastCoveringDate and LastCoveringParity are stored values only. LastEventParityDisplay
        /// tells whether a covering exists from ExistCovering, not from whether LastCoveringDate is
        /// set.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.DateTime> LastCoveringDate
        {
            get { return GetValue(LastCoveringDateProperty); }
            set { SetValue(LastCoveringDateProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.DateTime>> LastCoveringDateProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.DateTime>>("LastCoveringDate");
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Int32> LastCoveringParity
        {
            get { return GetValue(LastCoveringParityProperty); }
            set { SetValue(LastCoveringParityProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Int32>> LastCoveringParityProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Int32>>("LastCoveringParity");
        /// <summary>
        /// PreviousCoveringDate and PreviousCoveringParity sit alongside the last covering fields,
        /// but no code in this class compares or combines the two pairs.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.DateTime> PreviousCoveringDate
        {
            get { return GetValue(PreviousCoveringDateProperty); }
            set { SetValue(PreviousCoveringDateProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.DateTime>> PreviousCoveringDateProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.DateTime>>("PreviousCoveringDate");
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Int32> PreviousCoveringParity
        {
            get { return GetValue(PreviousCoveringParityProperty); }
            set { SetValue(PreviousCoveringParityProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Int32>> PreviousCoveringParityProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Int32>>("PreviousCoveringParity");
        /// <summary>
        /// LastParityCoveringCount is an int? that nothing in this class reads or keeps in line
        /// with ExistCovering. A count of 0 and ExistCovering true can both be stored at once.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Int32> LastParityCoveringCount
        {
            get { return GetValue(LastParityCoveringCountProperty); }
            set { SetValue(LastParityCoveringCountProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Int32>> LastParityCoveringCountProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Int32>>("LastParityCoveringCount");
        /// <summary>
        /// LocalizationId is the last stored property. It is independent of LastEventLocalizationId
        /// and is not used by any display getter.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Guid> LocalizationId
        {
            get { return GetValue(LocalizationIdProperty); }
            set { SetValue(LocalizationIdProperty, value); }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Guid>> LocalizationIdProperty = new EntityValueProperty<CoveringSow, CoveringSowView, global::System.Nullable<global::System.Guid>>("LocalizationId");
        #endregion // non-converter Input properties
        #endregion // input properties
        #endregion // Input and output properties
        #endregion


        #region Non-Converter Properties
        /// <summary>
        /// This property has no setter and no descriptor, so it is not stored. Each read calls
        /// BreederRule again with the current values. For example, with EntryDate set and
        /// LastEventLastParityKind, LastEventLastParityNature and OutputDate all null, the call is
        /// still made and BreederRule receives those nulls.
        /// </summary>
        public string LastEventKindDisplay
        {
            // A sow whose EntryDate is null gets a null label, as BreederRule is not called
            // without an entry date. Only the last-parity event fields and OutputDate are passed
            // here. LastEventDate, LastEventKind and LastEventNature, which are also on this view,
            // do not feed the label. The last argument is always null in this view.
            get { return EntryDate.HasValue ? BreederRule.GetLastEventKindLabel(EntryDate.Value, LastEventLastParityDate, LastEventLastParityKind, LastEventLastParityNature, OutputDate, null) : null; }
        }

        /// <summary>
        /// This getter also has no setter or descriptor, and it is the only display property that
        /// does not depend on EntryDate. It calls SowRule.GetParityLabel even when every input is
        /// null, which makes the call GetParityLabel(0, null, false).
        /// </summary>
        public string LastEventParityDisplay
        {
            // Like the two BreederRule getters, this one never throws on missing data. A null
            // EntryParity becomes 0 and a null ExistCovering becomes false before SowRule sees
            // them, so "unknown" is treated the same as "parity zero, no covering".
            // LastEventLastParityParity is passed as it stands, null included, so SowRule has to
            // handle the case where the sow has no last-parity event.
            get { return SowRule.GetParityLabel(EntryParity.GetValueOrDefault(), LastEventLastParityParity, ExistCovering.GetValueOrDefault()); }
        }

        /// <summary>
        /// This read-only value is recomputed on each read from EntryDate, LastEventLastParityDate
        /// and OutputDate. For example, with EntryDate set and both other dates null,
        /// BreederRule.GetLastEventDate still runs and receives two nulls.
        /// </summary>
        public DateTime? LastEventDateDisplay
        {
            // A null EntryDate gives a null date here too, without BreederRule being
            // called. This getter and LastEventKindDisplay take the same
            // EntryDate, LastEventLastParityDate and OutputDate, so the date shown stays
            // consistent with the kind label. Keep the two in step if one of them gets another
            // input.
            get { return EntryDate.HasValue ? BreederRule.GetLastEventDate(EntryDate.Value, LastEventLastParityDate, OutputDate) : null; }
        }
        #endregion // Non-Converter Properties
    }

}
