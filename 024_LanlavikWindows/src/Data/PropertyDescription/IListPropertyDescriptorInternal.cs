/*
 * Internal hooks a list property descriptor receives, each taking the list as sender with typed
 * event args. Four actions come as a Preview hook plus an action hook: current item change, add,
 * insert and delete. Filtering has only a preview hook. Selected-item management and the delete
 * and cancel request messages are separate hooks, as are group and sort description changes.
 * Visibility and load-on-visible come through IReadOnlyPropertyDescriptorInternal.
 */
namespace Lanlavik.Windows.Data.PropertyDescription
{
  internal interface IListPropertyDescriptorInternal<TPropertyListEntityView> : IListPropertyDescriptor<TPropertyListEntityView>, IReadOnlyPropertyDescriptorInternal
  {
    void OnCreated(ListView<TPropertyListEntityView> sender, ListPropertyEventArgs<TPropertyListEntityView> e);
    /// <summary>
    /// These two take IListViewInternal and weak event args rather than
    /// ListView&lt;TPropertyListEntityView&gt;; IsManageSelectedItems answers with a bool.
    /// </summary>
    void OnManageSelectedItems(IListViewInternal sender, SelectedItemsWeakEventArgs<TPropertyListEntityView> e);
    bool IsManageSelectedItems(IListViewInternal sender, Lanlavik.ComponentModel.WeakEventArgs e);
    void OnPreviewFilter(ListView<TPropertyListEntityView> sender, PreviewFilterEventArgs<TPropertyListEntityView> e);
    void OnPreviewCurrentItemChange(ListView<TPropertyListEntityView> sender, PreviewCurrentItemChangeEventArgs<TPropertyListEntityView> e);
    void OnCurrentItemChange(ListView<TPropertyListEntityView> sender, CurrentItemChangeEventArgs<TPropertyListEntityView> e);
    void OnPreviewAddItem(ListView<TPropertyListEntityView> sender, PreviewAddItemEventArgs<TPropertyListEntityView> e);
    void OnAddItem(ListView<TPropertyListEntityView> sender, AddItemEventArgs<TPropertyListEntityView> e);
    void OnPreviewInsertItem(ListView<TPropertyListEntityView> sender, PreviewInsertItemEventArgs<TPropertyListEntityView> e);
    void OnInsertItem(ListView<TPropertyListEntityView> sender, InsertItemEventArgs<TPropertyListEntityView> e);
    void OnPreviewDeleteItems(ListView<TPropertyListEntityView> sender, PreviewDeleteItemsEventArgs<TPropertyListEntityView> e);
    void OnDeleteItems(ListView<TPropertyListEntityView> sender, DeleteItemsEventArgs<TPropertyListEntityView> e);
    /// <summary>
    /// The delete and cancel request message hooks share the ListView sender and have args typed by
    /// the same item view type.
    /// </summary>
    void OnDeleteRequestMessage(ListView<TPropertyListEntityView> sender, DeleteRequestMessageEventArgs<TPropertyListEntityView> e);
    void OnCancelRequestMessage(ListView<TPropertyListEntityView> sender, CancelRequestMessageEventArgs<TPropertyListEntityView> e);
    /// <summary>
    /// Group and sort description changes both arrive as NotifyCollectionChangedEventArgs of the
    /// item view type.
    /// </summary>
    void OnGroupDescriptionsChanged(ListView<TPropertyListEntityView> sender, NotifyCollectionChangedEventArgs<TPropertyListEntityView> e);
    void OnSortDescriptionsChanged(ListView<TPropertyListEntityView> sender, NotifyCollectionChangedEventArgs<TPropertyListEntityView> e);
  }
}
