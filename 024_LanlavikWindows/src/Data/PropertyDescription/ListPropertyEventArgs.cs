using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Event of a list property about one of its list views.
    /// </summary>
    public class ListPropertyEventArgs<TEntityView> : WeakEventArgs
    {
        /// <summary>
        /// Event of <paramref name="listPropertyDescriptor"/> (null for a list out of a property) about <paramref name="listView"/>.
        /// </summary>
        public ListPropertyEventArgs(IListPropertyDescriptor<TEntityView> listPropertyDescriptor, ListView<TEntityView> listView)
        {
            ListPropertyDescriptor = listPropertyDescriptor;
            ListView = listView;
        }

        /// <summary>
        /// The list property, or null.
        /// </summary>
        public IListPropertyDescriptor<TEntityView> ListPropertyDescriptor { get; private set; }

        /// <summary>
        /// The list view.
        /// </summary>
        public ListView<TEntityView> ListView { get; private set; }
    }
}
