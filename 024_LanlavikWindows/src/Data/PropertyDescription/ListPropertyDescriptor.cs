/*
 * Exposes a list-valued property of an entity view as a read-only descriptor whose value type is
 * TListView, and acts as the hub for the events of the list views made for that property. Derived
 * classes supply the added, modified and removed entities. The explicit interface members hand
 * these to list views through IListPropertyDescriptorInternal and forward each raise to a virtual
 * method. Each event is held in a ViewEvent created on the first subscription and fed through
 * WeakEventHelper, giving one handler store per event for every list view that raises through this
 * descriptor. CreateViewFromEntity replaces the entity's list inside an edit of the host view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
  /// <summary>
  /// Descriptor of a property holding a list: its value is a list view of <typeparamref name="TPropertyListEntityView"/>
  /// over the entity's list, and the events of the list views it makes go through it.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
  public abstract class ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>
    : ReadOnlyPropertyDescriptor<TEntity, TEntityView, TListView>, IListPropertyDescriptorInternal<TPropertyListEntityView>
    where TEntity : class
    where TEntityView : ViewBase<TEntity>
  {
    /// <summary>
    /// The list property <paramref name="name"/>.
    /// </summary>
    protected ListPropertyDescriptor(string name)
      : base(name)
    {
    }

    /// <summary>
    /// True if the list views may index their items later than when they are added.
    /// </summary>
    public bool CanDeferredIndexing { get; set; }

    /// <summary>
    /// True if a created list view makes its first item the current one.
    /// </summary>
    public bool CanMoveToFirstWhenCreated { get; set; }

    /// <summary>
    /// The entities removed from <paramref name="items"/>.
    /// </summary>
    public abstract IList<TPropertyListEntity> GetRemovedItems(ListView<TPropertyListEntityView> items);

    /// <summary>
    /// The entities of <paramref name="items"/> changed.
    /// </summary>
    public abstract ReadOnlyCollection<TPropertyListEntity> GetModifiedItems(ListView<TPropertyListEntityView> items);

    /// <summary>
    /// The entities added to <paramref name="items"/>.
    /// </summary>
    public abstract ReadOnlyCollection<TPropertyListEntity> GetAddedItems(ListView<TPropertyListEntityView> items);

    /// <summary>
    /// This gives a non-generic view of the removed entities. The IList&lt;T&gt; returned by the
    /// derived class must also implement non-generic IList, or this cast throws
    /// InvalidCastException; List&lt;T&gt; does implement it.
    /// </summary>
    IList IListPropertyDescriptor<TPropertyListEntityView>.GetRemovedItems(ListView<TPropertyListEntityView> items)
    {
      return (IList)GetRemovedItems(items);
    }

    /// <summary>
    /// ReadOnlyCollection&lt;T&gt; already implements IList, so the result converts without a cast;
    /// the same holds for the added items below.
    /// </summary>
    IList IListPropertyDescriptor<TPropertyListEntityView>.GetModifiedItems(ListView<TPropertyListEntityView> items)
    {
      return GetModifiedItems(items);
    }

    IList IListPropertyDescriptor<TPropertyListEntityView>.GetAddedItems(ListView<TPropertyListEntityView> items)
    {
      return GetAddedItems(items);
    }

    /// <summary>
    /// Gives the entity of <paramref name="hostView"/> the list <paramref name="entityList"/> (null: none) in an edit of the
    /// view; the list view of the former list, when dropped, is canceled and leaves the view.
    /// </summary>
    internal void CreateViewFromEntity(TEntityView hostView, object entityList)
    {
      // Checked first, before any reflection or edit, so a null host fails with
      // ArgumentNullException and changes nothing.
      if (hostView == null)
        throw new ArgumentNullException("hostView");
      // The entity must be non-null here. Its runtime type, not TEntity, is searched, so a
      // property declared only on a subclass is found.
      TEntity entity = hostView.Entity;
      // The descriptor's Name must match a public property of the entity. Looking it up by name
      // alone throws AmbiguousMatchException when more than one property has that name.
      System.Reflection.PropertyInfo propertyInfo = entity.GetType().GetProperty(Name);
      // A missing or get-only property is refused before the edit begins, so the host view is not
      // put into an edit for a change that cannot be made.
      if (propertyInfo == null || !propertyInfo.CanWrite)
        throw new NotSupportedException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "You need a setter on the property '{0}' business.", Name));
      try
      {
        // The edit is opened before any state changes. If it raises IWWarningException, the method
        // returns quietly with the entity, the list and the list view untouched; other exceptions
        // propagate.
        hostView.BeginEdit();
      }
      catch (IWWarningException)
      {
        return;
      }
      // The current value is fetched only when the list is being cleared (entityList null), and it
      // is handled only if it is an OwnedEditableObjectBase. When a new list is given, listView
      // stays null, so this method neither cancels nor detaches the former list view.
      Lanlavik.Data.OwnedEditableObjectBase listView = entityList == null ? GetValue(hostView) as Lanlavik.Data.OwnedEditableObjectBase : null;
      if (listView != null)
        listView.CancelEdit();
      // The setter runs through reflection with no index arguments. An exception thrown by the
      // setter surfaces as TargetInvocationException, after the old view has already been
      // canceled.
      propertyInfo.SetValue(entity, entityList, null);
      if (listView != null)
        listView.ResetOwner();
      // Signals the change of this property on the host view. The edit opened above is left open
      // by this method.
      RaiseProperty(hostView);
    }

    /// <summary>
    /// True if a handler keeps the selection of the list views (<see cref="ManageSelectedItems"/>).
    /// </summary>
    internal bool IsManageSelectedItems(IListViewInternal sender, WeakEventArgs e)
    {
      // The sender and arguments are ignored; the answer depends only on the event store. The
      // store is null before the first subscription and may still be non-null but empty after
      // every handler is removed, which IsHandlersEmpty catches.
      return _manageSelectedItems != null && !_manageSelectedItems.IsHandlersEmpty;
    }

    /// <summary>
    /// List views query through the interface; this forwards to the internal method so both paths
    /// give the same answer.
    /// </summary>
    bool IListPropertyDescriptorInternal<TPropertyListEntityView>.IsManageSelectedItems(IListViewInternal sender, WeakEventArgs e)
    {
      return IsManageSelectedItems(sender, e);
    }

    #region Created

    /// <summary>
    /// Null until the first handler is added. Every raise method tests this field, so an event with
    /// no subscriber costs only a null check.
    /// </summary>
    private ViewEvent<ListPropertyEventArgs<TPropertyListEntityView>> _created;

    /// <summary>
    /// Raised once a list view of the property was created.
    /// </summary>
    public event EventHandler<ListPropertyEventArgs<TPropertyListEntityView>> Created
    {
      add
      {
        // On the first subscription, a ViewEvent is built with direct routing, targeting both
        // static and per-view handlers, and keyed by this closed generic type and the event name.
        // Later subscriptions pass the stored one instead.
        ViewEvent<ListPropertyEventArgs<TPropertyListEntityView>> handler = _created ?? new ViewEvent<ListPropertyEventArgs<TPropertyListEntityView>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>), "Created");
        // The helper takes the local by reference, so it acts on the new or stored ViewEvent
        // before the field is set.
        WeakEventHelper.Add(ref handler, value);
        // The field is assigned only when it was empty; once a store exists, adding a handler
        // never replaces the field here.
        if (_created == null)
          _created = handler;
      }
      remove
      {
        // Removal acts on the field itself by reference, whatever it holds, including null when
        // nothing was ever added.
        WeakEventHelper.Remove(ref _created, value);
      }
    }

    /// <summary>
    /// Raises <see cref="Created"/> for <paramref name="sender"/>.
    /// </summary>
    internal virtual void OnCreated(ListView<TPropertyListEntityView> sender, ListPropertyEventArgs<TPropertyListEntityView> e)
    {
      // Skipped when nothing ever subscribed. Otherwise the field is passed by reference to the
      // inherited Invoke, together with the list view that raised it.
      if (_created != null)
        Invoke(ref _created, sender, e);
    }

    /// <summary>
    /// List views raise through IListPropertyDescriptorInternal; forwarding to the virtual method
    /// lets an override of OnCreated see those raises too.
    /// </summary>
    void IListPropertyDescriptorInternal<TPropertyListEntityView>.OnCreated(ListView<TPropertyListEntityView> sender, ListPropertyEventArgs<TPropertyListEntityView> e)
    {
      OnCreated(sender, e);
    }

    #endregion Created

    #region ManageSelectedItems

    /// <summary>
    /// Unlike the other stores, this one is also read by IsManageSelectedItems to decide whether a
    /// handler takes over the selection of the list views.
    /// </summary>
    private ViewEvent<SelectedItemsWeakEventArgs<TPropertyListEntityView>> _manageSelectedItems;

    /// <summary>
    /// Lets the handler keep the selection of the list views itself.
    /// </summary>
    public event EventHandler<SelectedItemsWeakEventArgs<TPropertyListEntityView>> ManageSelectedItems
    {
      add
      {
        // Built lazily like the other stores, and keyed by the name ManageSelectedItems.
        ViewEvent<SelectedItemsWeakEventArgs<TPropertyListEntityView>> handler = _manageSelectedItems ?? new ViewEvent<SelectedItemsWeakEventArgs<TPropertyListEntityView>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>), "ManageSelectedItems");
        WeakEventHelper.Add(ref handler, value);
        if (_manageSelectedItems == null)
          _manageSelectedItems = handler;
      }
      remove
      {
        // Removing the last handler may leave this field non-null, so presence is judged by
        // IsHandlersEmpty and not by null alone.
        WeakEventHelper.Remove(ref _manageSelectedItems, value);
      }
    }

    /// <summary>
    /// Raises <see cref="ManageSelectedItems"/> for <paramref name="sender"/>.
    /// </summary>
    internal virtual void OnManageSelectedItems(IListViewInternal sender, SelectedItemsWeakEventArgs<TPropertyListEntityView> e)
    {
      // The sender is typed IListViewInternal here rather than ListView, matching the interface
      // member below.
      if (_manageSelectedItems != null)
        Invoke(ref _manageSelectedItems, sender, e);
    }

    void IListPropertyDescriptorInternal<TPropertyListEntityView>.OnManageSelectedItems(IListViewInternal sender, SelectedItemsWeakEventArgs<TPropertyListEntityView> e)
    {
      OnManageSelectedItems(sender, e);
    }

    #endregion ManageSelectedItems

    #region PreviewFilter

    /// <summary>
    /// Raised once per filtered item, so its handlers run for each item a list view tests, not once
    /// per filtering pass.
    /// </summary>
    private ViewEvent<PreviewFilterEventArgs<TPropertyListEntityView>> _previewFilter;

    /// <summary>
    /// Raised for each item a list view filters.
    /// </summary>
    public event EventHandler<PreviewFilterEventArgs<TPropertyListEntityView>> PreviewFilter
    {
      add
      {
        // Same direct routing and static-plus-instance targets as the other events of this
        // descriptor, keyed by the name PreviewFilter.
        ViewEvent<PreviewFilterEventArgs<TPropertyListEntityView>> handler = _previewFilter ?? new ViewEvent<PreviewFilterEventArgs<TPropertyListEntityView>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>), "PreviewFilter");
        WeakEventHelper.Add(ref handler, value);
        if (_previewFilter == null)
          _previewFilter = handler;
      }
      remove
      {
        WeakEventHelper.Remove(ref _previewFilter, value);
      }
    }

    /// <summary>
    /// Raises <see cref="PreviewFilter"/> for <paramref name="sender"/>.
    /// </summary>
    internal virtual void OnPreviewFilter(ListView<TPropertyListEntityView> sender, PreviewFilterEventArgs<TPropertyListEntityView> e)
    {
      // With no subscriber nothing is invoked, and the arguments keep whatever the list view put
      // in them.
      if (_previewFilter != null)
        Invoke(ref _previewFilter, sender, e);
    }

    void IListPropertyDescriptorInternal<TPropertyListEntityView>.OnPreviewFilter(ListView<TPropertyListEntityView> sender, PreviewFilterEventArgs<TPropertyListEntityView> e)
    {
      OnPreviewFilter(sender, e);
    }

    #endregion PreviewFilter

    #region PreviewCurrentItemChange

    /// <summary>
    /// Paired with _currentItemChange: this store is invoked before the current item moves, and the
    /// other is invoked after it has moved.
    /// </summary>
    private ViewEvent<PreviewCurrentItemChangeEventArgs<TPropertyListEntityView>> _previewCurrentItemChange;

    /// <summary>
    /// Raised before the current item of a list view changes.
    /// </summary>
    public event EventHandler<PreviewCurrentItemChangeEventArgs<TPropertyListEntityView>> PreviewCurrentItemChange
    {
      add
      {
        // Created only on the first subscription; a descriptor whose current item is never watched
        // never allocates it.
        ViewEvent<PreviewCurrentItemChangeEventArgs<TPropertyListEntityView>> handler = _previewCurrentItemChange ?? new ViewEvent<PreviewCurrentItemChangeEventArgs<TPropertyListEntityView>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>), "PreviewCurrentItemChange");
        WeakEventHelper.Add(ref handler, value);
        if (_previewCurrentItemChange == null)
          _previewCurrentItemChange = handler;
      }
      remove
      {
        WeakEventHelper.Remove(ref _previewCurrentItemChange, value);
      }
    }

    /// <summary>
    /// Raises <see cref="PreviewCurrentItemChange"/> for <paramref name="sender"/>.
    /// </summary>
    internal virtual void OnPreviewCurrentItemChange(ListView<TPropertyListEntityView> sender, PreviewCurrentItemChangeEventArgs<TPropertyListEntityView> e)
    {
      // The list view that is moving is passed as the sender, so one handler can serve every list
      // view of the property.
      if (_previewCurrentItemChange != null)
        Invoke(ref _previewCurrentItemChange, sender, e);
    }

    void IListPropertyDescriptorInternal<TPropertyListEntityView>.OnPreviewCurrentItemChange(ListView<TPropertyListEntityView> sender, PreviewCurrentItemChangeEventArgs<TPropertyListEntityView> e)
    {
      OnPreviewCurrentItemChange(sender, e);
    }

    #endregion PreviewCurrentItemChange

    #region CurrentItemChange

    /// <summary>
    /// A separate store from the preview one, so a handler added to one of the two events is never
    /// invoked for the other.
    /// </summary>
    private ViewEvent<CurrentItemChangeEventArgs<TPropertyListEntityView>> _currentItemChange;

    /// <summary>
    /// Raised once the current item of a list view changed.
    /// </summary>
    public event EventHandler<CurrentItemChangeEventArgs<TPropertyListEntityView>> CurrentItemChange
    {
      add
      {
        // Keyed by the name CurrentItemChange; subscribing to this event never creates the preview
        // store.
        ViewEvent<CurrentItemChangeEventArgs<TPropertyListEntityView>> handler = _currentItemChange ?? new ViewEvent<CurrentItemChangeEventArgs<TPropertyListEntityView>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>), "CurrentItemChange");
        WeakEventHelper.Add(ref handler, value);
        if (_currentItemChange == null)
          _currentItemChange = handler;
      }
      remove
      {
        WeakEventHelper.Remove(ref _currentItemChange, value);
      }
    }

    /// <summary>
    /// Raises <see cref="CurrentItemChange"/> for <paramref name="sender"/>.
    /// </summary>
    internal virtual void OnCurrentItemChange(ListView<TPropertyListEntityView> sender, CurrentItemChangeEventArgs<TPropertyListEntityView> e)
    {
      // A no-op until something subscribes; the virtual method lets a derived descriptor act on
      // every change, with or without handlers.
      if (_currentItemChange != null)
        Invoke(ref _currentItemChange, sender, e);
    }

    void IListPropertyDescriptorInternal<TPropertyListEntityView>.OnCurrentItemChange(ListView<TPropertyListEntityView> sender, CurrentItemChangeEventArgs<TPropertyListEntityView> e)
    {
      OnCurrentItemChange(sender, e);
    }

    #endregion CurrentItemChange

    #region PreviewAddItem

    /// <summary>
    /// Store for the notice that comes before an item is added, paired with _addItem for the notice
    /// after.
    /// </summary>
    private ViewEvent<PreviewAddItemEventArgs<TPropertyListEntityView>> _previewAddItem;

    /// <summary>
    /// Raised before an item is added to a list view.
    /// </summary>
    public event EventHandler<PreviewAddItemEventArgs<TPropertyListEntityView>> PreviewAddItem
    {
      add
      {
        // Lazy construction keyed by PreviewAddItem; the first subscription fixes the routing and
        // targets for all later ones.
        ViewEvent<PreviewAddItemEventArgs<TPropertyListEntityView>> handler = _previewAddItem ?? new ViewEvent<PreviewAddItemEventArgs<TPropertyListEntityView>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>), "PreviewAddItem");
        WeakEventHelper.Add(ref handler, value);
        if (_previewAddItem == null)
          _previewAddItem = handler;
      }
      remove
      {
        WeakEventHelper.Remove(ref _previewAddItem, value);
      }
    }

    /// <summary>
    /// Raises <see cref="PreviewAddItem"/> for <paramref name="sender"/>.
    /// </summary>
    internal virtual void OnPreviewAddItem(ListView<TPropertyListEntityView> sender, PreviewAddItemEventArgs<TPropertyListEntityView> e)
    {
      // The sender is the list view that is about to add the item.
      if (_previewAddItem != null)
        Invoke(ref _previewAddItem, sender, e);
    }

    void IListPropertyDescriptorInternal<TPropertyListEntityView>.OnPreviewAddItem(ListView<TPropertyListEntityView> sender, PreviewAddItemEventArgs<TPropertyListEntityView> e)
    {
      OnPreviewAddItem(sender, e);
    }

    #endregion PreviewAddItem

    #region AddItem

    /// <summary>
    /// Raised after the addition, unlike _previewAddItem, which is raised before it.
    /// </summary>
    private ViewEvent<AddItemEventArgs<TPropertyListEntityView>> _addItem;

    /// <summary>
    /// Raised once an item was added to a list view.
    /// </summary>
    public event EventHandler<AddItemEventArgs<TPropertyListEntityView>> AddItem
    {
      add
      {
        // Built on the first subscription, like the other stores, under the name AddItem.
        ViewEvent<AddItemEventArgs<TPropertyListEntityView>> handler = _addItem ?? new ViewEvent<AddItemEventArgs<TPropertyListEntityView>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>), "AddItem");
        WeakEventHelper.Add(ref handler, value);
        if (_addItem == null)
          _addItem = handler;
      }
      remove
      {
        WeakEventHelper.Remove(ref _addItem, value);
      }
    }

    /// <summary>
    /// Raises <see cref="AddItem"/> for <paramref name="sender"/>.
    /// </summary>
    internal virtual void OnAddItem(ListView<TPropertyListEntityView> sender, AddItemEventArgs<TPropertyListEntityView> e)
    {
      // Nothing happens here when no handler was ever added.
      if (_addItem != null)
        Invoke(ref _addItem, sender, e);
    }

    void IListPropertyDescriptorInternal<TPropertyListEntityView>.OnAddItem(ListView<TPropertyListEntityView> sender, AddItemEventArgs<TPropertyListEntityView> e)
    {
      OnAddItem(sender, e);
    }

    #endregion AddItem

    #region PreviewInsertItem

    /// <summary>
    /// Insertions have their own pair of stores, distinct from the add pair, so add handlers do not
    /// see insertions through these events.
    /// </summary>
    private ViewEvent<PreviewInsertItemEventArgs<TPropertyListEntityView>> _previewInsertItem;

    /// <summary>
    /// Raised before an item is inserted into a list view.
    /// </summary>
    public event EventHandler<PreviewInsertItemEventArgs<TPropertyListEntityView>> PreviewInsertItem
    {
      add
      {
        // Keyed by the name PreviewInsertItem and created only once, on the first subscription.
        ViewEvent<PreviewInsertItemEventArgs<TPropertyListEntityView>> handler = _previewInsertItem ?? new ViewEvent<PreviewInsertItemEventArgs<TPropertyListEntityView>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>), "PreviewInsertItem");
        WeakEventHelper.Add(ref handler, value);
        if (_previewInsertItem == null)
          _previewInsertItem = handler;
      }
      remove
      {
        WeakEventHelper.Remove(ref _previewInsertItem, value);
      }
    }

    /// <summary>
    /// Raises <see cref="PreviewInsertItem"/> for <paramref name="sender"/>.
    /// </summary>
    internal virtual void OnPreviewInsertItem(ListView<TPropertyListEntityView> sender, PreviewInsertItemEventArgs<TPropertyListEntityView> e)
    {
      // The sender is the list view receiving the insertion.
      if (_previewInsertItem != null)
        Invoke(ref _previewInsertItem, sender, e);
    }

    void IListPropertyDescriptorInternal<TPropertyListEntityView>.OnPreviewInsertItem(ListView<TPropertyListEntityView> sender, PreviewInsertItemEventArgs<TPropertyListEntityView> e)
    {
      OnPreviewInsertItem(sender, e);
    }

    #endregion PreviewInsertItem

    #region InsertItem

    /// <summary>
    /// Completes the insertion pair; it is invoked after the item is in the list view.
    /// </summary>
    private ViewEvent<InsertItemEventArgs<TPropertyListEntityView>> _insertItem;

    /// <summary>
    /// Raised once an item was inserted into a list view.
    /// </summary>
    public event EventHandler<InsertItemEventArgs<TPropertyListEntityView>> InsertItem
    {
      add
      {
        // Lazy construction under the name InsertItem.
        ViewEvent<InsertItemEventArgs<TPropertyListEntityView>> handler = _insertItem ?? new ViewEvent<InsertItemEventArgs<TPropertyListEntityView>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>), "InsertItem");
        WeakEventHelper.Add(ref handler, value);
        if (_insertItem == null)
          _insertItem = handler;
      }
      remove
      {
        WeakEventHelper.Remove(ref _insertItem, value);
      }
    }

    /// <summary>
    /// Raises <see cref="InsertItem"/> for <paramref name="sender"/>.
    /// </summary>
    internal virtual void OnInsertItem(ListView<TPropertyListEntityView> sender, InsertItemEventArgs<TPropertyListEntityView> e)
    {
      if (_insertItem != null)
        Invoke(ref _insertItem, sender, e);
    }

    void IListPropertyDescriptorInternal<TPropertyListEntityView>.OnInsertItem(ListView<TPropertyListEntityView> sender, InsertItemEventArgs<TPropertyListEntityView> e)
    {
      OnInsertItem(sender, e);
    }

    #endregion InsertItem

    #region PreviewDeleteItems

    /// <summary>
    /// Deletion works on several items at once, so the arguments carry a set rather than a single
    /// item.
    /// </summary>
    private ViewEvent<PreviewDeleteItemsEventArgs<TPropertyListEntityView>> _previewDeleteItems;

    /// <summary>
    /// Raised before items are deleted from a list view.
    /// </summary>
    public event EventHandler<PreviewDeleteItemsEventArgs<TPropertyListEntityView>> PreviewDeleteItems
    {
      add
      {
        // Keyed by the name PreviewDeleteItems; created on the first subscription.
        ViewEvent<PreviewDeleteItemsEventArgs<TPropertyListEntityView>> handler = _previewDeleteItems ?? new ViewEvent<PreviewDeleteItemsEventArgs<TPropertyListEntityView>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>), "PreviewDeleteItems");
        WeakEventHelper.Add(ref handler, value);
        if (_previewDeleteItems == null)
          _previewDeleteItems = handler;
      }
      remove
      {
        WeakEventHelper.Remove(ref _previewDeleteItems, value);
      }
    }

    /// <summary>
    /// Raises <see cref="PreviewDeleteItems"/> for <paramref name="sender"/>.
    /// </summary>
    internal virtual void OnPreviewDeleteItems(ListView<TPropertyListEntityView> sender, PreviewDeleteItemsEventArgs<TPropertyListEntityView> e)
    {
      // Raised before the deletion with the list view as the sender; nothing runs when no handler
      // is stored.
      if (_previewDeleteItems != null)
        Invoke(ref _previewDeleteItems, sender, e);
    }

    void IListPropertyDescriptorInternal<TPropertyListEntityView>.OnPreviewDeleteItems(ListView<TPropertyListEntityView> sender, PreviewDeleteItemsEventArgs<TPropertyListEntityView> e)
    {
      OnPreviewDeleteItems(sender, e);
    }

    #endregion PreviewDeleteItems

    #region DeleteItems

    /// <summary>
    /// Raised after the items have left the list view, following PreviewDeleteItems.
    /// </summary>
    private ViewEvent<DeleteItemsEventArgs<TPropertyListEntityView>> _deleteItems;

    /// <summary>
    /// Raised once items were deleted from a list view.
    /// </summary>
    public event EventHandler<DeleteItemsEventArgs<TPropertyListEntityView>> DeleteItems
    {
      add
      {
        // Built once, under the name DeleteItems, and reused for later subscriptions.
        ViewEvent<DeleteItemsEventArgs<TPropertyListEntityView>> handler = _deleteItems ?? new ViewEvent<DeleteItemsEventArgs<TPropertyListEntityView>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>), "DeleteItems");
        WeakEventHelper.Add(ref handler, value);
        if (_deleteItems == null)
          _deleteItems = handler;
      }
      remove
      {
        WeakEventHelper.Remove(ref _deleteItems, value);
      }
    }

    /// <summary>
    /// Raises <see cref="DeleteItems"/> for <paramref name="sender"/>.
    /// </summary>
    internal virtual void OnDeleteItems(ListView<TPropertyListEntityView> sender, DeleteItemsEventArgs<TPropertyListEntityView> e)
    {
      if (_deleteItems != null)
        Invoke(ref _deleteItems, sender, e);
    }

    void IListPropertyDescriptorInternal<TPropertyListEntityView>.OnDeleteItems(ListView<TPropertyListEntityView> sender, DeleteItemsEventArgs<TPropertyListEntityView> e)
    {
      OnDeleteItems(sender, e);
    }

    #endregion DeleteItems

    #region DeleteRequestMessage

    /// <summary>
    /// Holds the handlers asked for the text of the message confirming a deletion.
    /// </summary>
    private ViewEvent<DeleteRequestMessageEventArgs<TPropertyListEntityView>> _deleteRequestMessage;

    /// <summary>
    /// Asks the message confirming a deletion.
    /// </summary>
    public event EventHandler<DeleteRequestMessageEventArgs<TPropertyListEntityView>> DeleteRequestMessage
    {
      add
      {
        // Lazy construction keyed by DeleteRequestMessage.
        ViewEvent<DeleteRequestMessageEventArgs<TPropertyListEntityView>> handler = _deleteRequestMessage ?? new ViewEvent<DeleteRequestMessageEventArgs<TPropertyListEntityView>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>), "DeleteRequestMessage");
        WeakEventHelper.Add(ref handler, value);
        if (_deleteRequestMessage == null)
          _deleteRequestMessage = handler;
      }
      remove
      {
        WeakEventHelper.Remove(ref _deleteRequestMessage, value);
      }
    }

    /// <summary>
    /// Raises <see cref="DeleteRequestMessage"/> for <paramref name="sender"/>.
    /// </summary>
    internal virtual void OnDeleteRequestMessage(ListView<TPropertyListEntityView> sender, DeleteRequestMessageEventArgs<TPropertyListEntityView> e)
    {
      // When nothing subscribed, no handler is asked, and the arguments keep the values the list
      // view set.
      if (_deleteRequestMessage != null)
        Invoke(ref _deleteRequestMessage, sender, e);
    }

    void IListPropertyDescriptorInternal<TPropertyListEntityView>.OnDeleteRequestMessage(ListView<TPropertyListEntityView> sender, DeleteRequestMessageEventArgs<TPropertyListEntityView> e)
    {
      OnDeleteRequestMessage(sender, e);
    }

    #endregion DeleteRequestMessage

    #region CancelRequestMessage

    /// <summary>
    /// The cancel counterpart of _deleteRequestMessage, with its own store and argument type.
    /// </summary>
    private ViewEvent<CancelRequestMessageEventArgs<TPropertyListEntityView>> _cancelRequestMessage;

    /// <summary>
    /// Asks the message confirming a cancel.
    /// </summary>
    public event EventHandler<CancelRequestMessageEventArgs<TPropertyListEntityView>> CancelRequestMessage
    {
      add
      {
        // Created on the first subscription under the name CancelRequestMessage.
        ViewEvent<CancelRequestMessageEventArgs<TPropertyListEntityView>> handler = _cancelRequestMessage ?? new ViewEvent<CancelRequestMessageEventArgs<TPropertyListEntityView>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>), "CancelRequestMessage");
        WeakEventHelper.Add(ref handler, value);
        if (_cancelRequestMessage == null)
          _cancelRequestMessage = handler;
      }
      remove
      {
        WeakEventHelper.Remove(ref _cancelRequestMessage, value);
      }
    }

    /// <summary>
    /// Raises <see cref="CancelRequestMessage"/> for <paramref name="sender"/>.
    /// </summary>
    internal virtual void OnCancelRequestMessage(ListView<TPropertyListEntityView> sender, CancelRequestMessageEventArgs<TPropertyListEntityView> e)
    {
      // The list view asking for the message is passed as the sender.
      if (_cancelRequestMessage != null)
        Invoke(ref _cancelRequestMessage, sender, e);
    }

    void IListPropertyDescriptorInternal<TPropertyListEntityView>.OnCancelRequestMessage(ListView<TPropertyListEntityView> sender, CancelRequestMessageEventArgs<TPropertyListEntityView> e)
    {
      OnCancelRequestMessage(sender, e);
    }

    #endregion CancelRequestMessage

    #region GroupDescriptionsChanged

    /// <summary>
    /// Has the same argument type as _sortDescriptionsChanged but is a separate store, so group
    /// handlers never receive sort changes.
    /// </summary>
    private ViewEvent<NotifyCollectionChangedEventArgs<TPropertyListEntityView>> _groupDescriptionsChanged;

    /// <summary>
    /// Raised once the group descriptions of a list view changed.
    /// </summary>
    public event EventHandler<NotifyCollectionChangedEventArgs<TPropertyListEntityView>> GroupDescriptionsChanged
    {
      add
      {
        // Keyed by the name GroupDescriptionsChanged; created once and then reused.
        ViewEvent<NotifyCollectionChangedEventArgs<TPropertyListEntityView>> handler = _groupDescriptionsChanged ?? new ViewEvent<NotifyCollectionChangedEventArgs<TPropertyListEntityView>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>), "GroupDescriptionsChanged");
        WeakEventHelper.Add(ref handler, value);
        if (_groupDescriptionsChanged == null)
          _groupDescriptionsChanged = handler;
      }
      remove
      {
        WeakEventHelper.Remove(ref _groupDescriptionsChanged, value);
      }
    }

    /// <summary>
    /// Raises <see cref="GroupDescriptionsChanged"/> for <paramref name="sender"/>.
    /// </summary>
    internal virtual void OnGroupDescriptionsChanged(ListView<TPropertyListEntityView> sender, NotifyCollectionChangedEventArgs<TPropertyListEntityView> e)
    {
      // Forwards the collection-change arguments of the list view's group descriptions unchanged.
      if (_groupDescriptionsChanged != null)
        Invoke(ref _groupDescriptionsChanged, sender, e);
    }

    void IListPropertyDescriptorInternal<TPropertyListEntityView>.OnGroupDescriptionsChanged(ListView<TPropertyListEntityView> sender, NotifyCollectionChangedEventArgs<TPropertyListEntityView> e)
    {
      OnGroupDescriptionsChanged(sender, e);
    }

    #endregion GroupDescriptionsChanged

    #region SortDescriptionsChanged

    /// <summary>
    /// The last of the per-event stores; like the others, it stays null until the first
    /// subscription.
    /// </summary>
    private ViewEvent<NotifyCollectionChangedEventArgs<TPropertyListEntityView>> _sortDescriptionsChanged;

    /// <summary>
    /// Raised once the sort descriptions of a list view changed.
    /// </summary>
    public event EventHandler<NotifyCollectionChangedEventArgs<TPropertyListEntityView>> SortDescriptionsChanged
    {
      add
      {
        // Lazy construction under the name SortDescriptionsChanged, with the same routing and
        // targets as every other event here.
        ViewEvent<NotifyCollectionChangedEventArgs<TPropertyListEntityView>> handler = _sortDescriptionsChanged ?? new ViewEvent<NotifyCollectionChangedEventArgs<TPropertyListEntityView>>(RoutingStrategy.Direct, TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(ListPropertyDescriptor<TEntity, TEntityView, TPropertyListEntity, TPropertyListEntityView, TListView>), "SortDescriptionsChanged");
        WeakEventHelper.Add(ref handler, value);
        if (_sortDescriptionsChanged == null)
          _sortDescriptionsChanged = handler;
      }
      remove
      {
        WeakEventHelper.Remove(ref _sortDescriptionsChanged, value);
      }
    }

    /// <summary>
    /// Raises <see cref="SortDescriptionsChanged"/> for <paramref name="sender"/>.
    /// </summary>
    internal virtual void OnSortDescriptionsChanged(ListView<TPropertyListEntityView> sender, NotifyCollectionChangedEventArgs<TPropertyListEntityView> e)
    {
      // Invoked only when a store exists, with the list view whose sort descriptions changed as
      // the sender.
      if (_sortDescriptionsChanged != null)
        Invoke(ref _sortDescriptionsChanged, sender, e);
    }

    /// <summary>
    /// Interface entry for list views, forwarding to the virtual method so overrides see every sort
    /// change.
    /// </summary>
    void IListPropertyDescriptorInternal<TPropertyListEntityView>.OnSortDescriptionsChanged(ListView<TPropertyListEntityView> sender, NotifyCollectionChangedEventArgs<TPropertyListEntityView> e)
    {
      OnSortDescriptionsChanged(sender, e);
    }

    #endregion SortDescriptionsChanged
  }
}
