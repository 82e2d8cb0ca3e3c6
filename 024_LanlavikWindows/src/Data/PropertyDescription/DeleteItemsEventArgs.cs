using System.Collections.Generic;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Raised once items were deleted from a list view.
    /// </summary>
    public class DeleteItemsEventArgs<TEntityView> : ListPropertyEventArgs<TEntityView>
    {
        /// <summary>
        /// Raised by <paramref name="listView"/> for <paramref name="deleteItems"/>.
        /// </summary>
        public DeleteItemsEventArgs(IListPropertyDescriptor<TEntityView> listPropertyDescriptor, ListView<TEntityView> listView, IList<TEntityView> deleteItems)
            : base(listPropertyDescriptor, listView)
        {
            DeleteItems = deleteItems;
        }

        /// <summary>
        /// The deleted items.
        /// </summary>
        public IList<TEntityView> DeleteItems { get; private set; }
    }
}
