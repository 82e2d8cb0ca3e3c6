/*
 * Adds a cancelable SelectionChanging step to a ListView before selection moves through its
 * SelectedIndex or SelectedItem setters, or through a mouse press on a row. In single selection
 * mode it also keeps SelectedItem aligned with the collection view's current item.
 * OnSelectionChanging is the single gate for this step. It cancels without notifying anyone unless
 * the focused element's binding can push its value and the current item is allowed to change.
 * ListViewItemSelectionChangingEventArgs carries the removed and added containers to handlers.
 * Helper methods locate rows at the edges of a visual line through PredictFocus.
 */
namespace Lanlavik.Windows.Controls {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;

    public class ExtendedListView : ListView {

        /// <summary>
        /// Raised only from OnSelectionChanging, and only when both checks in that method pass. A
        /// handler sets Cancel to stop the change.
        /// </summary>
        public event ListViewItemSelectionChangingEventHandler SelectionChanging;

        /// <summary>
        /// Resolved once per type, through reflection, as a non-public instance method of ListBox.
        /// All instances share it, and UpdateAnchor invokes it.
        /// </summary>
        private static readonly MethodInfo _UpdateAnchorAndActionItem;
        private UIElement _lastFocusedControl = null;

        static ExtendedListView() {
            ExtendedListView._UpdateAnchorAndActionItem = typeof(ListBox).GetMethod("UpdateAnchorAndActionItem", BindingFlags.NonPublic | BindingFlags.Instance);

            // Pour IsSynchronizedWithCurrentItem
            Type ownerType = typeof(ExtendedListView);
            // Every ExtendedListView keeps its selection tied to Items.CurrentItem by default,
            // unless the property is set otherwise.
            Selector.IsSynchronizedWithCurrentItemProperty.OverrideMetadata(ownerType, new FrameworkPropertyMetadata(true));
        }

        /// <summary>
        /// Each generated row container is an ExtendedListViewItem, so that class's mouse press
        /// handling applies to every row.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride() {
            return new ExtendedListViewItem();
        }

        internal void UpdateAnchor() {
            // Looks up the nested ItemInfo type by name in the assembly that holds ItemsControl.
            // It then creates an instance without running any constructor, so all of its fields
            // keep default values, and passes it as the only argument.
            Type itemInfoType = typeof(ItemsControl).Assembly.GetType("System.Windows.Controls.ItemsControl+ItemInfo");
            object item = FormatterServices.GetUninitializedObject(itemInfoType);
            object[] parameters = new object[] { item };
            ExtendedListView._UpdateAnchorAndActionItem.Invoke(this, parameters);
        }
        internal bool IsRightmostItem(ListBoxItem container) {
            // Either test is enough: the container is the last item by index, or no element lies
            // to its right.
            return (ItemContainerGenerator.IndexFromContainer(container) == Items.Count - 1
                || (UIElement)container.PredictFocus(FocusNavigationDirection.Right) == null);
        }

        /// <summary>
        /// PredictFocus returns null when no focusable element lies in that direction, so the item
        /// is on the edge.
        /// </summary>
        internal bool IsLeftmostItem(ListBoxItem container) {
            return ((UIElement)container.PredictFocus(FocusNavigationDirection.Left) == null);
        }

        internal bool IsTopmostItem(ListBoxItem container) {
            return ((UIElement)container.PredictFocus(FocusNavigationDirection.Up) == null);
        }

        internal bool IsBottommostItem(ListBoxItem container) {
            return ((UIElement)container.PredictFocus(FocusNavigationDirection.Down) == null);
        }

        /// <summary>
        /// The loop ends on an item with no left neighbour, or whose left neighbour is not a
        /// ListBoxItem.
        /// </summary>
        internal ListBoxItem MoveSelectionToLineStart(ListBoxItem container) {
            var item = container;
            while (!IsLeftmostItem(item)) {
                var next = item.PredictFocus(FocusNavigationDirection.Left) as ListBoxItem;
                if (next == null) {
                    break;
                }
                item = next;
            }
            // Focus moves to the item found, even when that is the starting container, and the
            // item is returned so the caller can act on it.
            item.Focus();
            return item;
        }

