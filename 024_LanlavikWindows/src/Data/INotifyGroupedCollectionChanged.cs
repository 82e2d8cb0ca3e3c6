using System.Collections.Specialized;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    ///  Interface permettant de mettre dans la List View un évènement sur collection modifiée lorsqu'elle est groupée
    /// </summary>
    public interface INotifyGroupedCollectionChanged
	{
        /// <summary>
        /// Separate from CollectionChanged, for changes while the list is grouped.
        /// </summary>
        event NotifyCollectionChangedEventHandler GroupedCollectionChanged;
    }
}
