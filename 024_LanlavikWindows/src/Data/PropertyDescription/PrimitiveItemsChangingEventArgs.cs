using System.Collections.Generic;
using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Raised before a list of primitive values is replaced: handlers may change <see cref="ProposedItems"/>, or keep the
    /// current items with <see cref="CancelItems"/>.
    /// </summary>
    public class PrimitiveItemsChangingEventArgs<TPrimitive> : WeakEventArgs
    {
        /// <summary>
        /// The list <paramref name="listPrimitive"/> of <paramref name="property"/> is to hold <paramref name="proposedItems"/>.
        /// </summary>
        public PrimitiveItemsChangingEventArgs(Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor property, ListPrimitive<TPrimitive> listPrimitive, IList<TPrimitive> proposedItems)
        {
            Property = property;
            ListPrimitive = listPrimitive;
            ProposedItems = proposedItems;
        }

        /// <summary>
        /// The list property.
        /// </summary>
        public Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor Property { get; private set; }

        /// <summary>
        /// The current list (null if none).
        /// </summary>
        public ListPrimitive<TPrimitive> ListPrimitive { get; private set; }

        /// <summary>
        /// The current items (null if no list).
        /// </summary>
        public IList<TPrimitive> CurrentItems
        {
            get { return ListPrimitive; }
        }

        /// <summary>
        /// The proposed items (null to drop the list).
        /// </summary>
        public IList<TPrimitive> ProposedItems { get; private set; }

        /// <summary>
        /// True to keep the current items.
        /// </summary>
        public bool CancelItems { get; set; }
    }
}
