/*
 * Wraps a PrimitiveEntity in an editable view with a single Value property, read and written
 * through the ValueProperty descriptor. The static constructor hooks Value's Changing and Changed
 * events once for each closed TPrimitive. The handlers forward every item change to the
 * ListPrimitiveView that owns the item, so the list can react to edits of its items. Views with no
 * such owner forward nothing.
 */
using System.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Provides an editable view on a <see cref="PrimitiveEntity{TPrimitive}"/> and supports all <see cref="IEditableObject"/> data-binding capabilities.
    /// </summary>
    /// <typeparam name="TPrimitive">The type of the primitive entity value accessible via the <see cref="PrimitiveView{TPrimitive}.Value"/> property.</typeparam>
    public class PrimitiveView<TPrimitive> : EntityViewBase<PrimitiveEntity<TPrimitive>>, IPrimitiveViewInternal, IPrimitiveView
    {
        #region ValueProperty
        /// <summary>
        ///     Define <see cref="Value"/> property.
        /// </summary>
        public static readonly EntityValueProperty<PrimitiveEntity<TPrimitive>, PrimitiveView<TPrimitive>, TPrimitive> ValueProperty = new EntityValueProperty<PrimitiveEntity<TPrimitive>, PrimitiveView<TPrimitive>, TPrimitive>(
            "Value");

        /// <summary>
        /// The handlers are static and shared by every instance of this closed type; each event's
        /// EntityView tells which item changed.
        /// </summary>
        static PrimitiveView()
        {
            ValueProperty.Changing += ValueProperty_Changing;
            ValueProperty.Changed += ValueProperty_Changed;
        }

        private static void ValueProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PrimitiveEntity<TPrimitive>, PrimitiveView<TPrimitive>, TPrimitive> e)
        {
            // Null when the item is not held by a ListPrimitiveView, in which case the change is
            // not forwarded.
            ListPrimitiveView<TPrimitive> listView = e.EntityView.OwnerListPrimitiveView;
            if (listView != null)
            {
                listView.OnItemChanged(e);
            }
        }

        private static void ValueProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PrimitiveEntity<TPrimitive>, PrimitiveView<TPrimitive>, TPrimitive> e)
        {
            ListPrimitiveView<TPrimitive> listView = e.EntityView.OwnerListPrimitiveView;
            if (listView != null)
            {
                listView.OnItemChanging(e);
            }
        }

        /// <summary>
        /// Gets/sets a primitive value from the underlying primitive entity.
        /// </summary>
        public TPrimitive Value
        {
            // Access goes through GetValue and SetValue with ValueProperty, so sets pass through
            // the descriptor's change handling and raise Changing and Changed.
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// The explicit member returns the value boxed as object for callers that do not know
        /// TPrimitive.
        /// </summary>
        object IPrimitiveViewInternal.Value
        {
            get
            {
                return this.Value;
            }
        }
        #endregion

        #region IPrimitiveViewInternal Members

        internal ListPrimitiveView<TPrimitive> OwnerListPrimitiveView
        {
            get
            {
                // Returns null when there is no owner list or when the owner is a different kind
                // of list view.
                ListPrimitiveView<TPrimitive> owner = this.OwnerListView as ListPrimitiveView<TPrimitive>;
                if (owner != null)
                {
                    return owner;
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion
    }
}
