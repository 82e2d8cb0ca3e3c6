namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Raised once an item was inserted in a list view.
    /// </summary>
    public class InsertItemEventArgs<TEntityView> : AddItemEventArgs<TEntityView>
    {
        /// <summary>
        /// Raised by <paramref name="listView"/> for <paramref name="newItem"/>, now at <paramref name="index"/>.
        /// </summary>
        public InsertItemEventArgs(IListPropertyDescriptor<TEntityView> listPropertyDescriptor, ListView<TEntityView> listView, TEntityView newItem, int index)
            : base(listPropertyDescriptor, listView, newItem, index)
        {
        }
    }
}
