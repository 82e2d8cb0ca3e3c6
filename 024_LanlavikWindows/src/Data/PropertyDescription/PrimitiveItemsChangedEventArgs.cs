using System.Collections.Generic;
using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Raised once a list of primitive values was replaced.
    /// </summary>
    public class PrimitiveItemsChangedEventArgs<TPrimitive> : WeakEventArgs
    {
        /// <summary>
        /// The list of <paramref name="property"/> is now <paramref name="listPrimitive"/>.
        /// </summary>
        public PrimitiveItemsChangedEventArgs(Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor property, ListPrimitive<TPrimitive> listPrimitive)
        {
            Property = property;
            ListPrimitive = listPrimitive;
        }

        /// <summary>
        /// The list property.
        /// </summary>
        public Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor Property { get; private set; }

        /// <summary>
        /// The list (null if none).
        /// </summary>
        public ListPrimitive<TPrimitive> ListPrimitive { get; private set; }

        /// <summary>
        /// The items (null if no list).
        /// </summary>
        public IList<TPrimitive> CurrentItems
        {
            get { return ListPrimitive; }
        }

        /// <summary>
        /// The view of the list, whose owner is the entity view (null if no list).
        /// </summary>
        public ListPrimitiveView<TPrimitive> ListView
        {
            get { return ListPrimitive == null ? null : ListPrimitive.PrimitiveViews; }
        }
    }
}
