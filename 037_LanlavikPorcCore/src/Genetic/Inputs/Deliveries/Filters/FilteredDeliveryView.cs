/*
 * Declares the filtered delivery row view as an entity view over FilteredDelivery. Each field has
 * a static property descriptor built from the name of its CLR property. Each CLR property reads
 * and writes through GetValue and SetValue with that descriptor, with no backing field of its own.
 * The custom part of the class builds on IsEdited, IsExported, DeliveryNo, Id and
 * RecipientThirdId.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters
{
    public partial class FilteredDeliveryView : EntityViewBase<FilteredDelivery>
    {
        #region Property descriptions

        /// <summary>
        /// Unlike the value descriptors below, this one is created without a property name.
        /// </summary>
        public static readonly EntityInstanceProperty<FilteredDelivery, FilteredDeliveryView> FilteredDeliveryViewInstance =
            new EntityInstanceProperty<FilteredDelivery, FilteredDeliveryView>();

        /// <summary>
        /// The exported-status command passes this id to the delivery service to identify the
        /// delivery.
        /// </summary>
        public static readonly EntityValueProperty<FilteredDelivery, FilteredDeliveryView, Guid> IdProperty =
            new EntityValueProperty<FilteredDelivery, FilteredDeliveryView, Guid>(nameof(Id));

        /// <summary>
        /// The descriptor names come from nameof, so renaming a CLR property renames its descriptor
        /// key along with it.
        /// </summary>
        public static readonly EntityValueProperty<FilteredDelivery, FilteredDeliveryView, string> DeliveryNoProperty =
            new EntityValueProperty<FilteredDelivery, FilteredDeliveryView, string>(nameof(DeliveryNo));

        /// <summary>
        /// Nullable; the right-type rule treats null the same as false.
        /// </summary>
        public static readonly EntityValueProperty<FilteredDelivery, FilteredDeliveryView, bool?> IsEditedProperty =
            new EntityValueProperty<FilteredDelivery, FilteredDeliveryView, bool?>(nameof(IsEdited));

        /// <summary>
        /// The cancel command writes this descriptor directly with SetValueWithoutEdit once the
        /// service reports success.
        /// </summary>
        public static readonly EntityValueProperty<FilteredDelivery, FilteredDeliveryView, bool?> IsExportedProperty =
            new EntityValueProperty<FilteredDelivery, FilteredDeliveryView, bool?>(nameof(IsExported));

        public static readonly EntityValueProperty<FilteredDelivery, FilteredDeliveryView, DateTime?> DeliveryDateProperty =
            new EntityValueProperty<FilteredDelivery, FilteredDeliveryView, DateTime?>(nameof(DeliveryDate));

        /// <summary>
        /// Non-nullable, unlike the date and number fields. The recipient code and name getters
        /// load the third for this id each time they are read.
        /// </summary>
        public static readonly EntityValueProperty<FilteredDelivery, FilteredDeliveryView, Guid> RecipientThirdIdProperty =
            new EntityValueProperty<FilteredDelivery, FilteredDeliveryView, Guid>(nameof(RecipientThirdId));

        public static readonly EntityValueProperty<FilteredDelivery, FilteredDeliveryView, int?> TattooedNumberProperty =
            new EntityValueProperty<FilteredDelivery, FilteredDeliveryView, int?>(nameof(TattooedNumber));

        #endregion

        #region Constructors

        public FilteredDeliveryView()
        {
        }

        #endregion

        #region Entity properties

        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public string DeliveryNo
        {
            get { return GetValue(DeliveryNoProperty); }
            set { SetValue(DeliveryNoProperty, value); }
        }

        public bool? IsEdited
        {
            get { return GetValue(IsEditedProperty); }
            set { SetValue(IsEditedProperty, value); }
        }

        public bool? IsExported
        {
            get { return GetValue(IsExportedProperty); }
            set { SetValue(IsExportedProperty, value); }
        }

        public DateTime? DeliveryDate
        {
            get { return GetValue(DeliveryDateProperty); }
            set { SetValue(DeliveryDateProperty, value); }
        }

        public Guid RecipientThirdId
        {
            get { return GetValue(RecipientThirdIdProperty); }
            set { SetValue(RecipientThirdIdProperty, value); }
        }

        public int? TattooedNumber
        {
            get { return GetValue(TattooedNumberProperty); }
            set { SetValue(TattooedNumberProperty, value); }
        }

        #endregion
    }
}
