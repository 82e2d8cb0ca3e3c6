/*
 * Declares the bindable columns of a per-row view over a LiveStockListBoar record. Each column has
 * one static descriptor, created with the column name as a string and the value type as a generic
 * argument, and a matching instance property that reads and writes through GetValue and SetValue
 * with that descriptor. The hand-written half of this partial class, based on
 * EntityViewBase<LiveStockListBoar>, builds Age, StartDate, EndDate and RegisterNoForSort from
 * these properties. Its DependOn attributes name BirthDate, OutputDate and Kind by the same
 * strings used here, so renaming one of those strings also means updating those attributes.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.ResultLiveStockListBoar
{
    using System;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <summary>
    /// Propriétés de la vue sur le type LiveStockListBoar.
    /// </summary>
    public partial class LiveStockListBoarView
    {
        /// <summary>
        /// The only descriptor built without a column name and the only EntityInstanceProperty
        /// here; no property below reads it.
        /// </summary>
        public static readonly EntityInstanceProperty<LiveStockListBoar, LiveStockListBoarView> LiveStockListBoarViewInstance = new EntityInstanceProperty<LiveStockListBoar, LiveStockListBoarView>();

        /// <summary>
        /// BreederId is the only identifier typed as a non-nullable Guid; the breed, third-party
        /// and farm identifiers further down are Guid? and can hold null.
        /// </summary>
        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, Guid> BreederIdProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, Guid>("BreederId");

        /// <summary>
        /// RegisterNo is the raw value that RegisterNoForSort passes to
        /// BreederRule.RegisterNoForSort to get the sortable form.
        /// </summary>
        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, string> RegisterNoProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, string>("RegisterNo");

        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, string> AdditionalNoProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, string>("AdditionalNo");

        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, string> SpecificNoProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, string>("SpecificNo");

        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, string> OriginNoProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, string>("OriginNo");

        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, string> NameProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, string>("Name");

        /// <summary>
        /// Kind decides which date pair StartDate and EndDate return: BoarKind.Breeding gives
        /// EntryDate and OutputDate, and every other kind gives StartProductionDate and
        /// EndProductionDate.
        /// </summary>
        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, BoarKind> KindProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, BoarKind>("Kind");

        /// <summary>
        /// Returned as StartDate only when Kind is BoarKind.Breeding.
        /// </summary>
        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, DateTime?> EntryDateProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, DateTime?>("EntryDate");

        /// <summary>
        /// OutputDate serves two roles: it is EndDate for a Breeding boar, and whenever it is set,
        /// Age is measured up to it instead of up to today. A boar whose output date falls 400 days
        /// after its birth date keeps an Age of 400, however long ago it left.
        /// </summary>
        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, DateTime?> OutputDateProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, DateTime?>("OutputDate");

        /// <summary>
        /// Returned as StartDate for any Kind other than BoarKind.Breeding.
        /// </summary>
        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, DateTime?> StartProductionDateProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, DateTime?>("StartProductionDate");

        /// <summary>
        /// Returned as EndDate for any Kind other than BoarKind.Breeding, even when OutputDate is
        /// also filled.
        /// </summary>
        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, DateTime?> EndProductionDateProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, DateTime?>("EndProductionDate");

        /// <summary>
        /// BirthDate is nullable here; a row without it has no Age.
        /// </summary>
        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, DateTime?> BirthDateProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, DateTime?>("BirthDate");

        /// <summary>
        /// Nullable, so a row may have no breed.
        /// </summary>
        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, Guid?> BreedIdProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, Guid?>("BreedId");

        /// <summary>
        /// Father and mother are held only as additional-number strings, not as identifiers.
        /// </summary>
        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, string> AdditionalNoFatherProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, string>("AdditionalNoFather");

        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, string> AdditionalNoMotherProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, string>("AdditionalNoMother");

        /// <summary>
        /// The three third-party references that follow are each optional, and any combination of
        /// them may be null.
        /// </summary>
        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, Guid?> BirthThirdIdProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, Guid?>("BirthThirdId");

        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, Guid?> OriginThirdIdProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, Guid?>("OriginThirdId");

        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, Guid?> CenterAIThirdIdProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, Guid?>("CenterAIThirdId");

        /// <summary>
        /// Named FarmAIId rather than with the ThirdId suffix used by the neighbouring references.
        /// </summary>
        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, Guid?> FarmAIIdProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, Guid?>("FarmAIId");

        /// <summary>
        /// Nullable; a boar with no recorded covering has no value here.
        /// </summary>
        public static readonly EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, DateTime?> LastCoveringDateProperty = new EntityValueProperty<LiveStockListBoar, LiveStockListBoarView, DateTime?>("LastCoveringDate");

        public Guid BreederId
        {
            // The explicit cast to IInputPropertyDescriptor<T> picks the typed overload. Because a
            // cast to an interface compiles for any class that is not sealed, a mismatch between
            // the descriptor's type argument and T surfaces only at run time as an
            // InvalidCastException.
            get { return GetValue<Guid>((IInputPropertyDescriptor<Guid>)BreederIdProperty); }
            // Writes go through the same descriptor as reads, so a property's getter and setter
            // must name the same static field.
            set { SetValue<Guid>((IInputPropertyDescriptor<Guid>)BreederIdProperty, value); }
        }

        public string RegisterNo
        {
            // The string accessors below follow the same pattern; a null stored value is returned
            // as is, and no empty-string substitution is done here.
            get { return GetValue<string>((IInputPropertyDescriptor<string>)RegisterNoProperty); }
            set { SetValue<string>((IInputPropertyDescriptor<string>)RegisterNoProperty, value); }
        }

        public string AdditionalNo
        {
            get { return GetValue<string>((IInputPropertyDescriptor<string>)AdditionalNoProperty); }
            set { SetValue<string>((IInputPropertyDescriptor<string>)AdditionalNoProperty, value); }
        }

        public string SpecificNo
        {
            get { return GetValue<string>((IInputPropertyDescriptor<string>)SpecificNoProperty); }
            set { SetValue<string>((IInputPropertyDescriptor<string>)SpecificNoProperty, value); }
        }

        public string OriginNo
        {
            get { return GetValue<string>((IInputPropertyDescriptor<string>)OriginNoProperty); }
            set { SetValue<string>((IInputPropertyDescriptor<string>)OriginNoProperty, value); }
        }

        public string Name
        {
            get { return GetValue<string>((IInputPropertyDescriptor<string>)NameProperty); }
            set { SetValue<string>((IInputPropertyDescriptor<string>)NameProperty, value); }
        }

        public BoarKind Kind
        {
            // Read by StartDate and EndDate on every access, so changing Kind switches both
            // derived dates at once.
            get { return GetValue<BoarKind>((IInputPropertyDescriptor<BoarKind>)KindProperty); }
            set { SetValue<BoarKind>((IInputPropertyDescriptor<BoarKind>)KindProperty, value); }
        }

        public DateTime? EntryDate
        {
            // EntryDate has no effect on Age; only BirthDate, OutputDate and today's date do.
            get { return GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)EntryDateProperty); }
            set { SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)EntryDateProperty, value); }
        }

        public DateTime? OutputDate
        {
            // Age's DependOn attribute lists OutputDate, so this property's name must stay in step
            // with that attribute string.
            get { return GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)OutputDateProperty); }
            set { SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)OutputDateProperty, value); }
        }

        public DateTime? StartProductionDate
        {
            get { return GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)StartProductionDateProperty); }
            set { SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)StartProductionDateProperty, value); }
        }

        public DateTime? EndProductionDate
        {
            get { return GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)EndProductionDateProperty); }
            set { SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)EndProductionDateProperty, value); }
        }

        public DateTime? BirthDate
        {
            // When this returns null, Age returns null before OutputDate is looked at. Otherwise
            // Age is the whole-day difference, for example 365 days from birth to today when no
            // OutputDate is set.
            get { return GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)BirthDateProperty); }
            set { SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)BirthDateProperty, value); }
        }

        public Guid? BreedId
        {
            // Same nullable Guid pattern as the third-party identifiers below.
            get { return GetValue<Guid?>((IInputPropertyDescriptor<Guid?>)BreedIdProperty); }
            set { SetValue<Guid?>((IInputPropertyDescriptor<Guid?>)BreedIdProperty, value); }
        }

        public string AdditionalNoFather
        {
            // The father and mother numbers are stored independently, so either can be null while
            // the other is filled.
            get { return GetValue<string>((IInputPropertyDescriptor<string>)AdditionalNoFatherProperty); }
            set { SetValue<string>((IInputPropertyDescriptor<string>)AdditionalNoFatherProperty, value); }
        }

        public string AdditionalNoMother
        {
            get { return GetValue<string>((IInputPropertyDescriptor<string>)AdditionalNoMotherProperty); }
            set { SetValue<string>((IInputPropertyDescriptor<string>)AdditionalNoMotherProperty, value); }
        }

        public Guid? BirthThirdId
        {
            // Reads the nullable birth third-party reference through its descriptor.
            get { return GetValue<Guid?>((IInputPropertyDescriptor<Guid?>)BirthThirdIdProperty); }
            set { SetValue<Guid?>((IInputPropertyDescriptor<Guid?>)BirthThirdIdProperty, value); }
        }

        public Guid? OriginThirdId
        {
            get { return GetValue<Guid?>((IInputPropertyDescriptor<Guid?>)OriginThirdIdProperty); }
            set { SetValue<Guid?>((IInputPropertyDescriptor<Guid?>)OriginThirdIdProperty, value); }
        }

        public Guid? CenterAIThirdId
        {
            // Reads and writes the artificial-insemination centre reference with the same nullable
            // pattern.
            get { return GetValue<Guid?>((IInputPropertyDescriptor<Guid?>)CenterAIThirdIdProperty); }
            set { SetValue<Guid?>((IInputPropertyDescriptor<Guid?>)CenterAIThirdIdProperty, value); }
        }

        public Guid? FarmAIId
        {
            // FarmAIId uses a Guid? descriptor, so its accessor type must stay Guid? to match the
            // cast.
            get { return GetValue<Guid?>((IInputPropertyDescriptor<Guid?>)FarmAIIdProperty); }
            set { SetValue<Guid?>((IInputPropertyDescriptor<Guid?>)FarmAIIdProperty, value); }
        }

        public DateTime? LastCoveringDate
        {
            // A new column needs both a static descriptor and a property like this one, with the
            // same name string and value type in each. A derived property that depends on it must
            // also name that string in a DependOn attribute.
            get { return GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)LastCoveringDateProperty); }
            set { SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)LastCoveringDateProperty, value); }
        }
    }
}
