/*
 * Presents a UIItemModule to WPF as a collection view that has only a current item and no
 * positions. Each move first raises CurrentChanging, which can cancel it, then records the move in
 * LastMoveAction and forwards it to the module's Manager. IsCurrentBeforeFirst and
 * IsCurrentAfterLast are derived from LastMoveAction and the current item instead of an index.
 * Adding, cancelling, committing and removing are mapped onto the module's edit state and Manager
 * callbacks. The _inAddNewObject, _isCancelingNew and _isRemoving fields tie AddNew to
 * TransformToAdding and Remove to CancelNew while those calls are in progress. Filtering,
 * grouping, sorting, positions and enumeration throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
    internal class UIItemModuleAsCollectionViewAdapter<TEntity, TEntityView, TModuleManager>
        : CollectionViewAdapterBase,
          ICollectionView,
          INotifyCollectionChanged,
          IEditableCollectionView
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
        where TModuleManager : UIItemModuleManager, new()
    {
        #region "MoveAction"

        /// <summary>
        /// Remembers the last move or add; MoveCurrentToNext turns a failed move into Last and
        /// MoveCurrentToPrevious turns one into First, and the two boundary properties read these
        /// values.
        /// </summary>
        internal enum MoveAction
        {
            Nothing,
            Adding,
            First,
            Last,
            Next = 4,
            Previous = 9
        }

        private MoveAction _lastMoveAction = MoveAction.Nothing;

        #endregion

        #region ICollectionView : implements WPF Explorer mecanisme

        private UIItemModule<TEntity, TEntityView, TModuleManager> UIItemModule
        {
            // The cast holds because the constructor hands the module itself to the base class as
            // its owner.
            get { return (UIItemModule<TEntity, TEntityView, TModuleManager>) Owner; }
        }

        internal UIItemModuleAsCollectionViewAdapter(UIItemModule<TEntity, TEntityView, TModuleManager> owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Raises the ICollectionView.CurrentChanging event.
        /// </summary>
        /// <returns>true if the event sender should cancel the action; otherwise, false.</returns>
        private Boolean OnCurrentChanging()
        {
            var handler = CurrentChanging;
            if (handler != null)
            {
                // The arguments are created cancelable, so any handler may set Cancel; the move
                // methods then return false without touching LastMoveAction or the Manager.
                var args = new CurrentChangingEventArgs(true);
                handler(this, args);
                return args.Cancel;
            }

            // With no subscriber nothing can veto the move.
            return false;
        }

        internal MoveAction LastMoveAction
        {
            get { return _lastMoveAction; }
            set { _lastMoveAction = value; }
        }

        #region ICollectionView Members

        bool ICollectionView.IsCurrentAfterLast
        {
            get
            {
                // True with no current item, after MoveCurrentToLast, after a failed
                // MoveCurrentToNext (stored as Last), or while a new item is being added; for
                // example, at the end of the list a Next that returns false makes this true even
                // though CurrentItem is not null.
                return UIItemModule.CurrentItem == null ||
                       LastMoveAction == MoveAction.Last ||
                       LastMoveAction == MoveAction.Adding;
            }
        }


        bool ICollectionView.IsCurrentBeforeFirst
        {
            get
            {
                // True with no current item, after MoveCurrentToFirst, or after a failed
                // MoveCurrentToPrevious (stored as First).
                return UIItemModule.CurrentItem == null || LastMoveAction == MoveAction.First;
            }
        }

        public Boolean IsEmpty
        {
            get { return false; }
        }

        public Boolean MoveCurrentTo(Object item)
        {
            if (OnCurrentChanging() == false)
            {
                // A direct move clears the boundary state, so neither boundary property stays true
                // from an earlier move.
                LastMoveAction = MoveAction.Nothing;
                return UIItemModule.Manager.OnMoveCurrentTo(item);
            }
            return false;
        }

        public Boolean MoveCurrentToFirst()
        {
            if (OnCurrentChanging() == false)
            {
                LastMoveAction = MoveAction.First;
                return UIItemModule.Manager.OnMoveCurrentToFirst();
            }
            return false;
        }

        public Boolean MoveCurrentToLast()
        {
            if (OnCurrentChanging() == false)
            {
                LastMoveAction = MoveAction.Last;
                return UIItemModule.Manager.OnMoveCurrentToLast();
            }
            return false;
        }

        public Boolean MoveCurrentToNext()
        {
            if (OnCurrentChanging() == false)
            {
                LastMoveAction = MoveAction.Next;
                var result = UIItemModule.Manager.OnMoveCurrentToNext();
                if (result == false)
                {
                    // The Manager could not advance, so the view reports itself past the end
                    // instead of recording Next.
                    LastMoveAction = MoveAction.Last;
                }
                return result;
            }
            return false;
        }

        public Boolean MoveCurrentToPrevious()
        {
            if (OnCurrentChanging() == false)
            {
                LastMoveAction = MoveAction.Previous;
                var result = UIItemModule.Manager.OnMoveCurrentToPrevious();
                if (result == false)
                {
                    // The Manager could not go back, so the view reports itself before the start.
                    LastMoveAction = MoveAction.First;
                }
                return result;
            }
            return false;
        }

        public void InitializeLastAction()
        {
            LastMoveAction = MoveAction.Nothing;
        }

        public bool IsEditingItem
        {
            // Reads false when there is no current item; otherwise it is the current view's own
            // editing state.
            get { return UIItemModule.CurrentItem == null ? false : UIItemModule.CurrentItem.IsEditing; }
        }

        public bool IsEditedItem
        {
            get { return UIItemModule.CurrentItem == null ? false : UIItemModule.CurrentItem.IsModified; }
        }

        public bool CanFilter
        {
            // Unsupported members throw instead of returning defaults, so any binding code that
            // reads them fails at once.
            get { throw new NotSupportedException(); }
        }

        public bool CanGroup
        {
            get { throw new NotSupportedException(); }
        }

        public bool CanSort
        {
            get { throw new NotSupportedException(); }
        }

        public bool Contains(object item)
        {
            throw new NotSupportedException();
        }

        public CultureInfo Culture
        {
            get { throw new NotSupportedException(); }

            set { throw new NotSupportedException(); }
        }

        public event EventHandler CurrentChanged;

        private void OnCurrentChanged()
        {
            var handler = CurrentChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <devdoc>
        /// INotifyCurrentChanging implementation
        /// </devdoc>
        public event CurrentChangingEventHandler CurrentChanging;

        public object CurrentItem
        {
            get { return UIItemModule.CurrentItem; }
        }

        public int CurrentPosition
        {
            get { throw new NotSupportedException(); }
        }

        public IDisposable DeferRefresh()
        {
            throw new NotSupportedException();
        }

        public Predicate<object> Filter
        {
            get { throw new NotSupportedException(); }

            set { throw new NotSupportedException(); }
        }

        public ObservableCollection<GroupDescription> GroupDescriptions
        {
            get { throw new NotSupportedException(); }
        }

        public ReadOnlyObservableCollection<object> Groups
        {
            get { throw new NotSupportedException(); }
        }

        public bool MoveCurrentToPosition(int position)
        {
            throw new NotSupportedException();
        }

        public void Refresh()
        {
            throw new NotSupportedException();
        }

        public SortDescriptionCollection SortDescriptions
        {
            get { throw new NotSupportedException(); }
        }

        public IEnumerable SourceCollection
        {
            get { throw new NotSupportedException(); }
        }

        #endregion

        #region INotifyCollectionChanged Members

        public IEnumerator GetEnumerator()
        {
            throw new NotSupportedException();
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        internal void OnCollectionChanged()
        {
            var handler = CollectionChanged;
            if (handler != null)
            {
                // Every change is reported as Reset with no item details, so listeners must
                // re-read the whole view.
                handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        #endregion

        #endregion

        #region IEditableCollectionViewAddNewItem Members

        /// <summary>
        /// Set only while AddNew creates its entity, so TransformToAdding reacts only to a view
        /// built for that entity during that call.
        /// </summary>
        private Object _inAddNewObject;
        /// <summary>
        /// Keeps a CancelNew call made while another CancelNew is still running from repeating the
        /// main cancel path.
        /// </summary>
        private Boolean _isCancelingNew;
        /// <summary>
        /// True for the whole of Remove, which lets CancelNew call AfterDelete when a removal
        /// cancels a new item.
        /// </summary>
        private Boolean _isRemoving;

        /// <summary>
        /// Ajoute une nouvelle ligne dans le conteneur
        /// </summary>
        /// <returns></returns>
        public object AddNew()
        {
            // The module enters new-item editing before BeforeAddNew backs up the current view and
            // before the current entity is replaced.
            this.UIItemModule.BeginEditNew();
            BeforeAddNew();

            // mémorise l'actuel CurrentItem
            var saveCurrentEntity = UIItemModule.CurrentEntity;

            TEntity newEntity;
            // Dynamic entities are created through the module's type description; every other
            // TEntity needs a public parameterless constructor for the reflection call below.
            if (typeof(TEntity) == typeof(DynamicEntity))
            {
                newEntity =
                    ((IDynamicViewInternal)(UIItemModule)).TypeDescription.CreateChildEntity(
                        "CurrentItem") as TEntity;
            }
            else
            {
                newEntity = (TEntity)
                            typeof(TEntity).GetConstructor(
                                Type.EmptyTypes
                                ).Invoke(
                                    null);

            }

            _inAddNewObject = newEntity;
            Boolean dataContextAddNewSuccess = false;
            object result = null;
            try
            {
                // The Manager's append handler receives the CurrentItem read after the new entity
                // is made current, and that same item becomes the result.
                UIItemModule.CurrentEntity = newEntity;

                UIItemModule.Manager.OnAppendExecutedEvent(UIItemModule.CurrentItem);
                result = UIItemModule.CurrentItem;
                dataContextAddNewSuccess = true;
            }
            catch (IWWarningException exception)
            {
                // UIItemModule.CurrentItem redevient la vue qui était sélectionnée avant un AddNewItem
                UIItemModule.CurrentEntity = saveCurrentEntity;
                // A warning with an empty message, such as the ones CommitEdit and CommitNew
                // throw, shows no dialog; exceptions of other types are not caught here.
                if (!String.IsNullOrEmpty(exception.Message))
                {
                    DialogBox.Warning(
                        exception.Message);
                }
            }
            finally
            {
                // Cleared in finally, so TransformToAdding stops matching once AddNew returns or
                // throws.
                _inAddNewObject = null;
            }
            if (dataContextAddNewSuccess == false)
            {
                // Null tells the caller that the add was refused by a warning and the previous
                // entity was restored.
                return null;
            }

            return result;
        }

        public void TransformToAdding(EditableAdapterBase view)
        {

            // The view is turned into an adding object only when its entity is the one AddNew is
            // creating right now; LastMoveAction then becomes Adding, so IsCurrentAfterLast reads
            // true.
            if (_inAddNewObject != null &&
                view.Entity.Equals(_inAddNewObject))
            {
                view.BeginEditNew();
                ((IUpdatableObjectInternal)view).TransformToAddingObject();
                LastMoveAction = MoveAction.Adding;
            }
        }

        public Boolean CanAddNew
        {
            get
            {
                // New rows may be added only when the module is not editing, which is exactly when
                // CanCancelEdit is false.
                return this.UIItemModule.IsEditing == false;
            }
        }

        public Boolean CanCancelEdit
        {
            get
            {
                return this.UIItemModule.IsEditing;
            }
        }

        public Boolean CanRemove
        {
            get
            {
                // False with no current item, and false while that item is editing.
                return this.UIItemModule.CurrentItem == null ? false : this.UIItemModule.CurrentItem.IsEditing == false;
            }
        }

        public void CancelEdit()
        {
            this.UIItemModule.CancelEdit();
        }

        public void CancelNew()
        {
            if (_isCancelingNew == false)
            {
                // The first call takes this path: the new view is marked deleted, its edit and the
                // module's edit are cancelled, and the Manager drops it; a call made before this
                // finishes runs the cleanup further down instead.
                _isCancelingNew = true;
                try
                {
                    // Appliqué à toutes les vues
                    TEntityView addedViewTEntity = UIItemModule.CurrentItem;
                    addedViewTEntity.IsDeletedInternal = true;
                    addedViewTEntity.CancelEdit();

                    this.UIItemModule.CancelEdit();
                    this.UIItemModule.Manager.OnDeleteNewCurrentItem(addedViewTEntity);
                }
                finally
                {
                    _isCancelingNew = false;
                }
                return;
            }

            // Cleanup path: clears the view's business result, detaches it as current entity, runs
            // AfterDelete only while Remove is running, and turns the view into a deleted object.
            var view = UIItemModule.CurrentItem;
            if (view != null)
            {
                var viewBaseInternal = view as IViewBaseInternal; ;
                if (viewBaseInternal != null)
                {
                    viewBaseInternal.ClearBusinessResult(false);
                }

                var updatableObjectInternal = (IUpdatableObjectInternal)view;
                UIItemModule.CurrentEntity = default(TEntity);

                if (_isRemoving)
                {
                    if (viewBaseInternal != null) viewBaseInternal.AfterDelete();
                }

                updatableObjectInternal.TransformToDeletedObject();

                // By this point the view must have no owner; otherwise a warning exception is
                // thrown.
                if (view.Owner != null)
                {
                    throw new IWWarningException("The Owner of CurrentItem must be null");
                }
            }
        }

        public void CommitEdit()
        {
            // partage la méthode de sauvegarde
            if (UIItemModule.Manager.SaveExecutedDefault(this) == false)
            {
                // A failed save is reported as a warning with an empty message, so the caller gets
                // an exception without any text to display.
                throw new IWWarningException(String.Empty);
            }
        }

        public void CommitNew()
        {
            if (UIItemModule.Manager.SaveExecutedDefault(this) == false)
            {
                throw new IWWarningException(String.Empty);
            }
        }
        public object CurrentAddItem
        {
            // Non-null only while the current item is adding or has been added; CurrentEditItem
            // below follows the same rule for editing or modified items.
            get { return (IsAddingNew || IsAddedNew) ? UIItemModule.CurrentItem : null; }
        }

        public object CurrentEditItem
        {
            get { return (IsEditingItem || IsEditedItem) ? UIItemModule.CurrentItem : null; }
        }

        public void EditItem(object item)
        {
            throw new NotSupportedException();
        }

        public Boolean IsAddingNew
        {
            get
            {
                return this.UIItemModule.CurrentItem !=null ?
                       this.UIItemModule.CurrentItem.IsAdding : false;
            }
        }

        public Boolean IsAddedNew
        {
            get
            {
                return this.UIItemModule.CurrentItem != null ? this.UIItemModule.CurrentItem.IsAdded : false;
            }
        }

        public NewItemPlaceholderPosition NewItemPlaceholderPosition
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "dummy")]
        public void Remove(object item)
        {
            // The flag is cleared in finally on every exit, including the early return when
            // BeforeDelete refuses.
            _isRemoving = true;
            try
            {
                var view = item as IViewBaseInternal;
                if (view != null && !view.BeforeDelete())
                {
                    return;
                }

                // The module's edit is started and the item is marked deleted before BeforeRemove
                // backs up the current view.
                UIItemModule.BeginEdit();

                var updatableObject = item as UpdatableObjectBase;
                if (updatableObject != null)
                {
                    updatableObject.IsDeletedInternal = true;
                }

                this.BeforeRemove();

                // Captured before CancelNew runs, which clears the adding state; a new item being
                // removed is only cancelled, with no navigation and no Manager delete.
                Boolean isAddingNew = IsAddingNew;
                TEntity savedCurrentEntity = default(TEntity);

                if (IsAddingNew)
                {
                    CancelNew();
                }
                else if (IsEditingItem)
                {
                    CancelEdit();
                }
                // If cancelling did not end the add or edit, removal stops here.
                if ((IsEditingItem || IsAddingNew)) throw new InvalidOperationException("The Remove is not allowed during Add or Edit");

                if (item == null)
                {
                    throw new ArgumentNullException("item", "The object to delete can not be null");
                }

                // For an existing item the current row first moves to a neighbour, then the item
                // is made current again so the Manager deletes it, and the neighbour is restored
                // afterwards.
                if (isAddingNew == false)
                {
                    // selectionne la ligne suivante de la collection ( et s'il n'y a pas de ligne suivante la ligne précédente
                    UIItemModule.CanRaisePropertyForCurrentItem = false;
                    try
                    {
                        // Next is skipped when already past the end; if Previous also fails, as
                        // with a single row, the current entity is cleared and the saved neighbour
                        // is null.
                        if (((ICollectionView)this).IsCurrentAfterLast ||
                            UIItemModule.Manager.MoveCurrentToNext() == false)
                        {
                            if (UIItemModule.Manager.MoveCurrentToPrevious() == false)
                            {
                                this.LastMoveAction = MoveAction.Nothing;
                                UIItemModule.CurrentEntity = null;
                            }
                        }
                        savedCurrentEntity = UIItemModule.CurrentEntity;
                        UIItemModule.CurrentEntity = ((TEntityView)item).Entity;
                    }
                    finally
                    {
                        // Restored in finally, so notifications come back even if a move throws.
                        UIItemModule.CanRaisePropertyForCurrentItem = true;
                    }


                    // If the Manager refuses the delete, the method returns with the deleted item
                    // still current.
                    if (UIItemModule.Manager.OnDeleteCurrentItem(item))
                    {
                        if (view != null) view.AfterDelete();
                        // positionne CurrentItem ( pour avoir AddingNewItem )
                        UIItemModule.CurrentEntity = savedCurrentEntity;
                        // The value is discarded; only the read of CurrentItem matters here.
                        object _ = UIItemModule.CurrentItem;
                        // After a successful delete, an edit still open on the module is ended and
                        // its states are cleared.
                        if (UIItemModule.IsEditing)
                        {
                            this.UIItemModule.EndEdit();
                            ((IUIModuleInternal)(this.UIItemModule)).ClearStates();
                        }
                    }
                    else
                    {
                        return;
                    }

                }
            }
            finally
            {
                _isRemoving = false;
            }
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        protected override void BeforeAddNew()
        {
            // The current view, if any, is backed up; the base class handles the case with no
            // current item.
            var view = UIItemModule.CurrentItem;
            if (view != null)
            {
                view.CreateBackup();
            }
            else
            {
                base.BeforeAddNew();
            }
        }

        protected override void BeforeRemove()
        {
            // Backs up the current view before removal, as BeforeAddNew does.
            var view = UIItemModule.CurrentItem;
            if (view != null)
            {
                view.CreateBackup();
            }
            else
            {
                base.BeforeAddNew();
            }
        }

        #endregion
    }
}
