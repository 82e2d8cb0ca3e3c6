namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Raised once the current item of a list view has changed.
    /// </summary>
    public class CurrentItemChangeEventArgs<TEntityView> : ListPropertyEventArgs<TEntityView>
    {
        /// <summary>
        /// Raised by <paramref name="listView"/>, whose current item was <paramref name="oldCurrentItem"/>.
        /// </summary>
        public CurrentItemChangeEventArgs(IListPropertyDescriptor<TEntityView> listPropertyDescriptor, ListView<TEntityView> listView, TEntityView oldCurrentItem)
            : base(listPropertyDescriptor, listView)
        {
            OldCurrentItem = oldCurrentItem;
        }

        /// <summary>
        /// The previous current item.
        /// </summary>
        public TEntityView OldCurrentItem { get; private set; }

        /// <summary>
        /// The new current item.
        /// </summary>
        public TEntityView NewCurrentItem
        {
            get { return ListView.CurrentItem; }
        }
    }
}
