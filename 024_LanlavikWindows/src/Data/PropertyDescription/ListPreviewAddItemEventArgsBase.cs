namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Raised before an item is added to a list view; <see cref="Lanlavik.ComponentModel.WeakEventArgs.Handled"/> refuses it.
    /// </summary>
    public abstract class ListPreviewAddItemEventArgsBase<TEntityView> : ListPropertyEventArgs<TEntityView>
    {
        /// <summary>
        /// Raised by <paramref name="listView"/> for <paramref name="newItem"/>.
        /// </summary>
        protected ListPreviewAddItemEventArgsBase(IListPropertyDescriptor<TEntityView> listPropertyDescriptor, ListView<TEntityView> listView, TEntityView newItem)
            : base(listPropertyDescriptor, listView)
        {
            NewItem = newItem;
        }

        /// <summary>
        /// The item to add.
        /// </summary>
        public TEntityView NewItem { get; private set; }
    }
}
