namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Raised before the current item of a list view changes; <see cref="Lanlavik.ComponentModel.WeakEventArgs.Handled"/> keeps it.
    /// </summary>
    public class PreviewCurrentItemChangeEventArgs<TEntityView> : ListPropertyEventArgs<TEntityView>
    {
        /// <summary>
        /// Raised by <paramref name="listView"/>.
        /// </summary>
        public PreviewCurrentItemChangeEventArgs(IListPropertyDescriptor<TEntityView> listPropertyDescriptor, ListView<TEntityView> listView)
            : base(listPropertyDescriptor, listView)
        {
        }
    }
}
