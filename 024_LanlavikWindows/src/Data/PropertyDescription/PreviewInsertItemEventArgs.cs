namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Raised before an item is inserted in a list view.
    /// </summary>
    public class PreviewInsertItemEventArgs<TEntityView> : ListPreviewAddItemEventArgsBase<TEntityView>
    {
        /// <summary>
        /// Raised by <paramref name="listView"/> for <paramref name="newItem"/> at <paramref name="index"/>.
        /// </summary>
        public PreviewInsertItemEventArgs(IListPropertyDescriptor<TEntityView> listPropertyDescriptor, ListView<TEntityView> listView, TEntityView newItem, int index)
            : base(listPropertyDescriptor, listView, newItem)
        {
            Index = index;
        }

        /// <summary>
        /// Where the item goes.
        /// </summary>
        public int Index { get; private set; }
    }
}
