/*
 * Presents a ListPrimitiveView<TPrimitive>, whose items are PrimitiveView<TPrimitive> wrappers, as
 * a plain IList<TPrimitive> and IList of raw values. Reads unwrap each item's Value. Writes and
 * inserts go through the item views, so their edit and add states and change pipeline apply. Value
 * searches go through the view's InnerList. Binding, ownership, adapter and notification members
 * forward to the wrapped view, and enumeration uses a nested enumerator that fails once the view's
 * version changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
    public sealed class ListPrimitive<TPrimitive> : IListPrimitiveViewAdapterInternal, IList<TPrimitive>, IList
    {
        #region Properties

        /// <summary>
        /// Gives access to the per-item views, for example to edit an item inside its own edit
        /// cycle.
        /// </summary>
        public ListPrimitiveView<TPrimitive> PrimitiveViews
        {
            get
            {
                return _listPrimitiveView;
            }
        }

        /// <summary>
        /// The explicit implementation returns the same view typed as OwnedEditableObjectBase.
        /// </summary>
        OwnedEditableObjectBase IListPrimitiveViewAdapterInternal.PrimitiveViews
        {
            get
            {
                return PrimitiveViews;
            }
        }

        private readonly ListPrimitiveView<TPrimitive> _listPrimitiveView;

        private IEditableAdapterBase ListViewEditableAdapter
        {
            get
            {
                return _listPrimitiveView;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Instances are only created through the internal constructor, which supplies the view.
        /// </summary>
        private ListPrimitive()
        {
        }

        internal ListPrimitive(ListPrimitiveView<TPrimitive> list)
        {
            _listPrimitiveView = list;
        }
        #endregion

        #region IList<IPrimitiveViewInternal<T>> Members
        /// <summary>
        /// The setter opens an edit on the item and assigns Value but does not end the edit, so the
        /// change stays inside that item's edit until it is ended elsewhere.
        /// </summary>
        public TPrimitive this[int index]
        {
            get
            {
                return _listPrimitiveView[index].Value;
            }
            set
            {
                var entity = _listPrimitiveView[index];
                entity.BeginEdit();
                entity.Value = value;
            }
        }

        /// <summary>
        /// Each enumerator captures the view's current version, so changing the view during a
        /// foreach makes the next MoveNext throw.
        /// </summary>
        public System.Collections.Generic.IEnumerator<TPrimitive> GetEnumerator()
        {
            return new Enumerator(_listPrimitiveView);
        }

        #endregion

        #region ICollection<IPrimitiveViewInternal<T>> Members

        public int Count
        {
            get
            {
                return _listPrimitiveView.Count;
            }
        }

        public bool IsFixedSize
        {
            get
            {
                return _listPrimitiveView.IsFixedSize;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return _listPrimitiveView.IsReadOnly;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return _listPrimitiveView.IsSynchronized;
            }
        }

        public object SyncRoot
        {
            get
            {
                return _listPrimitiveView.SyncRoot;
            }
        }

        /// <summary>
        /// Adds an item with no value given, and returns its position by looking the new item up in
        /// the view.
        /// </summary>
        public int Add()
        {
            var item = _listPrimitiveView.Add();
            return _listPrimitiveView.IndexOf(item);
        }

        /// <summary>
        /// A plain Add commits the new item at once through ListViewAddState.EndEdit.
        /// </summary>
        public int Add(TPrimitive value)
        {
            return Add(value, ListViewAddState.EndEdit);
        }

        public int Add(TPrimitive value, ListViewAddState addState)
        {
            return _listPrimitiveView.AddEntity(value, addState);
        }

        /// <summary>
        /// The parameterless Insert places the new item at the view's current position.
        /// </summary>
        public int Insert()
        {
            return Insert(_listPrimitiveView.CurrentPosition);
        }

        public int Insert(int index)
        {
            PrimitiveView<TPrimitive> item = _listPrimitiveView.Insert(index);
            return _listPrimitiveView.IndexOf(item);
        }

        public void Insert(int index, TPrimitive value)
        {
            Insert(index, value, ListViewAddState.EndEdit);
        }

        public void Insert(int index, TPrimitive value, ListViewAddState addState)
        {
            // The item is inserted with ListViewAddState.None so that it is not committed before
            // its Value is set. Only EndEdit then forces the commit; any other state leaves the
            // item in its adding state.
            PrimitiveView<TPrimitive> item = _listPrimitiveView.Insert(index, ListViewAddState.None);
            item.Value = value;
            if (addState == ListViewAddState.EndEdit)
            {
                item.ForceEndEditOnAdding();
            }
        }

        public void Clear()
        {
            _listPrimitiveView.Clear();
        }

        /// <summary>
        /// Only the first matching value is removed. The method returns false when the value is
        /// absent.
        /// </summary>
        public bool Remove(TPrimitive value)
        {
            int index = this.IndexOf(value);
            if (index >= 0)
            {
                _listPrimitiveView.RemoveAt(index);
                return true;
            }
            return false;
        }

        public void RemoveAt(int index)
        {
            _listPrimitiveView.RemoveAt(index);
        }

        public void RemoveCurrentItem()
        {
            _listPrimitiveView.RemoveCurrentItem();
        }

        /// <summary>
        /// Contains and IndexOf search the view's InnerList by value, not the item views.
        /// </summary>
        public bool Contains(TPrimitive value)
        {
            return _listPrimitiveView.InnerList.Contains(value);
        }

        public PrimitiveView<TPrimitive> GetPrimitiveViewOfIndex(int index)
        {
            return _listPrimitiveView.GetPrimitiveViewOfIndex(index);
        }

        /// <summary>
        /// Writes Count elements starting at index. For Count 3 and index 2, slots 2, 3 and 4 are
        /// filled. Array.SetValue throws if the array is too short or of an incompatible type.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            for (int i = 0; i < this.Count; i++)
            {
                array.SetValue(this[i], i + index);
            }
        }

        public int IndexOf(TPrimitive value)
        {
            return _listPrimitiveView.InnerList.IndexOf(value);
        }

        /// <summary>
        ///     You have to call this method when your underlying object has been changed and you want to take this modification into account.
        /// </summary>
        public void Refresh()
        {
            _listPrimitiveView.Refresh();
        }

        #endregion ICollection<IPrimitiveViewInternal<T>>

        #region DynamicTable Interface implementation

        #region IList Members

        /// <summary>
        /// The non-generic IList members cast object to TPrimitive. A wrong type throws
        /// InvalidCastException, and null with a value-type TPrimitive throws
        /// NullReferenceException.
        /// </summary>
        int IList.Add(object value)
        {
            return this.Add((TPrimitive)value);
        }

        void IList.Clear()
        {
            this.Clear();
        }

        bool IList.Contains(object value)
        {
            return this.Contains((TPrimitive)value);
        }

        int IList.IndexOf(object value)
        {
            return this.IndexOf((TPrimitive)value);
        }

        void IList.Insert(int index, object value)
        {
            this.Insert(index, (TPrimitive)value);
        }

        bool IList.IsFixedSize
        {
            get
            {
                return this.IsFixedSize;
            }
        }

        bool IList.IsReadOnly
        {
            get
            {
                return this.IsReadOnly;
            }
        }

        void IList.Remove(object value)
        {
            this.Remove((TPrimitive)value);
        }

        void IList.RemoveAt(int index)
        {
            this.RemoveAt(index);
        }

        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = (TPrimitive)value;
            }
        }

        #endregion

        #region ICollection Members

        void ICollection.CopyTo(Array array, int index)
        {
            this.CopyTo(array, index);
        }

        int ICollection.Count
        {
            get
            {
                return this.Count;
            }
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                return this.IsSynchronized;
            }
        }

        object ICollection.SyncRoot
        {
            get
            {
                return this.SyncRoot;
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        #region IList<TPrimitive> Members

        int IList<TPrimitive>.IndexOf(TPrimitive item)
        {
            return this.IndexOf(item);
        }

        void IList<TPrimitive>.Insert(int index, TPrimitive item)
        {
            this.Insert(index, item);
        }

        void IList<TPrimitive>.RemoveAt(int index)
        {
            this.RemoveAt(index);
        }

        TPrimitive IList<TPrimitive>.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = value;
            }
        }

        #endregion

        #region ICollection<TPrimitive> Members

        /// <summary>
        /// The index returned by Add is dropped to match ICollection&lt;T&gt;.Add.
        /// </summary>
        void ICollection<TPrimitive>.Add(TPrimitive item)
        {
            this.Add(item);
        }

        void ICollection<TPrimitive>.Clear()
        {
            this.Clear();
        }

        bool ICollection<TPrimitive>.Contains(TPrimitive item)
        {
            return this.Contains(item);
        }

        /// <summary>
        /// The typed array is passed to the Array overload, so the same SetValue loop fills it.
        /// </summary>
        void ICollection<TPrimitive>.CopyTo(TPrimitive[] array, int arrayIndex)
        {
            this.CopyTo(array, arrayIndex);
        }

        int ICollection<TPrimitive>.Count
        {
            get
            {
                return this.Count;
            }
        }

        bool ICollection<TPrimitive>.IsReadOnly
        {
            get
            {
                return this.IsReadOnly;
            }
        }

        bool ICollection<TPrimitive>.Remove(TPrimitive item)
        {
            return this.Remove(item);
        }

        #endregion

        #region IEnumerable<TPrimitive> Members

        IEnumerator<TPrimitive> IEnumerable<TPrimitive>.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion


        #endregion


        #region IEditableAdapterBase Members

        /// <summary>
        /// The adapter members forward to the view through ListViewEditableAdapter.
        /// </summary>
        void IEditableAdapterBase.InitializeEntity(object entity)
        {
            this.ListViewEditableAdapter.InitializeEntity(entity);
        }

        void IEditableAdapterBase.InitializeAdapterFactory(EditableAdapterFactory factory)
        {
            this.ListViewEditableAdapter.InitializeAdapterFactory(factory);
        }

        object IEditableAdapterBase.Entity
        {
            get
            {
                return this.ListViewEditableAdapter.Entity;
            }
        }

        Type IEditableAdapterBase.EntityType
        {
            get
            {
                return this.ListViewEditableAdapter.EntityType;
            }
        }

        #endregion

        #region IOwnedBindableObjectBase Members

        int IOwnedBindableObjectBase.ChildrenCount
        {
            get
            {
                return _listPrimitiveView.ChildrenCount;
            }
        }

        IOwnedBindableObjectBase IOwnedBindableObjectBase.GetChildren(int index)
        {
            return _listPrimitiveView.GetChildren(index);
        }

        IOwnedBindableObjectBase IOwnedBindableObjectBase.Owner
        {
            get
            {
                return _listPrimitiveView.Owner;
            }
        }

        string IOwnedBindableObjectBase.OwnerPropertyName
        {
            get
            {
                return _listPrimitiveView.OwnerPropertyName;
            }
        }

        bool IOwnedBindableObjectBase.IsOwnerOf(object item)
        {
            return _listPrimitiveView.IsOwnerOf(item);
        }

        void IOwnedBindableObjectBaseInternal.ResetOwner()
        {
            _listPrimitiveView.ResetOwner();
        }

        #endregion

        #region IBindableObjectBase Members
        void IBindableObjectBaseInternal.DisableRaisePropertyChanged()
        {
            _listPrimitiveView.DisableRaisePropertyChanged();
        }

        void IBindableObjectBaseInternal.EnableRaisePropertyChanged()
        {
            _listPrimitiveView.EnableRaisePropertyChanged();
        }

        void IBindableObjectBaseInternal.RaisePropertyChanged(string propertyName)
        {
            _listPrimitiveView.RaisePropertyChanged(propertyName);
        }
        #endregion

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Handlers are attached to the view's own events; this wrapper keeps no subscriptions of
        /// its own.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                _listPrimitiveView.PropertyChanged += value;
            }
            remove
            {
                _listPrimitiveView.PropertyChanged -= value;
            }

        }
        #endregion

        #region INotifyCollectionChanged Members
        event NotifyCollectionChangedEventHandler INotifyCollectionChanged.CollectionChanged
        {
            add
            {
                _listPrimitiveView.CollectionChanged += value;
            }
            remove
            {
                _listPrimitiveView.CollectionChanged -= value;
            }
        }
        #endregion

        #region Nested Class: Enumerator

        /// <summary>
        ///     Support the iteration over a <see cref="ListPrimitiveView{TPrimitive}"/>
        /// </summary>
        /// <remarks>
        ///     This class has been taking from the original implementation of Microsoft
        ///     (See <see href="http://referencesource.microsoft.com/#mscorlib/system/collections/generic/list.cs#963b614d484b4d3d" />).
        /// </remarks>
        [Serializable]
        internal struct Enumerator : IEnumerator<TPrimitive>
        {
            /// <summary>
            /// The list is marked NonSerialized, so only the index, version and current fields are
            /// part of serialization.
            /// </summary>
            [NonSerialized]
            private ListPrimitiveView<TPrimitive> list;
            private int index;
            /// <summary>
            /// The view's version when the enumerator was created; any later difference means the
            /// list was modified.
            /// </summary>
            private readonly int version;
            private TPrimitive current;

            internal Enumerator(ListPrimitiveView<TPrimitive> list)
            {
                this.list = list;
                this.index = 0;
                this.version = list.VersionInternal;
                this.current = default(TPrimitive);
            }

            public void Dispose()
            {
            }

            public bool MoveNext()
            {
                // Casting to uint makes a negative index also fail the bounds test. With Count 2,
                // the first two calls return items 0 and 1, and the third goes to MoveNextRare.
                if (this.version == this.list.VersionInternal && ((uint)this.index < (uint)this.list.Count))
                {
                    this.current = this.list[this.index].Value;
                    this.index++;
                    return true;
                }

                return this.MoveNextRare();
            }

            private bool MoveNextRare()
            {
                if (this.version != this.list.VersionInternal)
                {
                    throw new InvalidOperationException("Invalid Failed Version");
                }

                // Parking index at Count + 1 marks the end, which the non-generic Current checks.
                this.index = this.list.Count + 1;
                this.current = default(TPrimitive);
                return false;
            }

            public TPrimitive Current
            {
                get
                {
                    return this.current;
                }
            }

            Object System.Collections.IEnumerator.Current
            {
                get
                {
                    // Throws before the first MoveNext (index 0) and after the end (Count + 1).
                    // The generic Current does not check and returns the stored value.
                    if (this.index == 0 || this.index == this.list.Count + 1)
                    {
                        throw new InvalidOperationException("InvalidOperation_EnumOpCantHappen");
                    }

                    return this.Current;
                }
            }

            void System.Collections.IEnumerator.Reset()
            {
                // Reset refuses to restart over a list that has changed since the enumerator was
                // created.
                if (this.version != this.list.VersionInternal)
                {
                    throw new InvalidOperationException("InvalidOperation_EnumFailedVersion");
                }

                this.index = 0;
                this.current = default(TPrimitive);
            }
        }
        #endregion Nested Class
    }
}
