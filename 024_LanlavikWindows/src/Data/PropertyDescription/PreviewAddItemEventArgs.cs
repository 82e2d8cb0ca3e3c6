namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Raised before an item is added at the end of a list view.
    /// </summary>
    public class PreviewAddItemEventArgs<TEntityView> : ListPreviewAddItemEventArgsBase<TEntityView>
    {
        /// <summary>
        /// Raised by <paramref name="listView"/> for <paramref name="newItem"/>.
        /// </summary>
        public PreviewAddItemEventArgs(IListPropertyDescriptor<TEntityView> listPropertyDescriptor, ListView<TEntityView> listView, TEntityView newItem)
            : base(listPropertyDescriptor, listView, newItem)
        {
        }
    }
}
