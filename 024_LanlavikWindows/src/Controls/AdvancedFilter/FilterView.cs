/*
 * Declares the persisted properties of a filter row view over the Filter entity: the id, the
 * chosen field id, the criterion, one untyped Value, a list of entity keys and the ToBeDefined
 * flag. Each is a static property descriptor plus a wrapper that reads and writes through GetValue
 * and SetValue. The static constructor subscribes handlers to these descriptors' events.
 */
namespace Lanlavik.Windows.Controls.AdvancedFilter
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using Lanlavik.Data;
    using Lanlavik.Data.AdvancedFilter;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using Lanlavik.Windows.Lookups.LookupKinds;
    using Lanlavik.Windows.Rights;

    public partial class FilterView : EntityViewBase<Filter>
    {
        /// <summary>
        /// Its Initialized and SetDefaultValues events load the editors for an existing row and
        /// create an empty ValueList for a new one.
        /// </summary>
        public static readonly EntityInstanceProperty<Filter, FilterView> FilterViewInstanceProperty = new EntityInstanceProperty<Filter, FilterView>();
        public static readonly EntityValueProperty<Filter, FilterView, Guid> IdProperty = new EntityValueProperty<Filter, FilterView, Guid>("Id");
        public static readonly EntityValueProperty<Filter, FilterView, string> FilterFieldIdProperty = new EntityValueProperty<Filter, FilterView, string>("FilterFieldId");
        /// <summary>
        /// Nullable: null means no criterion is chosen. Its Changing event clears the value or the
        /// list when the criterion moves into or out of In and NotIn.
        /// </summary>
        public static readonly EntityValueProperty<Filter, FilterView, Criterion?> CriterionProperty = new EntityValueProperty<Filter, FilterView, Criterion?>("Criterion");
        /// <summary>
        /// The typed editors write bool, DateTime, decimal, int, string or a lookup object here, or
        /// null.
        /// </summary>
        public static readonly EntityValueProperty<Filter, FilterView, object> ValueProperty = new EntityValueProperty<Filter, FilterView, object>("Value");
        /// <summary>
        /// Keys selected for In and NotIn; cleared when the criterion leaves them.
        /// </summary>
        public static readonly EntityListPrimitiveProperty<Filter, FilterView, EntityKey> ValueListProperty = new EntityListPrimitiveProperty<Filter, FilterView, EntityKey>("ValueList");
        /// <summary>
        /// When true, every value editor's right type is Hidden, so no value is entered on this
        /// row.
        /// </summary>
        public static readonly EntityValueProperty<Filter, FilterView, bool> ToBeDefinedProperty = new EntityValueProperty<Filter, FilterView, bool>("ToBeDefined");

        public Guid Id
        {
            get
            {
                return this.GetValue(IdProperty);
            }

            set
            {
                this.SetValue(IdProperty, value);
            }
        }

        public string FilterFieldId
        {
            get
            {
                return this.GetValue(FilterFieldIdProperty);
            }

            set
            {
                this.SetValue(FilterFieldIdProperty, value);
            }
        }

        public Criterion? Criterion
        {
            get
            {
                return this.GetValue(CriterionProperty);
            }

            set
            {
                this.SetValue(CriterionProperty, value);
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "Le nom est incrit dans la base, on ne peut pas le modifier")]
        public object Value
        {
            get
            {
                return this.GetValue(ValueProperty);
            }

            set
            {
                this.SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// SetDefaultValues installs a new empty list through this setter.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public IList<EntityKey> ValueList
        {
            get
            {
                return this.GetValue(ValueListProperty);
            }

            set
            {
                this.SetValue(ValueListProperty, value);
            }
        }

        public bool ToBeDefined
        {
            get
            {
                return this.GetValue(ToBeDefinedProperty);
            }

            set
            {
                this.SetValue(ToBeDefinedProperty, value);
            }
        }
    }
}
