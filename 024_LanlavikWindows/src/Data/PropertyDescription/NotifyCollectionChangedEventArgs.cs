namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Raised when the sort or group descriptions of a list view changed.
    /// </summary>
    public class NotifyCollectionChangedEventArgs<TEntityView> : ListPropertyEventArgs<TEntityView>
    {
        /// <summary>
        /// Raised by <paramref name="listView"/> for the change <paramref name="collectionChangedEventArgs"/> of its descriptions.
        /// </summary>
        public NotifyCollectionChangedEventArgs(IListPropertyDescriptor<TEntityView> listPropertyDescriptor, ListView<TEntityView> listView, System.Collections.Specialized.NotifyCollectionChangedEventArgs collectionChangedEventArgs)
            : base(listPropertyDescriptor, listView)
        {
            CollectionChangedEventArgs = collectionChangedEventArgs;
        }

        /// <summary>
        /// The change of the descriptions.
        /// </summary>
        public System.Collections.Specialized.NotifyCollectionChangedEventArgs CollectionChangedEventArgs { get; private set; }
    }
}
