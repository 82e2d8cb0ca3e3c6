/*
 * Connects a lookup's manager to the entities a concrete module supplies. LoadItems asks the
 * module for its entities, stores them in the current manager and mirrors them as views in Items;
 * the conversion members turn keys, texts and items into one another over those views. The module
 * serves whichever LookupManagerBase is set through ILookupModule.CurrentManager, and members that
 * read it without a null check need it set. Selected keys live in the manager's uncommited list,
 * shadowed by a FastCollection that is rebuilt when the manager changes or the selection is
 * synchronised. Virtual hooks with do-nothing defaults let each module override only what it
 * needs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Data.Query;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Lookups.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups.Internal.Events;
using Lanlavik.Windows.Lookups.Internal.Events.Providers;

namespace Lanlavik.Windows.Lookups.Internal
{
    /// <summary>
    /// Base of the UI lookup modules: loads the entities of the lookup, shows them as views (the items), converts
    /// between keys, items and texts, and keeps the selection of keys of its manager.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
    public abstract class UILookupModuleBase<TSelf, TEntity, TEntityView, TKey, TParams, TParamsView>
        : UIModuleBase<UILookupModuleEntity<TEntity, TParams>, UIModuleManager>, IUILookupModule, IUIInternalLookupModule, ILookupModule<TKey, TEntityView>
        where TSelf : UILookupModuleBase<TSelf, TEntity, TEntityView, TKey, TParams, TParamsView>, new()
        where TEntity : class
        where TEntityView : EntityViewBase<TEntity>
        where TParams : class, new()
        where TParamsView : EntityViewBase<TParams>
    {
        #region Properties descriptions

        /// <summary>
        /// These descriptors of the module entity's Kind, Items and Params members are static on a
        /// generic type, so each closed combination of type arguments has its own.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly EntityValueProperty<UILookupModuleEntity<TEntity, TParams>, UILookupModuleBase<TSelf, TEntity, TEntityView, TKey, TParams, TParamsView>, LookupKindBase> KindProperty =
            new EntityValueProperty<UILookupModuleEntity<TEntity, TParams>, UILookupModuleBase<TSelf, TEntity, TEntityView, TKey, TParams, TParamsView>, LookupKindBase>("Kind");

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly EntityListProperty<UILookupModuleEntity<TEntity, TParams>, UILookupModuleBase<TSelf, TEntity, TEntityView, TKey, TParams, TParamsView>, TEntity, TEntityView> ItemsProperty =
            new EntityListProperty<UILookupModuleEntity<TEntity, TParams>, UILookupModuleBase<TSelf, TEntity, TEntityView, TKey, TParams, TParamsView>, TEntity, TEntityView>("Items");

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly EntityReferenceProperty<UILookupModuleEntity<TEntity, TParams>, UILookupModuleBase<TSelf, TEntity, TEntityView, TKey, TParams, TParamsView>, TParams, TParamsView> ParamsProperty =
            new EntityReferenceProperty<UILookupModuleEntity<TEntity, TParams>, UILookupModuleBase<TSelf, TEntity, TEntityView, TKey, TParams, TParamsView>, TParams, TParamsView>("Params");

        #endregion

        #region Fields

        /// <summary>
        /// _items holds the views shown, and _itemsSource is the manager's list they were last
        /// built from, compared by reference in Items.
        /// </summary>
        private readonly ObservableCollection<TEntityView> _items = new ObservableCollection<TEntityView>();
        private IList _itemsSource;
        private LookupManagerBase _currentManager;
        /// <summary>
        /// Built lazily over the manager's uncommited keys, and set back to null to force a
        /// rebuild.
        /// </summary>
        private FastCollection _fastSelectedKeys;
        private TEntity _emptyEntity;
        /// <summary>
        /// A separate flag, so that a null empty entity is cached too and the base getter calls
        /// CreateEmptyEntity at most once.
        /// </summary>
        private bool _emptyEntityCreated;
        /// <summary>
        /// Guards LoadItems against being entered again while it runs.
        /// </summary>
        private bool _isLoading;
        private bool _showOnlySelectedItems;
        private bool _isFiltering;
        private bool _deferRemoveSelectedKeys;

        #endregion

        protected UILookupModuleBase()
        {
            // The module entity points back to this module through Module before it is handed to
            // the base.
            InitializeEntity(new UILookupModuleEntity<TEntity, TParams> { Module = this });
        }

        #region Static members

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static Type ParamsType
        {
            get { return typeof(TParams); }
        }

        /// <summary>
        /// The events of this module type, by lookup, column, cell or bound property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static LookupEvents<TSelf, TParams> LookupEvents
        {
            // Fetched from the provider helper on each read, for the pair TSelf and TParams.
            get { return LookupEventsProviderHelper.GetEvents<TSelf, TParams>(); }
        }

        #endregion

        #region Definitions given by the modules

        /// <summary>
        /// The entities the lookup proposes.
        /// </summary>
        protected abstract IEnumerable<TEntity> LoadEntitiesInternal();

        /// <summary>
        /// The text of an item: by default the text of its entity.
        /// </summary>
        protected virtual string ViewToText(TEntityView view)
        {
            // Uses Convert.ToString with the current culture. A null view gives an empty string,
            // not null.
            return view == null ? string.Empty : Convert.ToString(view.Entity, CultureInfo.CurrentCulture);
        }

        protected virtual string ViewToLongText(TEntityView view)
        {
            // The long text defaults to the short text, so overriding ViewToText changes both.
            return ViewToText(view);
        }

        /// <summary>
        /// The item whose text is the given one (case ignored), or null.
        /// </summary>
        protected virtual TEntityView TextToView(string text)
        {
            // A linear scan over Items, which may first rebuild the views. When several items
            // share a text, the first match wins.
            foreach (TEntityView view in Items)
            {
                if (string.Equals(ViewToText(view), text, StringComparison.CurrentCultureIgnoreCase))
                {
                    return view;
                }
            }

            return null;
        }

        /// <summary>
        /// The item of the key: the loaded item that has this key, or null.
        /// </summary>
        protected virtual TEntityView KeyToItem(TKey key)
        {
            foreach (TEntityView view in Items)
            {
                // The empty line is skipped, so it never matches a key, not even the default key.
                // Keys are compared with object.Equals after boxing.
                if (view.Entity != EmptyEntity && Equals(EntityToKey(view.Entity), key))
                {
                    return view;
                }
            }

            return null;
        }

        /// <summary>
        /// The key of an entity: its <see cref="EntityKey"/> for a key of that type, else the value of its member
        /// marked with <see cref="KeyAttribute"/>; the default key for no entity.
        /// </summary>
        protected virtual TKey EntityToKey(TEntity entity)
        {
            if (entity == null)
            {
                object defaultKey = DefaultKey;
                // DefaultKey is an object so that a module can return null, which then becomes
                // default(TKey); any other value is cast and must be a TKey. Example: for int keys
                // the base gives 0.
                return defaultKey == null ? default(TKey) : (TKey)defaultKey;
            }

            return LookupModuleHelper.GetKey<TKey>(entity);
        }

        protected virtual object DefaultKey
        {
            // The base default key is default(TKey): null for reference keys, zero for numbers.
            get { return default(TKey); }
        }

        /// <summary>
        /// The entity of the empty line shown first in the items, made once by <see cref="CreateEmptyEntity"/>; null
        /// when the module has none.
        /// </summary>
        internal virtual TEntity EmptyEntity
        {
            get
            {
                if (!_emptyEntityCreated)
                {
                    _emptyEntity = CreateEmptyEntity();
                    _emptyEntityCreated = true;
                }

                return _emptyEntity;
            }
        }

        protected virtual TEntity CreateEmptyEntity()
        {
            // Null by default, so no empty line is added to the items.
            return null;
        }

        protected virtual TEntity UnknownValueToNewEntity(string text, UnknownValueToNewItemArgs e)
        {
            // The args are dropped by default, so a module overriding only the text version is
            // still called.
            return UnknownValueToNewEntity(text);
        }

        /// <summary>
        /// The entity made from a text that matches no item; null (the default) makes none.
        /// </summary>
        protected virtual TEntity UnknownValueToNewEntity(string text)
        {
            return null;
        }

        protected virtual void SaveNewEntity(TEntity newEntity)
        {
        }

        protected virtual void OnInitialize(InitializeTrigger trigger, ref object param)
        {
        }

        protected virtual void OnShowing(CancelEventArgs e)
        {
        }

        protected virtual void OnClosed()
        {
        }

        protected virtual void OnCommiting()
        {
        }

        protected virtual void OnCommited()
        {
        }

        /// <summary>
        /// The items matching the filter; null (the default) leaves the filtering to the lookup.
        /// </summary>
        protected virtual IEnumerable<TEntityView> Filter(QueryFilterParams param, QueryFilterOptions options, out string autocompletion)
        {
            // The options overload reads only WithAutoCompletion and hands it to the bool
            // overload, so a module may override either.
            return Filter(param, options.WithAutoCompletion, out autocompletion);
        }

        protected virtual IEnumerable<TEntityView> Filter(QueryFilterParams param, bool withAutoCompletion, out string autocompletion)
        {
            autocompletion = null;
            return null;
        }

        /// <summary>
        /// The item found by the search; null (the default) leaves the search to the lookup.
        /// </summary>
        protected virtual TEntityView Search(QuerySearchParams param, QuerySearchOptions options, out string autocompletion)
        {
            // Same delegation as Filter: only WithAutoCompletion is passed on.
            return Search(param, options.WithAutoCompletion, out autocompletion);
        }

        protected virtual TEntityView Search(QuerySearchParams param, bool withAutoCompletion, out string autocompletion)
        {
            autocompletion = null;
            return null;
        }

        public virtual object CreateParams()
        {
            // A lookup bound from an owner that keeps its own params (UIItemModule.RegisterOwner) works on them.
            object ownerParams = _currentManager != null ? LookupParamsOwners.Find(ParamsProperty, _currentManager.SelectionPropertySource) : null;
            // Without a manager, or when no owner keeps params, a fresh TParams is made.
            return ownerParams ?? new TParams();
        }

        /// <summary>
        /// Empties the filters: the params become new ones.
        /// </summary>
        public virtual void ClearFilters()
        {
            // Without a manager nothing happens and no change is raised.
            if (_currentManager != null)
            {
                _currentManager.Params = CreateParams();
                RaiseParamsChanged();
            }
        }

        protected internal virtual IList InitializeSelection(IEnumerable values)
        {
            // Keys go through the non-generic IList.Add of a List<TKey>, so a value that is not a
            // TKey throws ArgumentException. A null values argument gives an empty list.
            IList result = new List<TKey>();
            if (values != null)
            {
                foreach (object key in values)
                {
                    result.Add(key);
                }
            }

            return result;
        }

        #endregion

        #region Items, params and selection

        /// <summary>
        /// Views of the entities of the manager, in their order (loaded at the first read).
        /// </summary>
        public ObservableCollection<TEntityView> Items
        {
            get
            {
                // The views are refilled only when the manager's list is a different instance from
                // the one last used. Changes made inside the same list are not picked up here, and
                // a null manager or list empties the views.
                IList source = _currentManager != null ? _currentManager.Items : null;
                if (!ReferenceEquals(source, _itemsSource))
                {
                    FillItems(source);
                }

                return _items;
            }
        }

        public TParamsView Params
        {
            get
            {
                if (_currentManager == null)
                {
                    return null;
                }

                // The manager's params are wrapped through AdapterFactory, bound to this module,
                // and cast to TParamsView.
                return (TParamsView)AdapterFactory.GetAdapter(_currentManager.Params, this);
            }
        }

        /// <summary>
        /// The filter the lookup is being queried with (typed text and its operator), or null.
        /// </summary>
        protected QueryFilterParams FilterParams
        {
            get { return _currentManager != null ? _currentManager.FilterParams : null; }
        }

        /// <summary>
        /// The manager of the lookup the module serves now (its selection property and source), or null.
        /// </summary>
        public LookupManagerBase CurrentManager
        {
            get { return _currentManager; }
        }

        /// <summary>
        /// True while the lookup's manager is filtering its items (the typed text), not loading them.
        /// </summary>
        protected bool InFilter
        {
            get { return _currentManager != null && _currentManager.InFilter; }
        }

        /// <summary>
        /// The query parameters (paging, sort) the lookup is being loaded with, or null.
        /// </summary>
        protected Lanlavik.Data.Query.Internal.QueryParamsBase QueryParams
        {
            get { return _currentManager != null ? _currentManager.QueryParams : null; }
        }

        /// <summary>
        /// The entity that a view of the lookup shows.
        /// </summary>
        protected TEntity InstanceOf(TEntityView view)
        {
            // A null view throws NullReferenceException here, unlike the conversions, which accept
            // null.
            return view.Entity;
        }

        public LookupKindBase CurrentKind
        {
            get { return _currentManager != null ? _currentManager.Kind : null; }
        }

        public bool IsMultiSelection
        {
            // False without a manager, so SelectionMode is then Single.
            get { return _currentManager != null && _currentManager.IsMultiSelection; }
        }

        /// <summary>
        /// The selection mode of the lookup: extended when it selects several keys, else single.
        /// </summary>
        protected Microsoft.Windows.Controls.DataGridSelectionMode SelectionMode
        {
            get { return IsMultiSelection ? Microsoft.Windows.Controls.DataGridSelectionMode.Extended : Microsoft.Windows.Controls.DataGridSelectionMode.Single; }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
        }

        protected TKey[] SelectedKeys
        {
            // Cast throws InvalidCastException if the uncommited list holds a value that is not a
            // TKey.
            get { return ((ILookupModule)this).SelectedKeys.Cast<TKey>().ToArray(); }
        }

        protected TKey SelectedKey
        {
            get
            {
                IList keys = ((ILookupModule)this).SelectedKeys;
                // An empty selection reads as the default key through EntityToKey(null). Otherwise
                // this is the first key, even in multi-selection.
                return keys.Count == 0 ? EntityToKey(null) : (TKey)keys[0];
            }
        }

        protected TEntityView CreateView(TEntity entity)
        {
            // A null entity gives a null view; otherwise the view comes from AdapterFactory,
            // adapted for this module.
            return entity == null ? null : (TEntityView)AdapterFactory.GetAdapter(entity, this);
        }

        /// <summary>
        /// Loads the entities into the manager's items, after the Initialize event when asked.
        /// </summary>
        public void LoadItems(bool callInitialize)
        {
            // A call made while loading, for instance from the Initialize event, returns at once
            // without loading.
            if (_isLoading)
            {
                return;
            }

            _isLoading = true;
            try
            {
                if (callInitialize)
                {
                    // Initialize is raised before LoadEntitiesInternal, so anything it sets is in
                    // place when the entities are loaded.
                    _currentManager.CallInitialize(InitializeTrigger.LoadEntities);
                }

                List<TEntity> entities = new List<TEntity>();
                // The empty line, when the module has one, always comes first. Example: an empty
                // entity and three loaded entities give four items, with the empty one at index 0.
                if (EmptyEntity != null)
                {
                    entities.Add(EmptyEntity);
                }

                IEnumerable<TEntity> loaded = LoadEntitiesInternal();
                // A null result from the module loads no entity besides the empty one.
                if (loaded != null)
                {
                    entities.AddRange(loaded);
                }

                // The params are recorded as the ones used for this load before the manager's
                // items are replaced.
                _currentManager.ParamUsedForLastLoadItems = _currentManager.Params;
                _currentManager.Items = entities;
                // Filled from the same list given to the manager, so the next read of Items finds
                // the same reference and does not rebuild.
                FillItems(entities);
            }
            finally
            {
                // Reset in finally, so a throwing module or Initialize handler does not leave
                // loading blocked.
                _isLoading = false;
            }
        }

        public void LoadItems()
        {
            // The parameterless overload always raises the Initialize event first.
            LoadItems(true);
        }

        public void RaiseParamsChanged()
        {
            RaisePropertyChanged("Params");
        }

        public bool ShowOnlySelectedItems
        {
            get { return _showOnlySelectedItems; }
            set
            {
                // PropertyChanged is raised on every set, unchanged values included; IsFiltering
                // behaves the same.
                _showOnlySelectedItems = value;
                RaisePropertyChanged("ShowOnlySelectedItems");
            }
        }

        public bool IsFiltering
        {
            get { return _isFiltering; }
            set
            {
                _isFiltering = value;
                RaisePropertyChanged("IsFiltering");
            }
        }

        private void FillItems(IList entities)
        {
            // The source is recorded even when null, so a null list is not refilled on every read.
            _itemsSource = entities;
            _items.Clear();
            if (entities == null)
            {
                return;
            }

            foreach (TEntity entity in entities)
            {
                // A null entry gives a null view in the list.
                _items.Add(CreateView(entity));
            }
        }

        #endregion

        #region ILookupModule

        /// <summary>
        /// The key and item types reported to the lookup come straight from the type arguments.
        /// </summary>
        Type ILookupModule.KeyType
        {
            get { return typeof(TKey); }
        }

        Type ILookupModule.ItemType
        {
            get { return typeof(TEntityView); }
        }

        IList ILookupModule.SelectedKeys
        {
            // These are the keys being selected and not yet committed. The getter reads the
            // manager directly, so it needs a current manager.
            get { return _currentManager.UncommitedSelectedKeys; }
        }

        bool ILookupModule.IsNullable
        {
            get { return _currentManager.IsNullable; }
        }

        object ILookupModule.DefaultKey
        {
            get { return DefaultKey; }
        }

        object ILookupModule.EmptyEntity
        {
            get { return EmptyEntity; }
        }

        LookupManagerBase ILookupModule.CurrentManager
        {
            get { return _currentManager; }
            set
            {
                // The fast key set wraps the manager's keys, so it is rebuilt for a new manager.
                if (_currentManager != value)
                    _fastSelectedKeys = null;
                _currentManager = value;
            }
        }

        IList ILookupModule.Items
        {
            get { return Items; }
        }

        string ILookupModule.ItemToText(object item)
        {
            // The non-generic entry points convert the item with ToView and pass it to the typed
            // implementation, so both paths share the same null and entity handling.
            return ((ILookupModule<TKey, TEntityView>)this).ItemToText(ToView(item));
        }

        string ILookupModule.ItemToLongText(object item)
        {
            return ((ILookupModule<TKey, TEntityView>)this).ItemToLongText(ToView(item));
        }

        object ILookupModule.ItemToKey(object item)
        {
            return ((ILookupModule<TKey, TEntityView>)this).ItemToKey(ToView(item));
        }

        object ILookupModule.TextToItem(string text)
        {
            // Text already maps to a typed item, so no ToView conversion is needed.
            return ((ILookupModule<TKey, TEntityView>)this).TextToItem(text);
        }

        object ILookupModule.KeyToItem(object value)
        {
            // No key reads as the default key, which has no item.
            return ((ILookupModule<TKey, TEntityView>)this).KeyToItem(value == null ? default(TKey) : (TKey)value);
        }

        IList ILookupModule.InitializeSelection(IEnumerable values)
        {
            return InitializeSelection(values);
        }

        IList ILookupModule.InitializeUncommitedSelection()
        {
            return new ObservableCollection<TKey>();
        }

        void ILookupModule.SynchronizeSelection()
        {
            // Drops the fast key set, so its next read rebuilds it from the manager's current
            // uncommited keys.
            _fastSelectedKeys = null;
        }

        void ILookupModule.OnCommiting()
        {
            OnCommiting();
        }

        void ILookupModule.OnCommited()
        {
            OnCommited();
        }

        void ILookupModule.OnInitialize(InitializeTrigger trigger, ref object param)
        {
            OnInitialize(trigger, ref param);
        }

        object ILookupModule.UnknownValueToNewItem(string text, UnknownValueToNewItemArgs e)
        {
            return ((ILookupModule<TKey, TEntityView>)this).UnknownValueToNewItem(text, e);
        }

        void ILookupModule.SaveNewItem(object newItem)
        {
            ((ILookupModule<TKey, TEntityView>)this).SaveNewItem(ToView(newItem));
        }

        string ILookupModule<TKey, TEntityView>.ItemToText(TEntityView item)
        {
            // A null item gives an empty string without calling ViewToText.
            return item == null ? string.Empty : ViewToText(item);
        }

        string ILookupModule<TKey, TEntityView>.ItemToLongText(TEntityView item)
        {
            return item == null ? string.Empty : ViewToLongText(item);
        }

        TKey ILookupModule<TKey, TEntityView>.ItemToKey(TEntityView item)
        {
            // Traced before the conversion. A null item converts like no entity, giving the
            // default key.
            TraceLookup.EntityToKey(this, item);
            return EntityToKey(item != null ? item.Entity : null);
        }

        TEntityView ILookupModule<TKey, TEntityView>.TextToItem(string text)
        {
            // Initialize is raised with its own trigger before each lookup by text, and likewise
            // before each lookup by key below.
            _currentManager.CallInitialize(InitializeTrigger.TextToEntity);
            return TextToView(text);
        }

        TEntityView ILookupModule<TKey, TEntityView>.KeyToItem(TKey value)
        {
            _currentManager.CallInitialize(InitializeTrigger.KeyToEntity);
            return KeyToItem(value);
        }

        TEntityView ILookupModule<TKey, TEntityView>.UnknownValueToNewItem(string text, UnknownValueToNewItemArgs e)
        {
            TraceLookup.UnknownValueToNewEntity(this, text);
            // A null entity from the module gives a null new item.
            return CreateView(UnknownValueToNewEntity(text, e));
        }

        void ILookupModule<TKey, TEntityView>.SaveNewItem(TEntityView newItem)
        {
            TraceLookup.SaveNewEntity(this, newItem);
            // A null item hands a null entity to SaveNewEntity.
            SaveNewEntity(newItem != null ? newItem.Entity : null);
        }

        /// <summary>
        /// The view of an item given as a view or as an entity.
        /// </summary>
        private TEntityView ToView(object item)
        {
            TEntity entity = item as TEntity;
            // An entity gets a new view. Anything else must already be a TEntityView or null, or
            // the cast throws InvalidCastException.
            return entity != null ? CreateView(entity) : (TEntityView)item;
        }

        #endregion

        #region IFilterResolver, ISearchResolver

        IEnumerable IFilterResolver.Filter(QueryFilterParams param, QueryFilterOptions options, out string autocompletion)
        {
            // The Begin and End traces are paired through finally, so End is written even when the
            // module's Filter throws.
            TraceLookup.Filter_Begin(this, param, options.WithAutoCompletion);
            try
            {
                return Filter(param, options, out autocompletion);
            }
            finally
            {
                TraceLookup.Filter_End(this, param, options.WithAutoCompletion);
            }
        }

        object ISearchResolver.Search(QuerySearchParams param, QuerySearchOptions options, out string autocompletion)
        {
            // Traced like Filter, with End written in finally.
            TraceLookup.Search_Begin(this, param, options.WithAutoCompletion);
            try
            {
                return Search(param, options, out autocompletion);
            }
            finally
            {
                TraceLookup.Search_End(this, param, options.WithAutoCompletion);
            }
        }

        #endregion

        #region IUILookupModule

        void IUILookupModule.OnShowing(CancelEventArgs e)
        {
            OnShowing(e);
        }

        void IUILookupModule.OnClosed()
        {
            OnClosed();
        }

        void IUILookupModule.LoadFormatState(UIFormBase target)
        {
            // Both go through UIModuleManager's static commands, executed with the form as
            // parameter.
            UIModuleManager.LoadFormatStateCommand.Execute(target);
        }

        void IUILookupModule.SaveFormatState(UIFormBase target)
        {
            UIModuleManager.SaveFormatStateCommand.Execute(target);
        }

        #endregion

        #region IInternalLookupModule, IUIInternalLookupModule

        FastCollection IInternalLookupModule.FastSelectedKeys
        {
            get
            {
                if (_fastSelectedKeys == null)
                {
                    _fastSelectedKeys = new FastCollection(_currentManager.UncommitedSelectedKeys);
                }

                return _fastSelectedKeys;
            }
        }

        /// <summary>
        /// The fast set and the manager's list are changed together, fast set first, so they stay
        /// in step; the add and remove members below keep the same order.
        /// </summary>
        void IInternalLookupModule.ClearSelectedKeys()
        {
            ((IInternalLookupModule)this).FastSelectedKeys.Clear();
            ((ILookupModule)this).SelectedKeys.Clear();
        }

        void IInternalLookupModule.AddToSelectedKeys(object objectToAdd)
        {
            ((IInternalLookupModule)this).FastSelectedKeys.Add(objectToAdd);
            ((ILookupModule)this).SelectedKeys.Add(objectToAdd);
        }

        void IInternalLookupModule.RemoveFromSelectedKeys(object objectToRemove)
        {
            ((IInternalLookupModule)this).FastSelectedKeys.Remove(objectToRemove);
            ((ILookupModule)this).SelectedKeys.Remove(objectToRemove);
        }

        bool IInternalLookupModule.DeferRemoveSelectedKeys
        {
            get { return _deferRemoveSelectedKeys; }
            set { _deferRemoveSelectedKeys = value; }
        }

        /// <summary>
        /// The current filters become the ones the lookup comes back to (Default mode of clearing).
        /// </summary>
        void IUIInternalLookupModule.SaveCurrentParamsAsDefault()
        {
            // Params wraps the manager's current params, so these are the values backed up.
            LookupParamsHelper.BackUp(Params);
        }

        void IUIInternalLookupModule.ResetDefaultParams()
        {
            // After the params are restored, Params listeners are told so they re-read the
            // filters.
            LookupParamsHelper.Restore(Params);
            RaiseParamsChanged();
        }

        #endregion
    }
}
