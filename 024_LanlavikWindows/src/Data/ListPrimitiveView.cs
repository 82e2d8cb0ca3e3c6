namespace Lanlavik.Windows.Data
{
    using Lanlavik.Data;
    using Lanlavik.Data.Backup;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Class used for the lists of primitive values.
    /// </summary>
    /// <typeparam name="TPrimitive">Type method of the original list.</typeparam>
    public abstract class ListPrimitiveView<TPrimitive> : ListView<PrimitiveView<TPrimitive>>, IListPrimitiveViewInternal, IObjectWithAdapter
    {
        /// <summary>
        /// List adapter containing the primitive parsing.
        /// </summary>
        ListPrimitive<TPrimitive> _listPrimitiveAdapter;

        /// <summary>
        /// List containing all the PrimitiveViewXXX items. A item added to the initial list should be added to this one.
        /// </summary>
        readonly List<PrimitiveEntity<TPrimitive>> _primitiveList = new List<PrimitiveEntity<TPrimitive>>();

        /// <summary>
        /// Place holder of ListView.ItemConstructor.
        /// </summary>
        static FieldInfo _fiItemConstructor;

        /// <summary>
        /// Place holder of ListView._isItemConstructorValid.
        /// </summary>
        static FieldInfo _fiIsItemConstructorValid;

        /// <summary>
        /// Initializes a new instance of the <see cref="ListPrimitiveView&lt;TPrimitive&gt;"/> class.
        /// </summary>
        protected ListPrimitiveView()
            : base()
        {
        }

        /// <summary>
        /// Gets the list of primitive of this list.
        /// </summary>
        /// <value>The list of primitive of this list.</value>
        internal ListPrimitive<TPrimitive> PrimitiveValues
        {
            get
            {
                if (this._listPrimitiveAdapter == null)
                {
                    this._listPrimitiveAdapter = new ListPrimitive<TPrimitive>(this);
                }

                return this._listPrimitiveAdapter;
            }
        }

        /// <summary>
        /// Gets the inner list.
        /// </summary>
        /// <value>The inner list.</value>
        internal IList InnerList
        {
            get { return this.Entity; }
        }

        /// <summary>
        /// Gets the _version.
        /// </summary>
        /// <value>The _version.</value>
        internal int VersionInternal
        {
            get { return this.Version; }
        }

        /// <summary>
        /// Create a progressive memento and register it. 
        /// The IMementoable instance register automaticly the registered progressive memento.
        /// </summary>
        /// <returns>The progressive memento child.</returns>
        internal sealed override ProgressiveMemento CreateProgressiveMementoInternal(ProgressiveMemento childMemento)
        {
            return new ListPrimitiveProgressiveMemento(this.Entity, this._primitiveList, this, childMemento);
        }

        /// <summary>
        /// Common initialization
        /// </summary>
        void InitializePrimitiveList()
        {
            // Walks backwards so that RemoveAt does not shift the entries still to be visited;
            // each old entry's adapter is detached from this owner before the entry is dropped.
            for (int index = this._primitiveList.Count - 1; index >= 0; index--)
            {
                IEditableAdapterBase adapter = this.AdapterFactory.GetAdapter(this._primitiveList[index], this);
                ((IOwnedBindableObjectBaseInternal)adapter).ResetOwner();
                this._primitiveList.RemoveAt(index);
            }

            // Rebuilds one PrimitiveEntity per element, so index i in _primitiveList always
            // matches index i in Entity once this loop ends.
            for (int i = 0; i < this.Entity.Count; i++)
            {
                // The cast throws InvalidCastException if an element is not a TPrimitive, and a
                // null element cannot be unboxed when TPrimitive is a value type.
                TPrimitive value = (TPrimitive)this.Entity[i];
                PrimitiveEntity<TPrimitive> primitiveEntity = new PrimitiveEntity<TPrimitive>(value);
                this._primitiveList.Add(primitiveEntity);
            }
        }

        /// <summary>
        /// Initialize the view.
        /// </summary>
        /// <param name="innerList">The collection source of this view.</param>
        protected sealed override void Initialize(IList innerList)
        {
            base.Initialize(innerList);

            // Must run after base.Initialize, because Entity is only readable once the base has
            // stored the inner list.
            this.InitializePrimitiveList();
        }

        /// <summary>
        /// To replace the internal initialize.
        /// </summary>
        void InitializeTypeConstructor()
        {
            // Sets the private item constructor of the inner ListCollectionView so that it builds
            // PrimitiveView items for new rows.
            if (_fiItemConstructor == null)
            {
                _fiItemConstructor = typeof(ListCollectionView).GetField("_itemConstructor", BindingFlags.Instance | BindingFlags.NonPublic);
            }

            if (_fiIsItemConstructorValid == null)
            {
                _fiIsItemConstructorValid = typeof(ListCollectionView).GetField("_isItemConstructorValid", BindingFlags.Instance | BindingFlags.NonPublic);
            }

            // PrimitiveView<TPrimitive> needs a public parameterless constructor; without one ci
            // is null and the view holds no usable constructor.
            ConstructorInfo ci = typeof(PrimitiveView<TPrimitive>).GetConstructor(Type.EmptyTypes);
            _fiItemConstructor.SetValue(InnerCollectionView, ci);
            // Marking the constructor valid stops the view from working out its own constructor
            // and overwriting ci.
            _fiIsItemConstructorValid.SetValue(InnerCollectionView, true);
        }

        /// <summary>
        /// Called when the views are created.
        /// </summary>
        internal sealed override void AfterCreateView()
        {
            // Calls the hidden initialize method.
            this.InitializeTypeConstructor();

            // Bug WPF : adding view nested skip the sort and filter properties.
            ((INotifyCollectionChanged)this.InnerCollectionView.SortDescriptions).CollectionChanged += new NotifyCollectionChangedEventHandler(ListPrimitive_CollectionChanged);
            // The handler is subscribed before base.AfterCreateView runs, so sort changes made
            // during the base setup are already observed.
            base.AfterCreateView();
        }

        /// <summary>
        /// SortDescription.CollectionChanged evenement handler.
        /// </summary>
        /// <param name="sender">sortDescriptionCollections</param>
        /// <param name="e">event arguments.</param>
        /// <remarks>Bug WPF : adding view nested skip the sort and filter properties.</remarks>
        private static void ListPrimitive_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Called at the end of ReplaceInnerList.
        /// </summary>
        protected sealed override void AfterRemplacementInnerList()
        {
            // The primitive wrappers are rebuilt before the base runs, so the base sees wrappers
            // that match the new inner list.
            this.InitializePrimitiveList();
            base.AfterRemplacementInnerList();
        }

        /// <summary>
        /// Gets True if this view can be cancel.
        /// </summary>
        /// <value>True if this view can be cancel; otherwise false.</value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool CanClearCancelEdit
        {
            get
            {
                // Counts that differ show that an add or remove is still pending against the inner
                // list.
                return this._primitiveList.Count != this.InnerList.Count || base.CanClearCancelEdit;
            }
        }

        /// <summary>
        /// Gets the item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to get or set.</param>
        /// <returns>The item at the specified index.</returns>
        public PrimitiveView<TPrimitive> GetPrimitiveViewOfIndex(int index)
        {
            return this[index];
        }

        /// <summary>
        /// Gets the realItem.
        /// </summary>
        /// <param name="index">The index starting at 0.</param>
        /// <returns>The item.</returns>
        protected sealed override object GetEntityFromIndex(int index)
        {
            // Reads the wrapper list rather than Entity, so the index has to be within
            // _primitiveList.
            return this._primitiveList[index];
        }

        /// <summary>
        /// Gets the index of an item.
        /// </summary>
        /// <param name="realItem">The item in the list.</param>
        /// <returns>The index.</returns>
        protected sealed override int GetIndexFromEntity(object realItem)
        {
            PrimitiveEntity<TPrimitive> realPrimitive = (PrimitiveEntity<TPrimitive>)realItem;
            // IndexOf uses PrimitiveEntity equality; with duplicate values this returns the first
            // match.
            int localIndex = this._primitiveList.IndexOf(realPrimitive);
            if (localIndex != -1)
            {
                return localIndex;
            }

            return base.GetIndexFromEntity(realItem);
        }

        /// <summary>
        ///  Add an entity to this collection.
        ///  It is the responsability of the caller to raise the PropertyChange of the Owner view model.
        /// </summary>
        /// <param name="value">The entity view to add at the end of this list.</param>
        /// <returns>The index of this entity.</returns>
        public int Add(TPrimitive value)
        {
            return this.AddEntity(value);
        }

        /// <summary>
        /// Adds an item to the <see cref="T:System.Collections.IList"/>.
        /// </summary>
        /// <param name="value">The object to add to the <see cref="T:System.Collections.IList"/>.</param>
        /// <returns>
        /// The position into which the new element was inserted, or -1 to indicate that the item was not inserted into the collection,
        /// </returns>
        public override int Add(object value)
        {
            if (value is IEntityViewBase)
            {
                return base.Add(value);
            }

            // A non-view value is cast to TPrimitive, which throws InvalidCastException for any
            // other type.
            return this.AddEntity((TPrimitive)value);
        }

        /// <summary>
        /// Used for interface implementation. Public for XAML evenement.
        /// </summary>
        /// <param name="value">Item value.</param>
        /// <param name="addState">add state.</param>
        /// <returns>
        /// The position into which the new element was inserted, or -1 to indicate that the item was not inserted into the collection,
        /// </returns>
        public int AddEntity(TPrimitive value, ListViewAddState addState)
        {
            PrimitiveEntity<TPrimitive> primitiveEntity = new PrimitiveEntity<TPrimitive>(value);
            return this.AddEntity(primitiveEntity, addState);
        }

        /// <summary>
        /// Inserts an item into the current view.
        /// </summary>
        /// <param name="index">The zero based index at which value should be inserted.</param>
        /// <param name="value">The item to insert.</param>
        /// <param name="addState">The add state.</param>
        public void Insert(int index, TPrimitive value, ListViewAddState addState)
        {
            // No need to add on the IC.Source, because SimpleList.ListCollectionView.GetItemAt(index)
            // already do the same stuff using Activator.CreateInstance(_itemConstructor, index);
            PrimitiveView<TPrimitive> entityView = this.Insert(index, addState);
            // The value is set after the insert, so the new row exists at first with the default
            // value of its PrimitiveView.
            entityView.Value = value;
        }

        /// <summary>
        /// Called just before on AddEntityView InnerCollectionView, <see cref="UsingReflectionBase.PropertyChangeObserverVisitor.VisitNewEntityView"/> for details.
        /// </summary>
        /// <param name="value">The entityView to add at the end of this list.</param>
        /// <param name="index">The index where the item has been added.</param>
        /// <param name="addState">State of add.</param>
        protected sealed override void AfterAddInternal(object value, int index, ListViewAddState addState)
        {
            PrimitiveEntity<TPrimitive> realPrimitive = ((PrimitiveView<TPrimitive>)value).Entity;
            // Keeps _primitiveList aligned with the view: an index past the end appends, for
            // example index 3 on a list of 3 entries.
            if (index < this._primitiveList.Count)
            {
                this._primitiveList.Insert(index, realPrimitive);
            }
            else
            {
                this._primitiveList.Add(realPrimitive);
            }

            base.AfterAddInternal(value, index, addState);
        }

        /// <summary>
        /// Returns the real entity in order to do the add.
        /// </summary>
        /// <param name="entityView">The entity view.</param>
        /// <returns>
        /// The result of AddNewInternal.
        /// </returns>
        protected sealed override object GetAddedEntity(object entityView)
        {
            // Hands the raw primitive to the inner list instead of the wrapper; anything that is
            // not a primitive entity throws.
            IPrimitiveEntityInternal primitive = base.GetAddedEntity(entityView) as IPrimitiveEntityInternal;

            if (primitive != null)
            {
                return primitive.Value;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Called just after on RemoveEntityView InnerCollectionView, <see cref="PropertyChangeObserverVisitor.VisitNewEntityView"/> for details.
        /// </summary>
        /// <param name="value">The EntityView to add at the end of this list.</param>
        /// <param name="index">The index where the item has been added.</param>
        protected sealed override void AfterRemove(object value, int index)
        {
            IPrimitiveViewInternal primitive = value as IPrimitiveViewInternal;
            // Guards the index pairing: removing at an index whose wrapper is another entity
            // throws instead of dropping the wrong one.
            if (!this._primitiveList[index].Equals(primitive.Entity))
            {
                throw new ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "value does not match the index {0}.", new object[] { index }), "value");
            }

            // The wrapper is removed before base.AfterRemove, so the base sees both lists already
            // shortened.
            this._primitiveList.RemoveAt(index);
            base.AfterRemove(value, index);
        }

        /// <summary>
        /// Indicates whether a value is in the collection.
        /// </summary>
        /// <param name="value">The value to locate in the List.</param>
        /// <returns>True if the value is in the collection; otherwise, false.</returns>
        /// <remarks>Bug Implementation Microsoft : Equality doesn't work whithout to explicitly override Equals methode.</remarks>
        public override bool Contains(PrimitiveView<TPrimitive> value)
        {
            return this._primitiveList.Contains((PrimitiveEntity<TPrimitive>)this.AdapterFactory.GetEntity(value));
        }

        /// <summary>
        /// Ends editing on <see cref="PrimitiveView{TPrimitive}"/>
        /// </summary>
        /// <param name="children">The children.</param>
        protected sealed override void EndEditIsExecutedOn(OwnedEditableObjectBase children)
        {
            base.EndEditIsExecutedOn(children);

            IPrimitiveViewInternal viewWrapped = children as IPrimitiveViewInternal;
            if (viewWrapped != null)
            {
                PrimitiveEntity<TPrimitive> realPrimitive = (PrimitiveEntity<TPrimitive>)viewWrapped.Entity;
                // The value is written back to the inner list by position; a wrapper that is not
                // in the list (-1) is ignored.
                int index = this._primitiveList.IndexOf(realPrimitive);

                if (index != -1)
                {
                    this.Entity[index] = realPrimitive.Value;
                }
            }
        }

        /// <summary>
        /// Gets <see cref="IEntityListPrimitiveProperty{TPrimitive}"/> instance of this list.
        /// </summary>
        private IEntityListPrimitivePropertyInternal<TPrimitive> ListPrimitivePropertyDescriptor
        {
            get
            {
                IEntityListPrimitivePropertyInternal<TPrimitive> updatableProperty = null;
                if (this.ListPropertyDescriptor != null)
                {
                    updatableProperty = this.ListPropertyDescriptor as IEntityListPrimitivePropertyInternal<TPrimitive>;
                    if (updatableProperty == null)
                    {
                        // A list descriptor of any other type throws; a missing descriptor only
                        // gives null.
                        throw new NullReferenceException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "The {0} instance static can not be obtained.", new object[] { typeof(IEntityListPrimitivePropertyInternal<TPrimitive>).Name }));
                    }
                }

                return updatableProperty;
            }
        }

        /// <summary>
        /// Notifies the changing item event.
        /// </summary>
        /// <param name="eventArgs">The arguments of this event.</param>
        internal void OnItemChanging(UpdatablePropertyChangingEventArgs<PrimitiveEntity<TPrimitive>, PrimitiveView<TPrimitive>, TPrimitive> eventArgs)
        {
            // The property getter runs twice here, and so does the type check inside it.
            if (this.ListPrimitivePropertyDescriptor != null)
            {
                this.ListPrimitivePropertyDescriptor.OnItemChanging(this, eventArgs);
            }
        }

        /// <summary>
        /// Notifies the changed item event.
        /// </summary>
        /// <param name="eventArgs">The arguments of this event.</param>
        internal void OnItemChanged(UpdatablePropertyChangedEventArgs<PrimitiveEntity<TPrimitive>, PrimitiveView<TPrimitive>, TPrimitive> eventArgs)
        {
            if (this.ListPrimitivePropertyDescriptor != null)
            {
                this.ListPrimitivePropertyDescriptor.OnItemChanged(this, eventArgs);
            }
        }

        #region IObjectWithAdapter

        /// <summary>
        /// Gets the object Adapter.
        /// </summary>
        /// <returns>The object Adapter.</returns>
        object IObjectWithAdapter.GetAdapter()
        {
            return this.PrimitiveValues;
        }

        #endregion
    }
}
