/*
 * Presents a production unit entity as a view whose values are read and written through named
 * property descriptors instead of backing fields. Each public static descriptor carries the entity
 * type, this view type, a value type and a string name. Each instance property forwards to the
 * base class's GetValue or SetValue with its matching descriptor. Address is the only member
 * backed by a reference descriptor and has only a getter. Activities is the only list-valued
 * member.
 */
using System.Collections.Generic;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Thirds.Address;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Company.Navigations.SelectFarmGroup
{
    /// <summary>
    /// The base is closed over ProductionUnit, and every descriptor below repeats ProductionUnit
    /// and ProductionUnitView as its first two type arguments, so the view and its descriptors are
    /// keyed to the same entity and view pair.
    /// </summary>
    public class ProductionUnitView : EntityViewBase<ProductionUnit>
    {
        /// <summary>
        /// Descriptor for the view instance itself. Unlike every other descriptor here, it is built
        /// without a name string, and no property in this class reads it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ProductionUnit, ProductionUnitView> ProductionUnitViewInstance = new EntityInstanceProperty<ProductionUnit, ProductionUnitView>();

        /// <summary>
        /// Descriptors are static readonly, so one instance of each is shared by every
        /// ProductionUnitView. The string argument is the only tie between a descriptor and the
        /// member it serves, and in this class it always equals the property name, so a rename must
        /// change both.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.Guid> IdProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, System.Guid>("Id");

        /// <summary>
        /// SiteId, like Id and FarmId, is a non-nullable Guid, so unlike the date, flag and
        /// specialization members it has no null state to mark a missing value.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.Guid> SiteIdProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, System.Guid>("SiteId");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.Guid> FarmIdProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, System.Guid>("FarmId");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> NameProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("Name");

        /// <summary>
        /// SiteNumber, CompanyNumber and LivestockNumber are typed as strings, and this class does
        /// no parsing or formatting of them, so leading zeros or non-digit characters are kept as
        /// given.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> SiteNumberProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("SiteNumber");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> CompanyNumberProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("CompanyNumber");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> LivestockNumberProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("LivestockNumber");

        /// <summary>
        /// List-of-primitive descriptor with three type arguments: the ProductionUnitActivity items
        /// are held in the list as they are. Address's reference descriptor, by contrast, adds a
        /// fourth argument naming the view type that wraps its entity.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<ProductionUnit, ProductionUnitView, ProductionUnitActivity> ActivitiesProperty = new EntityListPrimitiveProperty<ProductionUnit, ProductionUnitView, ProductionUnitActivity>("Activities");

        /// <summary>
        /// Declared with a non-nullable value type, whereas Specialization below is declared
        /// nullable, so only Specialization can hold null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, ProductionUnitType> ProductionUnitTypeProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, ProductionUnitType>("ProductionUnitType");

        /// <summary>
        /// The entity type is written with the Core.Thirds prefix, and PostalAddressView is the
        /// same type the Address getter passes to GetValue, so the two must change together.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<ProductionUnit, ProductionUnitView, Core.Thirds.PostalAddress, PostalAddressView> AddressProperty = new EntityReferenceProperty<ProductionUnit, ProductionUnitView, Core.Thirds.PostalAddress, PostalAddressView>("Address");

        /// <summary>
        /// Tel, Mobile, Fax and EMail are plain string descriptors, and this class applies no
        /// format check to any of them.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> TelProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("Tel");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> MobileProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("Mobile");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> FaxProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("Fax");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> EMailProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("EMail");

        /// <summary>
        /// A nullable bool gives three states. Code reading IsMain or IsActive must treat null
        /// apart from false: for example, IsMain == true evaluates to false when IsMain is null,
        /// and so does IsMain == false.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, bool?> IsMainProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, bool?>("IsMain");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, bool?> IsActiveProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, bool?>("IsActive");

        /// <summary>
        /// Nullable, so null here is distinct from every ProductionUnitSpecialization value.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, ProductionUnitSpecialization?> SpecializationProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, ProductionUnitSpecialization?>("Specialization");

        /// <summary>
        /// With C# lifted operators, a comparison against a null date is false either way. For
        /// example, ObservationDateMax &gt; someDate and ObservationDateMax &lt;= someDate are both
        /// false when ObservationDateMax is null, and the same holds for LastWeaningDate.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.DateTime?> ObservationDateMaxProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, System.DateTime?>("ObservationDateMax");

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.DateTime?> LastWeaningDateProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, System.DateTime?>("LastWeaningDate");

        /// <summary>
        /// Each accessor passes its descriptor together with a type argument equal to that
        /// descriptor's value type, here Guid for IdProperty. Keep the two aligned when changing a
        /// member's type.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get { return GetValue<System.Guid>(IdProperty); }
            set { SetValue<System.Guid>(IdProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid SiteId
        {
            get { return GetValue<System.Guid>(SiteIdProperty); }
            set { SetValue<System.Guid>(SiteIdProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid FarmId
        {
            get { return GetValue<System.Guid>(FarmIdProperty); }
            set { SetValue<System.Guid>(FarmIdProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue<string>(NameProperty); }
            set { SetValue<string>(NameProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SiteNumber
        {
            get { return GetValue<string>(SiteNumberProperty); }
            set { SetValue<string>(SiteNumberProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string CompanyNumber
        {
            get { return GetValue<string>(CompanyNumberProperty); }
            set { SetValue<string>(CompanyNumberProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string LivestockNumber
        {
            get { return GetValue<string>(LivestockNumberProperty); }
            set { SetValue<string>(LivestockNumberProperty, value); }
        }

        /// <summary>
        /// The getter returns the stored list as an IList. The setter hands a whole list to
        /// SetValue, so assigning Activities stores a different list rather than editing items in
        /// place.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<ProductionUnitActivity> Activities
        {
            get { return GetValue<IList<ProductionUnitActivity>>(ActivitiesProperty); }
            // Passes the caller's list to SetValue.
            set { SetValue<IList<ProductionUnitActivity>>(ActivitiesProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ProductionUnitType ProductionUnitType
        {
            get { return GetValue<ProductionUnitType>(ProductionUnitTypeProperty); }
            set { SetValue<ProductionUnitType>(ProductionUnitTypeProperty, value); }
        }

        /// <summary>
        /// Getter only: Address cannot be reassigned through this class. Reads return the
        /// PostalAddressView that GetValue yields for AddressProperty.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PostalAddressView Address
        {
            get { return GetValue<PostalAddressView>(AddressProperty); }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Tel
        {
            get { return GetValue<string>(TelProperty); }
            set { SetValue<string>(TelProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Mobile
        {
            get { return GetValue<string>(MobileProperty); }
            set { SetValue<string>(MobileProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Fax
        {
            get { return GetValue<string>(FaxProperty); }
            set { SetValue<string>(FaxProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EMail
        {
            get { return GetValue<string>(EMailProperty); }
            set { SetValue<string>(EMailProperty, value); }
        }

        /// <summary>
        /// Same three-state rule as IsMainProperty above: a null value is not the same as false.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsMain
        {
            get { return GetValue<bool?>(IsMainProperty); }
            set { SetValue<bool?>(IsMainProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsActive
        {
            get { return GetValue<bool?>(IsActiveProperty); }
            set { SetValue<bool?>(IsActiveProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ProductionUnitSpecialization? Specialization
        {
            get { return GetValue<ProductionUnitSpecialization?>(SpecializationProperty); }
            set { SetValue<ProductionUnitSpecialization?>(SpecializationProperty, value); }
        }

        /// <summary>
        /// Same null-comparison rule as the descriptor above applies when reading this value.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? ObservationDateMax
        {
            get { return GetValue<System.DateTime?>(ObservationDateMaxProperty); }
            set { SetValue<System.DateTime?>(ObservationDateMaxProperty, value); }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? LastWeaningDate
        {
            get { return GetValue<System.DateTime?>(LastWeaningDateProperty); }
            set { SetValue<System.DateTime?>(LastWeaningDateProperty, value); }
        }
    }
}
