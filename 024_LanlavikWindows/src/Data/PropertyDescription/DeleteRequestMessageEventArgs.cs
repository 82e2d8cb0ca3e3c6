using System.Collections.Generic;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Asks the message that confirms the deletion of items of a list view (null: the default message).
    /// </summary>
    public class DeleteRequestMessageEventArgs<TEntityView> : ListPropertyEventArgs<TEntityView>
    {
        /// <summary>
        /// Raised by <paramref name="listView"/> before <paramref name="deleteItems"/> are deleted.
        /// </summary>
        public DeleteRequestMessageEventArgs(IListPropertyDescriptor<TEntityView> listPropertyDescriptor, ListView<TEntityView> listView, IList<TEntityView> deleteItems)
            : base(listPropertyDescriptor, listView)
        {
            DeleteItems = deleteItems;
        }

        /// <summary>
        /// The items to delete.
        /// </summary>
        public IList<TEntityView> DeleteItems { get; private set; }

        /// <summary>
        /// The message to show.
        /// </summary>
        public string Message { get; set; }
    }
}
