/*
 * Extends the WPF ListCollectionView so that adding, committing and editing items can leave the
 * view's order as it is rather than re-sorting each time. This deferred indexing is active only
 * between a completed RefreshOverride and the next Refresh or custom-sort reset. Sorting runs
 * through an ExtendedSortFieldComparer that is written by reflection into the base class's private
 * custom-sort field, and its BeforeCompare event lets this view set the result for an item being
 * inserted or newly added. Changes to SortDescriptions are watched to drop duplicate sorts on one
 * property, forget per-description comparers and rebuild the comparer. Group helpers walk the
 * CollectionViewGroup tree by group names, so a committed edit that stays in its group can skip
 * repositioning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using System.ComponentModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Data;
using Lanlavik.Reflection;
using IEditableObject = System.ComponentModel.IEditableObject;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Vue d'une collection optimisée pour être affectée à la propriété <see cref="System.Windows.Controls.ItemsControl.ItemsSource"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
    public class ExtendedListCollectionView : ListCollectionView, IEditableCollectionView
    {
        #region Fields

        /// <summary>
        /// True only while OKToChangeCurrentInternal runs the base OKToChangeCurrent check, so code
        /// reading InOKToChangeCurrent can tell that a change of current item is being vetted.
        /// </summary>
        private bool _inOKToChangeCurrent;
        /// <summary>
        /// Set by other code through IsAddingDeferRefresh and cleared by every Refresh that is not
        /// skipped; while both it and CanDeferredIndexing are true, BeforeCompare places items
        /// reporting IsAdded after the rest.
        /// </summary>
        private bool _isAddingDeferRefresh;

        /// <summary>
        /// Starts from ExtendedConst.DefaultCanDeferredIndexing; the CanDeferredIndexing setter
        /// describes what switching it off forces.
        /// </summary>
        private bool _canDeferredIndexing = ExtendedConst.DefaultCanDeferredIndexing;

        /// <summary>
        /// Defaults to MustReindexed, the first enum member, so deferred indexing stays off until a
        /// RefreshOverride has completed and marked the view NotReindexed.
        /// </summary>
        private ExtendedListCollectionViewStateRefreshIndexes _stateRefreshIndexes;

        /// <summary>
        /// Set for the duration of SortDescriptions_CollectionChanged and read through InSorting.
        /// </summary>
        private bool _inSorting;
        /// <summary>
        /// The sort collection currently subscribed to; the SortDescriptions getter compares it by
        /// reference so the handler is attached once per collection instance.
        /// </summary>
        private SortDescriptionCollection _sortDescriptionsCollection;
        /// <summary>
        /// Count last recorded by the SortDescriptions getter or the sort handler; RefreshOverride
        /// does no work while the live count differs, which covers a refresh that arrives before
        /// the handler has seen a removal.
        /// </summary>
        private int _sortDescriptionsCount;

        /// <summary>
        /// Keeps ProcessCollectionChanged from taking its Add shortcut while a commit of a new item
        /// runs.
        /// </summary>
        private bool _inCommitNew = false;
        private bool _isInAddNew = false;

        /// <summary>
        /// Set during RefreshOverride so that SetCustomSort, called from it, does not start another
        /// refresh.
        /// </summary>
        private bool _isRefreshOverride = false;

        /// <summary>
        /// Item and view index of an insertion in progress under grouping; BeforeCompare reads them
        /// to place the item at its insertion index, and InsertNewItem resets them to null and -1
        /// when it finishes.
        /// </summary>
        private object _insertingNewItemInGroup = null;
        private int _insertingNewItemIndexInGroup = -1;

        /// <summary>
        /// Records that a CurrentChanging was cancelled; later cancellable changes are cancelled
        /// too until ReSync clears it.
        /// </summary>
        private bool _inCancelCurrentChanging = false;

        /// <summary>
        /// Comparers registered per sort description; null when none remain.
        /// </summary>
        private Dictionary<SortDescription, IComparer> _sortDescriptionsComparer = null;

        /// <summary>
        /// Reflection handles for private fields of the base class, looked up on first use and
        /// shared by all instances.
        /// </summary>
        private static FieldInfo _fiIsGrouping;

        private static FieldInfo _fiCustomSort;
        #endregion

        #region Ctors

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ExtendedListCollectionView"/>.
        /// </summary>
        /// <param name="list">La liste source de type <see cref="IList"/>.</param>
        public ExtendedListCollectionView(IList list)
            : base(list)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Retarde le rafraîchissement.
        /// </summary>
        /// <remarks>
        /// Permet de retarder la génération du filtre et le tri du CollectionView.
        /// </remarks>
        /// <returns>Un <see cref="IDisposable"/> à utiliser pour terminer l'objet.</returns>
        public override IDisposable DeferRefresh()
        {
            return base.DeferRefresh();
        }

        /// <summary>
        /// Conditional("DEBUG") removes every call to this method from builds without the DEBUG
        /// symbol. When an item is being added or edited, it composes a diagnostic text that names
        /// the item's type and its key values; an item wrapped in an IEditableAdapterBase is keyed
        /// through its Entity.
        /// </summary>
        [Conditional("DEBUG")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void CheckDeferRefresh()
        {
            if (IsEditingItem || IsAddingNew)
            {
                object key = null;
                object item = IsAddingNew ? CurrentAddItem : CurrentEditItem;
                IEditableAdapterBase adapter = item as IEditableAdapterBase;
                // Any exception from key extraction is swallowed, which leaves key null so that
                // only the base message is composed.
                try
                {
                    if (adapter != null)
                        key = EntityKey.GetKey(adapter.Entity);
                    else
                        key = EntityKey.GetKey(item);
                }
                catch { }

                string debugMessage = "Un objet de la collection est en ajout ou en édition, pour réaliser un DeferRefresh() vous devez mettre fin à cette modification en faisant appel selon votre fonctionnel à la méthode EndEdit() ou CancelEdit()." + Environment.NewLine +
                    "Si vous ne trouvez pas la raison, veuillez contacter l'équipe Outils.";

                if (key != null)
                {
                    object keyContent = key;
                    EntityKey entityKey = key as EntityKey;
                    // For an EntityKey, the private _values dictionary is read by reflection and
                    // each entry becomes one property/value line.
                    if (entityKey != null)
                    {
                        keyContent = string.Empty;
                        Dictionary<string, object> values = entityKey.GetType().GetField("_values", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(entityKey) as Dictionary<string, object>;
                        foreach (KeyValuePair<string, object> keyValue in values)
                        {
                            keyContent += Environment.NewLine + "- Propriété : " + keyValue.Key + " - Valeur : " + keyValue.Value;
                        }
                    }
                    debugMessage += string.Format(CultureInfo.CurrentCulture, Environment.NewLine + Environment.NewLine + "[Aide au débogage]" + Environment.NewLine + "Type de l'objet : {0}" + Environment.NewLine + "Clés (EntityKey) de l'objet : {1}", item.GetType().FullName, keyContent);
                }
            }
        }

        #endregion

        #region Internal properties

        internal bool InOKToChangeCurrent
        {
            get { return _inOKToChangeCurrent; }
            set { _inOKToChangeCurrent = value; }
        }

        internal bool IsAddingDeferRefresh
        {
            get { return _isAddingDeferRefresh; }
            set { _isAddingDeferRefresh = value; }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Active l'indexation retardée lors de l'intégration des modifications apportées aux objets dans la liste
        /// </summary>
        public bool CanDeferredIndexing
        {
            get { return _canDeferredIndexing; }
            set
            {
                if (_canDeferredIndexing != value)
                {
                    _canDeferredIndexing = value;
                    // Switching the flag off ends any pending add or edit through the base commit
                    // paths and then refreshes, so the view is sorted again; switching it on
                    // changes nothing until the next RefreshOverride marks the view NotReindexed.
                    if (!_canDeferredIndexing)
                    {
                        if (IsAddingNew)
                        {
                            CommitNew();
                        }
                        else if (IsEditingItem)
                        {
                            CommitEdit();
                        }
                        Refresh();
                    }
                }
            }
        }

        private ExtendedListCollectionViewStateRefreshIndexes StateRefreshIndexes
        {
            get { return _stateRefreshIndexes; }
        }

        /// <summary>
        /// True only when the flag is on and the last completed RefreshOverride has not since been
        /// followed by a Refresh or a cleared custom sort, either of which sets MustReindexed.
        /// </summary>
        private bool IsDeferredIndexing
        {
            get
            {
                return CanDeferredIndexing && StateRefreshIndexes == ExtendedListCollectionViewStateRefreshIndexes.NotReindexed;
            }
        }

        /// <summary>
        /// Retourne <b>True</b> si le tri ou la collection de description de tri est en cours de modification
        /// </summary>
        public bool InSorting
        {
            get
            {
                return _inSorting;
            }
        }

        /// <summary>
        /// Retourne la collection <see cref="System.ComponentModel.SortDescription"/> utilisée pour effectuer le tri de la collection. 
        /// </summary>
        public new SortDescriptionCollection SortDescriptions
        {
            // Hides the base property. A read through this type attaches
            // SortDescriptions_CollectionChanged to the current base collection and detaches it
            // from any earlier one, while reads through the base type or ICollectionView do not
            // subscribe; code in this class reads it during refresh and registration.
            get
            {
                SortDescriptionCollection sortDescriptions = base.SortDescriptions;
                if (sortDescriptions != _sortDescriptionsCollection)
                {
                    if (_sortDescriptionsCollection != null)
                    {
                        ((INotifyCollectionChanged)_sortDescriptionsCollection).CollectionChanged -= SortDescriptions_CollectionChanged;
                    }
                    _sortDescriptionsCollection = sortDescriptions;
                    // Recorded when a collection is first seen, so RefreshOverride's count check
                    // starts out equal.
                    _sortDescriptionsCount = sortDescriptions.Count;
                    if (sortDescriptions != null)
                    {
                        ((INotifyCollectionChanged)sortDescriptions).CollectionChanged += SortDescriptions_CollectionChanged;
                    }
                }
                return sortDescriptions;
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Computes the item's group name at each GroupDescription level in order, then walks the
        /// group tree along those names. It returns true only when every level matches and the last
        /// group's Items contains the item; viewGroups receives the groups visited, even on
        /// failure. Example: descriptions Country and City with names France and Paris walk root
        /// group France, then its subgroup Paris, then test Contains(item).
        /// </summary>
        internal static bool CheckItemGroup(object item, ObservableCollection<GroupDescription> groupDescriptions, IList rootItems, out List<CollectionViewGroup> viewGroups)
        {
            viewGroups = new List<CollectionViewGroup>();
            //  Enfilage ordonné des valeurs en fonction des GroupDescriptions
            Queue<object> names = new Queue<object>(groupDescriptions.Count);
            for (int i = 0; i < groupDescriptions.Count; i++)
            {
                GroupDescription gd = groupDescriptions[i];
                names.Enqueue(gd.GroupNameFromItem(item, i, CultureInfo.CurrentCulture));
            }
            return CheckItemGroup(item, names, rootItems, viewGroups);
        }

        /// <summary>
        /// Each call takes one name from the shared queue; when no names are left, the current
        /// level is searched for the item itself. Only the first group whose Name equals the name
        /// is followed.
        /// </summary>
        private static bool CheckItemGroup(object item, Queue<object> names, IList items, List<CollectionViewGroup> viewGroups)
        {
            if (names.Count == 0)
            {
                return items.Contains(item);
            }
            object name = names.Dequeue();
            for (int i = 0; i < items.Count; i++)
            {
                CollectionViewGroup group = items[i] as CollectionViewGroup;
                if (group != null && object.Equals(name, group.Name))
                {
                    viewGroups.Add(group);
                    return CheckItemGroup(item, names, (IList)group.Items, viewGroups);
                }
            }
            return false;
        }

        /// <summary>
        /// Follows the criteria as group names from the root and returns the group matched by the
        /// last one, or null when some level has no such group. There must be at least one
        /// criterion, because Queue.Dequeue throws on an empty queue.
        /// </summary>
        internal static CollectionViewGroup GetGroupForCriterias(IEnumerable<object> criterias, IList rootItems)
        {
            Queue<object> names = new Queue<object>(criterias);
            return GetGroupForCriterias(names, rootItems);
        }

        private static CollectionViewGroup GetGroupForCriterias(Queue<object> names, IList items)
        {
            object name = names.Dequeue();
            for (int i = 0; i < items.Count; i++)
            {
                CollectionViewGroup group = items[i] as CollectionViewGroup;
                if (group != null && object.Equals(name, group.Name))
                {
                    if (names.Count == 0)
                        return group;
                    return GetGroupForCriterias(names, (IList)group.Items);
                }
            }
            return null;
        }

        #endregion

        #region sous-classe ListCollectionView
        /// <summary>
        /// Forwards to the base CancelNew.
        /// </summary>
        void IEditableCollectionView.CancelNew()
        {
            UIFormBase scope = ValidationScopeManager.Instance.ActiveForm;

            ListCollectionView view = this.SourceCollection as ListCollectionView;
            object addItem = CurrentAddItem;
            CancelNew();
        }

        /// <summary>
        /// With deferred indexing, the pending new item is ended and placed in the view without
        /// sorting; otherwise the base CommitNew places it by sort and grouping.
        /// </summary>
        void IEditableCollectionView.CommitNew()
        {
            if (IsEditingItem)
                // cannot do both
                throw new InvalidOperationException("CommitNew() can not be called during an editing operation.");

            // The flag stays set for the whole commit, including Add notifications raised by the
            // source, so ProcessCollectionChanged passes them straight to the base handling.
            _inCommitNew = true;
            try
            {
                object newItem = CurrentAddItem;
                if (newItem != null)
                {
                    if (IsDeferredIndexing)
                    {
                        // Example: current position 3 inserts the item at view index 3, and
                        // CurrentPosition -1 with 10 local items appends it at 10.
                        int index = CurrentPosition != -1 ? CurrentPosition : InternalList.Count;
                        IEditableObject item = newItem as IEditableObject;
                        ListCollectionViewHelper.SetNewItem(this, ListCollectionViewHelper.NoNewItem);
                        // The item is inserted into InternalList only when the view keeps its own
                        // local array for sorting, filtering or grouping.
                        if (item != null)
                            item.EndEdit();
                        // inserting the new item will cause CollectionChanged events which
                        // the user will see - he can tell the AddNew is complete
                        // if appropriate
                        if (UsesLocalArray)
                            InternalList.Insert(index, newItem);
                    }
                    else
                    {
                        CommitNew();
                    }
                }
            }
            finally
            {
                _inCommitNew = false;
            }
        }

        /// <summary>
        /// Starts the base edit. When the item is not a Lanlavik.Data.IEditableObject already
        /// reporting IsEditing, a check is queued at Loaded priority: if the view is still editing
        /// by then and the item still does not report IsEditing, the edit is cancelled rather than
        /// left open.
        /// </summary>
        void IEditableCollectionView.EditItem(object item)
        {
            EditItem(item);
            Lanlavik.Data.IEditableObject itemAsObject = item as Lanlavik.Data.IEditableObject;
            if (itemAsObject == null || !itemAsObject.IsEditing)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (IsEditingItem)
                    {
                        itemAsObject = item as Lanlavik.Data.IEditableObject;
                        if (itemAsObject == null || !itemAsObject.IsEditing)
                        {
                            if (IsEditingItem)
                            {
                                CancelEdit();
                            }
                            else if (IsAddingNew)
                            {
                                CancelNew();
                            }
                        }
                    }
                }), DispatcherPriority.Loaded);
            }
        }

        void IEditableCollectionView.CommitEdit()
        {
            // Refused while an add is pending. An item that is a Lanlavik.Data.IEditableObject in
            // editing must pass Validate with the thread's current culture, or
            // ValidationViewException is thrown before anything is committed.
            if (IsAddingNew)
                // cannot do both
                throw new InvalidOperationException("CommitEdit() can not be called during an adding operation.");

            object editItem = CurrentEditItem;
            if (editItem != null)
            {
                Lanlavik.Data.IEditableObject oitem = CurrentEditItem as Lanlavik.Data.IEditableObject;
                if (oitem != null)
                {
                    if (oitem.IsEditing)
                    {
                        if (!oitem.Validate(System.Threading.Thread.CurrentThread.CurrentCulture))
                            throw new ValidationViewException();
                    }
                }

                // Even without deferred indexing, an edit under grouping with no active comparer
                // is committed in place when CheckItemGroup finds the item still under the group
                // path its current values name.
                bool deferredIndexing = IsDeferredIndexing;

                List<CollectionViewGroup> viewGroups;
                if (!deferredIndexing && IsGrouping && ActiveComparer == null
                    && !IsAddingNew && IsEditingItem
                    && CheckItemGroup(CurrentEditItem, GroupDescriptions, Groups, out viewGroups))
                    deferredIndexing = true;

                // The in-place path calls EndEdit on the item and passes null to
                // ListCollectionViewHelper.SetEditItem instead of calling the base CommitEdit,
                // which repositions the item by sort and grouping.
                if (deferredIndexing)
                {
                    IEditableObject item = CurrentEditItem as IEditableObject;
                    if (item != null)
                    {
                        item.EndEdit();
                    }
                    ListCollectionViewHelper.SetEditItem(this, null);
                }
                else
                    CommitEdit();
            }
        }

        /// <summary>
        /// Tells a SortFieldComparer installed as CustomSort to drop cached data and leaves any
        /// other comparer alone; OnCurrentChanged calls it after each change of current item.
        /// </summary>
        private void InvalidateSortCache()
        {
            if (CustomSort != null)
            {
                SortFieldComparer comparer = CustomSort as SortFieldComparer;
                if (comparer != null)
                {
                    comparer.Invalidate();
                }
            }
        }

        /// <summary>
        /// Per-item form of the same invalidation, for callers in this assembly.
        /// </summary>
        internal void InvalidateSortCache(object item)
        {
            if (CustomSort != null)
            {
                SortFieldComparer comparer = CustomSort as SortFieldComparer;
                if (comparer != null)
                {
                    comparer.Invalidate(item);
                }
            }
        }
        /// <summary>
        /// Ajoute un nouvel élément.
        /// </summary>
        /// <returns>La nouvelle entrée ajoutée à la collection.</returns>
        public object AddNew()
        {
            // Throws InvalidOperationException while a DeferRefresh is open. Before adding,
            // EndEdit is called directly on the object being edited or added if it implements
            // System.ComponentModel.IEditableObject, and the base AddNew then commits the view's
            // pending edit or add. A ValidationViewException escaping these steps yields null
            // instead of propagating.
            try
            {
                if (IsRefreshDeferred)
                {
                    throw new InvalidOperationException("NoCheckOrChangeWhenDeferred");
                }
                IEditableObject editItem = null;
                if (IsEditingItem)
                {
                    editItem = CurrentEditItem as IEditableObject;
                }
                else if (IsAddingNew)
                {
                    editItem = CurrentAddItem as IEditableObject;
                }
                if (editItem != null)
                {
                    editItem.EndEdit();
                }
                object newItem = null;
                try
                {
                    // While base.AddNew runs, any AfterAddNew call does nothing; the call in the
                    // outer finally comes after the flag is cleared and uses the NoAdd state
                    // whether or not the add succeeded.
                    _isInAddNew = true;
                    try
                    {
                        newItem = base.AddNew();
                    }
                    finally
                    {
                        _isInAddNew = false;
                    }
                }
                finally
                {
                    AfterAddNew(newItem, ListViewAddState.NoAdd);
                    OwnedEditableObjectBase newItemAsEditableObject = newItem as OwnedEditableObjectBase;
                    // An OwnedEditableObjectBase left with no Owner after the add is reported as
                    // null, the same result as no add.
                    if (newItemAsEditableObject != null && newItemAsEditableObject.Owner == null)
                    {
                        //  L'objet a été destroyed automatiquement du DynamicUpdate, il faut traduire en "pas d'ajout d'objet" dans le ListView
                        newItem = null;
                    }
                }
                return newItem;
            }
            catch (ValidationViewException)
            {
                return null;
            }
        }

        /// <summary>
        /// Paired with AfterAddNew: unless the add state is Unfocusable, an IBeginEditController
        /// value is told to DisableBeginEdit before the add and EnableBeginEdit after it.
        /// </summary>
        internal void BeforeAddNew(object value, ListViewAddState addState)
        {
            if (addState != ListViewAddState.Unfocusable)
            {
                IBeginEditController controller = value as IBeginEditController;
                if (controller != null)
                    controller.DisableBeginEdit();
            }
        }
        
        internal void AfterAddNew(object value, ListViewAddState addState)
        {
            // Re-enabling requires the value to be in the source collection, so a null or absent
            // value leaves begin-edit disabled.
            if (!_isInAddNew && addState != ListViewAddState.Unfocusable && ((IList)SourceCollection).Contains(value))
            {
                IBeginEditController controller = value as IBeginEditController;
                if (controller != null)
                    controller.EnableBeginEdit();
            }
        }

        protected override void RefreshOverride()
        {
            // No work is done while the source collection defers its own refresh.
            if (IsDeferredRefreshSourceCollection)
                return;

            //  Lors d'un RemoveAt, le SortDescriptions_CollectionChanged est exécuté après qu'un PropertyChanged soit levé l'autorisant à passer un Refresh
            if (SortDescriptions.Count != _sortDescriptionsCount)
                return;

            _isRefreshOverride = true;
            try
            {
                // When sorting or grouping is requested and no comparer is set, an
                // ExtendedSortFieldComparer for this view is installed so that BeforeCompare takes
                // part in the sort; with no sort and no grouping, CustomSort stays null.
                if (CustomSort == null && (SortDescriptions.Count > 0 || GroupDescriptions.Count > 0))
                    SetCustomSort(new ExtendedSortFieldComparer(this, CultureInfo.CurrentCulture));

                // The base class's _isGrouping field is reset through reflection before the base
                // refresh runs.
                SetIsGrouping(false);
                base.RefreshOverride();
            }
            finally
            {
                _isRefreshOverride = false;
                // Whether the base refresh succeeds or throws, the view is then marked
                // NotReindexed, which enables deferred indexing when CanDeferredIndexing is on.
                _stateRefreshIndexes = ExtendedListCollectionViewStateRefreshIndexes.NotReindexed;
            }
        }

        /// <summary>
        /// True when the source collection is itself an OwnedEditableObjectBase that is deferring
        /// refreshes; Refresh and RefreshOverride then return at once.
        /// </summary>
        private bool IsDeferredRefreshSourceCollection
        {
            get
            {
                OwnedEditableObjectBase ownedEditableObject = SourceCollection as OwnedEditableObjectBase;
                return ownedEditableObject != null && ownedEditableObject.IsDeferredRefresh;
            }
        }

        public override void Refresh()
        {
            if (IsDeferredRefreshSourceCollection)
                return;

            // MustReindexed turns deferred indexing off until the RefreshOverride run by the base
            // refresh completes and sets NotReindexed again.
            _stateRefreshIndexes = ExtendedListCollectionViewStateRefreshIndexes.MustReindexed;
            base.Refresh();
            // Each refresh that is not skipped ends the added-item ordering applied by
            // BeforeCompare.
            IsAddingDeferRefresh = false;
        }

        protected override void ProcessCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            // An Add outside CommitNew is handled here when the view keeps a local array. An index
            // inside the current view inserts the item there through InsertNewItem, and under
            // grouping a view that is empty or holds only the new-item placeholder goes to
            // AddFirstItemWhileRegrouping. Example: with 5 items in the view, NewStartingIndex 2
            // inserts at 2, while 5 or more falls through to the base handling.
            if (args.Action == NotifyCollectionChangedAction.Add && !_inCommitNew)    //  Optimisation sur la concaténation
            {
                int addingIndex = args.NewStartingIndex;
                object addingItem = args.NewItems[0];
                if (UsesLocalArray)
                {
                    int viewCount = InternalList.Count;
                    if (addingIndex < viewCount)
                    {
                        InsertNewItem(args, addingIndex, addingItem);
                        return;
                    }
                    if (IsGrouping)
                    {
                        // still need this in case changing the class results in no sorting
                        if (Count == 0 || (Count == 1 && Contains(CollectionView.NewItemPlaceholder)))
                        {
                            AddFirstItemWhileRegrouping(args);
                            return;
                        }
                    }
                }
            }

            base.ProcessCollectionChanged(args);

            // After a removal that leaves the placeholder current while real items remain,
            // currency moves to the last item on a later dispatcher pass, which checks both
            // conditions again because the view may have changed in between.
            if (args.Action == NotifyCollectionChangedAction.Remove && CurrentItem == CollectionView.NewItemPlaceholder && Count > 0)
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                {
                    if (CurrentItem == CollectionView.NewItemPlaceholder && Count > 0)
                        MoveCurrentToLast();
                }), DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Exposes the protected UsesLocalArray to this assembly.
        /// </summary>
        internal bool UsesLocalArrayInternal { get { return UsesLocalArray; } }

        /// <summary>
        /// Records the first added item and its source index through ListCollectionViewHelper, then
        /// processes the change through it with -1 and 0 as adjusted indexes.
        /// </summary>
        private void AddFirstItemWhileRegrouping(NotifyCollectionChangedEventArgs args)
        {
            ListCollectionViewHelper.SetNewItem(this, args.NewItems[0]);
            ListCollectionViewHelper.SetNewItemIndex(this, args.NewStartingIndex);
            ListCollectionViewHelper.ProcessCollectionChangedWithAdjustedIndex(this, args, -1, 0);
        }

        /// <summary>
        /// Under grouping, each PropertyGroupDescription's property is copied from the item now at
        /// addingIndex into the new item, so the new item takes the group of that neighbour. The
        /// item and index are held in fields while the change is processed, so BeforeCompare can
        /// order the new item by its insertion index, and they are cleared afterwards even if
        /// processing throws.
        /// </summary>
        private void InsertNewItem(NotifyCollectionChangedEventArgs args, int addingIndex, object addingItem)
        {
            if (IsGrouping)
            {
                object itemToCopy = GetItemAt(addingIndex);
                foreach (GroupDescription gd in GroupDescriptions)
                {
                    PropertyGroupDescription pgd = gd as PropertyGroupDescription;
                    if (pgd != null)
                    {
                        CopyValueOfGroup(addingItem, itemToCopy, pgd.PropertyName);
                    }
                }
            }
            if (IsGrouping)
            {
                _insertingNewItemIndexInGroup = addingIndex;
                _insertingNewItemInGroup = addingItem;
            }
            try
            {
                ListCollectionViewHelper.ProcessCollectionChangedWithAdjustedIndex(this, args, -1, addingIndex);
            }
            finally
            {
                if (IsGrouping)
                {
                    _insertingNewItemIndexInGroup = -1;
                    _insertingNewItemInGroup = null;
                }
            }
        }

        /// <summary>
        /// Resolves propertyName on both items through PropertyUtils and returns without change
        /// when either lookup fails or the new item's property is read-only.
        /// </summary>
        private static void CopyValueOfGroup(object newItem, object itemToCopy, string propertyName)
        {
            object target, objs;
            object[] indexarr;
            PropertyDescriptor propDescriptor;
            if (!PropertyUtils.TryGetPropertyDescriptor(itemToCopy, propertyName, out propDescriptor, out objs, out indexarr))
            {
                return;
            }

            if (!PropertyUtils.TryGetPropertyDescriptor(newItem, propertyName, out propDescriptor, out target, out indexarr))
            {
                return;
            }

            if (!propDescriptor.IsReadOnly)
            {
                object value = propDescriptor.GetValue(objs);

                // When the new item's resolved owner is an IEditableAdapter with an Entity, the
                // value is written to the same-named property on that Entity if it resolves there;
                // otherwise it is written to the owner itself.
                IEditableAdapter adapter = target as IEditableAdapter;
                if (adapter != null && adapter.Entity != null)
                {
                    PropertyDescriptor newItemPropDescriptor;
                    object newItemTarget;
                    if (PropertyUtils.TryGetPropertyDescriptor(adapter.Entity, propDescriptor.Name, out newItemPropDescriptor, out newItemTarget, out indexarr))
                    {
                        newItemPropDescriptor.SetValue(newItemTarget, value);

                        return;
                    }
                }

                propDescriptor.SetValue(target, value);
            }
        }

        /// <summary>
        /// The first cancelled change raises the event normally, records the cancel and schedules
        /// ReSync. Until ReSync clears the flag at ApplicationIdle, later changes skip the event,
        /// and cancellable ones are cancelled while non-cancellable ones go through.
        /// </summary>
        protected override void OnCurrentChanging(CurrentChangingEventArgs args)
        {
            if (!_inCancelCurrentChanging)
            {
                base.OnCurrentChanging(args);
                _inCancelCurrentChanging = args.Cancel;
                if (args.Cancel)
                    ReSync();
            }
            else if (args.IsCancelable)
                args.Cancel = _inCancelCurrentChanging;
        }

        private bool IsCurrentInView
        {
            // In view means 0 <= CurrentPosition < InternalCount; -1, or a position at or beyond
            // InternalCount, is out of view.
            get { return 0 <= CurrentPosition && CurrentPosition < InternalCount; }
        }

        protected override void OnCurrentChanged()
        {
            base.OnCurrentChanged();
            // Each change of current item invalidates the installed comparer's cache.
            InvalidateSortCache();
        }

        public override bool MoveCurrentTo(object item)
        {
            // While deferred indexing is on and no DeferRefresh is open, the move goes through the
            // item's plain IndexOf and MoveCurrentToPosition instead of the base path. An item
            // that is already current, or the placeholder, returns whether currency is in view
            // without moving, except when item is null and currency is out of view, in which case
            // IndexOf decides.
            if (IsDeferredIndexing && !IsRefreshDeferred)
            {
                if (Equals(CurrentItem, item) || Equals(NewItemPlaceholder, item))
                {
                    if (item != null || IsCurrentInView)
                    {
                        // constant with existing behavior, return value indicates if
                        // item is not null and is in view.
                        return IsCurrentInView;
                    }
                }

                int index = IndexOf(item);

                return MoveCurrentToPosition(index);
            }
            return base.MoveCurrentTo(item);
        }

        /// <summary>
        /// Inscrit le comparateur associé à la description de tri
        /// </summary>
        /// <param name="sortDescription">La description de tri cible</param>
        /// <param name="comparer">Le comparateur associé à la description de tri</param>
        internal void SortDescriptionsRegister(SortDescription sortDescription, IComparer comparer)
        {
            // The description must already be in SortDescriptions. Only the first comparer
            // registered for a description is kept and later ones are ignored. A new registration
            // drops the current custom sort, which marks the view MustReindexed and calls
            // RefreshOrDefer, so the next RefreshOverride installs a fresh
            // ExtendedSortFieldComparer.
            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }
            if (!SortDescriptions.Contains(sortDescription))
            {
                throw new ArgumentException("The sortDescription is not in SortDescriptions.", "sortDescription");
            }

            if (_sortDescriptionsComparer == null)
            {
                _sortDescriptionsComparer = new Dictionary<SortDescription, IComparer>();
            }
            if (!_sortDescriptionsComparer.ContainsKey(sortDescription))
            {
                _sortDescriptionsComparer.Add(sortDescription, comparer);
                if (CustomSort != null)
                {
                    //  Met à jour le comparateur du tri
                    SetCustomSort(null);
                }
            }
        }

        /// <summary>
        /// Retire le comparateur associé à la description de tri
        /// </summary>
        /// <param name="sortDescription">La description de tri cible</param>
        private void SortDescriptionsUnregister(SortDescription sortDescription)
        {
            // Removing a description that has no comparer leaves the dictionary unchanged.
            if (_sortDescriptionsComparer != null)
            {
                _sortDescriptionsComparer.Remove(sortDescription);
            }
        }

        /// <summary>
        /// Retire les comparateurs qui n'ont plus de description de tri en regard
        /// </summary>
        private void ClearSortDescriptionsProvider()
        {
            // Drops comparers whose description is no longer in SortDescriptions, collecting them
            // first because a Dictionary cannot be changed while its keys are enumerated; the
            // dictionary is set to null once it is empty.
            if (_sortDescriptionsComparer != null)
            {
                if (SortDescriptions.Count == 0)
                {
                    _sortDescriptionsComparer.Clear();
                }
                else
                {
                    HashSet<SortDescription> sortDesciptions = new HashSet<SortDescription>();
                    foreach (var item in _sortDescriptionsComparer.Keys)
                    {
                        if (!SortDescriptions.Contains(item))
                        {
                            sortDesciptions.Add(item);
                        }
                    }
                    foreach (var item in sortDesciptions)
                    {
                        _sortDescriptionsComparer.Remove(item);
                    }
                }
                if (_sortDescriptionsComparer.Count == 0)
                {
                    _sortDescriptionsComparer = null;
                }
            }
        }

        internal IComparer GetSortDescriptionComparer(SortDescription sortDescription)
        {
            // Throws NotSupportedException for a description that is not in SortDescriptions, and
            // returns null when no comparer is registered for it.
            if (!SortDescriptions.Contains(sortDescription))
            {
                throw new NotSupportedException();
            }

            IComparer comparer = null;
            if (_sortDescriptionsComparer != null)
            {
                _sortDescriptionsComparer.TryGetValue(sortDescription, out comparer);
            }
            return comparer;
        }

        internal bool OKToChangeCurrentInternal()
        {
            // Keeps InOKToChangeCurrent true only while the base OKToChangeCurrent runs, even if
            // it throws.
            InOKToChangeCurrent = true;
            try
            {
                return OKToChangeCurrent();
            }
            finally
            {
                InOKToChangeCurrent = false;
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Re")]
        public void ReSync()
        {
            // Raises CurrentChanged again at ApplicationIdle priority, after pending UI work, and
            // only then clears the cancel flag set by OnCurrentChanging.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                this.OnCurrentChanged();
                _inCancelCurrentChanging = false;
            }),
                DispatcherPriority.ApplicationIdle);
        }

        #endregion

        #region "Private Properties"

        private void SetIsGrouping(bool isGrouping)
        {
            // Writes the base class's private _isGrouping field through reflection and caches the
            // FieldInfo in a static on first use.
            if (_fiIsGrouping == null)
            {
                _fiIsGrouping = typeof(ListCollectionView).GetField("_isGrouping", BindingFlags.Instance | BindingFlags.NonPublic);
            }
            _fiIsGrouping.SetValue(this, isGrouping);
        }

        private void SetCustomSort(IComparer comparer)
        {
            // Writes the comparer into the base class's private _customSort field by reflection,
            // which bypasses the public CustomSort setter that would clear SortDescriptions;
            // nothing happens when the same instance is already set. The BeforeCompare handler
            // moves from the old ExtendedSortFieldComparer to the new one, and clearing the sort
            // marks the view MustReindexed. Outside RefreshOverride the change then calls
            // RefreshOrDefer; inside it, the refresh already running covers the change.
            if (!ReferenceEquals(this.CustomSort, comparer))
            {
                if (_fiCustomSort == null)
                {
                    _fiCustomSort = typeof(ListCollectionView).GetField("_customSort", BindingFlags.Instance | BindingFlags.NonPublic);
                }
                if (CustomSort != null)
                {
                    ExtendedSortFieldComparer oldComparer = (ExtendedSortFieldComparer)CustomSort;
                    if (oldComparer != null)
                    {
                        oldComparer.BeforeCompare -= BeforeCompare;
                    }
                }
                _fiCustomSort.SetValue(this, comparer);
                if (CustomSort != null)
                {
                    ExtendedSortFieldComparer newComparer = (ExtendedSortFieldComparer)CustomSort;
                    if (newComparer != null)
                    {
                        newComparer.BeforeCompare += BeforeCompare;
                    }
                }
                else
                {
                    //  Si le tri n'est plus défini alors il faut un réindexation
                    _stateRefreshIndexes = ExtendedListCollectionViewStateRefreshIndexes.MustReindexed;
                }
                if (!_isRefreshOverride)
                    RefreshOrDefer();
            }
        }

        private void BeforeCompare(object sender, ExtendedSortFieldComparerEventArgs e)
        {
            // Sets e.Result in the cases below and leaves it unchanged otherwise.
            if (_insertingNewItemInGroup != null)
            {
                //  Insertion en cours
                if (_insertingNewItemInGroup.Equals(e.ItemA))
                {
                    // Example: an item inserted at 2, compared with an item at view index 2, gives
                    // -1 and is placed before it; compared with an item at index 1, it gives 1.
                    int itemA_index = _insertingNewItemIndexInGroup;
                    object itemB = e.ItemB;
                    int itemB_index = IndexOf(itemB);
                    if (itemA_index <= itemB_index)
                    {
                        //  si A avant B alors itemA inférieur à itemB
                        e.Result = -1;
                    }
                    else
                    {
                        //  Sinon itemA supérieur à itemB
                        e.Result = 1;
                    }
                }
                else if (_insertingNewItemInGroup.Equals(e.ItemB))
                {
                    throw new NotImplementedException();
                }
                else
                {
                    //  Ne doit pas arriver
                    throw new NotImplementedException();
                }
            }
            else
            {
                //  Tri approximatif inline en vue de conserver l'ordre
                if (CanDeferredIndexing && IsAddingDeferRefresh)
                {
                    IUpdatableObject itemA_obj = e.ItemA as IUpdatableObject;
                    IUpdatableObject itemB_obj = e.ItemB as IUpdatableObject;

                    bool itemA_IsAdded = itemA_obj != null && itemA_obj.IsAdded;
                    bool itemB_IsAdded = itemB_obj != null && itemB_obj.IsAdded;

                    if (itemA_IsAdded || itemB_IsAdded)
                    {
                        if (itemA_IsAdded && itemB_IsAdded)
                        {
                            //  On compare leurs positions dans le SourceCollection
                            IList source = SourceCollection as IList;
                            if (source != null)
                            {
                                int itemA_index = source.IndexOf(e.ItemA);
                                int itemB_index = source.IndexOf(e.ItemB);
                                if (itemA_index < itemB_index)
                                {
                                    e.Result = -1;
                                }
                                else if (itemA_index > itemB_index)
                                {
                                    e.Result = 1;
                                }
                                else
                                {
                                    e.Result = 0;
                                }
                            }
                        }
                        else
                        {
                            if (itemA_IsAdded)
                            {
                                e.Result = 1;
                            }
                            else
                            {
                                e.Result = -1;
                            }
                        }
                    }
                }
            }
        }

        private void SortDescriptions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Whatever the action, the handler ends by clearing the custom sort, updating the
            // recorded count and calling RefreshOrDefer, so the comparer is rebuilt for the new
            // descriptions.
            _inSorting = true;
            try
            {
                SortDescriptionCollection descriptions = (SortDescriptionCollection)sender;
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        if (e.NewItems.Count > 0)
                        {
                            foreach (SortDescription description in e.NewItems)
                            {
                                // One description per property name is kept: the first description
                                // with the added one's name is found, and if it differs from the
                                // added one it is removed inside DeferRefresh. Example: with Name
                                // ascending present, adding Name descending removes index 0 and
                                // leaves Name descending. The removal raises this handler again as
                                // a Remove, which unregisters the removed description's comparer.
                                int indexSameName = -1;
                                for (int index = 0; index < descriptions.Count; index++)
                                {
                                    if (string.Compare(descriptions[index].PropertyName, description.PropertyName, StringComparison.Ordinal) == 0)
                                    {
                                        indexSameName = index;
                                        break;
                                    }
                                }
                                if (indexSameName >= 0 && descriptions[indexSameName] != description)
                                {
                                    //  Une description de tri existe déjà sur le même nom de propriété
                                    //  Retire cette description car CollectionViewSource ne gère qu'un seul tri par Nom de propriété
                                    using (DeferRefresh())  //  Ce deferRefresh permet de ne pas faire 2 DataChanged
                                        descriptions.RemoveAt(indexSameName);
                                }
                            }
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        // Comparers of removed descriptions are unregistered.
                        for (int index = 0; index < e.OldItems.Count; index++)
                        {
                            SortDescriptionsUnregister((SortDescription)e.OldItems[index]);
                        }
                        break;
                    case NotifyCollectionChangedAction.Reset:
                        // A reset that leaves the collection empty drops every registered
                        // comparer.
                        if (descriptions.Count == 0)
                        {
                            // SortDescriptions has been cleared
                            ClearSortDescriptionsProvider();
                        }
                        break;
                }
                SetCustomSort(null);
                _sortDescriptionsCount = descriptions.Count;    //  Ancienne gestion, sera écrasé au moment adéquat
                RefreshOrDefer();
            }
            finally
            {
                _inSorting = false;
            }
        }
        #endregion

        #region Private enum

        /// <summary>
        /// Enumération des états de tri
        /// </summary>
        private enum ExtendedListCollectionViewStateRefreshIndexes
        {
            /// <summary>
            /// Indique que le tri doit être réaliser
            /// </summary>
            MustReindexed,
            /// <summary>
            /// Indique que le tri est à jour (inutile d'intégrer les nouveauté dans un tri)
            /// </summary>
            NotReindexed
        }
        #endregion
    }

    #region sous-classe SortFieldComparer
    /// <summary>
    /// Subclass of SortFieldComparer that RefreshOverride installs and that SetCustomSort casts to
    /// when wiring BeforeCompare; it declares no members beyond its constructor.
    /// </summary>
    internal class ExtendedSortFieldComparer : SortFieldComparer
    {
        public ExtendedSortFieldComparer(ExtendedListCollectionView listCollectionView, CultureInfo culture)
            : base(listCollectionView, culture)
        { }
    }
    #endregion
}