        internal ListBoxItem MoveSelectionToLineEnd(ListBoxItem container) {
            var item = container;
            // Steps right one neighbour at a time. For example, starting in column 1 of a line
            // holding 3 items, two steps reach column 3, where IsRightmostItem becomes true.
            while (!IsRightmostItem(item)) {
                item = item.PredictFocus(FocusNavigationDirection.Right) as ListBoxItem;
            }
            item.Focus();
            return item;
        }

        /// <summary>
        /// Asks the collection view behind Items whether its current item may change. This is the
        /// second gate before SelectionChanging is raised.
        /// </summary>
        private bool OKToChangeCurrent() {
            return CollectionViewHelper.OKToChangeCurrent(Items);
        }

        private ListViewItem GetItemFromControl(Control control) {
            DependencyObject obj = control;
            ListViewItem item = control as ListViewItem;
            // Walks visual parents from the control itself and returns the first ListViewItem, or
            // null when the root is reached without one.
            while (obj != null && item == null) {
                obj = VisualTreeHelper.GetParent(obj);
                item = obj as ListViewItem;
            }
            return item;
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e) {
            // Applies only with synchronization on and single selection. If the selection differs
            // from the current item, it is set back to that item through the hiding SelectedItem
            // setter below, so SelectionChanging can fire and can cancel the reset.
            if (IsSynchronizedWithCurrentItem == true
                && this.SelectionMode == SelectionMode.Single && this.SelectedItem != Items.CurrentItem) {

                // paradoxalement, cette affectation provoque un display item selection mode active = true
                // or dans cette logique de IsSynchronizedWithCurrentItem, jamais le SelectedItem n'est à null !
                SelectedItem = Items.CurrentItem;

                if (_lastFocusedControl != null) {
                    // Dans le callback lors de lors de la recherche rapide, l'instruction "Items.CurrentItem" ne donne pas toujours
                    // le bon courant !?! d'où cette plomberie pour rétablir le focus quand il n'y a pas de blocage de changement de courant ...
                    ApplicationBase.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, (Action)delegate() {
                        if (_lastFocusedControl != null) {
                            _lastFocusedControl.Focus();
                            _lastFocusedControl = null;
                        }
                    });
                }
            }

