using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;

namespace Lanlavik.Windows.Data
{
    public abstract partial class ListView<TEntityView>
    {
        /// <summary>
        /// Gets the view of the list whose entity has the key <paramref name="key"/> (null when none has it).
        /// </summary>
        public TEntityView GetView(Lanlavik.Data.EntityKey key)
        {
            foreach (TEntityView view in this)
            {
                Lanlavik.Data.IEditableAdapterBase adapter = view as Lanlavik.Data.IEditableAdapterBase;
                if (key != null && adapter != null && key.Match(adapter.Entity))
                {
                    return view;
                }
            }
            return default(TEntityView);
        }

        /// <summary>
        /// Removes the selected items (the current one when none is selected) once the user confirmed it, as one
        /// deletion: one confirmation, one preview and one notice of the deleted items for all of them.
        /// </summary>
        /// <returns>True if items were removed.</returns>
        bool IListViewInternal.RemoveSelectedItems()
        {
            List<TEntityView> deletingItems = GetSelectedItems();
            if (deletingItems.Count == 0)
                return false;
            if (DialogBox.ShowDeletingWarning(OnRequestDeleteMessage()) != MessageBoxResult.Yes)
                return false;

            bool removed = false;
            _isRemovingMultipleItems = true;
            _needNotifyRemoveItem = deletingItems.Count == 1;
            try
            {
                if (OnPreviewDeleteItems(deletingItems))
                {
                    foreach (TEntityView item in deletingItems)
                    {
                        int count = Count;
                        Remove(item);
                        removed |= Count < count;
                    }

                    OnDeleteItems(deletingItems);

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
            return removed;
        }

        /// <summary>
        /// Commits the edit of the row being added or edited in the collection view, if any.
        /// </summary>
        public void CommitEdit()
        {
            IEditableCollectionView colView = _view as IEditableCollectionView;
            if (colView == null)
                return;
            if (colView.IsAddingNew)
                colView.CommitNew();
            else if (colView.IsEditingItem)
                colView.CommitEdit();
        }
    
        private List<KeyValuePair<object, string>> _raisesDeferredDuringAdding;

        /// <summary>
        /// While an item is added through a binding list, its changes are raised under the current-item name only once
        /// the add is over (the item becomes current then).
        /// </summary>
        private void DeferRaisePropertyDuringAdding(object sender, object child, string propertyName, int indexPropertyName)
        {
            if (_raisesDeferredDuringAdding == null)
                _raisesDeferredDuringAdding = new List<KeyValuePair<object, string>>();
            _raisesDeferredDuringAdding.Add(new KeyValuePair<object, string>(sender, propertyName.Insert(indexPropertyName, ListViewBase.DependOnCurrentItem)));
        }

        /// <summary>
        /// Raises the changes deferred during the add.
        /// </summary>
        internal override void AfterAddCompleted()
        {
            base.AfterAddCompleted();
            List<KeyValuePair<object, string>> raises = _raisesDeferredDuringAdding;
            _raisesDeferredDuringAdding = null;
            if (raises == null || Owner == null)
                return;
            foreach (KeyValuePair<object, string> raise in raises)
                Owner.RaiseDependOnProperties(raise.Key, this, raise.Value);
        }
    }
}
