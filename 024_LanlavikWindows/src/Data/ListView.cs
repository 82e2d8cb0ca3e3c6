/*
 * Keeps a lazily built WPF collection view (ExtendedListCollectionView) in step with the entity
 * views held by the base list, and adds current-item tracking, ordered multi-selection, filtering,
 * sort and group notifications and data totals on top of it. List changes pass through the base
 * hooks BeforeAdd, AfterAdd, BeforeRemove and AfterRemove, which raise this object's
 * CollectionChanged. Changes reported by the view come back through _view_CollectionChanged, which
 * refreshes the cached snapshot, the selection and the counts. Decisions and events go to the list
 * property descriptor found from Owner and OwnerPropertyName. Private flags set in try/finally
 * around base calls steer the hooks those calls trigger, so their order matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.MetaData;
using Lanlavik.Data.Totalization;
using Lanlavik.Data.Totalization.Internal;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.MetaData;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Base class for all list views.
    /// </summary>
    public abstract partial class ListView<TEntityView> : ListViewBase<TEntityView>, IListViewInternal, IListView, IUIModuleSource, ICollectionViewFactory, INotifyCollectionChanged, INotifyGroupedCollectionChanged, IDataTotalNotificationsListener, ITypeMetaDataProvider, ISelectableListInternal, ISelectableList, IFilteredColumnSource
    {
        /// <summary>
        /// Joins an owner property name and a child property name into one dependent-property path,
        /// as in OwnerPropertyName + '.' + name. BeforeRaisePropertyChanged and
        /// RaiseDependOnProperties also search for it to tell a nested path from a plain property
        /// name.
        /// </summary>
        private const char _propertySeparator = '.';
    
        #region Variables

        /// <summary>
        /// Collection view over the list. It stays null until CreateView runs, and members that
        /// must not force its creation test this field instead of reading InnerCollectionView.
        /// </summary>
        private ICollectionView _view;
        /// <summary>
        /// When false, AfterAdd does not move the current item onto the item just added.
        /// AddEntityWithoutMove and AddRangeEntityPrivate clear it for the duration of their adds
        /// and set it back in finally.
        /// </summary>
        private bool _canMoveOnNewItem = true;
        /// <summary>
        /// Read by AfterRemplacementInnerList: true runs a full Refresh after the inner list is
        /// replaced, while false only re-raises the property changes of the current item.
        /// </summary>
        private bool _canRefreshOnCancelEdit = true;
        /// <summary>
        /// Set around the first Refresh in CreateView. While the effective flag is true,
        /// SynchronizeWithEntityList leaves obsolete children and their selection untouched.
        /// </summary>
        private bool _blockSelectionClearInRefresh = false;
        /// <summary>
        /// Cached FastCollection built from the view and used for quick Contains and IndexOf
        /// checks. InvalidateInnerFastCollectionView drops it when the view changes, so the next
        /// read rebuilds it from the current contents.
        /// </summary>
        private FastCollection _innerFastCollectionView;
        /// <summary>
        /// Counter for a range add with NoValidation. It is raised once per entity before that
        /// entity is added. While it is above zero, AfterAddInternal skips BeginEdit and AfterAdd
        /// commits the view transaction itself. It is reset to 0 in finally, so a failing add
        /// cannot leave it raised.
        /// </summary>
        private int _addRangeEntityWithValidateInTheEnd = 0;
        /// <summary>
        /// Metadata taken from the first current item and then reused; see MetaData.
        /// </summary>
        private EditableAdapterMetaData _metaData;
        /// <summary>
        /// Set when sort descriptions change while the view's refresh is deferred. The next Reset
        /// from the view replays the change to the descriptor and clears the flag.
        /// </summary>
        private bool _needNotifySortDescriptionsChanged = false;
        /// <summary>
        /// Set when group descriptions change while the view's refresh is deferred. The next Reset
        /// from the view replays the change to the descriptor and clears the flag.
        /// </summary>
        private bool _needNotifyGroupDescriptionsChanged = false;
        /// <summary>
        /// Makes OnCreated notify the descriptor and raise its state properties once per creation.
        /// ClearCancelEditInternal clears it so that work runs again. RaiseDependOn and
        /// RaiseDependOnProperties forward nothing to the owner until it is set.
        /// </summary>
        private bool _isCreated = false;
        /// <summary>
        /// List property descriptor, resolved lazily by ListPropertyDescriptor.
        /// </summary>
        private IListPropertyDescriptorInternal<TEntityView> _listPropertyDescriptor;
        /// <summary>
        /// Item whose edit is being cancelled. CancelEditInternal sets it around each Remove, and
        /// CancelEditIsExecutedOn sets it around the view cancel. While it is set, BeforeRemove and
        /// AfterRemove skip delete events for items that are not being added,
        /// CheckStateModifiyngCollectionView commits instead of cancelling, and
        /// IsNotifyCurrentChangedAutorized may hide a null current item.
        /// </summary>
        private object _isCancelingEditObject = null;
        /// <summary>
        /// Set by CancelEditIsExecutedOn when it finds _isCancelingEditObject already set by an
        /// outer caller. Its finally then clears this flag and leaves the outer caller's item in
        /// place.
        /// </summary>
        private bool _isCanceling;
        /// <summary>
        /// When false, AfterRemove sends no per-item Remove notification. Callers removing several
        /// items set it to false, send a single Reset afterwards, and set it back to true in
        /// finally.
        /// </summary>
        private bool _needNotifyRemoveItem = true;
        /// <summary>
        /// Backing field of IsRemovalDefferedInternal. When true, BeforeRemove skips BeforeDelete
        /// and the totals update, and for a saved item it asks DeletingItemsInternal subscribers
        /// instead.
        /// </summary>
        private bool _isRemovalDefferedInternal;
        /// <summary>
        /// True during Clear. In that state, per-item preview and delete events are not raised,
        /// obsolete children keep their owner, and converting added items to deleted state waits
        /// for TransformAddItemToDeletedObject.
        /// </summary>
        private bool _isRemovingMultipleItems = false;

        /// <summary>
        /// Entities of a removal in progress. AfterRemove takes out the entity of each removed
        /// item, and IsNotifyCurrentChangedAutorized subtracts the remaining count from the items
        /// still expected in the view.
        /// </summary>
        private IList _removingEntities;

        /// <summary>
        /// True while SetItemIsSelected changes a selection. AfterCreateView then queues the filter
        /// setup on the dispatcher instead of applying it at once.
        /// </summary>
        private bool _setttingItemIsSelected = false;

        /// <summary>
        /// Pending reorder of the selected items after a sort change. While it is non-null,
        /// SortDescriptions_CollectionChanged queues no further reorder.
        /// </summary>
        private DispatcherOperation _refreshOrderSelectedItemsDispatcherOperation;

        /// <summary>
        /// Hash mirror of _selectedItems that gives constant-time membership tests.
        /// SelectedItems_CollectionChanged updates it for each added and removed item and discards
        /// it on Reset, after which SelectedItemsFastInternal recreates it empty.
        /// </summary>
        private HashSet<Object> _selectedItemsFastInternal = null;
        /// <summary>
        /// Selected items, kept in the order they appear in the view by the insertion index logic
        /// of SetItemIsSelected, SelectView, UpdateSelection and RefreshOrderSelectedItems.
        /// </summary>
        private ObservableCollection<TEntityView> _selectedItems;
        /// <summary>
        /// Helper built over SelectedItemsInternal that backs the public SelectionChanged event.
        /// CheckCollectionChanged is called on it before each selection mutation.
        /// </summary>
        private CollectionChangedHelper _selectedItemsInternalChangedHelper = null;
        /// <summary>
        /// Queued UpdateSelectionState call. A new selection change aborts it and queues another,
        /// so a burst of changes ends in one update.
        /// </summary>
        private DispatcherOperation _updateSelectionStateDispatcherOperation;
        /// <summary>
        /// Subscribers of FilteredCollectionChanged, raised with every change the view reports.
        /// </summary>
        private NotifyCollectionChangedEventHandler _filteredCollectionChanged;

        /// <summary>
        /// Read-only wrapper around SelectedItemsInternal, created on the first read of
        /// SelectedItems.
        /// </summary>
        private ReadOnlyObservableCollection<TEntityView> _readOnlySelectedItems;

        /// <summary>
        /// Item for which BeforeAdd skips the preview add and insert events. BeforeAdd clears it
        /// when it receives a different value.
        /// </summary>
        private object _deferAddItem;
        /// <summary>
        /// Cleared by BeforeAdd while it moves the view before its first item and clears the
        /// selection, so _view_CurrentChanged does not report that intermediate position.
        /// </summary>
        private bool _isNotifyCurrentChangedAutorized = true;
        /// <summary>
        /// Requested filtering state. Filtered also needs a view that can filter, and
        /// UpdateFilterOnCollectionView installs ListView_Filter on the view or removes it.
        /// </summary>
        private bool _filtered = true;

        /// <summary>
        /// Queued move to the last item after a removal left the view on the new-item placeholder.
        /// While it is non-null, AfterRemove queues no second move.
        /// </summary>
        private DispatcherOperation _moveCurrentToLastDispatcherOperation;

        /// <summary>
        /// Added items removed during Clear. Their conversion to deleted state waits until the
        /// whole clear has finished.
        /// </summary>
        private HashSet<IUpdatableObjectInternal> _deletedAddItemsForDeferTransformDeletedState;

        /// <summary>
        /// Helper that raises GroupedCollectionChanged; it receives each change the view reports
        /// before any other handling.
        /// </summary>
        private CollectionChangedHelper _groupedCollectionChangedHelper = null;
        /// <summary>
        /// Stack of DeferRefresh tokens. DisableRefreshInternal pushes one and
        /// EnableRefreshInternal disposes the latest, so nested disable and enable calls pair up
        /// last in, first out. The view refreshes once the outermost token is disposed.
        /// </summary>
        private Stack<IDisposable> _deferRefreshs;
        /// <summary>
        /// Selection summary, recomputed by UpdateSelectionState from the number of selected items.
        /// </summary>
        private ListSelectionState _selectionState = ListSelectionState.None;
        /// <summary>
        /// While true, SetItemIsSelected appends a newly selected item instead of computing its
        /// ordered position. RaiseDependOnProperties also treats each child change as a change of
        /// the current item.
        /// </summary>
        internal bool InRefresh;

        /// <summary>
        /// Counter that forces CanRaiseProperty to true while it is above zero. It is raised around
        /// the refresh of the current item and around the base check of plain property names.
        /// </summary>
        private int _canRaiseProperty = 0;

        /// <summary>
        /// Records that CanDeferredIndexing was set explicitly, so ListPropertyDescriptor does not
        /// overwrite it with the descriptor's value.
        /// </summary>
        private bool _isCanDeferredIndexingPropertyFilled = false;

        /// <summary>
        /// Predicate wrapping ListView_Filter. It is created once, so the same delegate is assigned
        /// to the view each time.
        /// </summary>
        private Predicate<Object> _filterCollectionView;
        /// <summary>
        /// Re-entrance guard for _view_CurrentChanging. A CurrentChanging raised while one is
        /// already being handled passes through unchecked.
        /// </summary>
        private bool _inCurrentChanging;
        /// <summary>
        /// Records whether the last handled CurrentChanging ended without cancellation.
        /// IsNotifyCurrentChangedAutorized reads it and _view_CurrentChanged clears it.
        /// </summary>
        private bool _currentChangingPassed;
        /// <summary>
        /// When true, an item that is not being edited may be left even if it has error-level
        /// violations; see _view_CurrentChanging.
        /// </summary>
        private bool _canNavigateOnError = false;
        /// <summary>
        /// Raw view current entry after the last CurrentChanged, which may be the new-item
        /// placeholder or null.
        /// </summary>
        private Object _lastCurrentItemInternal;
        /// <summary>
        /// Last current item reported to listeners. A CurrentChanged that leaves the current item
        /// unchanged by reference is not reported, and OnCurrentItemChange passes this value as the
        /// previous item.
        /// </summary>
        private Object _lastRealCurrentItemInternal;
        private EventHandler<ListViewGroupModifiedEventArgs> _listViewGroupModified;

        private EventHandler<PreviewCurrentItemChangeEventArgs<TEntityView>> _previewCurrentItemChange;
        private EventHandler<CurrentItemChangeEventArgs<TEntityView>> _currentItemChange;

        #endregion
        #region FilteredColumness
        /// <summary>
        /// Extra predicate that ListView_Filter applies to items the descriptor accepts. It is set
        /// through IFilteredColumnSource.ColumnFilter.
        /// </summary>
        private Predicate<object> _columnFilter;
        #endregion
        #region RefreshBegins

        /// <summary>
        /// Handlers attached through IFilteredColumnSource.RefreshBegins.
        /// </summary>
        EventHandler<EventArgs> _refreshBegins;

        #endregion
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ListView{TEntityView}"/> class.
        /// </summary>
        public ListView() { }

        #region Construction de l'innerListCollectionView

        /// <summary>
        /// Crée l'<see cref="System.ComponentModel.ICollectionView"/> qui sera utilisée par <see cref="ListView{TEntityView}"/>.
        /// </summary>
        /// <returns>Une <see cref="System.ComponentModel.ICollectionView"/>.</returns>
        protected internal virtual ICollectionView CreateViewInternal()
        {
            // Overrides must return an ExtendedListCollectionView or a subtype of it.
            // InnerListCollectionView casts the view to that type, and the editing code casts it
            // to IEditableCollectionView.
            return new ExtendedListCollectionView(this);
        }

        /// <summary>
        /// The effective value combines this list's own flag with the process-wide
        /// ListViewSelectionHelper switch, so that switch can block selection clearing in every
        /// refresh.
        /// </summary>
        private bool BlockSelectionClearInRefresh
        {
            get { return _blockSelectionClearInRefresh || ListViewSelectionHelper.ForceBlockSelectionClearInAllRefresh; }
            set { _blockSelectionClearInRefresh = value; }
        }

        internal bool HasInnerCollectionView
        {
            get { return _view != null; }
        }

        internal ICollectionView InnerCollectionView
        {
            get
            {
                // Any read of this property may build the view. Building runs a Refresh and can
                // move the current item to the first entry.
                if (!HasInnerCollectionView)
                {
                    CreateView();
                }
                return _view;
            }
        }

        ExtendedListCollectionView IListViewInternal.InnerListCollectionView { get { return InnerListCollectionView; } }

        internal ExtendedListCollectionView InnerListCollectionView
        {
            get { return (ExtendedListCollectionView)InnerCollectionView; }
        }

        private FastCollection InnerFastCollectionView
        {
            get
            {
                // Built on first use and reused until the view reports a change.
                if (_innerFastCollectionView == null)
                {
                    _innerFastCollectionView = new FastCollection(InnerCollectionView, false);
                }
                return _innerFastCollectionView;
            }
        }

        private void InvalidateInnerFastCollectionView(NotifyCollectionChangedEventArgs e)
        {
            // Adding or removing only the new-item placeholder keeps the cached snapshot. Any
            // other Add, Remove or Reset discards it. Only the first changed item is checked.
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems[0] == CollectionView.NewItemPlaceholder) return;
            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems[0] == CollectionView.NewItemPlaceholder) return;

            _innerFastCollectionView = null;
        }

        /// <summary>
        /// Enumerates the view with each entry cast to TEntityView, yielding the default value for
        /// entries of another type such as the new-item placeholder. GetFilteredView below skips
        /// such entries instead.
        /// </summary>
        internal IEnumerable<TEntityView> GetLogicView()
        {
            if (_view == null)
            {
                CreateView();
            }
            return new ListView<TEntityView>.EnumerableWrapper<TEntityView>(_view);
        }

        internal IEnumerable<TEntityView> GetFilteredView()
        {
            if (_view == null)
            {
                CreateView();
            }
            return new ListView<TEntityView>.FilteredEnumerableWrapper<TEntityView>(_view);

        }

        ICollectionView ICollectionViewFactory.CreateView()
        {
            return CreateView();
        }

        protected ICollectionView CreateView()
        {
            // Only the first call builds the view. CreatingView is set while handlers are attached
            // and the filter is installed, which keeps CheckStateModifiyngCollectionView and the
            // owner notifications inert during construction.
            if (_view == null)
            {
                CreatingView = true;
                try
                {
                    _view = CreateNewView();
                    AfterCreateView();
                }
                finally
                {
                    CreatingView = false;
                }

                // The first Refresh runs with selection clearing blocked, so existing selected
                // children are not dropped. Afterwards the view is placed on its first item when
                // nothing is current, unless the descriptor turns that off.
                BlockSelectionClearInRefresh = true;

                try
                {
                    Refresh();

                    if (CurrentItem == null)
                    {
                        if (ListPropertyDescriptor == null || ListPropertyDescriptor.CanMoveToFirstWhenCreated)
                        {
                            MoveCurrentToFirst();
                        }
                    }
                }
                finally
                {
                    BlockSelectionClearInRefresh = false;
                }

            }
            return _view;
        }

        /// <summary>
        /// Builds and wires a fresh view on each call. CreateView stores the result in _view, and
        /// CreateNewView by itself does not. The handlers connect currency, content, sort and group
        /// changes of the view back to this list.
        /// </summary>
        public ICollectionView CreateNewView()
        {
            ICollectionView view = CreateViewInternal();

            view.CurrentChanging += _view_CurrentChanging;
            view.CurrentChanged += _view_CurrentChanged;

            view.CollectionChanged += _view_CollectionChanged;

            ((INotifyCollectionChanged)view.SortDescriptions).CollectionChanged += SortDescriptions_CollectionChanged;

            view.GroupDescriptions.CollectionChanged += GroupDescriptions_CollectionChanged;
            return view;
        }

        #endregion

        #region Add

        /// <summary>
        /// Ajoute un élément au Entity sans déplacer le curseur sur cet élément.
        /// </summary>
        /// <returns>L'index de l'élément ajouté.</returns>
        /// <param name="entity">Entité qui sera ajoutée à la liste.</param>
        public int AddEntityWithoutMove(object entity)
        {
            // The current item is captured before adding and restored in finally, even when the
            // add throws. When there was no current item, the first item becomes current. AfterAdd
            // does not move the cursor while _canMoveOnNewItem is false.
            TEntityView currentItem = CurrentItem;

            _canMoveOnNewItem = false;
            try
            {
                return base.AddEntity(entity);
            }
            finally
            {
                if (currentItem != null)
                {
                    MoveCurrentTo(currentItem);
                }
                else
                {
                    MoveCurrentToFirstProtected();
                }
                _canMoveOnNewItem = true;
            }
        }

        /// <summary>
        /// Ajoute les entités de la liste envoyée en paramètre à la fin de la liste
        /// sans déplacer le curseur sur le dernier élément ajouté.
        /// Par défaut le Validate du ListView est déclenché entre l'ajout de chaque
        /// item (<code>ListViewAddRangeTriggerValidation.AfterEachAddition</code>) afin
        /// d'obtenir une fiabilité des Noeud plus importante vis-à-vis des règles de binding.
        /// Pour obtenir un déclenchement plus rapide cf <see cref="AddRangeEntityWithoutMove(System.Collections.IEnumerable, ListViewAddRangeTriggerValidation)"/>.
        /// </summary>
        /// <param name="entities">List of entities to add.</param>
        /// <returns>Index of entities in the end.</returns>
        public IList<Int32> AddRangeEntityWithoutMove(IEnumerable entities)
        {
            return AddRangeEntityWithoutMove(entities, ListViewAddRangeTriggerValidation.AfterEachAddition);
        }

        /// <summary>
        /// Ajoute les entités de la liste envoyée en paramètre à la fin de la liste
        /// sans déplacer le curseur sur le dernier élément ajouté.
        /// Par défaut il est possible de changer le moment auquel est déclenchée l'action
        /// de validation du ListView.
        /// </summary>
        /// <param name="entities">List of entities to add.</param>
        /// <param name="triggerValidation">Si on souhaite le déclenchement de la validation uniquement à la fin ou après chaque ajout</param>
        /// <returns>Index of entities in the end</returns>
        public IList<Int32> AddRangeEntityWithoutMove(IEnumerable entities, ListViewAddRangeTriggerValidation triggerValidation)
        {
            return AddRangeEntityPrivate(entities, false, triggerValidation);
        }

        /// <summary>
        /// Ajoute les entités de la liste envoyée en paramètre à la fin de la liste en
        /// déplaçant le curseur sur le premier élement ajouté.
        /// Par défaut le Validate du ListView est déclenché entre l'ajout de chaque
        /// item (<code>ListViewAddRangeTriggerValidation.AfterEachAddition</code>) afin
        /// d'obtenir une fiabilité des Noeud plus importante vis-à-vis des règles de binding.
        /// Pour obtenir un déclenchement plus rapide cf <see cref="AddRangeEntity(System.Collections.IEnumerable, ListViewAddRangeTriggerValidation)"/>.
        /// </summary>
        /// <param name="entities">List of entities to add.</param>
        /// <returns>Index of entities in the end.</returns>
        public IList<Int32> AddRangeEntity(IEnumerable entities)
        {
            return AddRangeEntity(entities, ListViewAddRangeTriggerValidation.AfterEachAddition);
        }

        /// <summary>
        /// Ajoute les entités de la liste envoyée en paramètre à la fin de la liste en
        /// déplaçant le curseur sur le premier élement ajouté.
        /// Par défaut il est possible de changer le moment auquel est déclenchée l'action
        /// de validation du ListView.
        /// </summary>
        /// <param name="entities">List of entities to add.</param>
        /// <param name="triggerValidation">Si on souhaite le déclenchement de la validation uniquement à la fin ou après chaque ajout</param>
        /// <returns>Index of entities in the end</returns>
        public IList<Int32> AddRangeEntity(IEnumerable entities, ListViewAddRangeTriggerValidation triggerValidation)
        {
            return AddRangeEntityPrivate(entities, true, triggerValidation);
        }

        private IList<Int32> AddRangeEntityPrivate(IEnumerable entities, Boolean canMoveAfterAdd, ListViewAddRangeTriggerValidation triggerValidation)
        {
            // Only NoValidation turns on the batch path. In that path, each item is added without
            // starting its edit, and the edits run in a second pass with events disabled. Any
            // other value adds and validates the items one at a time.
            bool dataTotalActive = triggerValidation == ListViewAddRangeTriggerValidation.NoValidation;
            bool disableValidationCheck = dataTotalActive;

            IList<Int32> indexes = new List<Int32>();
            TEntityView currentItem = CurrentItem;
            _canMoveOnNewItem = false;
            try
            {
                // Indexes are kept in input order. An index of -1 marks an entity that was not
                // added, and both later loops skip it.
                foreach (Object entity in entities)
                {
                    if (disableValidationCheck)
                    {
                        // Raising the counter before each add makes AfterAddInternal skip
                        // BeginEdit and makes AfterAdd commit the view transaction directly.
                        _addRangeEntityWithValidateInTheEnd++;
                    }
                    indexes.Add(AddEntity(entity, ListViewAddState.CollectionView));
                }
            }
            finally
            {
                _canMoveOnNewItem = true;

                if (disableValidationCheck)
                {
                    _addRangeEntityWithValidateInTheEnd = 0;
                }
            }

            if (disableValidationCheck)
            {
                if (dataTotalActive)
                {
                    DisableCanInvokeEvents();
                }
                try
                {
                    // Second pass: each added item opens an edit, with routed preview-edit events
                    // suppressed when the item supports that, and then forces its end-of-add
                    // processing. This does for the whole range what the first pass skipped.
                    for (Int32 i = 0; i < indexes.Count; i++)
                    {
                        Int32 index = indexes[i];
                        if (index != -1)
                        {
                            IEditableObjectInternal editableObject = this[index] as IEditableObjectInternal;
                            if (editableObject != null)
                            {
                                IPreviewEditForAddingObject editableObject2 = editableObject as IPreviewEditForAddingObject;
                                if (editableObject2 != null)
                                {
                                    editableObject2.DisableRoutedEventPreviewEdit();
                                    try
                                    {
                                        editableObject.BeginEdit();
                                    }
                                    finally
                                    {
                                        editableObject2.EnableRoutedEventPreviewEdit();
                                    }
                                }
                                else
                                {
                                    editableObject.BeginEdit();
                                }

                                editableObject.ForceEndEditOnAdding();
                            }
                        }
                    }
                }
                finally
                {
                    if (dataTotalActive)
                    {
                        EnableCanInvokeEvents();
                    }
                } 
            }

            // The indexes are tried from the last added back to the first, stopping at the first
            // item that can be made current. Example: indexes [5, 6, -1] skip -1, then move to the
            // item at 6.
            if (canMoveAfterAdd)
            {
                for (Int32 i = indexes.Count - 1; i >= 0; i--)
                {
                    Int32 index = indexes[i];
                    if (index != -1)
                    {
                        TEntityView entity = this[index];
                        if (entity != null && MoveCurrentTo(entity))
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                // Without moving, the cursor returns to the item that was current before the range
                // add, or to the first item when there was none.
                if (currentItem != null)
                {
                    MoveCurrentTo(currentItem);
                }
                else
                {
                    MoveCurrentToFirstProtected();
                }
            }
            return indexes;
        }
        #endregion

        #region AfterCreateView
        internal virtual void AfterCreateView()
        {
            // Assigning a filter makes the view refresh. When the view is created from inside
            // SetItemIsSelected, that assignment is queued on the dispatcher at Normal priority
            // instead of running within the selection change.
            if (_setttingItemIsSelected)
            {
                global::System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(UpdateFilterOnCollectionView), DispatcherPriority.Normal, null);
            }
            else
            {
                UpdateFilterOnCollectionView();
            }
        }

        #endregion 

        #region Management of CollectionChanged
        private void _view_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Grouped listeners see each view change before the caches below are updated.
            GroupedCollectionChangedHelper.OnCollectionChanged(sender, e);
            EditableAdapterMetaData metaData = MetaData;
            // Only Reset, Add and Remove update the counts, the selection and the cached snapshot.
            // Move and Replace go straight to the filtered listeners.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Reset:
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                    AfterViewCollectionChanged(e);
                    break;
            }
            // Sort and group changes recorded while refresh was deferred are replayed to the
            // descriptor as Reset notifications on the next Reset from the view.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                if (_needNotifyGroupDescriptionsChanged)
                {
                    _needNotifyGroupDescriptionsChanged = false;
                    GroupDescriptions_CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }

                if (_needNotifySortDescriptionsChanged)
                {
                    _needNotifySortDescriptionsChanged = false;
                    SortDescriptions_CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
            LaunchFilteredCollectionChangedEvent(e);
        }

        internal EditableAdapterMetaData MetaData
        {
            get
            {
                // Taken lazily from the adapter of the current item. It stays null while there is
                // no current item and is kept once obtained.
                if (_metaData == null && CurrentItem != null)
                {
                    _metaData = ((Object)CurrentItem as EditableAdapterBase).MetaData;
                }

                return _metaData;
            }
        }

        EditableAdapterMetaData ITypeMetaDataProvider.MetaData
        {
            get { return MetaData; }
        }

        private void SortDescriptions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A reorder of the selection is queued only when more than one item is selected and no
            // reorder is pending. It runs later at Normal priority, against the view's order at
            // that time.
            if (_refreshOrderSelectedItemsDispatcherOperation == null && _selectedItems != null && _selectedItems.Count > 1)
            {
                _refreshOrderSelectedItemsDispatcherOperation = global::System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                {
                    _refreshOrderSelectedItemsDispatcherOperation = null;
                    RefreshOrderSelectedItems();
                }), DispatcherPriority.Normal, null);
            }

            // While the view's refresh is deferred, the descriptor is not told yet. The flag makes
            // _view_CollectionChanged replay the change on the next Reset.
            if (!CollectionViewHelper.GetIsRefreshDeferred(InnerListCollectionView))
            {
                if (ListPropertyDescriptor != null)
                {
                    ListPropertyDescriptor.OnSortDescriptionsChanged(this, new NotifyCollectionChangedEventArgs<TEntityView>(ListPropertyDescriptor, this, e));
                }
            }
            else
            {
                _needNotifySortDescriptionsChanged = true;
            }
        }

        private void GroupDescriptions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!CollectionViewHelper.GetIsRefreshDeferred(InnerListCollectionView))
            {
                if (ListPropertyDescriptor != null)
                {
                    ListPropertyDescriptor.OnGroupDescriptionsChanged(this, new NotifyCollectionChangedEventArgs<TEntityView>(ListPropertyDescriptor, this, e));
                }
            }
            else
            {
                _needNotifyGroupDescriptionsChanged = true;
            }
        }

        /// <summary>
        /// Does its work only when there are more child adapters than items in the list. It
        /// collects the entities in Entity and marks each non-deleted adapter child whose entity is
        /// no longer there as obsolete. Unless selection clearing is blocked, it then releases the
        /// owner of each obsolete child (except during Clear) and drops the child from the
        /// selection.
        /// </summary>
        private void SynchronizeWithEntityList()
        {
            if (ChildrenCount > Count)
            {
                HashSet<object> entities = new HashSet<object>();

                if (Entity != null)
                {
                    foreach (object entity in Entity)
                    {
                        entities.Add(entity);
                    }
                }

                HashSet<IOwnedBindableObjectBaseInternal> obsoletePropertiesToSynchronise = new HashSet<IOwnedBindableObjectBaseInternal>();

                foreach (OwnedBindableObjectBase item in ChildrensHashSet)
                {
                    EditableAdapterBase childEditableObject = item as EditableAdapterBase;
                    if (childEditableObject != null && !childEditableObject.IsDeleted && !entities.Contains(childEditableObject.Entity))
                    {
                        obsoletePropertiesToSynchronise.Add(childEditableObject);
                    }
                }

                if (!BlockSelectionClearInRefresh)
                {
                    foreach (IOwnedBindableObjectBaseInternal obsoleteObject in obsoletePropertiesToSynchronise)
                    {
                        ISelectableObject selectableObject = obsoleteObject as ISelectableObject;
                        // The selection state is read before ResetOwner is called on the child.
                        bool isSelected = selectableObject != null && selectableObject.IsSelected;
                        if (!_isRemovingMultipleItems)
                        {
                            obsoleteObject.ResetOwner();
                        }

                        if (isSelected)
                        {
                            this.SelectedItemsInternal.Remove((TEntityView)selectableObject);
                        }
                    }
                }
            }
        }

        #endregion

        #region AfterSetOwner

        /// <summary>
        /// Setting an owner is what makes the descriptor reachable, so the creation work is
        /// attempted here.
        /// </summary>
        internal sealed override void AfterSetOwner()
        {
            base.AfterSetOwner();

            if (Owner != null)
            {
                OnCreated();
            }
        }

        protected override void OnCreated()
        {
            base.OnCreated();

            // Runs once per creation and needs an owner property name and a module. A pending view
            // transaction is reconciled before the descriptor's OnCreated runs, and then the state
            // properties are raised for bindings.
            if (!_isCreated && !string.IsNullOrEmpty(base.OwnerPropertyName) && Module != null)
            {
                if (ListPropertyDescriptor != null)
                {
                    CheckStateModifiyngCollectionView();
                    ListPropertyDescriptor.OnCreated(this, new ListPropertyEventArgs<TEntityView>(ListPropertyDescriptor, this));
                }
                _isCreated = true;

                RaisePropertyChanged("IsEmpty");
                RaisePropertyChanged("FilteredCount");
                RaisePropertyChanged("SelectionState");
                RaisePropertyChanged("CurrentItem");
                RaisePropertyChanged(ItemProperty);
            }
        }

        /// <summary>
        /// Clearing _isCreated lets OnCreated run its one-time work again after the cancel state is
        /// cleared. Totals are rebuilt when they exist.
        /// </summary>
        protected override void ClearCancelEditInternal()
        {
            base.ClearCancelEditInternal();
            _isCreated = false;
            OnCreated();

            if (HasDataTotal)
            {
                InitTotals();
            }
        }

        #endregion

        internal IListPropertyDescriptorInternal<TEntityView> ListPropertyDescriptor
        {
            get
            {
                // Resolved from Owner and OwnerPropertyName. When no descriptor is found, the null
                // is not cached, so later reads try again. A descriptor of another list type
                // throws. Once the list is created, the descriptor's CanDeferredIndexing is copied
                // unless it was set explicitly.
                if (_listPropertyDescriptor == null)
                {
                    InputPropertyDescriptor propertyDescriptor;

                    InputPropertyDescriptor.TryGetPropertyDescriptor(Owner, OwnerPropertyName, out propertyDescriptor);
                    if (propertyDescriptor != null)
                    {
                        _listPropertyDescriptor = propertyDescriptor as IListPropertyDescriptorInternal<TEntityView>;
                        if (_listPropertyDescriptor == null)
                        {
                            throw new NullReferenceException(string.Format(CultureInfo.CurrentCulture, "The {0} instance static can not be obtained.", typeof(IListPropertyDescriptor<TEntityView>).Name));
                        }
                        
                        if (_isCreated && ! _isCanDeferredIndexingPropertyFilled)
                        {
                            CanDeferredIndexing = _listPropertyDescriptor.CanDeferredIndexing;
                        }
                    }
                }
                return _listPropertyDescriptor;
            }
        }

        protected override void BeginEditInternal(EditState state)
        {
            base.BeginEditInternal(state);
        }

        /// <summary>
        /// After the base edit starts, the triggering item is also opened for edit in the view.
        /// This happens only when neither the list nor the view is adding a new item, the view is
        /// not already editing one, and the item passes the filter. An editable collection view
        /// holds a single transaction at a time.
        /// </summary>
        protected override void BeginEdit(OwnedEditableObjectBase triggerObject)
        {
            base.BeginEdit(triggerObject);

            if (_view != null)
            {
                ListCollectionView view = _view as ListCollectionView;
                if (!IsAddingNew && !view.IsAddingNew && !view.IsEditingItem && view.PassesFilter(triggerObject))
                {
                    view.EditItem(triggerObject);
                }
            }
        }

        protected override void CancelEditInternal()
        {
            base.CancelEditInternal();

            // Unless the cancel comes from EndEdit, items marked IsAdded are removed again. They
            // are collected from the highest index down and removed from the lowest up. Each
            // removal runs under _isCancelingEditObject, so BeforeRemove and AfterRemove treat it
            // as part of the cancel.
            if (!IsCancelingFromEndEdit)
            {
                try
                {
                    List<IUpdatableObject> removingObjects = new List<IUpdatableObject>();

                    for (int i = base.Count - 1; i >= 0; i--)
                    {
                        Object children = this[i];
                        IUpdatableObject updatableObject = children as IUpdatableObject;

                        if (updatableObject.IsAdded)
                        {
                            removingObjects.Add(updatableObject);
                        }
                    }
                    if (removingObjects.Count > 0)
                    {
                        // A single removed item keeps its own Remove notification. With two or
                        // more, per-item notifications are turned off and one Reset is sent after
                        // the loop. Example: three added items give three silent removals followed
                        // by a single Reset.
                        _needNotifyRemoveItem = removingObjects.Count == 1;
                        for (int i = removingObjects.Count - 1; i >= 0; i--)
                        {
                            IUpdatableObject itemToRemove = removingObjects[i];
                            _isCancelingEditObject = itemToRemove;
                            try
                            {
                                Remove(itemToRemove);
                            }
                            finally
                            {
                                _isCancelingEditObject = null;
                            }
                        }
                        if (!_needNotifyRemoveItem)
                        {
                            OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                        }
                    }
                }
                finally
                {
                    _needNotifyRemoveItem = true;
                }
            }
        }

        protected override void CancelEditIsExecutingOn(OwnedEditableObjectBase children)
        {
            if (_view != null)
            {
                IEditableCollectionView colView = (IEditableCollectionView)_view;
                // When the cancelled child is the view's pending new item, the totals are told it
                // is gone before the cancel runs.
                if (colView.IsAddingNew && colView.CurrentAddItem == children)
                {
                    DataTotalsManager.OnListViewItemRemoved(children);
                    DataTotalsManager.OnListViewSelectedItemRemoved(children);
                }
            }
        }

        protected override void CancelEditIsExecutedOn(OwnedEditableObjectBase children)
        {
            if (_view != null)
            {
                if (_isCancelingEditObject != null)
                {
                    _isCanceling = true;
                }
                else
                {
                    _isCancelingEditObject = children;
                }

                try
                {
                    IEditableCollectionView colView = (IEditableCollectionView)_view;
                    // A pending new item is cancelled out of the view. A plain edit is cancelled
                    // instead, and an item still in its adding state is then removed from the
                    // list.
                    if (colView.IsAddingNew && colView.CurrentAddItem == children)
                    {
                        colView.CancelNew();
                    }
                    else
                    {
                        if (colView.IsEditingItem && colView.CurrentEditItem == children)
                        {
                            colView.CancelEdit();
                            if (((IUpdatableObject)children).IsAdding)
                            {
                                Remove(children);
                            }
                        }
                    }
                }
                finally
                {
                    if (!_isCanceling)
                    {
                        _isCancelingEditObject = null;
                    }
                    else
                    {
                        _isCanceling = false;
                    }
                }
            }
        }

        /// <summary>
        /// Commits the view transaction that matches the child. After an edit commit with grouping,
        /// each group affected by the item's change is reported through ListViewGroupModified. The
        /// child's sort cache entry is invalidated whether or not a transaction was committed.
        /// </summary>
        protected override void EndEditIsExecutedOn(OwnedEditableObjectBase children)
        {
            if (_view != null)
            {
                IEditableCollectionView colView = (IEditableCollectionView)_view;
                if (colView.IsAddingNew && colView.CurrentAddItem == children)
                {
                    colView.CommitNew();
                }
                else
                {
                    if (colView.IsEditingItem && colView.CurrentEditItem == children)
                    {
                        colView.CommitEdit();

                        //Spec sur le GroupDescription
                        if (GroupDescriptions.Count > 0)
                        {
                            List<CollectionViewGroup> collectionViewGroupList;
                            ExtendedListCollectionView.CheckItemGroup(colView, GroupDescriptions, Groups, out collectionViewGroupList);
                            foreach (CollectionViewGroup collectionViewGroup in collectionViewGroupList)
                            {
                                OnListViewGroupModified(collectionViewGroup, colView);
                            }
                        }
                    }
                }

                InnerListCollectionView.InvalidateSortCache(children);
            }
        }

        protected override void Initialize(IList innerList)
        {
            base.Initialize(innerList);

            // An inner list that implements IEntityCollection gets this list as its owner.
            IEntityCollection entityCollection = innerList as IEntityCollection;
            if (entityCollection != null)
            {
                entityCollection.Owner = (IListViewInternal)this;
            }
        }

        /// <summary>
        /// Sets the values of the specified list of entities on the entities that make up the list.
        /// </summary>
        /// <param name="entities">The entities containing the values to set.</param>
        internal override void SetValuesInternal(object entities, bool isDeepCopy)
        {
            // Merges the received entities by entity key with events disabled. Example: current
            // keys {1, 2} and received keys {2, 3}. Key 2 takes the received values, the adapter
            // for key 1 is removed, and the entity with key 3 is added at the end through
            // AddRangeEntity, which moves the cursor.
            DisableCanInvokeEvents();

            try
            {
                // The received entities are copied so matched ones can be taken out as they are
                // used. Whatever remains afterwards is new.
                IList listEntitiesReceived = new List<Object>();
                foreach (Object entityReceived in (IEnumerable)entities)
                {
                    listEntitiesReceived.Add(entityReceived);
                }

                // Adapters to remove are gathered first and removed only after the loop over
                // Entity has finished.
                List<Object> entitiesToRemoveViewFromList = new List<object>();

                foreach (Object entity in Entity)
                {
                    EditableAdapterBase editableObject = AdapterFactory.GetAdapter(entity, this) as EditableAdapterBase;
                    Object clone = FindEntityClonedByEntityKey(listEntitiesReceived, EntityKey.GetKey(entity));
                    if (clone != null)
                    {
                        editableObject.SetValuesInternal(clone, isDeepCopy);
                        listEntitiesReceived.Remove(clone);
                    }
                    else
                    {
                        entitiesToRemoveViewFromList.Add(editableObject);
                    }
                }

                foreach (Object entityToRemoveViewFromList in entitiesToRemoveViewFromList)
                {
                    Remove(entityToRemoveViewFromList);
                }

                AddRangeEntity(listEntitiesReceived);
            }
            finally
            {
                EnableCanInvokeEvents();
            }

        }
        
        /// <summary>
        /// Linear search that returns the first entity whose key equals entityKey, or null. The
        /// merge above therefore costs in proportion to the product of both list sizes.
        /// </summary>
        private static object FindEntityClonedByEntityKey(IList entities, Object entityKey)
        {
            foreach (Object entity in entities)
            {
                if (entityKey.Equals(EntityKey.GetKey(entity)))
                {
                    return entity;
                }
            }
            return null;
        }

        /// <summary>
        /// Obtient une propriété qui indique si la <see cref="ListView{TEntityView}"/> est dirty.
        /// </summary>
        public Boolean IsModified
        {
            // True when the descriptor reports any modified, added or removed item. False when no
            // descriptor is found.
            get { return ListPropertyDescriptor != null && (ListPropertyDescriptor.GetModifiedItems(this).Count > 0 || ListPropertyDescriptor.GetAddedItems(this).Count > 0 || ListPropertyDescriptor.GetRemovedItems(this).Count > 0); }
        }

        internal Boolean CanRefreshOnCancelEdit
        {
            get { return _canRefreshOnCancelEdit; }
            set { _canRefreshOnCancelEdit = value;}
        }

        /// <summary>
        /// After the inner list is swapped, the view is refreshed or only the current item's
        /// properties are re-raised. A current item is then restored: the last item if the view
        /// sits on the new-item placeholder, otherwise the first.
        /// </summary>
        protected override void AfterRemplacementInnerList()
        {
            base.AfterRemplacementInnerList();

            if (!IsCancelingFromEndEdit)
            {
                if (CanRefreshOnCancelEdit)
                {
                    Refresh();
                }
                else
                {
                    ForceRaisePropertiesChangedOfCurrentItem();
                }
            }

            if (_view != null && CurrentItem == null)
            {
                if (InnerListCollectionView.CurrentItem == CollectionView.NewItemPlaceholder)
                {
                    MoveCurrentToLast();
                }
                else
                {
                    MoveCurrentToFirstProtected();                    
                }
            }
            else if (_view != null)
            {
                RaisePropertyChanged("CurrentItem");
            }
        }

        /// <summary>
        /// The counter keeps CanRaiseProperty true while the current item re-raises its properties.
        /// </summary>
        private void ForceRaisePropertiesChangedOfCurrentItem()
        {
            if (CurrentItem != null)
            {
                _canRaiseProperty++;
                try
                {
                    ((Object)CurrentItem as OwnedEditableObjectBase).Refresh();
                }
                finally
                {
                    _canRaiseProperty--;
                }
            }
        }
        
        #region Insert
        Object IListView.Insert()
        {
            return Insert();
        }

        /// <summary>
        /// Rajoute un nouvel enregistrement de type TEntityView en fonction de la position du curseur.
        /// Si le curseur est positionne sur le deuxieme element, le nouveau ligne sera ajoutee
        /// a la deuxieme place et l'acienne deuxieme sera ainsi decale de un.
        /// </summary>
        /// <returns>Le nouvel element cree.</returns>
        public TEntityView Insert()
        {
            // Uses the view position of the current item as the insertion point.
            return Insert(CurrentPosition);
        }

        #endregion

        #region Remove
        /// <summary>
        /// Retire l'élément en cours de la list view.
        /// </summary>
        public void RemoveCurrentItem()
        {
            // Does nothing when the view's current entry is not a TEntityView, for example the
            // new-item placeholder or no current item.
            if (InnerCollectionView.CurrentItem is TEntityView)
            {
                Remove(InnerCollectionView.CurrentItem);
            }
        }
        #endregion

        #region IsRemovalDefferedInternal

        internal Boolean IsRemovalDefferedInternal
        {
            get { return _isRemovalDefferedInternal; }
            set { _isRemovalDefferedInternal = value; }
        }
        #endregion

        #region RemovingMultipleItems

        internal Boolean IsRemovingMultipleItems { get { return _isRemovingMultipleItems; } }

        /// <summary>
        /// Returns false when a descriptor handler marks the preview as handled, which refuses the
        /// deletion.
        /// </summary>
        private bool OnPreviewDeleteItems(IList<TEntityView> deletingItems)
        {
            PreviewDeleteItemsEventArgs<TEntityView> e = new PreviewDeleteItemsEventArgs<TEntityView>(ListPropertyDescriptor, this, deletingItems);
            ListPropertyDescriptor.OnPreviewDeleteItems(this, e);

            return !e.Handled;
        }

        private void OnDeleteItems(IList<TEntityView> deletedItems)
        {
            DeleteItemsEventArgs<TEntityView> e = new DeleteItemsEventArgs<TEntityView>(ListPropertyDescriptor, this, deletedItems);
            ListPropertyDescriptor.OnDeleteItems(this, e);
        }

        /// <summary>
        /// Clears the list as one operation. Per-item events are suppressed, and for more than one
        /// item a single Reset replaces per-item Remove notifications. The preview sees the live
        /// list, while the delete event gets a copy made before clearing. Deferred conversions of
        /// added items to deleted state happen in finally.
        /// </summary>
        public override void Clear()
        {
            _isRemovingMultipleItems = true;
            _needNotifyRemoveItem = Count == 1;
            try
            {
                IList<TEntityView> deletedItemsTmp = this.ToList<TEntityView>();

                if (OnPreviewDeleteItems(this))
                {
                    base.Clear();

                    OnDeleteItems(deletedItemsTmp);

                    if (!_needNotifyRemoveItem)
                    {
                        OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    }
                }
            }
            finally
            {
                TransformAddItemToDeletedObject();
                _isRemovingMultipleItems = false;
                _needNotifyRemoveItem = true;
            }
        }

        #endregion

        #region Méthodes protected

        /// <summary>
        /// Returns a copy of the selection, or just the current item when nothing is selected.
        /// </summary>
        internal List<TEntityView> GetSelectedItems()
        {
            List<TEntityView> items = new List<TEntityView>(SelectedItemsInternal);

            if (SelectedItemsInternal.Count == 0 && CurrentItem != null)
            {
                items.Add(CurrentItem);
            }
            return items;
        }

        internal IList RemovingEntities { get { return _removingEntities; } set { _removingEntities = value; } }

        internal event EventHandler<ExecutedEventArgs> DeletingItemsInternal;

        /// <summary>
        /// Returns Success from the event arguments after the subscribers have run. With no
        /// subscriber, the value set by the ExecutedEventArgs constructor is returned.
        /// </summary>
        private Boolean OnDeletingItemsInternal()
        {
            ExecutedEventArgs e = new ExecutedEventArgs(null);
            if (DeletingItemsInternal != null)
            {
                DeletingItemsInternal(this, e);
            }
            return e.Success;
        }

        /// <summary>
        /// Lets descriptor handlers supply a confirmation message for deleting the selected items,
        /// or the current item when nothing is selected. Returns null without a descriptor.
        /// </summary>
        private String OnRequestDeleteMessage()
        {
            String message = null;
            if (ListPropertyDescriptor != null)
            {
                List<TEntityView> deletingItems = GetSelectedItems();

                DeleteRequestMessageEventArgs<TEntityView> e = new DeleteRequestMessageEventArgs<TEntityView>(ListPropertyDescriptor, this, deletingItems);
                ListPropertyDescriptor.OnDeleteRequestMessage(this, e);
                message = e.Message;
            }

            return message;
        }

        /// <summary>
        /// Same flow as OnRequestDeleteMessage, for a cancel confirmation message.
        /// </summary>
        String IListViewInternal.OnRequestCancelMessage()
        {
            String message = null;
            if (ListPropertyDescriptor != null)
            {
                List<TEntityView> cancelingItems = GetSelectedItems();

                CancelRequestMessageEventArgs<TEntityView> e = new CancelRequestMessageEventArgs<TEntityView>(this, cancelingItems);
                ListPropertyDescriptor.OnCancelRequestMessage(this, e);
                message = e.Message;
            }

            return message;
        }
        #endregion

        #region SelectedItems

        /// <summary>
        /// When the descriptor manages selection itself, GetItemIsSelected, SetItemIsSelected and
        /// the selected count are answered through OnManageSelectedItems, and the local collections
        /// are not touched.
        /// </summary>
        private Boolean IsManageSelectedItems
        {
            get { return ListPropertyDescriptor != null && ListPropertyDescriptor.IsManageSelectedItems((IListViewInternal)this, new WeakEventArgs()); }
        }

        /// <summary>
        /// Throws for null or for an item of another type. Otherwise it asks the descriptor or
        /// checks the hash mirror.
        /// </summary>
        bool IListViewInternal.GetItemIsSelected(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (!(item is TEntityView))
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "The item is not type {0}.", typeof(TEntityView).Name));
            }

            TEntityView itemView = (TEntityView)item;
            if (this.IsManageSelectedItems)
            {
                SelectedItemsWeakEventArgs<TEntityView> e = new SelectedItemsWeakEventArgs<TEntityView>(SelectedItemsAction.GetItemIsSelected, itemView);
                ListPropertyDescriptor.OnManageSelectedItems((IListViewInternal)this, e);
                return Convert.ToBoolean(e.Result, CultureInfo.CurrentCulture);
            }

            return SelectedItemsFastInternal.Contains(itemView);
        }

        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId="dummy")]
        void IListViewInternal.SetItemIsSelected(Object item, Boolean value)
        {
            SetItemIsSelected(item, value);
        }

        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId="dummy")]
        internal void SetItemIsSelected(Object item, Boolean value)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (!(item is TEntityView))
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "The item is not type {0}.", typeof(TEntityView).Name));
            }

            // Nothing happens when the item already has the requested state.
            Boolean currentIsSelected = ((IListViewInternal)this).GetItemIsSelected(item);
            if (!value.Equals(currentIsSelected))
            {
                // Reading the view here builds it, with its first refresh and filter, before the
                // selection flag below is raised and before the selection helper is created.
                ICollectionView innerCollectionView = InnerCollectionView; //Attention il faut conserver cette ligne avant init SelectedItemsHelper

                _setttingItemIsSelected = true;
                try
                {
                    TEntityView itemView = (TEntityView)item;
                    if (this.IsManageSelectedItems)
                    {
                        SelectedItemsWeakEventArgs<TEntityView> e = new SelectedItemsWeakEventArgs<TEntityView>(SelectedItemsAction.SetItemIsSelected, itemView, value);
                        ListPropertyDescriptor.OnManageSelectedItems((IListViewInternal)this, e);
                    }
                    else
                    {
                        IEntityViewBaseInternal entityViewBase = item as IEntityViewBaseInternal;
                        if (entityViewBase == null)
                        {
                           throw new NotSupportedException("The objet is not an type IEntityViewBase");
                        }

                        // The property change manager can veto the change. When it allows it,
                        // AfterPropertyChange is paired with it in finally.
                        if (PropertyChangeManager.BeforePropertyChange(entityViewBase, entityViewBase.IsSelectedProperty, value))
                        {
                            try
                            {
                                if (value)
                                {
                                    // Finds where the new item goes so the selection stays in view
                                    // order. Scanning backwards from the last selected item, the
                                    // position moves down while the new item sits before the
                                    // scanned one. Example: selected view indexes [1, 4, 7] and
                                    // new index 5 give position 2, so [1, 4, 5, 7]. New index 9
                                    // stops at the last item and appends, and new index 0 ends at
                                    // position 0.
                                    if (!SelectedItemsFastInternal.Contains(itemView))
                                    {
                                        int insertIndex = -1;
                                        if (SelectedItemsInternal.Count > 0 && !InRefresh)
                                        {
                                            if (Filtered)
                                            {
                                                // With filtering on, an item that is not visible in
                                                // the view is not selected when other items are
                                                // already selected and no refresh is running.
                                                if (!InnerFastCollectionView.Contains(itemView)) return;
                                            }
                                            int newIndex = InnerFastCollectionView.IndexOf(itemView);
                                            insertIndex = SelectedItemsInternal.Count;

                                            int lastIndex = SelectedItemsInternal.Count - 1;
                                            for (int i = lastIndex; i >= 0; i--)
                                            {
                                                int tmp = InnerFastCollectionView.IndexOf(SelectedItemsInternal[i]);
                                                if (newIndex > tmp)
                                                {
                                                    if (i != lastIndex)
                                                    {
                                                        break;
                                                    }
    
                                                    insertIndex = -1;
                                                    break;
                                                }

                                                insertIndex--;
                                            }
                                        }

                                        SelectedItemsInternalChangedHelper.CheckCollectionChanged(NotifyCollectionChangedAction.Add);
                                        if (insertIndex == -1)
                                        {
                                            SelectedItemsInternal.Add(itemView);
                                        }
                                        else
                                        {
                                            SelectedItemsInternal.Insert(insertIndex, itemView);
                                        }

                                        ((IInputPropertyDescriptor<bool>)entityViewBase.IsSelectedProperty).RaiseProperty(entityViewBase);
                                    }
                                }
                                else
                                {
                                    SelectedItemsInternalChangedHelper.CheckCollectionChanged(NotifyCollectionChangedAction.Remove);
                                    if (SelectedItemsInternal.Remove(itemView))
                                    {
                                        ((IInputPropertyDescriptor<bool>)entityViewBase.IsSelectedProperty).RaiseProperty(entityViewBase);
                                    }
                                }
                            }
                            finally
                            {
                                PropertyChangeManager.AfterPropertyChange(entityViewBase, entityViewBase.IsSelectedProperty);
                            }
                        }
                    }
                }
                finally
                {
                    _setttingItemIsSelected = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the selection in view order. Each selected item is keyed on its view index, and
        /// the items are re-added by ascending key. Clearing raises Reset, which discards the hash
        /// mirror, and the re-adds fill a new one.
        /// </summary>
        private void RefreshOrderSelectedItems()
        {
            if (_selectedItems != null && _selectedItems.Count > 1)
            {
                Dictionary<int, TEntityView> dict = new Dictionary<int, TEntityView>();
                int viewIndex;

                foreach (TEntityView item in SelectedItemsInternal)
                {
                    viewIndex = InnerListCollectionView.IndexOf(item);
                    dict.Add(viewIndex, item);
                }

                var orderedEnumerable = dict.Keys.OrderBy(index => index);

                SelectedItemsInternal.Clear();

                foreach (int index in orderedEnumerable)
                {
                    SelectedItemsInternal.Add(dict[index]);
                }
            }
        }
        /// <summary>
        /// Obtient le module qui englobe cett vue.
        /// </summary>
        public IUIModule Module
        {
            // The topmost parent when it is a UI module, otherwise null.
            get { return ParentHighest as IUIModule; }
        }

        private HashSet<Object> SelectedItemsFastInternal
        {
            get
            {
                if (_selectedItemsFastInternal == null)
                {
                    _selectedItemsFastInternal = new HashSet<Object>();
                }

                return _selectedItemsFastInternal;
            }
        }

        private void InvalidateSelectedItemsFastInternal()
        {
            _selectedItemsFastInternal = null;
        }

        /// <summary>
        /// Gets the selected items in <see cref="ObservableCollection{T}"/> internal type.
        /// </summary>
        /// <value>The selected items internal in ObservableCollection.</value>
        internal ObservableCollection<TEntityView> SelectedItemsInternal
        {
            get
            {
                if (_selectedItems == null)
                {
                    _selectedItems = new ObservableCollection<TEntityView>();
                    _selectedItems.CollectionChanged += SelectedItems_CollectionChanged;
                }
                return _selectedItems;
            }
        }

        private CollectionChangedHelper SelectedItemsInternalChangedHelper
        {
            get
            {
                if (_selectedItemsInternalChangedHelper == null)
                {
                    _selectedItemsInternalChangedHelper = new CollectionChangedHelper(this, SelectedItemsInternal);
                }
                return _selectedItemsInternalChangedHelper;
            }
        }

        /// <summary>
        /// Keeps the hash mirror in step item by item, then replaces any queued state update with a
        /// new one at Loaded priority.
        /// </summary>
        private void SelectedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                InvalidateSelectedItemsFastInternal();
            }
            else
            {
                if (e.OldItems != null)
                {
                    foreach (Object oldItem in e.OldItems)
                    {
                        SelectedItemsFastInternal.Remove(oldItem);
                    }
                }

                if (e.NewItems != null)
                {
                    foreach (Object newItem in e.NewItems)
                    {
                        SelectedItemsFastInternal.Add(newItem);
                    }
                }
            }

            if (_updateSelectionStateDispatcherOperation != null)
            {
                _updateSelectionStateDispatcherOperation.Abort();
            }

            _updateSelectionStateDispatcherOperation = global::System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                _updateSelectionStateDispatcherOperation = null;
                UpdateSelectionState();
            }), DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Selectionne l'integralite des items du ListView.
        /// </summary>
        public void SelectAll()
        {
            // Walks the view in order, skipping the new-item placeholder, and gives each item its
            // view position as its selection index. The lambda runs at once, so it reads the index
            // before the increment. Example: view A, B, C with B selected: A is inserted at 0, B
            // already sits at 1, and C is appended at 2.
            int insertionIndex = 0;

            foreach (object item in (IEnumerable)InnerCollectionView)
            {
                if (item != CollectionView.NewItemPlaceholder)
                {
                    IEntityViewBaseInternal entityView = CheckForEntityViewBaseInternal(item);
                    PerformSelectionOperation(entityView, true, () => SelectView(entityView, insertionIndex));
                    insertionIndex++;
                }
            }
        }

        /// <summary>
        /// Unselectionne l'integralite des items du ListView.
        /// </summary>
        public void UnselectAll()
        {
            // Works from the end of the selection, so RemoveAt(i) removes the item just read. The
            // lambda runs at once, before i changes.
            for (int i = SelectedItemsInternal.Count - 1; i >= 0; i--)
            {
                TEntityView item = SelectedItemsInternal[i];
                IEntityViewBaseInternal entityView = CheckForEntityViewBaseInternal(item);

                PerformSelectionOperation(entityView, false, () => UnselectView(entityView, i));
            }
        }

        /// <summary>
        /// Inverse toutes les selections. 
        /// </summary>
        public void ReverseAllSelection()
        {
            // Selected items are removed at position 0 as they are met in view order. That takes
            // the right item while the selection list follows view order. The items that were not
            // selected are then selected together through UpdateSelection.
            List<TEntityView> selection = new List<TEntityView>();

            int indexInSelectedItems = 0;
            foreach (object item in (IEnumerable)InnerCollectionView)
            {
                if (item != CollectionView.NewItemPlaceholder)
                {
                    IEntityViewBaseInternal entityView = CheckForEntityViewBaseInternal(item);
                    if (entityView.IsSelected)
                    {
                        PerformSelectionOperation(entityView, false, () => { UnselectView(entityView, indexInSelectedItems); });
                    }
                    else
                    {
                        selection.Add((TEntityView)entityView);
                    }
                }
            }
            UpdateSelection(selection, new List<TEntityView>());
        }
        /// <summary>
        /// Selectionne et/ou deselectionne la liste d'items.
        /// </summary>
        /// <param name="selection">Liste des items selectionnes.</param>
        /// <param name="unselect">Liste des items deselectionnes.</param>
        public void UpdateSelection(IEnumerable selection, IEnumerable unselect)
        {
            // One pass over the view. insertionIndex is the selection position for the next newly
            // selected item. It grows after each item selected here and after each previously
            // selected item that stays selected, and it does not move for an item removed at that
            // position. Example: selection [A, C], view A, B, C, select B: A moves the index to 1,
            // B is inserted at 1, and C follows.
            Requires.NotNull(selection, "selection");
            Requires.NotNull(unselect, "unselect");

            FastCollection unselection = new FastCollection(unselect);
            FastCollection selected = new FastCollection(selection);
            FastCollection previousSelection = new FastCollection(SelectedItemsInternal);

            int insertionIndex = 0;

            foreach (object item in (IEnumerable)InnerCollectionView)
            {
                if (item != CollectionView.NewItemPlaceholder)
                {
                    IEntityViewBaseInternal entityView = CheckForEntityViewBaseInternal(item);
                    if (selected.Contains(item) && !entityView.IsSelected)
                    {
                        PerformSelectionOperation(entityView, true, () =>
                        {
                            SelectView(entityView, insertionIndex);
                            insertionIndex++;
                        });
                    }
                    else if (unselection.Contains(item) && entityView.IsSelected)
                    {
                        PerformSelectionOperation(entityView, false, () => UnselectView(entityView, insertionIndex));
                    }
                    else if (previousSelection.Contains(item))
                    {
                        insertionIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Throws NotSupportedException for items that do not implement IEntityViewBaseInternal.
        /// </summary>
        private static IEntityViewBaseInternal CheckForEntityViewBaseInternal(Object item)
        {
            IEntityViewBaseInternal entityView = item as IEntityViewBaseInternal;
            CheckIsEntityViewBaseInternal(entityView);

            return entityView;
        }

        private static void CheckIsEntityViewBaseInternal(IEntityViewBaseInternal entityView)
        {
            if (entityView == null)
            {
                throw new NotSupportedException("The objet is not an type IEntityViewBase");
            }
        }

        /// <summary>
        /// Runs the selection change only when the property change manager allows it, and closes
        /// that change in finally.
        /// </summary>
        private static void PerformSelectionOperation(IEntityViewBaseInternal entityView, bool selection, Action act)
        {
            if (PropertyChangeManager.BeforePropertyChange(entityView, entityView.IsSelectedProperty, selection))
            {
                try
                {
                    act.Invoke();
                }
                finally
                {
                    PropertyChangeManager.AfterPropertyChange(entityView, entityView.IsSelectedProperty);
                }
            }
        }

        /// <summary>
        /// Appends when the index is past the end, inserts when another item occupies that slot,
        /// and does nothing when the item is already there. IsSelected is raised only when the list
        /// changed.
        /// </summary>
        private void SelectView(IEntityViewBaseInternal entityView, int index)
        {
            SelectedItemsInternalChangedHelper.CheckCollectionChanged(NotifyCollectionChangedAction.Add);
            TEntityView entityViewCasted = (TEntityView)entityView;

            if (index >= SelectedItemsInternal.Count)
            {
                SelectedItemsInternal.Add(entityViewCasted);
                ((IInputPropertyDescriptor<bool>)entityView.IsSelectedProperty).RaiseProperty(entityView);
            }
            else if (!(SelectedItemsInternal[index]).Equals(entityViewCasted))
            {
                SelectedItemsInternal.Insert(index, entityViewCasted);
                ((IInputPropertyDescriptor<bool>)entityView.IsSelectedProperty).RaiseProperty(entityView);
            }
        }

        /// <summary>
        /// Removes at the given position, so callers must pass the item's own index in the
        /// selection.
        /// </summary>
        private void UnselectView(IEntityViewBaseInternal entityView, int index)
        {
            SelectedItemsInternalChangedHelper.CheckCollectionChanged(NotifyCollectionChangedAction.Remove);
            SelectedItemsInternal.RemoveAt(index);
            ((IInputPropertyDescriptor<bool>)entityView.IsSelectedProperty).RaiseProperty(entityView);
        }

        Boolean ISelectableListInternal.CanListenToSelectionChangedEvent { get { return CanListenToSelectionChangedEvent; } }

        /// <summary>
        /// Listening to selection changes makes sense only when the selection is kept locally
        /// rather than by the descriptor.
        /// </summary>
        internal Boolean CanListenToSelectionChangedEvent
        {
            get { return !this.IsManageSelectedItems; }
        }

        /// <summary>
        /// Il faut s'abonner à cette event pour connaitre les changements de sélection.
        /// </summary>
        public event NotifyCollectionChangedEventHandler SelectionChanged
        {
            // Subscriptions go to the helper rather than to the ObservableCollection itself.
            add { SelectedItemsInternalChangedHelper.CollectionChanged += value; }
            remove { SelectedItemsInternalChangedHelper.CollectionChanged -= value; }
        }

        /// <summary>
        /// Evenement lance lorsque la liste ou la selection de la liste est modifier.
        /// </summary>
        public event NotifyCollectionChangedEventHandler FilteredCollectionChanged
        {
            add { _filteredCollectionChanged += value; }
            remove { _filteredCollectionChanged -= value; }
        }

        /// <summary>
        /// Raised from _view_CollectionChanged with the view's own arguments.
        /// </summary>
        private void LaunchFilteredCollectionChangedEvent(NotifyCollectionChangedEventArgs eventArgs)
        {
            if (_filteredCollectionChanged != null)
            {
                _filteredCollectionChanged(this, eventArgs);
            }
        }



        /// <summary>
        /// Obtient la collection des items selectionnes.
        /// </summary>
        public ReadOnlyObservableCollection<TEntityView> SelectedItems
        {
            get
            {
                if (_readOnlySelectedItems == null)
                {
                    _readOnlySelectedItems = new ReadOnlyObservableCollection<TEntityView>(SelectedItemsInternal);
                }
                return _readOnlySelectedItems;
            }
        }

        IList IListView.SelectedItems
        {
            get { return SelectedItems; }
        }

        /// <summary>
        /// Snapshot of the selected items that implement IEntityViewBase. Other items are left out.
        /// </summary>
        List<IEntityViewBase> IListViewInternal.SelectedItemsForOperations
        {
            get
            {
                List<IEntityViewBase> selectedItems = new List<IEntityViewBase>();

                foreach (TEntityView entityView in SelectedItems)
                {
                    IEntityViewBase entityViewBase = entityView as IEntityViewBase;
                    if (entityViewBase != null)
                    {
                        selectedItems.Add(entityViewBase);
                    }
                }
                return selectedItems;
            }
        }
        /// <summary>
        /// Counted by the descriptor when it manages selection, otherwise taken from the local
        /// list.
        /// </summary>
        int IListViewInternal.SelectedItemsCount
        {
            get
            {
                if (this.IsManageSelectedItems)
                {
                    SelectedItemsWeakEventArgs<TEntityView> e = new SelectedItemsWeakEventArgs<TEntityView>(this, SelectedItemsAction.Count);
                    ListPropertyDescriptor.OnManageSelectedItems(this, e);
                    return Convert.ToInt32(e.Result, CultureInfo.CurrentCulture);
                }

                return this.SelectedItemsInternal.Count;
            }
        }

        #endregion

        #region Méthodes héritées de ObservableCollection

        /// <summary>
        /// When filtering hides items, the visual index is mapped to a list index through the view
        /// item at that position. Example: list A, B, C with B filtered out: visual index 1 is C,
        /// so the insert goes to list index 2.
        /// </summary>
        protected sealed override Int32 BeforeInsert(Int32 index)
        {
            Int32 tmp = base.BeforeInsert(index);

            if (base.Count != FilteredCount)
            {
                tmp = base.IndexOf(GetItemView(index));
            }

            return tmp;
        }

        /// <summary>
        /// Queues an Add at Loaded priority. The created item is not returned to the caller.
        /// </summary>
        public void AddDispatched()
        {
            global::System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Func<TEntityView>(Add), DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Decides whether an add may go ahead. It refuses when the view cannot leave its current
        /// item, when a preview handler handles the add, or when ending the pending edit fails
        /// validation. Otherwise, outside a deferred refresh, it closes the view's transaction,
        /// moves the view before its first item and clears the selection.
        /// </summary>
        protected sealed override Boolean BeforeAdd(Object value, Int32 index)
        {
            if (!CollectionViewHelper.OKToChangeCurrent(InnerListCollectionView)) return false;

            IEditableCollectionView colView = (IEditableCollectionView)InnerCollectionView;

            base.BeforeAdd(value, index);

            // A pending deferred item is kept only for the same value. Any other add clears it and
            // gets the preview events.
            if (_deferAddItem != null && ! _deferAddItem.Equals(value) )
            {
                _deferAddItem = null;
            }

            if (_deferAddItem == null)
            {
                ListPreviewAddItemEventArgsBase<TEntityView> e;
                // Index -1 is a plain append and raises PreviewAddItem. Any other index raises
                // PreviewInsertItem with that index.
                if (index == -1)
                {
                    PreviewAddItemEventArgs<TEntityView> e2 = new PreviewAddItemEventArgs<TEntityView>(ListPropertyDescriptor, this, (TEntityView) value);
                    e = e2;
                    ListPropertyDescriptor.OnPreviewAddItem(this, e2);
                }
                else
                {
                    PreviewInsertItemEventArgs<TEntityView> e3 = new PreviewInsertItemEventArgs<TEntityView>(ListPropertyDescriptor, this, (TEntityView) value, index);
                    e = e3;
                    ListPropertyDescriptor.OnPreviewInsertItem(this, e3);
                }

                // A handled preview refuses the add. The value is stopped from starting an edit,
                // and the cursor position captured here is restored later on the dispatcher if it
                // has moved by then.
                if (e.Handled)
                {
                    Int32 currentPosition = CurrentPosition;

                    IBeginEditController beginEditController = value as IBeginEditController;
                    if (beginEditController != null)
                    {
                        beginEditController.DisableBeginEdit();
                    }

                    global::System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                        {
                            if (CurrentPosition != currentPosition)
                            {
                                MoveCurrentToPosition(currentPosition);
                            }
                        }), DispatcherPriority.Normal);
                    return false;
                }
            }

            if (!IsDeferredRefresh)
            {
                _isNotifyCurrentChangedAutorized = false;
                try
                {
                    CheckStateModifiyngCollectionView();

                    Lanlavik.Data.IEditableObject currentEditableItem = null;

                    // The item held in the view's edit or add transaction is ended first. A
                    // ValidationViewException from that edit refuses the new add.
                    if (colView.IsEditingItem)
                    {
                        currentEditableItem = colView.CurrentEditItem as Lanlavik.Data.IEditableObject;
                    }
                    else if (colView.IsAddingNew)
                    {
                        currentEditableItem = colView.CurrentAddItem as Lanlavik.Data.IEditableObject;
                    }

                    if (currentEditableItem != null)
                    {
                        try
                        {
                            ((System.ComponentModel.IEditableObject)currentEditableItem).EndEdit();
                        }
                        catch (ValidationViewException)
                        {
                            return false;
                        }
                    }

                    // This move before the first item happens with notifications off, which keeps
                    // _view_CurrentChanged quiet. AfterAdd can then move the cursor to the new
                    // item.
                    InnerCollectionView.MoveCurrentToPosition(-1);

                    // Iterates from the end, so removals from the selection during the loop do not
                    // shift the items still to visit.
                    for (Int32 i = SelectedItems.Count - 1; i >= 0; i--)
                    {
                        ISelectableObject selectableObject = SelectedItems[i] as ISelectableObject;

                        if (selectableObject != null)
                        {
                            selectableObject.IsSelected = false;
                        }
                    }
                }
                finally
                {
                    _isNotifyCurrentChangedAutorized = true;
                }
            }
            return true;
        }

        /// <summary>
        /// Unless a NoValidation range add is running, the new item's edit starts here. Items added
        /// through the binding-list path use BeginEditNew and others use BeginEdit, with routed
        /// preview-edit events suppressed when the item supports that.
        /// </summary>
        protected override void AfterAddInternal(Object value, Int32 index, ListViewAddState addState)
        {
            if (_addRangeEntityWithValidateInTheEnd == 0)
            {
                IEditableObjectInternal childrenEditableObject = (IEditableObjectInternal)value;
                IPreviewEditForAddingObject childrenPreviewEditForAddingObject = value as IPreviewEditForAddingObject;
                if (childrenPreviewEditForAddingObject != null)
                {
                    childrenPreviewEditForAddingObject.DisableRoutedEventPreviewEdit();
                    try
                    {
                        if (addState == ListViewAddState.BindingListView)
                        {
                            childrenEditableObject.BeginEditNew();
                        }
                        else
                        {
                            childrenEditableObject.BeginEdit();
                        }
                    }
                    finally
                    {
                        childrenPreviewEditForAddingObject.EnableRoutedEventPreviewEdit();
                    }
                }
                else
                {
                    childrenEditableObject.BeginEdit();
                }
            }

            base.AfterAddInternal(value, index, addState);
        }

        /// <summary>
        /// Raises the Add notification between the extended view's BeforeAddNew and AfterAddNew. It
        /// then moves the cursor, updates totals and raises the descriptor's add or insert event.
        /// For collection-view adds, it also closes the new item's transaction.
        /// </summary>
        protected override void AfterAdd(Object value, Int32 index, ListViewAddState addState)
        {
            base.AfterAdd(value, index, addState);

            ListCollectionView view = InnerCollectionView as ListCollectionView;

            InnerListCollectionView.BeforeAddNew(value, addState);
            try
            {
                if (index == base.Count - 1) //Le add normal a insert dans la liste
                {
                    if (!IsDeferredRefresh
                        && ListCollectionViewHelper.GetNewItemIndex(view) != -2)
                    {
                        ListCollectionViewHelper.SetNewItemIndex(view, -2);
                    }

                    OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, value, index));
                }
                else //Le add a insert dans un endroit particulier avec la fonction Insert
                {
                    // The insert notification uses InsertingVisualIndex rather than the list
                    // index, and outside a deferred refresh the inserted item is then opened for
                    // edit in the view.
                    OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, value, InsertingVisualIndex));
                    if (!IsDeferredRefresh)
                    {
                        view.EditItem(value);
                    }
                }
            }
            finally
            {
                InnerListCollectionView.AfterAddNew(value, addState);
            }

            // Outside a deferred refresh, a failed move to the new item and a view left with no
            // open transaction both throw IWWarningException.
            if (!IsDeferredRefresh)
            {
                if (_canMoveOnNewItem && !MoveCurrentTo((TEntityView)value))
                {
                    throw new IWWarningException("Positioning on the new item has failed in ListView");
                }

                if (!view.IsAddingNew && !view.IsEditingItem)
                {
                    throw new IWWarningException("The new item is not supported by the CollectionView");
                }
            }

            DataTotalsManager.OnListViewItemAdded(value);

            // The same last-position test chooses between the descriptor's AddItem and InsertItem
            // events.
            if (index == base.Count - 1)
            {
                AddItemEventArgs<TEntityView> e = new AddItemEventArgs<TEntityView>(ListPropertyDescriptor, this, (TEntityView)value, index);
                ListPropertyDescriptor.OnAddItem(this, e);
            }
            else
            {
                InsertItemEventArgs<TEntityView> e = new InsertItemEventArgs<TEntityView>(ListPropertyDescriptor, this, (TEntityView)value, index);
                ListPropertyDescriptor.OnInsertItem(this, e);
            }

            // For a range add with NoValidation, the view's transaction is committed directly.
            // Otherwise the item's end-of-add processing is forced; for the batch case,
            // AddRangeEntityPrivate's second pass does this later.
            if (index != -1 && addState == ListViewAddState.CollectionView)
            {
                if (_addRangeEntityWithValidateInTheEnd > 0)
                {
                    IEditableCollectionView iecView = InnerCollectionView as IEditableCollectionView;
                    if (iecView.IsEditingItem)
                    {
                        iecView.CommitEdit();
                    }
                    else if (iecView.IsAddingNew)
                    {
                        iecView.CommitNew();
                    }
                }
                else
                {
                    IEditableObjectInternal eoi = value as IEditableObjectInternal;
                    if (eoi != null)
                    {
                        eoi.ForceEndEditOnAdding();
                    }
                }
            }
        }

        /// <summary>
        /// Returns false to refuse the removal. Outside a cancel, or for an item still being added,
        /// the descriptor preview and the item's BeforeDelete decide. A deferred removal of a saved
        /// item asks DeletingItemsInternal subscribers instead.
        /// </summary>
        protected override Boolean BeforeRemove(Object item)
        {
            if (!base.BeforeRemove(item))
            {
                return false;
            }

            IUpdatableObject updatableItem = item as IUpdatableObject;
            if (_isCancelingEditObject == null || (updatableItem != null && updatableItem.IsAdding))
            {
                // During Clear the preview was already raised for the whole list, so single-item
                // previews are skipped.
                if (!_isRemovingMultipleItems)
                {
                    List<TEntityView> deletingItems = new List<TEntityView> { (TEntityView)item };

                    if (!OnPreviewDeleteItems(deletingItems))
                    {
                        return false;
                    }
                }
                if (!IsRemovalDefferedInternal)
                {
                    IViewBaseInternal viewItem = item as IViewBaseInternal;
                    if (viewItem != null)
                    {
                        // BeforeDelete gives the answer. Totals are updated when it allows the
                        // delete, except for an adding item whose own edit is being cancelled;
                        // CancelEditIsExecutingOn reports that item when it is the view's pending
                        // new item.
                        Boolean canDelete = viewItem.BeforeDelete();
                        if (canDelete)
                        {
                            if (!((IUpdatableObject)viewItem).IsAdding)
                            {
                                DataTotalsManager.OnListViewItemRemoved(item);
                            }
                            else
                            {
                                if (!((OwnedEditableObjectBase)item).IsCancelingEdit)
                                {
                                    DataTotalsManager.OnListViewItemRemoved(item);
                                    DataTotalsManager.OnListViewSelectedItemRemoved(item);
                                }
                            }
                        }
                        return canDelete;
                    }
                }
            }

            // A single deferred removal of a saved item, one that is neither adding nor added,
            // flags the module manager and asks the DeletingItemsInternal subscribers. A refusal
            // clears RemovingEntities.
            if (!this._isRemovingMultipleItems && this.IsRemovalDefferedInternal
                && updatableItem != null && !updatableItem.IsAdding && !updatableItem.IsAdded)
            {
                if (this.IsRemovalDefferedInternal)
                {
                    this.Module.Manager.DefferedEndEditOnSaveExecuted = true;
                }
                if (!this.OnDeletingItemsInternal())
                {
                    this.RemovingEntities = null;
                    return false;
                }
            }
            // Reached by removals the checks above left undecided, such as the cancel of an item
            // that is not being added, or items that are not IViewBaseInternal. Totals are updated
            // unless removal is deferred.
            if (!IsRemovalDefferedInternal)
            {
                DataTotalsManager.OnListViewItemRemoved(item);
            }

            return true;
        }

        /// <summary>
        /// A current item still in Adding state has its edit cancelled before the base enables
        /// validation.
        /// </summary>
        protected override Boolean EnableValidation(ref Boolean isValidated)
        {
            if (_view != null)
            {
                var currentItemAsEAB = CurrentItem as EditableAdapterBase;
            
                if (currentItemAsEAB != null && currentItemAsEAB.EditState == EditState.Adding)
                {
                     currentItemAsEAB.CancelEdit();
                }
            }
            return base.EnableValidation(ref isValidated);
        }

        /// <summary>
        /// Raises OwnerPropertyName.Name on this list for each metadata property flagged to notify
        /// depend-on properties.
        /// </summary>
        private void RaisePropertiesForOwnerDependOn()
        {
            if (this.MetaData != null)
            {
                foreach (var item in MetaData.AllKnownPropertiesWithNotifyDependOnProperty)
                {
                    this.RaiseDependOnProperties(this, this, OwnerPropertyName + _propertySeparator + item.Name);
                }
            }
        }

        /// <summary>
        /// Finishes a removal in this order: state conversion, business results, RemovingEntities
        /// bookkeeping, the Remove notification, cursor repair, delete events, and the deleted
        /// state of added items.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected override void AfterRemove(object value, int index)
        {
            IUpdatableObject updatableObject = (IUpdatableObject)value;
            // Saved items become deleted objects before the base runs. Added or adding items are
            // converted at the end, or after Clear finishes.
            bool isAddedItem = updatableObject.IsAdding || updatableObject.IsAdded;
            IUpdatableObjectInternal updatableObjectInternal = (IUpdatableObjectInternal)value;
            if (!isAddedItem)
            {
                updatableObjectInternal.TransformToDeletedObject();
            }
            IViewBaseInternal viewItem = value as IViewBaseInternal;
            if (viewItem != null)
            {
                viewItem.ClearBusinessResult(false);
            }
            base.AfterRemove(value, index);
            if (this._removingEntities != null)
            {
                this._removingEntities.Remove(base.AdapterFactory.GetEntity(value));
            }
            // The notification index is the item's position in the cached view snapshot when the
            // view uses its local array, otherwise the list index the base supplied.
            if (this._needNotifyRemoveItem && (this._view != null))
            {
                int newStartingIndex = this.InnerFastCollectionView.IndexOf(value);
                if (!this.InnerListCollectionView.UsesLocalArrayInternal)
                {
                    newStartingIndex = index;
                }
                this.OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, value, newStartingIndex));
                this.RaisePropertiesForOwnerDependOn();
            }
            // If the view now sits on the new-item placeholder while items remain and at most one
            // is selected, a move to the last item is queued. The same conditions are checked
            // again when it runs, since the view may have moved.
            if (_moveCurrentToLastDispatcherOperation == null && ! IsCancelingEdit && InnerCollectionView.CurrentItem == CollectionView.NewItemPlaceholder && Count > 0 && SelectedItems.Count <= 1)
            {
                _moveCurrentToLastDispatcherOperation = global::System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                {
                    _moveCurrentToLastDispatcherOperation = null;
                    if (InnerCollectionView.CurrentItem == CollectionView.NewItemPlaceholder && Count > 0 && SelectedItems.Count <= 1)
                    {
                        MoveCurrentToLast();
                    }
                }), DispatcherPriority.Normal);
            }
            // Delete events follow the same rule as BeforeRemove: outside a cancel, or for an item
            // still being added. The per-item event is raised only outside Clear.
            if ((this._isCancelingEditObject == null) || updatableObject.IsAdding)
            {
                if (!this._isRemovingMultipleItems)
                {
                    List<TEntityView> deletedItems = new List<TEntityView>();
                    deletedItems.Add((TEntityView)value);
                    this.OnDeleteItems(deletedItems);
                }
                if (viewItem != null)
                {
                    viewItem.AfterDelete();
                }
            }
            if (isAddedItem)
            {
                if (!this._isRemovingMultipleItems)
                {
                    updatableObjectInternal.TransformToDeletedObject();
                }
                else
                {
                    // During Clear the conversion waits in a set until
                    // TransformAddItemToDeletedObject runs from Clear's finally.
                    if (this._deletedAddItemsForDeferTransformDeletedState == null)
                    {
                        this._deletedAddItemsForDeferTransformDeletedState = new HashSet<IUpdatableObjectInternal>();
                    }
                    this._deletedAddItemsForDeferTransformDeletedState.Add(updatableObjectInternal);
                }
            }
            else if (base.IsEditing && (!this._isRemovingMultipleItems && this.IsRemovalDefferedInternal))
            {
                // An edit with a deferred single removal of a saved item ends by resetting the
                // manager flag and the RemovingEntities that BeforeRemove had set.
                this.Module.Manager.DefferedEndEditOnSaveExecuted = false;
                this.RemovingEntities = null;
            }
        }

        /// <summary>
        /// Converts the added items removed during Clear to deleted state and then forgets them.
        /// </summary>
        private void TransformAddItemToDeletedObject()
        {
            if (_deletedAddItemsForDeferTransformDeletedState != null)
            {
                foreach (IUpdatableObjectInternal item in _deletedAddItemsForDeferTransformDeletedState)
                {
                    item.TransformToDeletedObject();
                }

                _deletedAddItemsForDeferTransformDeletedState = null;
            }
        }

        /// <summary>
        /// A clear is reported as one Reset.
        /// </summary>
        protected sealed override void AfterClear()
        {
            base.AfterClear();
            OnCollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// While refresh is deferred, notifications are held back. An Add also marks the view so it
        /// knows an add happened during the deferral.
        /// </summary>
        private bool AllowCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            bool allowCollectionChanged = true;

            if (IsDeferredRefresh)
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    InnerListCollectionView.IsAddingDeferRefresh = true;
                }

                allowCollectionChanged = false;
            }

            return allowCollectionChanged;
        }

        /// <summary>
        /// After a Remove leaves the view without a current item, while items remain and at most
        /// one is selected, the cursor goes to the removed position, or to the last item when the
        /// tail was removed. Example: five items, removing index 2 moves to position 2; removing
        /// index 4 moves to the last item.
        /// </summary>
        private void AfterCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove && InnerCollectionView.CurrentItem == null && !IsCancelingEdit && Count > 0 && SelectedItems.Count <= 1)
            {
                if (Count > e.OldStartingIndex)
                {
                    MoveCurrentToPosition(e.OldStartingIndex);
                }
                else
                {
                    MoveCurrentToLast();
                }
            }
        }

        /// <summary>
        /// Without subscribers, or while refresh is deferred, neither the event nor the cursor
        /// repair in AfterCollectionChanged runs.
        /// </summary>
        protected void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (CollectionChanged != null && AllowCollectionChanged(e))
            {
                CollectionChanged(sender, e);
                AfterCollectionChanged(e);
            }
        }

        public event NotifyCollectionChangedEventHandler GroupedCollectionChanged
        {
            add { GroupedCollectionChangedHelper.CollectionChanged += value; }
            remove { GroupedCollectionChangedHelper.CollectionChanged -= value; }
        }

        /// <summary>
        /// Created over this list on first use.
        /// </summary>
        private CollectionChangedHelper GroupedCollectionChangedHelper
        {
            get
            {
                if (_groupedCollectionChangedHelper == null)
                {
                    _groupedCollectionChangedHelper = new CollectionChangedHelper(this, this);
                }
                return _groupedCollectionChangedHelper;
            }
        }

        #endregion

        #region Méthodes communes IWListViewBase
        /// <summary>
        /// The snapshot is invalidated first because UpdateSelectedItems uses it on Reset and must
        /// see the view's new contents.
        /// </summary>
        private void AfterViewCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            InvalidateInnerFastCollectionView(e);

            UpdateSelectedItems(e);
            NotifyPropertiesCount(e);
            UpdateFilteredCount(e);
            RaisePropertyChanged(ItemProperty);
        }

        /// <summary>
        /// Count is raised on every change. IsEmpty is raised on Reset and when the list crosses
        /// zero. Example: adding one item to an empty list gives Count - 1 == 0 and raises IsEmpty;
        /// adding to a list of three does not.
        /// </summary>
        private void NotifyPropertiesCount(NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged("Count");
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if ((Count - e.NewItems.Count) == 0)
                {
                    RaisePropertyChanged("IsEmpty");
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (Count == 0)
                {
                    RaisePropertyChanged("IsEmpty");
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                RaisePropertyChanged("IsEmpty");
            }
        }

        /// <summary>
        /// A Remove deselects and drops each removed item. A Reset drops selected items that are no
        /// longer visible in the view, for example after a filter change.
        /// </summary>
        private void UpdateSelectedItems(NotifyCollectionChangedEventArgs e)
        {
            if (_selectedItems != null)
            {
                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    foreach (Object item in e.OldItems)
                    {
                        ISelectableObject selectableObject = item as ISelectableObject;
                        if (selectableObject != null)
                        {
                            selectableObject.IsSelected = false;
                        }

                        if (item is TEntityView)
                        {
                            _selectedItems.Remove((TEntityView)item);
                        }
                    }
                }
                else if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    List<Object> selectedItemsToRemove = new List<Object>();
                    foreach (TEntityView item in _selectedItems)
                    {
                        if (!InnerFastCollectionView.Contains(item))
                        {
                            selectedItemsToRemove.Add(item);
                        }
                    }

                    foreach (Object item in selectedItemsToRemove)
                    {
                        ISelectableObject selectableObject = item as ISelectableObject;
                        if (selectableObject != null)
                        {
                            selectableObject.IsSelected = false;
                        }
                        _selectedItems.Remove((TEntityView)item);
                    }
                }
            }
        }

        /// <summary>
        /// FilteredCount is raised for a Reset and for an Add or Remove whose first item is not the
        /// new-item placeholder. value serves only as a non-zero marker.
        /// </summary>
        private void UpdateFilteredCount(NotifyCollectionChangedEventArgs e)
        {
            Int32 value = 0;
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.NewItems[0] != CollectionView.NewItemPlaceholder)
                {
                    value = e.NewItems.Count;
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (e.OldItems[0] != CollectionView.NewItemPlaceholder)
                {
                    value = -(e.OldItems.Count);
                }
            }

            if (value != 0)
            {
                RaisePropertyFilteredCount();
            }

            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                RaisePropertyFilteredCount();
            }
        }

        /// <summary>
        /// Retourne l'objet associé à l'élément en cours.
        /// </summary>
        [NotifyPropertyChangedOptions(false)]
        public TEntityView CurrentItem
        {
            // Returns the default value when the view's current entry is the placeholder or
            // nothing. Reading it builds the view.
            get
            {
                if (InnerCollectionView.CurrentItem is TEntityView)
                {
                    return (TEntityView)InnerCollectionView.CurrentItem;
                }
                return default(TEntityView);
            }
        }

        IEntityViewBase IListViewInternal.CurrentItem { get { return (IEntityViewBase)CurrentItem; } }

        /// <summary>
        /// Retourne la position de l'élément en cours.
        /// </summary>
        [NotifyPropertyChangedOptions(false)]
        public Int32 CurrentPosition
        {
            get { return InnerCollectionView.CurrentPosition; }
        }

        /// <summary>
        /// Retourne la position visuelle de l'élément en cours.
        /// </summary>
        [NotifyPropertyChangedOptions(false)]
        public Int32 VisualCurrentPosition
        {
            // One-based position for display. It is 0 when nothing is current or the cursor is at
            // or past FilteredCount, for example on a trailing placeholder. Example: position 0
            // shows as 1.
            get
            {
                if (CurrentPosition >= 0 && CurrentPosition < FilteredCount)
                {
                    return CurrentPosition + 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Each call pushes a DeferRefresh token on the view before the base disables refresh.
        /// Reading InnerCollectionView here builds the view if needed.
        /// </summary>
        internal sealed override void DisableRefreshInternal()
        {
            if (InnerCollectionView != null)
            {
                CheckStateModifiyngCollectionView();
                if (_deferRefreshs == null)
                {
                    _deferRefreshs = new Stack<IDisposable>();
                }
                _deferRefreshs.Push(InnerCollectionView.DeferRefresh());
            }

            base.DisableRefreshInternal();
        }

        /// <summary>
        /// Disposes the most recent token. The view refreshes once the last outstanding token is
        /// disposed.
        /// </summary>
        internal sealed override void EnableRefreshInternal()
        {
            if (InnerCollectionView != null && _deferRefreshs != null)
            {
                IDisposable d = _deferRefreshs.Pop();
                d.Dispose();
            }

            base.EnableRefreshInternal();
        }

        /// <summary>
        /// Closes a view transaction whose item no longer reports IsEditing. It commits while a
        /// cancel is in progress, or for a new item once it IsAdded, and cancels otherwise. Skipped
        /// while the view is being created or its refresh is deferred.
        /// </summary>
        private void CheckStateModifiyngCollectionView()
        {
            if (_view != null && !CreatingView && !CollectionViewHelper.GetIsRefreshDeferred(InnerListCollectionView))
            {
                IEditableCollectionView editableCollectionView = (IEditableCollectionView)InnerCollectionView;
                if (editableCollectionView.IsEditingItem)
                {
                    IUpdatableObject updatableObject = editableCollectionView.CurrentEditItem as IUpdatableObject;
                    if (updatableObject == null || !updatableObject.IsEditing)
                    {
                        if (_isCancelingEditObject != null)
                        {
                            editableCollectionView.CommitEdit();
                        }
                        else
                        {
                            editableCollectionView.CancelEdit();
                        }
                    }
                }
                else if (editableCollectionView.IsAddingNew)
                {
                    IUpdatableObject updatableObject = editableCollectionView.CurrentAddItem as IUpdatableObject;
                    if (updatableObject == null || !updatableObject.IsEditing)
                    {
                        if (_isCancelingEditObject != null || (updatableObject != null && updatableObject.IsAdded))
                        {
                            editableCollectionView.CommitNew();
                        }
                        else
                        {
                            editableCollectionView.CancelNew();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Obtient les descriptions de groupes qui définissent la manière de regrouper les éléments.
        /// </summary>
        public ObservableCollection<GroupDescription> GroupDescriptions
        {
            get { return InnerCollectionView.GroupDescriptions; }//Attention il faut interoger le innerView (pour sa création eventuelle)
        }

        /// <summary>
        /// Gets the top-level groups, constructed according to the group descriptions. Returns null if there are no groups.
        /// </summary>
        public ReadOnlyObservableCollection<Object> Groups
        {
            get { return InnerCollectionView.Groups; }//Attention il faut interoger le innerView (pour sa création eventuelle)
        }

        /// <summary>
        /// Obtient une valeur qui indique si la vue ne contient aucun élément.
        /// </summary>
        public Boolean IsEmpty
        {
            // A view holding only the new-item placeholder counts as empty.
            get
            {
                Boolean isEmpty = InnerListCollectionView.IsEmpty;
                if (isEmpty == false && InnerListCollectionView.Count == 1)
                {
                    isEmpty = InnerListCollectionView.Contains(CollectionView.NewItemPlaceholder);
                }

                return isEmpty;
            }
        }

        /// <summary>
        /// Obtient une valeur qui indique si l'élément en cours se trouve après le dernier élément de la vue.
        /// </summary>
        public Boolean IsCurrentAfterLast
        {
            get { return InnerCollectionView.IsCurrentAfterLast; }
        }

        /// <summary>
        /// Obtient une valeur qui indique si l'élément en cours a été placé avant le premier élément de la vue.
        /// </summary>
        public Boolean IsCurrentBeforeFirst
        {
            get { return InnerCollectionView.IsCurrentBeforeFirst; }
        }

        /// <summary>
        /// Obtient etat des items selectionnes.
        /// </summary>
        public ListSelectionState SelectionState
        {
            get { return _selectionState; }

            private set
            {
                if (_selectionState != value)
                {
                    _selectionState = value;
                    RaisePropertyChanged("SelectionState");
                }
            }
        }

        /// <summary>
        /// Derived from the hash mirror: a count of 0 gives None, 1 gives Single, and more gives
        /// Multiple.
        /// </summary>
        private void UpdateSelectionState()
        {
            if (SelectedItemsFastInternal.Count == 0)
            {
                SelectionState = ListSelectionState.None;
            }
            else if (SelectedItemsFastInternal.Count == 1)
            {
                SelectionState = ListSelectionState.Single;
            }
            else
            {
                SelectionState = ListSelectionState.Multiple;
            }
        }

        /// <summary>
        /// Réinitialise l'item en cours,l'élément sélectionné, ou en l'absence de chaque élément, l'élément pour lequel l'ID est égal à la valeur par défaut.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        /// true si l'élément en cours est repositionné sur l'élément avec l'ID qui est égal à <paramref name="item"/>.
        /// </returns>
        public Boolean MoveCurrentTo(TEntityView item)
        {
            // Returns the view's answer, which is false when the move is cancelled in
            // _view_CurrentChanging or the item does not end up current.
            return InnerCollectionView.MoveCurrentTo(item);
        }

        /// <summary>
        /// Réinitialise protegedement l'item en cours, le premier élément.
        /// </summary>
        /// <returns>true si l'élément en cours est repositionné sur le premier enregistrement ; sinon, false.</returns>
        protected virtual Boolean MoveCurrentToFirstProtected()
        {
            // Override hook that the add and replacement paths call when they need a fallback
            // position.
            return MoveCurrentToFirst();
        }

        /// <summary>
        /// Réinitialise l'item en cours,le premier élément.
        /// </summary>
        /// <returns>true si l'élément en cours est repositionné sur le premier enregistrement ; sinon, false.</returns>
        public Boolean MoveCurrentToFirst()
        {
            return InnerCollectionView.MoveCurrentToFirst();
        }

        /// <summary>
        /// Réinitialise l'item en cours, le dernier élément.
        /// </summary>
        /// <returns>true si l'élément en cours est repositionné sur le dernier enregistrement ; sinon, false.</returns>
        public Boolean MoveCurrentToLast()
        {
            return InnerCollectionView.MoveCurrentToLast();
        }

        /// <summary>
        /// Réinitialise l'item en cours,l'élément juste après l'élément en cours.
        /// </summary>
        /// <returns>true si l'élément en cours est repositionné sur l'enregistrement suivant ; sinon, false.</returns>
        public Boolean MoveCurrentToNext()
        {
            return InnerCollectionView.MoveCurrentToNext();
        }

        /// <summary>
        /// Réinitialise l'item en cours,l'élément juste avant l'élément en cours.
        /// </summary>
        /// <returns>true si l'élément en cours est repositionné sur l'enregistrement précédent ; sinon, false.</returns>
        public Boolean MoveCurrentToPrevious()
        {
            return InnerCollectionView.MoveCurrentToPrevious();
        }

        /// <summary>
        /// Réinitialise l'item en cours,l'élément à la position d'index spécifiée.
        /// </summary>
        /// <param name="position">L'index de base zéro de l'élément qui doit devenir l'élément actif.</param>
        /// <returns>
        /// true si l'élément en cours est repositionné sur l'élément spécifié ; sinon, false.
        /// </returns>
        public Boolean MoveCurrentToPosition(Int32 position)
        {
            return InnerCollectionView.MoveCurrentToPosition(position);
        }

        #endregion

        #region Méthodes supplémentaires existants dans IWWPFListView

        /// <summary>
        /// Obtient une valeur qui indique si les éléments de la <see cref="ListView{TEntityView}"/> peuvent être actualisés.
        /// </summary>
        [NotifyPropertyChangedOptions(false)]
        public sealed override Boolean IsDeferredRefresh
        {
            // Checks the view without creating it, then falls back to the base.
            get
            {
                if (_view != null && CollectionViewHelper.GetIsRefreshDeferred(InnerListCollectionView))
                {
                    return true;
                }
                return base.IsDeferredRefresh;
            }
        }

        /// <summary>
        /// The depth argument is not used; the base refresh runs with false.
        /// </summary>
        protected override void Refresh(Boolean inDepth)
        {
            base.Refresh(false);
        }

        /// <summary>
        /// Actualise la vue de l'élément en cours.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected sealed override void RefreshInternal()
        {
            base.RefreshInternal();
            Refresh();
        }

        /// <summary>
        /// Gets the boolean value indicated if property could raised.
        /// </summary>
        /// <value>
        /// <c>true</c> if property could raised; otherwise, <c>false</c>.
        /// </value>
        protected override Boolean CanRaiseProperty
        {
            get
            {
                if (_canRaiseProperty > 0)
                {
                    return true;
                }
                return base.CanRaiseProperty;
            }
        }

        /// <summary>
        /// Descriptions de tri appliqués à la vue.
        /// </summary>
        public SortDescriptionCollection SortDescriptions
        {
            get { return InnerCollectionView.SortDescriptions; }
        }

        /// <summary>
        /// Obtient une valeur deffered indexing.
        /// </summary>
        public Boolean CanDeferredIndexing
        {
            get { return InnerListCollectionView.CanDeferredIndexing; }
            // The setter records that the value was given explicitly, so ListPropertyDescriptor no
            // longer copies the descriptor's value.
            set
            {
                InnerListCollectionView.CanDeferredIndexing = value;
                _isCanDeferredIndexingPropertyFilled = true;
            }
        }

        /// <summary>
        /// Gets the boolean value indicated if the CancelEdit is display or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if property could raised; otherwise, <c>false</c>.
        /// </value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Boolean CanClearCancelEdit
        {
            // Cancel can also be cleared when the descriptor reports changes.
            get
            {
                return base.CanClearCancelEdit || IsModified;
            }
        }

        #endregion

        #region Méthodes supplémentaires existants dans IWWPFListViewEx

        /// <summary>
        /// Retourne le nombre d'élément en fonction du Filter.
        /// </summary>
        [NotifyPropertyChangedOptions(false)]
        public Int32 FilteredCount
        {
            get 
            {
                // The placeholder slot is subtracted. Example: three visible items plus a
                // placeholder give a view Count of 4 and a FilteredCount of 3.
                Int32 tmp = InnerListCollectionView.Count;
                if (InnerListCollectionView.NewItemPlaceholderPosition != NewItemPlaceholderPosition.None)
                {
                    tmp--;
                }

                return tmp;
            }
        }

        public TEntityView GetItemView(Int32 index)
        {
            if (_view != null) //S'assurer qu'on est en IListCollecitonView
            {
                return (TEntityView)InnerListCollectionView.GetItemAt(index); 
            }
            else
            {
                return base[index];
            }
        }

        /// <summary>
        /// Lazily yields the view's entries of type TEntityView, skipping the placeholder. The view
        /// is read when enumeration starts.
        /// </summary>
        public IEnumerable<TEntityView> GetFilteredCollection()
        {
            foreach (object item in (IEnumerable)InnerListCollectionView)
            {
                if (item is TEntityView)
                {
                    yield return (TEntityView)item;
                }
            }
        }

        private void RaisePropertyFilteredCount()
        {
            RaisePropertyChanged("FilteredCount");
        }

        public Boolean Filtered
        {
            // The getter does not create the view. The setter reapplies the filter only when the
            // value changes.
            get { return _view != null && _view.CanFilter && _filtered; }
            set
            {
                if (_filtered != value)
                {
                    _filtered = value;

                    UpdateFilterOnCollectionView();
                }
            }
        }

        /// <summary>
        /// Items being added pass the descriptor check without asking it, and other items go
        /// through the descriptor's PreviewFilter. Anything accepted so far is then tested against
        /// the column filter. Without a descriptor, only the column filter applies.
        /// </summary>
        private Boolean ListView_Filter(Object item)
        {
            Boolean tmp = ListPropertyDescriptor == null;
            if (ListPropertyDescriptor != null && Filtered)
            {
                IUpdatableObject updatableItem = item as IUpdatableObject;
                if (updatableItem != null && updatableItem.IsAdding)
                {
                    tmp = true;
                }
                else
                {
                    PreviewFilterEventArgs<TEntityView> e = new PreviewFilterEventArgs<TEntityView>(this, item);
                    _listPropertyDescriptor.OnPreviewFilter(this, e);
                    tmp = e.Accept;
                }
            }

            if (tmp && _columnFilter != null)
            {
                tmp = _columnFilter(item);
            }

            return tmp;
        }

        /// <summary>
        /// Installs or removes ListView_Filter. Open view transactions are closed first, because a
        /// ListCollectionView does not allow its filter to change during an AddNew or EditItem
        /// transaction. FilteredCount is raised afterwards.
        /// </summary>
        internal void UpdateFilterOnCollectionView()
        {
            if (InnerCollectionView != null)
            {
                if (_filtered)
                {
                    if (_filterCollectionView == null)
                    {
                        _filterCollectionView = new Predicate<Object>(ListView_Filter);
                    }

                    CheckStateModifiyngCollectionView();
                    _view.Filter = _filterCollectionView;
                }
                else
                {
                    _view.Filter = null; 
                }
                RaisePropertyFilteredCount();
            }
        }

        public Boolean PassesFilter(TEntityView item)
        {
            return InnerListCollectionView.PassesFilter(item);
        }

        #endregion

        internal event CurrentChangingEventHandler PreviewCurrentItemChangeInternal;
        /// <summary>
        /// Guards leaving the current item. Only cancellable changes away from an
        /// EditableAdapterBase are checked. The focused binding is pushed to the source, and
        /// preview handlers may cancel. An item owned by this list that is not being cancelled must
        /// validate and end its edit when modified. When not modified, it must have no error-level
        /// violations, and its open edit is cancelled.
        /// </summary>
        private void _view_CurrentChanging(object sender, CurrentChangingEventArgs e)
        {
            if (!_inCurrentChanging && !e.Cancel)
            {
                _inCurrentChanging = true;

                try
                {

                    ICollectionView view = sender as ICollectionView;
                    EditableAdapterBase editableObject = view.CurrentItem as EditableAdapterBase;

                    if (e.IsCancelable
                        && editableObject != null)
                    {
                        // A focused editor whose value cannot be written back cancels the move.
                        if (!IsCancelingEdit
                            && !BindingHelper.UpdateSourceFromFocusedElement(editableObject))
                        {
                            e.Cancel = true;
                            return;
                        }

                        ExtendedListCollectionView innerCollectionView = (ExtendedListCollectionView)InnerCollectionView;
                        if (!IsCancelingEdit)
                        {
                            if (PreviewCurrentItemChangeInternal != null)
                            {
                                PreviewCurrentItemChangeInternal(this, e);
                            }

                            // Public preview handlers are skipped while the view runs its own
                            // OKToChangeCurrent check.
                            if (!e.Cancel && !innerCollectionView.InOKToChangeCurrent)
                            {
                                e.Cancel = !OnPreviewCurrentItemChange();
                            }
                        }

                        IViewBaseInternal viewItem = editableObject as IViewBaseInternal;
                        if (!e.Cancel
                            && Equals(editableObject.Owner)
                            && !editableObject.Equals(_isCancelingEditObject)
                            && !IsCancelingEdit)
                        {
                            // A modified item must validate and have no error-level violations on
                            // itself or its properties. Its edit is then ended, and a false result
                            // from ShowExceptionOnAction cancels the move.
                            if (editableObject.IsModifying)
                            {
                                bool isValidated = editableObject.Validate(CultureInfo.CurrentCulture);
                                if (isValidated)
                                {
                                    if (viewItem.HasViolation(BusinessViolationLevel.Error) ||
                                        viewItem.HasPropertiesViolation(BusinessViolationLevel.Error))
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                }

                                if (!isValidated)
                                {
                                    e.Cancel = true;
                                    return;
                                }

                                if (!innerCollectionView.InOKToChangeCurrent)
                                {
                                    e.Cancel = !UIModuleManager.ShowExceptionOnAction(() =>
                                        {
                                            editableObject.EndEdit();
                                            return true;
                                        });
                                }
                            }
                            else
                            {
                                // An unmodified item with errors blocks navigation when
                                // CanNavigateOnError is false or the item is still editing, and
                                // its violations are displayed.
                                if (!CanNavigateOnError || editableObject.IsEditing)
                                {
                                    if (viewItem.HasViolation(BusinessViolationLevel.Error) ||
                                        viewItem.HasPropertiesViolation(BusinessViolationLevel.Error))
                                    {
                                        e.Cancel = true;
                                        viewItem.DisplayViolationNotManagedVisually();
                                        return;
                                    }
                                }

                                // Otherwise the unmodified item's edit is cancelled, except during
                                // the view's own check or once a NoValidation range add has gone
                                // past its first item.
                                if (!innerCollectionView.InOKToChangeCurrent && _addRangeEntityWithValidateInTheEnd <= 1)
                                {
                                    editableObject.CancelEdit();
                                }
                            }
                        }
                    }
                }
                finally
                {
                    _currentChangingPassed = ! e.Cancel;
                    _inCurrentChanging = false;
                }
            }
        }

        public Boolean CanNavigateOnError
        {
            get { return _canNavigateOnError; }
            set { _canNavigateOnError = value; }
        }

        /// <summary>
        /// Reports a new current item only when it differs by reference from the last reported one
        /// and IsNotifyCurrentChangedAutorized allows it. The stale view transaction is reconciled,
        /// the position properties and CurrentItemChange are raised, and only then is the item
        /// remembered, so OnCurrentItemChange still sees the previous one.
        /// </summary>
        private void _view_CurrentChanged(object sender, EventArgs e)
        {
            TEntityView currentItem = InnerCollectionView.CurrentItem is TEntityView ? (TEntityView)InnerCollectionView.CurrentItem : default(TEntityView);
            Object currentItemObject = (Object)currentItem;
            try
            {
                Boolean curValue = ! ReferenceEquals(currentItemObject, _lastRealCurrentItemInternal);
                if (curValue && IsNotifyCurrentChangedAutorized)
                {
                    CheckStateModifiyngCollectionView();

                    RaisePropertyChanged("CurrentItem");
                    RaisePropertyChanged("CurrentPosition");
                    RaisePropertyChanged("VisualCurrentPosition");

                    OnCurrentItemChange();

                    _lastRealCurrentItemInternal = currentItemObject;
                }
            }
            finally
            {
                // Whatever happened, the passed flag is cleared and the raw current entry is
                // recorded for the next check.
                _currentChangingPassed = false;
                _lastCurrentItemInternal = InnerCollectionView.CurrentItem;
            }
        }


        /// <summary>
        /// Hides transient currency changes. After a passed CurrentChanging, it hides a removal
        /// that leaves the view on nothing or the placeholder while items remain, and a null
        /// current while an adding item is being cancelled. Without a passed CurrentChanging, a
        /// change is reported only from inside CurrentChanging, with internal preview handlers
        /// attached and the placeholder as the previous entry.
        /// </summary>
        private Boolean IsNotifyCurrentChangedAutorized
        {
            get
            {
                Boolean tmp = _isNotifyCurrentChangedAutorized;

                if (tmp)
                {
                    if (_currentChangingPassed)
                    {
                        Object currentCview = InnerListCollectionView.CurrentItem;
                        if (IsRemovingItem)
                        {
                            // Example: a view count of 4 with the placeholder counts as 3 items.
                            // One entity still in RemovingEntities leaves 2, so a null current is
                            // treated as transient.
                            Int32 tmpCount = InnerListCollectionView.Count;
                            if (InnerListCollectionView.CanAddNew)
                            {
                                tmpCount--;
                            }

                            if (RemovingEntities != null)
                            {
                                tmpCount -= RemovingEntities.Count;
                            }

                            if (tmpCount > 0 && (currentCview == null || currentCview == CollectionView.NewItemPlaceholder))
                            {
                                tmp = false;
                            }
                        }
                        else if (_isCancelingEditObject != null && currentCview == null)
                        {
                            IUpdatableObject updatableObject = _isCancelingEditObject as IUpdatableObject;
                            if (updatableObject != null && updatableObject.IsAdding)
                            {
                                tmp = false;
                            }
                        }

                    }
                    else if (!_inCurrentChanging || PreviewCurrentItemChangeInternal == null || _lastCurrentItemInternal != CollectionView.NewItemPlaceholder)
                    {
                        tmp = false;   
                    }
                }

                return tmp;
            }
        }

        event EventHandler<ListViewGroupModifiedEventArgs> IListViewInternal.ListViewGroupModified
        {
            add { ListViewGroupModified += value; }
            remove { ListViewGroupModified -= value; }
        }

        private event EventHandler<ListViewGroupModifiedEventArgs> ListViewGroupModified
        {
            add { _listViewGroupModified = (EventHandler<ListViewGroupModifiedEventArgs>)Delegate.Combine(_listViewGroupModified, value); }
            remove { _listViewGroupModified = (EventHandler<ListViewGroupModifiedEventArgs>)Delegate.Remove(_listViewGroupModified, value); }
        }

        /// <summary>
        /// Raised after an edit commit for each affected group, together with the edited item.
        /// </summary>
        internal void OnListViewGroupModified(CollectionViewGroup collectionViewGroup, Object item)
        {
            if (_listViewGroupModified != null)
            {
                ListViewGroupModifiedEventArgs e = new ListViewGroupModifiedEventArgs(collectionViewGroup, item);
                _listViewGroupModified(this, e);
            }
        }

        /// <summary>
        /// Overload carrying a total key, for group total changes over all items or over the
        /// selected items.
        /// </summary>
        internal void OnListViewGroupModified(CollectionViewGroup collectionViewGroup, String totalKey, Boolean forSelectedItems = false)
        {
            if (_listViewGroupModified != null)
            {
                ListViewGroupModifiedEventArgs e = new ListViewGroupModifiedEventArgs(collectionViewGroup, totalKey, forSelectedItems);
                _listViewGroupModified(this, e);
            }
        }

        internal event EventHandler<PreviewCurrentItemChangeEventArgs<TEntityView>> PreviewCurrentItemChange
        {
            add { _previewCurrentItemChange = (EventHandler<PreviewCurrentItemChangeEventArgs<TEntityView>>)Delegate.Combine(_previewCurrentItemChange, value); }

            remove { _previewCurrentItemChange = (EventHandler<PreviewCurrentItemChangeEventArgs<TEntityView>>)Delegate.Remove(_previewCurrentItemChange, value); }
        }

        /// <summary>
        /// Local subscribers run first, and the descriptor runs only if they did not handle the
        /// change. Returns true when the move may proceed.
        /// </summary>
        private Boolean OnPreviewCurrentItemChange()
        {
            PreviewCurrentItemChangeEventArgs<TEntityView> e = new PreviewCurrentItemChangeEventArgs<TEntityView>(ListPropertyDescriptor, this);
            if (_previewCurrentItemChange != null)
            {
                _previewCurrentItemChange(this, e);
            }

            if (!e.Handled)
            {
                ListPropertyDescriptor.OnPreviewCurrentItemChange(this, e);
            }

            return !e.Handled;
        }

        internal event EventHandler<CurrentItemChangeEventArgs<TEntityView>> CurrentItemChange
        {
            add { _currentItemChange = (EventHandler<CurrentItemChangeEventArgs<TEntityView>>)Delegate.Combine(_currentItemChange, value); }

            remove { _currentItemChange = (EventHandler<CurrentItemChangeEventArgs<TEntityView>>)Delegate.Remove(_currentItemChange, value); }
        }

        /// <summary>
        /// The previous item comes from _lastRealCurrentItemInternal, which _view_CurrentChanged
        /// updates only after this call. The descriptor hears of the change before local
        /// subscribers do.
        /// </summary>
        private void OnCurrentItemChange()
        {
            TEntityView previousItem = _lastRealCurrentItemInternal is TEntityView ? (TEntityView)_lastRealCurrentItemInternal : default(TEntityView);
            CurrentItemChangeEventArgs<TEntityView> e = ListPropertyDescriptor != null ? new CurrentItemChangeEventArgs<TEntityView>(ListPropertyDescriptor, this, previousItem) : new CurrentItemChangeEventArgs<TEntityView>(null, this, previousItem);

            if (ListPropertyDescriptor != null)
            {
                ListPropertyDescriptor.OnCurrentItemChange(this, e);
            }

            if (_currentItemChange != null)
            {
                _currentItemChange(this, e);
            }
        }

        public void SetValues(Object listOfEntities, Boolean isDeepCopy)
        {
            SetValuesInternal(listOfEntities, isDeepCopy);
        }

        /// <summary>
        /// Setting the predicate does not re-filter; it takes effect when the view next evaluates
        /// its filter.
        /// </summary>
        Predicate<object> IFilteredColumnSource.ColumnFilter
        {
            get { return _columnFilter; }
            set { _columnFilter = value;}
        }

        void IFilteredColumnSource.Refresh()
        {
            // Pending edits are ended before the refresh.
            EndEdit();
            this.Refresh();
        }

        event EventHandler<EventArgs> IFilteredColumnSource.RefreshBegins
        {
            add { _refreshBegins += value; } 
            remove { _refreshBegins -= value;}
        }

        #region RaisePropertyChanged

        /// <summary>
        /// Plain names, which contain no separator, raise the counter so CanRaiseProperty is true
        /// for the base check. Nested paths follow the normal rules.
        /// </summary>
        protected override Boolean BeforeRaisePropertyChanged(String propertyName)
        {
            Boolean tmp = propertyName.IndexOf(_propertySeparator) == -1;
            if (tmp)
            {
                _canRaiseProperty++;
            }

            try
            {
                return base.BeforeRaisePropertyChanged(propertyName);
            }
            finally
            {
                if (tmp)
                {
                    _canRaiseProperty--;
                }
            }
        }

        /// <summary>
        /// After the base runs, the change is forwarded to the owner. ItemProperty maps to the
        /// owner property itself, and other names map to OwnerPropertyName.name. Example: owner
        /// property Lines and name Count give Lines.Count. Nothing is forwarded before creation,
        /// while the view is being built, or without an owner.
        /// </summary>
        protected sealed override void RaiseDependOn(String propertyName)
        {
            base.RaiseDependOn(propertyName);

            if (_isCreated && !CreatingView && Owner != null && OwnerPropertyName != null)
            {
                if (String.Equals(propertyName, ItemProperty, StringComparison.Ordinal))
                {
                    Owner.RaiseDependOnProperties(this, this, OwnerPropertyName);
                }
                else
                {
                    Owner.RaiseDependOnProperties(this, this, OwnerPropertyName + _propertySeparator + propertyName);
                }
            }
        }

        /// <summary>
        /// Expects propertyName to contain the separator; the current-item or any-item marker is
        /// inserted just before its first occurrence. Changes of the current item outside a
        /// deferred refresh, or any change during a refresh, go to the owner with the current-item
        /// marker. Binding-list adds are deferred instead. Every change also goes with the any-item
        /// marker, and totals are told last.
        /// </summary>
        internal sealed override void RaiseDependOnProperties(Object sender, Object child, String propertyName)
        {
            if (Owner != null && _isCreated && !CreatingView)
            {
                Int32 indexPropertyName = propertyName.IndexOf(_propertySeparator);
                String newPropertyName;

                if (_view != null && (InRefresh || (!CollectionViewHelper.GetIsRefreshDeferred(InnerListCollectionView) && child.Equals(CurrentItem))))
                {
                    newPropertyName = propertyName.Insert(indexPropertyName, ListViewBase.DependOnCurrentItem);
                    Owner.RaiseDependOnProperties(sender, child, newPropertyName);
                }
                else if (AddingState == ListViewAddState.BindingListView)
                {
                    DeferRaisePropertyDuringAdding(sender, child, propertyName, indexPropertyName);
                }

                newPropertyName = propertyName.Insert(indexPropertyName, ListViewBase.DependOnAnyItems);
                Owner.RaiseDependOnProperties(sender, child, newPropertyName);

                DataTotalsManager.OnListViewChildPropertyModified(child, sender, propertyName);
            }
        }

        #endregion

        #region Totalization
        private DataTotalOnListViewManager<TEntityView> _dataTotalOnListViewManager;

        /// <summary>
        /// Created on first use. All the totals members below delegate to it.
        /// </summary>
        private DataTotalOnListViewManager<TEntityView> DataTotalsManager
        {
            get
            {
                if (_dataTotalOnListViewManager == null)
                {
                    _dataTotalOnListViewManager = new DataTotalOnListViewManager<TEntityView>(this);
                }

                return _dataTotalOnListViewManager;
            }
        }

        [NotifyPropertyChangedOptions(false)]
        public DataTotal DataTotal { get { return DataTotalsManager.DataTotal; } }

        [NotifyPropertyChangedOptions(false)]
        public Boolean HasDataTotal { get { return DataTotalsManager.HasDataTotal; } }

        public ListViewSelectedItemsDataTotal DataTotalSelectedItems { get { return DataTotalsManager.DataTotalSelectedItems; } }

        public Boolean HasDataTotalSelectedItems { get { return DataTotalsManager.HasDataTotalSelectedItems; } }

        public void InitTotals()
        {
            DataTotalsManager.InitTotals();
        }

        public void InitDataTotalSelectedItems()
        {
            DataTotalsManager.InitDataTotalSelectedItems();
        }

        public void RemoveDataTotal()
        {
            DataTotalsManager.RemoveDataTotal();
        }

        public void RemoveDataTotalSelectedItems()
        {
            DataTotalsManager.RemoveDataTotalSelectedItems();
        }

        void IDataTotalNotificationsListener.NotifyTotalChanged(DataTotalBase sender, TotalChangedEventArgs args)
        {
            // Both arguments must be non-null before the change is passed on.
            Requires.NotNull(sender, "sender");
            Requires.NotNull(args, "args");

            DataTotalsManager.NotifyTotalChanged(sender, args);
        }

        #endregion

        #region FastCollection
        /// <summary>
        /// Enumerates a source while skipping entries that are not of type T. GetFilteredView uses
        /// it to hide the new-item placeholder.
        /// </summary>
        internal class FilteredEnumerableWrapper<T> : IEnumerable<T>
        {
            private IEnumerable _source;

            internal FilteredEnumerableWrapper(IEnumerable source)
            {
                if (source == null)
                {
                    throw new ArgumentNullException("source");
                }
                _source = source;
            }

            IEnumerator<T> IEnumerable<T>.GetEnumerator()
            {
                return new FilteredEnumeratorWrapped(_source.GetEnumerator());
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<T>)this).GetEnumerator();
            }

            internal class FilteredEnumeratorWrapped : IEnumerator<T>
            {
                private IEnumerator _innerEnumerator;

                internal FilteredEnumeratorWrapped(IEnumerator innerEnumerator)
                {
                    if (innerEnumerator == null)
                    {
                        throw new ArgumentNullException("innerEnumerator");
                    }
                    _innerEnumerator = innerEnumerator;
                }

                T IEnumerator<T>.Current
                {
                    get
                    {
                        Object tmp;

                        tmp = _innerEnumerator.Current;

                        return (T)tmp;
                    }
                }

                void IDisposable.Dispose()
                {
                    IDisposable disposable = _innerEnumerator as IDisposable;

                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }

                    GC.SuppressFinalize(this);
                }

                Object IEnumerator.Current
                {
                    get { return _innerEnumerator.Current; }
                }
                Boolean IEnumerator.MoveNext()
                {
                    Boolean tmp = _innerEnumerator.MoveNext();

                    // Advances past entries of other types. Example: source A, placeholder, B
                    // yields A then B, and the loop stops when the source ends.
                    while (tmp && !(_innerEnumerator.Current is T))
                    {
                        tmp = _innerEnumerator.MoveNext();
                    }

                    return tmp;
                }

                void IEnumerator.Reset()
                {
                    _innerEnumerator.Reset();
                }
            }
        }

        /// <summary>
        /// Enumerates a source entry by entry without skipping. Current gives default(T) for an
        /// entry of another type.
        /// </summary>
        private class EnumerableWrapper<T> : IEnumerable<T>
        {
            private IEnumerable _source;

            internal EnumerableWrapper(IEnumerable source)
            {
                if (source == null)
                {
                    throw new ArgumentNullException("source");
                }
                _source = source;
            }

            IEnumerator<T> IEnumerable<T>.GetEnumerator()
            {
                return new EnumeratorWrapped(_source.GetEnumerator());
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<T>)this).GetEnumerator();
            }

            private class EnumeratorWrapped : IEnumerator<T>
            {
                private IEnumerator _innerEnumerator;

                internal EnumeratorWrapped(IEnumerator innerEnumerator)
                {
                    if (innerEnumerator == null)
                    {
                        throw new ArgumentNullException("innerEnumerator");
                    }
                    _innerEnumerator = innerEnumerator;
                }

                T IEnumerator<T>.Current
                {
                    get 
                    {
                        Object tmp;

                        tmp = _innerEnumerator.Current;
                        if (tmp is T)
                        {
                            return (T)tmp;
                        }

                        return default(T);
                    }
                }

                void IDisposable.Dispose()
                {
                    IDisposable disposable = _innerEnumerator as IDisposable;

                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }

                    GC.SuppressFinalize(this);
                }

                Object IEnumerator.Current
                {
                    get { return _innerEnumerator.Current; }
                }
                Boolean IEnumerator.MoveNext()
                {
                    return _innerEnumerator.MoveNext();
                }

                void IEnumerator.Reset()
                {
                    _innerEnumerator.Reset();
                }
            }
        }
        #endregion
    }
}
