using System.Collections.Generic;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Raised before items are deleted from a list view; <see cref="Lanlavik.ComponentModel.WeakEventArgs.Handled"/> keeps them.
    /// </summary>
    public class PreviewDeleteItemsEventArgs<TEntityView> : ListPropertyEventArgs<TEntityView>
    {
        /// <summary>
        /// Raised by <paramref name="listView"/> for <paramref name="deleteItems"/>.
        /// </summary>
        public PreviewDeleteItemsEventArgs(IListPropertyDescriptor<TEntityView> listPropertyDescriptor, ListView<TEntityView> listView, IList<TEntityView> deleteItems)
            : base(listPropertyDescriptor, listView)
        {
            DeleteItems = deleteItems;
        }

        /// <summary>
        /// The items to delete.
        /// </summary>
        public IList<TEntityView> DeleteItems { get; private set; }
    }
}
