namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Raised once an item was added to a list view.
    /// </summary>
    public class AddItemEventArgs<TEntityView> : ListPropertyEventArgs<TEntityView>
    {
        /// <summary>
        /// Raised by <paramref name="listView"/> for <paramref name="newItem"/>, now at <paramref name="index"/>.
        /// </summary>
        public AddItemEventArgs(IListPropertyDescriptor<TEntityView> listPropertyDescriptor, ListView<TEntityView> listView, TEntityView newItem, int index)
            : base(listPropertyDescriptor, listView)
        {
            NewItem = newItem;
            Index = index;
        }

        /// <summary>
        /// The added item.
        /// </summary>
        public TEntityView NewItem { get; private set; }

        /// <summary>
        /// Where the item is.
        /// </summary>
        public int Index { get; private set; }
    }
}
