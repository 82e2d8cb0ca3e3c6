using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Editable list of the views of the entities of a list (its entity): each entity has its view, owned by the list,
    /// in the same order. Adding, inserting and removing go through overridable steps (before: may refuse; after:
    /// follows up), and both lists are changed together.
    /// </summary>
    public abstract class ListViewBase<TEntityView> : EditableAdapterBase<IList>, IList<TEntityView>, IList, IListViewBaseInternal, IListViewBase
    {
        private readonly List<TEntityView> _views = new List<TEntityView>();
        private int _disableRefresh;
        private bool _refreshPending;
        private int _version;

        /// <summary>
        /// The name under which the change of the items is raised.
        /// </summary>
        protected const string ItemProperty = "Item[]";

        /// <summary>
        /// Counts the changes of the list (to detect a change during an enumeration).
        /// </summary>
        public int Version
        {
            get { return _version; }
        }

        /// <summary>
        /// True while the views of the list are being made.
        /// </summary>
        internal bool CreatingView { get; set; }

        /// <summary>
        /// True while the list changes its entity list itself (the notices of that list are its own).
        /// </summary>
        protected bool IsNotify { get; private set; }

        /// <summary>
        /// True while an item is being removed.
        /// </summary>
        internal bool IsRemovingItem { get; private set; }

        /// <summary>
        /// True while an item still being added is removed.
        /// </summary>
        internal bool IsRemovingNewItem { get; private set; }

        /// <summary>
        /// How the item being added is added (<see cref="ListViewAddState.None"/> out of an add).
        /// </summary>
        internal ListViewAddState AddingState { get; private set; }

        /// <summary>
        /// The position of the item being inserted.
        /// </summary>
        protected int InsertingVisualIndex { get; private set; }

        /// <summary>
        /// True while an item of the list is being added (not saved yet).
        /// </summary>
        public bool IsAddingNew
        {
            get { return _views.OfType<IUpdatableObject>().Any(item => item.IsAdding); }
        }

        /// <summary>
        /// The number of items.
        /// </summary>
        public int Count
        {
            get { return _views.Count; }
        }

        /// <summary>
        /// The view number <paramref name="index"/>.
        /// </summary>
        public TEntityView this[int index]
        {
            get { return _views[index]; }
            set
            {
                RemoveAt(index);
                Insert(index, value);
            }
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            set { this[index] = (TEntityView)value; }
        }

        bool ICollection<TEntityView>.IsReadOnly
        {
            get { return false; }
        }

        bool IList.IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// False: the list is edited through its items (their views), not on a copy.
        /// </summary>
        protected override bool EditsOnCopy
        {
            get { return false; }
        }


        /// <summary>
        /// False: the list is not thread-safe.
        /// </summary>
        public bool IsSynchronized
        {
            get { return false; }
        }

        /// <summary>
        /// The object to lock to share the list between threads.
        /// </summary>
        public object SyncRoot
        {
            get { return ((ICollection)_views).SyncRoot; }
        }

        /// <summary>
        /// False: items can be added and removed.
        /// </summary>
        public bool IsFixedSize
        {
            get { return false; }
        }

        /// <summary>
        /// The type of the entities of the list (the argument of a generic list, else object).
        /// </summary>
        protected Type ItemEntityType
        {
            get
            {
                Type listType = Entity != null ? Entity.GetType() : typeof(IList);
                Type itemList = listType.GetInterfaces().Concat(new[] { listType })
                    .FirstOrDefault(type => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IList<>));
                return itemList != null ? itemList.GetGenericArguments()[0] : typeof(object);
            }
        }

        #region Creation

        /// <summary>
        /// The entity list is known: its views are made.
        /// </summary>
        protected override void AfterEntityTypeInitialized()
        {
            base.AfterEntityTypeInitialized();
            CreatingView = true;
            try
            {
                Initialize(Entity);
                AfterCreateView();
            }
            finally
            {
                CreatingView = false;
            }
            OnCreated();
        }

        /// <summary>
        /// Makes the views of the entities of <paramref name="innerList"/>, in their order.
        /// </summary>
        protected virtual void Initialize(IList innerList)
        {
            foreach (TEntityView view in _views)
                ReleaseView(view);
            _views.Clear();
            if (innerList == null)
                return;
            for (int index = 0; index < innerList.Count; index++)
                _views.Add(MakeView(GetEntityFromIndex(index)));
        }

        /// <summary>
        /// Called once the views are made.
        /// </summary>
        internal virtual void AfterCreateView()
        {
        }

        /// <summary>
        /// Called once the list is ready.
        /// </summary>
        protected virtual void OnCreated()
        {
        }

        /// <summary>
        /// Puts <paramref name="entities"/> (an enumeration of entities; null: none) in the entity list in place of its
        /// items, copies of them if <paramref name="isDeepCopy"/>, and makes their views again.
        /// </summary>
        internal virtual void SetValuesInternal(object entities, bool isDeepCopy)
        {
            IList innerList = Entity;
            if (innerList == null)
                return;
            List<object> values = entities == null ? new List<object>() : ((IEnumerable)entities).Cast<object>().ToList();
            IsNotify = true;
            try
            {
                innerList.Clear();
                foreach (object value in values)
                    innerList.Add(isDeepCopy ? CloneableManager.DeepCopy(value) : value);
            }
            finally
            {
                IsNotify = false;
            }
            _version++;
            Initialize(innerList);
            AfterRemplacementInnerList();
            RaisePropertyChanged("Count");
        }

        /// <summary>
        /// Called once the items of the entity list were replaced.
        /// </summary>
        protected virtual void AfterRemplacementInnerList()
        {
        }

        #endregion Creation

        #region Entities and views

        /// <summary>
        /// The entity number <paramref name="index"/> of the entity list.
        /// </summary>
        protected virtual object GetEntityFromIndex(int index)
        {
            return Entity[index];
        }

        /// <summary>
        /// The position of <paramref name="realItem"/> in the entity list (-1 if absent).
        /// </summary>
        protected virtual int GetIndexFromEntity(object realItem)
        {
            return Entity == null ? -1 : Entity.IndexOf(realItem);
        }

        /// <summary>
        /// The entity to put in the entity list for the added value <paramref name="entityView"/> (a view or an entity).
        /// </summary>
        protected virtual object GetAddedEntity(object entityView)
        {
            IEditableAdapterBase adapter = entityView as IEditableAdapterBase;
            return adapter != null ? adapter.Entity : entityView;
        }

        private TEntityView MakeView(object entity)
        {
            object view = entity;
            if (!(entity is TEntityView) && AdapterFactory != null)
                view = AdapterFactory.GetAdapter(entity, this);
            OwnedBindableObjectBase owned = view as OwnedBindableObjectBase;
            if (owned != null)
                owned.SetOwner(this, null);
            return (TEntityView)view;
        }

        private static void ReleaseView(TEntityView view)
        {
            OwnedBindableObjectBase owned = view as OwnedBindableObjectBase;
            if (owned != null)
                owned.ResetOwner();
        }

        #endregion Entities and views

        #region Add, insert

        /// <summary>
        /// Adds a new entity of the list's item type at the end, in adding state, and returns its view (default if
        /// refused).
        /// </summary>
        public TEntityView Add()
        {
            return Insert(Count, ListViewAddState.Normal);
        }

        object IListViewBase.Add()
        {
            return Insert(Count, ListViewAddState.Normal);
        }

        /// <summary>
        /// Inserts a new entity of the list's item type at <paramref name="index"/>, in adding state, and returns its view
        /// (default if refused).
        /// </summary>
        public TEntityView Insert(int index)
        {
            return Insert(index, ListViewAddState.Normal);
        }

        /// <summary>
        /// Inserts a new entity of the list's item type at <paramref name="index"/>, added as <paramref name="addState"/>
        /// tells, in adding state, and returns its view (default if refused).
        /// </summary>
        public TEntityView Insert(int index, ListViewAddState addState)
        {
            object entity = Activator.CreateInstance(ItemEntityType, true);
            int position = BeforeInsert(index);
            if (!InsertItem(position, entity, addState))
                return default(TEntityView);
            TEntityView view = _views[position];
            IEditableObjectInternal editable = view as IEditableObjectInternal;
            if (editable != null)
                editable.BeginEditNew();
            return view;
        }

        /// <summary>
        /// Adds <paramref name="entity"/> at the end; its position, or -1 if refused.
        /// </summary>
        public int AddEntity(object entity)
        {
            return AddEntity(entity, ListViewAddState.Normal);
        }

        /// <summary>
        /// Adds <paramref name="entity"/> at the end as <paramref name="addState"/> tells; its position, or -1 if refused.
        /// </summary>
        protected int AddEntity(object entity, ListViewAddState addState)
        {
            int index = Count;
            return InsertItem(index, entity, addState) ? index : -1;
        }

        /// <summary>
        /// Adds <paramref name="value"/> (a view or an entity) at the end; its position, or -1 if refused.
        /// </summary>
        public virtual int Add(object value)
        {
            return AddEntity(value, ListViewAddState.Normal);
        }

        /// <summary>
        /// Adds <paramref name="value"/> (a view or an entity) at the end as <paramref name="addState"/> tells; its
        /// position, or -1 if refused.
        /// </summary>
        public int Add(object value, ListViewAddState addState)
        {
            return AddEntity(value, addState);
        }

        void ICollection<TEntityView>.Add(TEntityView item)
        {
            Add(item);
        }

        /// <summary>
        /// Inserts <paramref name="value"/> (a view or an entity) at <paramref name="index"/>.
        /// </summary>
        public void Insert(int index, object value)
        {
            InsertItem(BeforeInsert(index), value, ListViewAddState.Normal);
        }

        void IList<TEntityView>.Insert(int index, TEntityView item)
        {
            Insert(index, item);
        }

        private bool InsertItem(int index, object value, ListViewAddState addState)
        {
            ListViewAddState previousState = AddingState;
            AddingState = addState;
            InsertingVisualIndex = index;
            try
            {
                if (!BeforeAdd(value, index))
                    return false;
                object entity = GetAddedEntity(value);
                TEntityView view = MakeView(value is TEntityView ? value : entity);
                if (Entity != null)
                {
                    IsNotify = true;
                    try
                    {
                        if (index >= Entity.Count)
                            Entity.Add(entity);
                        else
                            Entity.Insert(index, entity);
                    }
                    finally
                    {
                        IsNotify = false;
                    }
                }
                _views.Insert(index, view);
                _version++;
                AfterAddInternal(view, index, addState);
                AfterAdd(view, index, addState);
            }
            finally
            {
                AddingState = previousState;
            }
            AfterAddCompleted();
            RaisePropertyChanged("Count");
            RaisePropertyChanged(ItemProperty);
            return true;
        }

        /// <summary>
        /// Called once an add is over.
        /// </summary>
        internal virtual void AfterAddCompleted()
        {
        }

        /// <summary>
        /// The position where an insertion asked at <paramref name="index"/> is made.
        /// </summary>
        protected virtual int BeforeInsert(int index)
        {
            return index;
        }

        /// <summary>
        /// Called before <paramref name="value"/> is added at <paramref name="index"/>; false refuses it.
        /// </summary>
        protected virtual bool BeforeAdd(object value, int index)
        {
            return true;
        }

        /// <summary>
        /// Called once the view <paramref name="value"/> is in both lists at <paramref name="index"/>, before
        /// <see cref="AfterAdd"/>.
        /// </summary>
        protected virtual void AfterAddInternal(object value, int index, ListViewAddState addState)
        {
        }

        /// <summary>
        /// Called once the view <paramref name="value"/> was added at <paramref name="index"/>.
        /// </summary>
        protected virtual void AfterAdd(object value, int index, ListViewAddState addState)
        {
        }

        #endregion Add, insert

        #region Remove, clear

        /// <summary>
        /// Removes <paramref name="value"/> (a view or an entity), unless <see cref="BeforeRemove"/> refuses it.
        /// </summary>
        public void Remove(object value)
        {
            int index = IndexOf(value);
            if (index >= 0)
                RemoveItem(index);
        }

        bool ICollection<TEntityView>.Remove(TEntityView item)
        {
            int index = IndexOf(item);
            return index >= 0 && RemoveItem(index);
        }

        /// <summary>
        /// Removes every item that <paramref name="match"/> accepts (each one unless <see cref="BeforeRemove"/>
        /// refuses it), as <see cref="List{T}.RemoveAll"/> does; returns how many were removed.
        /// </summary>
        public int RemoveAll(System.Predicate<TEntityView> match)
        {
            int removed = 0;
            for (int index = _views.Count - 1; index >= 0; index--)
            {
                if (match(_views[index]) && RemoveItem(index))
                    removed++;
            }
            return removed;
        }

        /// <summary>
        /// Removes the item at <paramref name="index"/>, unless <see cref="BeforeRemove"/> refuses it.
        /// </summary>
        public void RemoveAt(int index)
        {
            RemoveItem(index);
        }

        private bool RemoveItem(int index)
        {
            TEntityView view = _views[index];
            IsRemovingItem = true;
            IUpdatableObject updatable = view as IUpdatableObject;
            IsRemovingNewItem = updatable != null && updatable.IsAdding;
            try
            {
                if (!BeforeRemove(view))
                    return false;
                object entity = GetAddedEntity(view);
                int entityIndex = GetIndexFromEntity(entity);
                if (entityIndex >= 0)
                {
                    IsNotify = true;
                    try
                    {
                        Entity.RemoveAt(entityIndex);
                    }
                    finally
                    {
                        IsNotify = false;
                    }
                }
                _views.RemoveAt(index);
                _version++;
                ReleaseView(view);
                AfterRemove(view, index);
            }
            finally
            {
                IsRemovingItem = false;
                IsRemovingNewItem = false;
            }
            RaisePropertyChanged("Count");
            RaisePropertyChanged(ItemProperty);
            return true;
        }

        /// <summary>
        /// Called before <paramref name="item"/> is removed; false keeps it.
        /// </summary>
        protected virtual bool BeforeRemove(object item)
        {
            return true;
        }

        /// <summary>
        /// Called once the view <paramref name="value"/> was removed from <paramref name="index"/>.
        /// </summary>
        protected virtual void AfterRemove(object value, int index)
        {
        }

        /// <summary>
        /// Removes every item.
        /// </summary>
        public virtual void Clear()
        {
            foreach (TEntityView view in _views)
                ReleaseView(view);
            _views.Clear();
            if (Entity != null)
            {
                IsNotify = true;
                try
                {
                    Entity.Clear();
                }
                finally
                {
                    IsNotify = false;
                }
            }
            _version++;
            AfterClear();
            RaisePropertyChanged("Count");
        }

        /// <summary>
        /// Called once every item was removed.
        /// </summary>
        protected virtual void AfterClear()
        {
        }

        #endregion Remove, clear

        #region Search

        /// <summary>
        /// True if the list holds the view <paramref name="value"/>.
        /// </summary>
        public virtual bool Contains(TEntityView value)
        {
            return _views.Contains(value);
        }

        bool IList.Contains(object value)
        {
            return IndexOf(value) >= 0;
        }

        /// <summary>
        /// The position of <paramref name="value"/> (a view, or the entity of a view), -1 if absent.
        /// </summary>
        public int IndexOf(object value)
        {
            if (value is TEntityView)
            {
                int index = _views.IndexOf((TEntityView)value);
                if (index >= 0)
                    return index;
            }
            for (int index = 0; index < _views.Count; index++)
            {
                if (ReferenceEquals(GetAddedEntity(_views[index]), value))
                    return index;
            }
            return -1;
        }

        int IList<TEntityView>.IndexOf(TEntityView item)
        {
            return IndexOf(item);
        }

        /// <summary>
        /// The views, in their order.
        /// </summary>
        public IEnumerator<TEntityView> GetEnumerator()
        {
            return _views.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void ICollection<TEntityView>.CopyTo(TEntityView[] array, int arrayIndex)
        {
            _views.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Copies the views into <paramref name="array"/> from <paramref name="index"/>.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            ((ICollection)_views).CopyTo(array, index);
        }

        #endregion Search

        #region Refresh

        /// <summary>
        /// True while the refreshes are deferred (<see cref="DisableRefreshInternal"/>).
        /// </summary>
        public override bool IsDeferredRefresh
        {
            get { return _disableRefresh > 0; }
        }

        /// <summary>
        /// Defers the refreshes until as many <see cref="EnableRefreshInternal"/> calls.
        /// </summary>
        internal virtual void DisableRefreshInternal()
        {
            _disableRefresh++;
        }

        /// <summary>
        /// Defers the refreshes until the returned object is disposed.
        /// </summary>
        public IDisposable DeferRefresh()
        {
            DisableRefreshInternal();
            return new DisposableAction(EnableRefreshInternal);
        }

        private sealed class DisposableAction : IDisposable
        {
            private Action _action;

            public DisposableAction(Action action)
            {
                _action = action;
            }

            public void Dispose()
            {
                Action action = _action;
                _action = null;
                if (action != null)
                    action();
            }
        }

        /// <summary>
        /// Undoes one <see cref="DisableRefreshInternal"/>; a refresh asked meanwhile then runs.
        /// </summary>
        internal virtual void EnableRefreshInternal()
        {
            if (_disableRefresh > 0)
                _disableRefresh--;
            if (_disableRefresh == 0 && _refreshPending)
            {
                _refreshPending = false;
                RefreshInternal();
            }
        }

        /// <summary>
        /// Refreshes the list, and its views too if <paramref name="inDepth"/> (deferred while refreshes are).
        /// </summary>
        protected virtual void Refresh(bool inDepth)
        {
            if (inDepth)
            {
                foreach (BindableObjectBase view in _views.OfType<BindableObjectBase>())
                    view.Refresh();
            }
            if (IsDeferredRefresh)
                _refreshPending = true;
            else
                RefreshInternal();
        }

        /// <summary>
        /// Raises the change of the list as a whole.
        /// </summary>
        protected virtual void RefreshInternal()
        {
            RaisePropertyChanged(null);
        }

        /// <summary>
        /// True if the end of a cancel may forget what the edit kept.
        /// </summary>
        protected virtual bool CanClearCancelEdit
        {
            get { return true; }
        }

        /// <summary>
        /// Forgets what the edit kept, if <see cref="CanClearCancelEdit"/>.
        /// </summary>
        protected override void ClearCancelEditInternal()
        {
            if (CanClearCancelEdit)
                base.ClearCancelEditInternal();
        }

        #endregion Refresh
    }
}