            // The base call runs in every case, so SelectionChanged is still raised after any
            // realignment.
            base.OnSelectionChanged(e);
        }

        public new int SelectedIndex {
            get {
                return base.SelectedIndex;
            }
            set {
                // Both sides are containers, not data items, and ContainerFromIndex gives null for
                // a row whose container has not been generated. When the old and new containers
                // are the same, no event is raised, Cancel stays false, and the value is still
                // assigned.
                object[] oldItem = new object[] { ItemContainerGenerator.ContainerFromItem(SelectedItem) };
                ListViewItemSelectionChangingEventArgs param = new ListViewItemSelectionChangingEventArgs(oldItem, new Object[] { ItemContainerGenerator.ContainerFromIndex(value) });
                if (param.RemovedItems[0] != param.AddedItems[0]) {
                    OnSelectionChanging(param);
                }
                if (!param.Cancel) {
                    base.SelectedIndex = value;
                }
            }
        }

        public new object SelectedItem {
            get {
                return base.SelectedItem;
            }
            set {
                // Same flow as SelectedIndex, but the new container comes from the item. Setting
                // the item that is already selected skips the event and assigns the value anyway.
                object[] oldItem = new object[] { ItemContainerGenerator.ContainerFromItem(SelectedItem) };
                ListViewItemSelectionChangingEventArgs param = new ListViewItemSelectionChangingEventArgs(oldItem, new Object[] { ItemContainerGenerator.ContainerFromItem(value) });
                if (param.RemovedItems[0] != param.AddedItems[0]) {
                    OnSelectionChanging(param);
                }
                if (!param.Cancel) {
                    base.SelectedItem = value;
                }
            }
        }

        protected virtual void OnSelectionChanging(ListViewItemSelectionChangingEventArgs e) {
            // The binding update comes first so that a pending edit in the focused control is
            // pushed before the current item check runs. Because of short-circuit evaluation, a
            // failed update skips OKToChangeCurrent, and either failure cancels without calling
            // handlers.
            if (BindingHelper.UpdateSourceFromFocusedElement() && OKToChangeCurrent()) {
                if (SelectionChanging != null) {
                    SelectionChanging(this, e);
                }
            }
            else {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The base handler runs first. The walk then goes from the pressed element up to its
        /// ListViewItem, stopping at the first non-Visual element, since VisualTreeHelper.GetParent
        /// accepts only visuals.
        /// </summary>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e) {
            base.OnPreviewMouseDown(e);

            DependencyObject originalSource = e.OriginalSource as DependencyObject;
            object item = null;
            while (originalSource != null && item == null) {
                item = originalSource as ListViewItem;
                if (!(originalSource is Visual)) {
                    // ex : un Run ClickableHyperlink qui est un Inline donc pas un Visual
                    break;
                }

                originalSource = VisualTreeHelper.GetParent(originalSource);
            }

            ListViewItem lvi = item as ListViewItem;
            if (lvi != null) {
                // The row counts as one of ours when its content is in Items, or when the
                // container itself is an item of the list.
                if (Items.Contains(lvi.Content) || Items.Contains(item)) {
                    ListViewItemSelectionChangingEventArgs param = null;
                    Object[] oldItem = new object[] { };
                    Object[] newItem = new object[] { };

                    // Arguments are built only in single selection mode. In other modes both
                    // arrays stay empty, so no event is raised.
                    if (SelectionMode == SelectionMode.Single) {
                        object previousItem = ItemContainerGenerator.ContainerFromItem(SelectedItem);
                        // Pressing the row that is already selected produces no event. With
                        // nothing selected, the removed list is empty and the added list holds the
                        // pressed row.
                        if (previousItem != item) {
                            newItem = new object[] { item };
                            if (previousItem != null) {
                                oldItem = new object[] { previousItem };
                            }
                        }
                    }
                        
                    if (oldItem.Length > 0 || newItem.Length > 0) {
                        param = new ListViewItemSelectionChangingEventArgs(oldItem, newItem);
                    }

                    if (param != null) {
                        OnSelectionChanging(param);
                        if (param.Cancel) {
                            // Marking the preview event handled matters because
                            // ExtendedListViewItem checks Handled before it selects itself, so a
                            // vetoed press leaves the selection unchanged.
                            e.Handled = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Cancelable change arguments that hold the containers being deselected and selected. Both
    /// lists are required and may be empty.
    /// </summary>
    public class ListViewItemSelectionChangingEventArgs : CurrentChangingEventArgs {

        private readonly object[] _addedItems;
        private readonly object[] _removedItems;

        public ListViewItemSelectionChangingEventArgs(IList removedItems, IList addedItems) :
            base(/* isCancelable */true) { //cancelable!
            if (removedItems == null) {
                throw new ArgumentNullException("removedItems");
            }
            if (addedItems == null) {
                throw new ArgumentNullException("addedItems");
            }

            // The lists are copied into private arrays, so later changes to the caller's lists do
            // not alter what handlers see.
            this._removedItems = new object[removedItems.Count];
            removedItems.CopyTo(this._removedItems, 0);

            this._addedItems = new object[addedItems.Count];
            addedItems.CopyTo(this._addedItems, 0);
        }

        public IList AddedItems {
            get { return this._addedItems; }
        }

        public IList RemovedItems {
            get { return this._removedItems; }
        }
    }
}
