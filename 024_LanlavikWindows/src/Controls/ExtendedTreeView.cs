/*
 * Extends the WPF TreeView with a data-level SelectedItem, a cancellable SelectedItemChanging
 * event and expansion bookkeeping that survives container virtualization. Data items are found by
 * searching the logical hierarchy with the chosen TreeSearchMode; roots come from Items and
 * children from GetSubItems. The search yields a ParentChild chain whose path is then walked to
 * realize containers. Setting SelectedItem passes through coercion and a worker that scrolls to
 * and selects the container, while the base tree's own selection is mapped back. The
 * _isVirtualized flag, set after the template loads, switches arrow-key navigation, state
 * recording and mass expand or collapse between two paths.
 */
#define CODE_ANALYSIS

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Lanlavik.Data;
using Lanlavik.Reflection;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Media;
using System.Windows.Threading;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Represents WPF TreeView.
    /// </summary>
    [TemplatePart(Name = "PART_TreeViewScrollViewer", Type = typeof(ScrollViewer))]
    public class ExtendedTreeView :
        TreeView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedTreeView"/> class.
        /// </summary>
        public ExtendedTreeView()
        {
            // The collection is created before the CollectionChanged subscription, so every
            // descriptor added to it later gets its TreeView back-reference set by
            // Descriptors_CollectionChanged.
            Descriptors = new ObservableCollection<ExtendedTreeViewDescriptor>();
            Descriptors.CollectionChanged += new NotifyCollectionChangedEventHandler(Descriptors_CollectionChanged);
            // Lets this tree veto recycling of virtualized containers that the current selection
            // still depends on; the rule is in CleanUpVirtualizedItemEventHandler.
            VirtualizingStackPanel.AddCleanUpVirtualizedItemHandler(this, CleanUpVirtualizedItemEventHandler);
            // PreviewKeyDown runs before the base TreeView's own arrow-key handling, so setting
            // Handled in this handler either replaces or blocks the default navigation.
            this.PreviewKeyDown += ExtendedTreeView_PreviewKeyDown;
        }

        /// <summary>
        /// Only Up and Down are acted on; every other key passes through untouched. With
        /// virtualization and a visible vertical scroll bar, the next row is chosen by hand through
        /// SelectNextItem, because the neighbouring container may not be realized yet.
        /// </summary>
        private void ExtendedTreeView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var tree = sender as ExtendedTreeView;
            if ((e.Key == Key.Down) || (e.Key == Key.Up))
            {
                // Without virtualization the inner block is skipped, and the final
                // RaiseSelectedItemChanging gives listeners a chance to cancel.
                if (tree != null)
                {
                    if (tree._isVirtualized)
                    {
                        // InternalScrollViewer is null when the template has no
                        // PART_TreeViewScrollViewer, which sends the key to the cancellation check
                        // below.
                        var scrollViewer = tree.InternalScrollViewer;
                        if ((scrollViewer != null) && (scrollViewer.ComputedVerticalScrollBarVisibility == Visibility.Visible))
                        {
                            // GetTreeViewItem searches from the tree root and may expand and
                            // realize containers on the way to the selected item's container.
                            var item = tree.GetTreeViewItem(this, SelectedItem);
                            if (item != null)
                            {
                                SelectNextItem(e, item);
                                // Returning here skips the cancellation check; SelectNextItem has
                                // already decided e.Handled and the selection itself.
                                return;
                            }
                        }
                        // The scroll bar is hidden, or no selected row was found. Default navigation
                        // proceeds unless a SelectedItemChanging listener cancels. The DataContext
                        // of the element predicted to take focus is the proposed new item.
                        RaiseSelectedItemChanging(e);
                        return;
                    }
                    RaiseSelectedItemChanging(e);
                }
            }
        }

        /// <summary>
        /// PredictFocus gives the element that keyboard navigation would move to, and its
        /// DataContext is taken as the proposed selection; a veto from OnSelectedItemChanging marks
        /// the key handled so the base TreeView never moves. If the source or the predicted element
        /// is not a FrameworkElement, nothing is blocked.
        /// </summary>
        private void RaiseSelectedItemChanging(KeyEventArgs e)
        {
            var isEventArgsSourceNotNull = e.OriginalSource as FrameworkElement;
            if (isEventArgsSourceNotNull != null)
            {
                var nextElement = isEventArgsSourceNotNull.PredictFocus(e.Key == Key.Down ? FocusNavigationDirection.Down : FocusNavigationDirection.Up) as FrameworkElement;
                if (nextElement != null)
                    e.Handled = !OnSelectedItemChanging(nextElement.DataContext);
            }
        }

        /// <summary>
        /// Handled is reset first because the Down and Up helpers set it to true only after
        /// finishing without an exception; a failed lookup therefore leaves the key to the base
        /// TreeView. SelectItem re-enters this method to step over rows that cannot be selected.
        /// </summary>
        private void SelectNextItem(KeyEventArgs e, ExtendedTreeViewItem item)
        {
            e.Handled = false;
            if (e.Key == Key.Down)
            {
                SelectNextDownItem(e, item);
            }
            if (e.Key == Key.Up)
            {
                SelectNextUpItem(e, item);
            }
        }

        /// <summary>
        /// Down order: the first child of an expanded row, otherwise the next sibling, otherwise
        /// the next sibling of the nearest ancestor that has one. Exceptions inside the try, such
        /// as item.Items[0] on an expanded row with no children, are swallowed and leave Handled
        /// false.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void SelectNextDownItem(KeyEventArgs e, ExtendedTreeViewItem item)
        {
            var parent = FindOwner(item);
            // The owner's Items hold data items, not containers, so the container's DataContext is
            // what is looked up; this line and FindOwner run outside the try.
            int currentItemIndex = parent.Items.IndexOf(item.DataContext);
            try
            {
                if (item.IsExpanded)
                {
                    // GetTreeViewItem starting at the expanded row finds the container of its
                    // first data child.
                    var newItem = GetTreeViewItem(item, item.Items[0]);
                    SelectItem(e, newItem);
                }
                else
                {
                    // The last child needs a climb. When the owner is the tree itself there is no
                    // row below, so nothing is selected, yet Handled still becomes true at the end
                    // and the key has no effect.
                    if (currentItemIndex == parent.Items.Count - 1)
                    {
                        var parentAsTreeViewItem = parent as ExtendedTreeViewItem;
                        if (parentAsTreeViewItem != null)
                        {
                            SelectNextDownParentItem(e, parentAsTreeViewItem);
                        }
                    }
                    else
                    {
                        // The next sibling's container is searched from the owner, which can
                        // realize it under virtualization.
                        var newItem = GetTreeViewItem(parent, parent.Items[currentItemIndex + 1]);
                        SelectItem(e, newItem);
                    }
                }
                e.Handled = true;
            }
            catch
            {
                // Item was not found.
            }
        }

        /// <summary>
        /// Up order: the owner row when this is the first child, otherwise the deepest last visible
        /// descendant of the previous sibling. For a first child directly under the tree the cast
        /// gives null, SelectItem ignores it, and Handled still becomes true.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void SelectNextUpItem(KeyEventArgs e, ExtendedTreeViewItem item)
        {
            var parent = FindOwner(item);
            var currentItemIndex = parent.Items.IndexOf(item.DataContext);

            try
            {
                if (currentItemIndex == 0)
                {
                    var parentTreeViewItem = parent as ExtendedTreeViewItem;
                    SelectItem(e, parentTreeViewItem);
                }
                else
                {
                    SelectPreviousItem(e, parent, currentItemIndex);
                }
                e.Handled = true;
            }
            catch
            {
                // Item was not found.
            }
        }

        /// <summary>
        /// Only rows that are visible, enabled and bound to an ISelectableObject are selected; any
        /// other row is stepped over by calling SelectNextItem again in the same direction, so a
        /// run of unselectable rows is passed as a whole. A null container ends the walk without
        /// selecting anything.
        /// </summary>
        private void SelectItem(KeyEventArgs e, ExtendedTreeViewItem newItem)
        {
            if (newItem != null)
            {
                if (newItem.IsVisible && newItem.IsEnabled && (((FrameworkElement)newItem).DataContext is ISelectableObject))
                {
                    // The container's data item is passed to OnSelectedItemChanging here, so
                    // listeners receive data items as NewValue.
                    if (OnSelectedItemChanging(newItem.DataContext))
                    {
                        newItem.IsSelected = true;
                    }
                }
                else
                {
                    SelectNextItem(e, newItem);
                }
            }
        }

        /// <summary>
        /// The owner of a container is its parent row, or the tree for a root-level container; both
        /// are ItemsControls, so callers can index Items the same way at every level.
        /// </summary>
        private static ItemsControl FindOwner(ExtendedTreeViewItem item)
        {
            var parent = (ItemsControl)item.ParentTreeViewItem;
            if (parent == null)
            {
                parent = item.ParentTreeView;
            }

            return parent;
        }

        /// <summary>
        /// Climbs after the last child has been passed: it tries the sibling after parent, and if
        /// parent is itself last it repeats one level up. It stops without selecting when it
        /// reaches a last row whose owner is the tree.
        /// </summary>
        private void SelectNextDownParentItem(KeyEventArgs e, ExtendedTreeViewItem parent)
        {
            var owner = FindOwner(parent);
            if (owner != null)
            {
                // Looked up by DataContext because owner.Items holds data items.
                int parentItemIndex = owner.Items.IndexOf(parent.DataContext);
                if (parentItemIndex < owner.Items.Count - 1)
                {
                    var newItem = GetTreeViewItem(owner, owner.Items[parentItemIndex + 1]);
                    SelectItem(e, newItem);
                }
                else
                {
                    var parentAsTreeViewItem = owner as ExtendedTreeViewItem;
                    if (parentAsTreeViewItem != null)
                    {
                        SelectNextDownParentItem(e, parentAsTreeViewItem);
                    }
                }
            }
        }

        /// <summary>
        /// Passing previousItem.Items.Count as index makes the next call fetch index Count - 1, the
        /// last child, so the recursion descends through expanded last children. Example: the
        /// previous sibling is expanded with 3 children and the last is collapsed; the call with
        /// index 3 fetches child 2 and selects it. An expanded row with no children gives index -1,
        /// which throws into the caller's catch.
        /// </summary>
        private void SelectPreviousItem(KeyEventArgs e, ItemsControl owner, int index)
        {
            var previousItem = GetTreeViewItem(owner, owner.Items[index - 1]);
            if (previousItem.IsExpanded)
            {
                SelectPreviousItem(e, previousItem, previousItem.Items.Count);
                return;
            }

            SelectItem(e, previousItem);
        }

        /// <summary>
        /// The clean up virtualized item event handler.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        internal void CleanUpVirtualizedItemEventHandler(object sender, CleanUpVirtualizedItemEventArgs e)
        {
            // Setting Cancel keeps the container alive. A container is kept when its data item is
            // on the cached SelectedItemPath, or is the DataContext of the items control the
            // selection worker is standing on, so an in-progress selection walk does not lose a
            // container along its way.
            var isInPath = (SelectedItemPath != null) && SelectedItemPath.Any() && SelectedItemPath.Contains(e.Value);
            var isItemsControlFocused = (this._selectedItemWorker != null) && (this._selectedItemWorker.CurrentItemsControl != null) && e.Value == ((FrameworkElement)this._selectedItemWorker.CurrentItemsControl).DataContext;
            e.Cancel = isInPath || isItemsControlFocused;
        }

        /// <summary>
        /// The descriptors_ collection changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Descriptors_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Keeps each descriptor's TreeView back-reference in step with membership in
            // Descriptors. A Reset that carries no OldItems detaches no descriptor.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Reset:
                    if (e.OldItems != null)
                    {
                        foreach (ExtendedTreeViewDescriptor item in e.OldItems)
                        {
                            item.TreeView = null;
                        }
                    }
                    break;
                // Add and, through default, Replace and Move attach every descriptor in NewItems
                // to this tree.
                case NotifyCollectionChangedAction.Add:
                default:
                    if (e.NewItems != null)
                    {
                        foreach (ExtendedTreeViewDescriptor item in e.NewItems)
                        {
                            item.TreeView = this;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Set by CheckIfVirtualized once the template is applied and the tree is loaded; until
        /// then it is false and all non-virtualized branches are taken.
        /// </summary>
        private bool _isVirtualized;
        /// <summary>
        /// True only while OnSelectedItemChanged pushes the base tree's selection into
        /// SelectedItem, so the coerce callback skips the SelectedItemChanging check for a move the
        /// base tree has already made.
        /// </summary>
        private bool _isOnSelectedItemChanged;
        private ExtendedTreeViewDescriptorTypeConverter _typeConverter;
        private Style _extendedTreeViewItemStyle;
        /// <summary>
        /// Per-item expansion entries keyed by data item, found through the key's own equality.
        /// Entries are written only while virtualized, and IsItemExpanded consults them before
        /// anything else.
        /// </summary>
        private Dictionary<Object, ExpandedUnitAction> _specificStatesOfItems = new Dictionary<Object, ExpandedUnitAction>();
        /// <summary>
        /// Result of the last ExpandAllNodes or CollapseAllNodes call; the fallback for items that
        /// have no own or inherited entry. An Items reset sets it back to null.
        /// </summary>
        private ExpandedMassAction _massAction;

        /// <summary>
        /// Gets the type converter.
        /// </summary>
        /// <value>The type converter.</value>
        internal ExtendedTreeViewDescriptorTypeConverter TypeConverter
        {
            get
            {
                // Created once on first read and reused afterwards.
                if (_typeConverter == null)
                {
                    _typeConverter = new ExtendedTreeViewDescriptorTypeConverter();
                }
                return _typeConverter;
            }
        }

        /// <summary>
        /// On first read, builds a style based on the application-level ExtendedTreeViewItem style
        /// and registers it in this tree's Resources under the item type. Containers in this tree
        /// then resolve this local style, and setters can be added to it without touching the
        /// shared one.
        /// </summary>
        internal Style ExtendedTreeViewItemStyle
        {
            get
            {
                if (_extendedTreeViewItemStyle == null)
                {
                    _extendedTreeViewItemStyle = new Style(typeof(ExtendedTreeViewItem));
                    _extendedTreeViewItemStyle.BasedOn = Application.Current.FindResource(typeof(ExtendedTreeViewItem)) as Style;
                    this.Resources.Add(typeof(ExtendedTreeViewItem), _extendedTreeViewItemStyle);
                }
                return _extendedTreeViewItemStyle;
            }
        }
        #region Properties

        /// <summary>
        /// Gets or sets the descriptors.
        /// </summary>
        /// <value>The descriptors.</value>
        public ObservableCollection<ExtendedTreeViewDescriptor> Descriptors { get; set; }

        #endregion

        #region GetContainerForItemOverride

        /// <summary>
        /// When overridden in a derived class, creates or identifies the element that is used to display the given item.
        /// </summary>
        /// <returns>
        /// The element that is used to display the given item.
        /// </returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Containers generated for plain data items are root-level: they point to this tree
            // and have no parent row.
            var ret = new ExtendedTreeViewItem
                          {
                              ParentTreeView = this,
                              ParentTreeViewItem = null
                          };
            return ret;
        }

        #endregion

        /// <summary>
        /// Depth-first search for the container whose DataContext is item, starting at container.
        /// Each TreeViewItem it enters is expanded so that its children get generated. Under a
        /// VirtualizingStackPanel, an unrealized index is forced into view before the generator is
        /// asked again. A child subtree without the item gets its IsExpanded put back, but
        /// container itself and the rows leading to a found item stay expanded. Returns null when
        /// nothing matches.
        /// </summary>
        private ExtendedTreeViewItem GetTreeViewItem(ItemsControl container, Object item)
        {
            if (container != null)
            {
                // The == here compares references, so a distinct object that is merely equal does
                // not match.
                if (container.DataContext == item)
                {
                    return container as ExtendedTreeViewItem;
                }

                var tvi = container as TreeViewItem;

                if (tvi != null && !tvi.IsExpanded)
                {
                    tvi.SetValue(TreeViewItem.IsExpandedProperty, true);
                }

                var itemPanel = SearchItemsPanel(container);
                var virtualizingPanel = itemPanel as VirtualizingStackPanel;

                for (int i = 0, count = container.Items.Count; i < count; i++)
                {
                    // ContainerFromIndex returns null for an index the virtualizing panel has not
                    // realized yet.
                    var subContainer = (TreeViewItem)container.ItemContainerGenerator.ContainerFromIndex(i);
                    if (virtualizingPanel != null)
                    {
                        if (subContainer == null &&
                            virtualizingPanel.ItemContainerGenerator != null &&
                            ((ItemContainerGenerator)virtualizingPanel.ItemContainerGenerator).Items.Count >= i)
                        {
                            // Realizing index i scrolls the panel, after which the generator can
                            // hand out the container.
                            BringIntoView(virtualizingPanel, i);
                            subContainer = (TreeViewItem)container.ItemContainerGenerator.ContainerFromIndex(i);
                        }
                    }
                    else
                    {
                        if (subContainer != null)
                        {
                            // Without virtualization every container already exists, and
                            // BringIntoView only scrolls to it.
                            subContainer.BringIntoView();
                        }
                    }

                    if (subContainer != null)
                    {
                        // Remembered before the recursion, because the recursive call expands
                        // subContainer while searching inside it.
                        var isExpanded = subContainer.IsExpanded;
                        var treeViewItem = GetTreeViewItem(subContainer, item);
                        if (treeViewItem != null)
                        {
                            return treeViewItem;
                        }
                        subContainer.IsExpanded = isExpanded;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the panel that hosts a container's item containers. It first tries a template part
        /// named ItemsHost. If that part is missing and the container is visible, it searches the
        /// visual tree for an ItemsPresenter, with one layout pass if the presenter is not there
        /// yet. The panel is the presenter's first visual child; with no presenter the result is
        /// null.
        /// </summary>
        private static Panel SearchItemsPanel(ItemsControl container)
        {
            // Applying the template first makes its named parts findable even before the container
            // has been laid out.
            container.ApplyTemplate();
            var itemsPresenter = (ItemsPresenter)container.Template.FindName("ItemsHost", container);
            if (itemsPresenter != null)
            {
                itemsPresenter.ApplyTemplate();
            }
            else
            {
                if (container.IsVisible)
                {
                    itemsPresenter = ExtendedVisualTreeHelper.FindVisualChild<ItemsPresenter>(container);
                    if (itemsPresenter == null)
                    {
                        container.UpdateLayout();
                        itemsPresenter = ExtendedVisualTreeHelper.FindVisualChild<ItemsPresenter>(container);
                    }
                }
            }

            var itemsHostPanel = (itemsPresenter != null) ? ((Panel)VisualTreeHelper.GetChild(itemsPresenter, 0)) : null;
            return itemsHostPanel;
        }

        private VirtualizingStackPanel SearchVirtualizingStackPanel()
        {
            // Looks only at the tree's own items host, that is the panel holding the root
            // containers.
            var itemsHostPanel = SearchItemsPanel(this);
            return itemsHostPanel as VirtualizingStackPanel;
        }

        /// <summary>
        /// The reflected BringIndexIntoView method and its fast accessor are static, so the lookup
        /// is done once and shared by every tree.
        /// </summary>
        private static MethodInfo _miVirtualizingPanelBringIntoView;
        private static IFastMethodAccessor _maVirtualizingPanelBringIntoView;
        /// <summary>
        /// Backing delegate for SelectedItemChanging; the event's custom accessors update it
        /// without locks.
        /// </summary>
        private EventHandler<ValueChangingCancelEventArgs> SelectedItemChangingInternal;

        /// <summary>
        /// Brings the into view.
        /// </summary>
        /// <param name="virtualizingPanel">The virtualizing panel.</param>
        /// <param name="i">The i.</param>
        private static void BringIntoView(VirtualizingStackPanel virtualizingPanel, int i)
        {
            // Calls the non-public BringIndexIntoView of VirtualizingStackPanel through a cached
            // fast accessor, which realizes the container at index i. Both the method lookup and
            // the accessor are built lazily on first use.
            if (_miVirtualizingPanelBringIntoView == null)
            {
                _miVirtualizingPanelBringIntoView = typeof(VirtualizingStackPanel).GetMethod("BringIndexIntoView", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            if (_maVirtualizingPanelBringIntoView == null)
            {
                _maVirtualizingPanelBringIntoView = MethodAccessorHelper.GetFastAccessor(_miVirtualizingPanelBringIntoView);
            }
            _maVirtualizingPanelBringIntoView.Execute(virtualizingPanel, i);
        }

        #region IsItemItsOwnContainerOverride

        /// <summary>
        /// Determines if the specified item is (or is eligible to be) its own container.
        /// </summary>
        /// <param name="item">The item to check.</param>
        /// <returns>
        /// true if the item is (or is eligible to be) its own container; otherwise, false.
        /// </returns>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // An ExtendedTreeViewItem placed directly in Items serves as its own container, and
            // this check also wires it to the tree as a root row with no parent row.
            var container = item as ExtendedTreeViewItem;
            if (container == null)
            {
                return false;
            }
            container.ParentTreeView = this;
            container.ParentTreeViewItem = null;
            return true;
        }

        #endregion

        #region IsSynchronizeWithCurrentItem property
        /// <summary>
        /// IsSynchronizeWithCurrentItem Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsSynchronizeWithCurrentItemProperty = DependencyProperty.Register(
            "IsSynchronizeWithCurrentItem",
            typeof(bool),
            typeof(ExtendedTreeView),
            new UIPropertyMetadata(false, IsSynchronizeWithCurrentItem_Changed));

        /// <summary>
        /// IsSynchronizeWithCurrentItem Property.
        /// When true the SelectedValue is based on the CollectionView CurrentItem
        /// When false the SelectedValue must be bound explicitly.
        /// </summary>
        public bool IsSynchronizeWithCurrentItem
        {
            get { return (bool)GetValue(IsSynchronizeWithCurrentItemProperty); }
            set { SetValue(IsSynchronizeWithCurrentItemProperty, value); }
        }

        /// <summary>
        /// Handle the IsSynchronizeWithCurrentItem Changed Value.
        /// </summary>
        /// <param name="obj">the Dependency Object that was just changed.
        /// It is expected to always be a ExtendedTreeView.</param>
        /// <param name="e">Event Arguments for a DependencyPropertyChanged event.</param>
        private static void IsSynchronizeWithCurrentItem_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // CurrentChanged of the Items view is subscribed only while the property is true, so
            // the collection view's current item then drives SelectedItem. Removing a handler that
            // was never added leaves the event unchanged.
            ExtendedTreeView ets = (ExtendedTreeView)obj;
            bool newValue = (bool)e.NewValue;
            if (!newValue)
            {
                ets.Items.CurrentChanged -= ets.Items_CurrentChanged;
            }

            if (newValue)
            {
                ets.Items.CurrentChanged += ets.Items_CurrentChanged;
            }
        }

        /// <summary>
        /// Handles CurrentChanged To Set the SelectedValue.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">Event Arguments for CurrentChanged.</param>
        private void Items_CurrentChanged(object sender, System.EventArgs e)
        {
                    // The assignment goes through OnSelectedItemCoerce, so SelectedItemChanging
                    // listeners can still reject the new current item.
                    SelectedItem = Items.CurrentItem;
        }
        #endregion IsSynchronizeWithCurrentItem property

        #region SelectedItem Property

        /// <summary>
        /// SelectedItem Dependency Property.
        /// </summary>
        public static DependencyProperty SelectedItemProperty = DependencyProperty.Register(
                "SelectedItem",
                typeof(object),
                typeof(ExtendedTreeView),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged, OnSelectedItemCoerce));

        /// <summary>
        /// SelectedItem Property. Get or Sets SelectedItem based on SelectedValue.
        /// If SelectItem does not exist in ExtendedTreeView's ElementCollection return as null.
        /// Use: SelectedItem = (null); No SelectedItem.
        /// </summary>
        public object SelectedItem
        {
            // This property hides the read-only TreeView.SelectedItem; base.SelectedItem, used
            // elsewhere in this class, still reports the base tree's own selection.
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// If SelectedItem value is not present the object with a DPV will return false,
        /// to prevent the previous DPV from being selected or the item from being removed.
        /// </summary>
        /// <param name="obj">Object with dependency properties.</param>
        /// <param name="value">Propsed Coerced Value.</param>
        /// <returns>New Coerced DPV.</returns>
        private static object OnSelectedItemCoerce(DependencyObject obj, object value)
        {
            // Runs on every set. A new value is first offered to SelectedItemChanging, except
            // while the base tree itself drives the change. The current item, if it is a Lanlavik
            // IEditableObject, then gets EndEdit, and a ValidationViewException there also rejects
            // the change. A rejected value returns UnsetValue, so the property keeps its old
            // value. Setting the same value again only refreshes keyboard focus.
            ExtendedTreeView ets = (ExtendedTreeView)obj;
            if (!object.Equals(ets.SelectedItem, value))
            {
                bool isValid = true;
                if (!ets._isOnSelectedItemChanged && !ets.OnSelectedItemChanging(value))
                {
                    isValid = false;
                }
                else
                {
                    var editableObject = ets.SelectedItem as Lanlavik.Data.IEditableObject;
                    if (editableObject != null)
                    {
                        try
                        {
                            editableObject.EndEdit();
                        }
                        catch (ValidationViewException)
                        {
                            isValid = false;
                        }
                    }
                }

                if (!isValid)
                {
                    // A rejection must also bring the binding source back, since with the two-way
                    // binding the source may already hold the rejected value. Its property is read
                    // by reflection and reset to the kept SelectedItem when the two differ.
                    var binding = BindingOperations.GetBindingExpression(ets, SelectedItemProperty);
                    if (binding != null)
                    {
                        var sourceItem = BindingHelper.GetSourceItem(binding);
                        if (!BindingHelper.SourceItemIsNull(sourceItem))
                        {
                            var propertyName = BindingHelper.GetSourcePropertyName(binding);
                            var sourceProperty = sourceItem.GetType().GetProperty(propertyName);
                            var sourceValue = sourceProperty.GetValue(sourceItem, null);
                            if (!object.Equals(sourceValue, ets.SelectedItem))
                            {
                                sourceProperty.SetValue(sourceItem, ets.SelectedItem, null);
                            }
                        }
                    }
                    return DependencyProperty.UnsetValue;
                }
            }
            else
            {
                // Same value: the selection stands, but focus may still need to move to its row.
                ets.UpdateFocusOnSelectedItem();
            }

            return value;
        }

        /// <summary>
        /// SelectedValue was changed so update SelectedItem.
        /// </summary>
        /// <param name="sender">ExtendedTreeView</param>
        /// <param name="e">EventArg for a Value Changed.</param>
        private static void OnSelectedItemChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Every accepted change is mirrored into the visual selection by
            // UpdateSelectedTreeViewItem.
            ExtendedTreeView origin = (ExtendedTreeView)sender;

            origin.UpdateSelectedTreeViewItem();
        }

        /// <summary>
        /// Turns the data-level SelectedItem into a visual selection. A deleted UpdatableObjectBase
        /// is ignored. The item is searched with the current TreeSearchMode; if it is not in the
        /// hierarchy, the method returns before the collection view is touched. Otherwise the path
        /// is cached for CleanUpVirtualizedItemEventHandler. When the base tree's selection
        /// differs, the path is also handed to the selection worker, which realizes and selects the
        /// container through the ScrollIntoView and BringIntoView callbacks.
        /// </summary>
        private void UpdateSelectedTreeViewItem()
        {
            UpdatableObjectBase updatable = SelectedItem as UpdatableObjectBase;
            if (updatable != null && updatable.IsDeletedInternal)
                return;

            if (SelectedItem != null)
            {
                Queue<object> path;

                if (TryToGetSelectedItemPath(out path) == false) return;

                if (path != null && path.Any())
                {
                    this.SelectedItemPath = this.SelectedItemPath = path.ToList();
                }

                // SelectedItem is a data item while base.SelectedItem may be a data item or a
                // container; the comparison is by reference.
                if (SelectedItem != base.SelectedItem)
                {
                    this.SelectedItemWorker.Path = null;
                    this.SelectedItemWorker.Path = path;
                    this.UpdateFocusOnSelectedItem();
                }
            }

            // With synchronization on, the collection view's current item follows the selection,
            // but only for a root-level item, since Items holds only roots.
            if (IsSynchronizeWithCurrentItem)
            {
                if (Items.Contains(SelectedItem))
                {
                    Items.MoveCurrentTo(SelectedItem);
                }
            }
        }

        /// <summary>
        /// Data items from a root down to the selected item, kept after each successful search so
        /// that virtualized containers along it are not recycled.
        /// </summary>
        private List<object> SelectedItemPath { get; set; }
        /// <summary>
        /// Returns false with a null path when the selected item is found nowhere in the hierarchy;
        /// the match is by reference.
        /// </summary>
        private bool TryToGetSelectedItemPath(out Queue<object> path)
        {
            ParentChild node = FindNode(obj => obj == SelectedItem, this.TreeSearchMode);

            if (node != null)
            {
                path = node.GetPath();
                return true;
            }
            else
            {
                path = null;
                return false;
            }
        }

        /// <summary>
        /// Moves keyboard focus to the selected row's header presenter, but only when focus is
        /// already on an ExtendedTreeViewItem or its header presenter, so a selection set from code
        /// does not pull focus from other controls. When the container is found but not yet loaded
        /// under virtualization, focusing waits for its Loaded event.
        /// </summary>
        private void UpdateFocusOnSelectedItem()
        {
            if (TreeViewHasFocus())
            {
                var focusedPresenter = FocusedTreeViewItemPresenter();
                if ((focusedPresenter == null) || (focusedPresenter.DataContext != SelectedItem))
                {
                    // GetTreeViewItem may expand rows along the way to reach the container.
                    var item = GetTreeViewItem(this, SelectedItem);
                    if (item != null)
                    {
                        var presenter = ExtendedVisualTreeHelper.GetChildByType(typeof(ExtendedTreeViewItemHeaderPresenter), item) as ExtendedTreeViewItemHeaderPresenter;
                        if (presenter != null)
                        {
                            presenter.Focus();
                        }
                        else
                        {
                            if (_isVirtualized && !item.IsLoaded)
                            {
                                item.Loaded += Item_Loaded;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same focusing rule as UpdateFocusOnSelectedItem, but for a container already in hand,
        /// and skipped when that container's header presenter already has focus.
        /// </summary>
        private void UpdateFocusOnItem(ExtendedTreeViewItem item)
        {
            if (item != null)
            {
                if (TreeViewHasFocus() && ItemPresenterIsNotFocused(item))
                {
                    var presenter = ExtendedVisualTreeHelper.GetChildByType(typeof(ExtendedTreeViewItemHeaderPresenter), item) as ExtendedTreeViewItemHeaderPresenter;
                    if (presenter != null)
                    {
                        presenter.Focus();
                    }
                    else
                    {
                        if (_isVirtualized && !item.IsLoaded)
                        {
                            item.Loaded += Item_Loaded;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The handler detaches itself first, so each deferred focus request acts on the first
        /// Loaded event only.
        /// </summary>
        void Item_Loaded(object sender, RoutedEventArgs e)
        {
            var item = (ExtendedTreeViewItem)sender;
            item.Loaded -= Item_Loaded;

            var presenter = ExtendedVisualTreeHelper.GetChildByType(typeof(ExtendedTreeViewItemHeaderPresenter), item) as ExtendedTreeViewItemHeaderPresenter;
            if (presenter != null)
            {
                presenter.Focus();
            }
        }

        /// <summary>
        /// Checks only the type of the globally focused element, not which tree it belongs to.
        /// </summary>
        private static Boolean TreeViewHasFocus()
        {
            var focusedElement = Keyboard.FocusedElement as DependencyObject;
            return (focusedElement is ExtendedTreeViewItemHeaderPresenter) || (focusedElement is ExtendedTreeViewItem);
        }

        private static Boolean ItemPresenterIsNotFocused(ExtendedTreeViewItem item)
        {
            bool result = false;
            var focusedPresenter = FocusedTreeViewItemPresenter();

            // Also true when nothing in a header presenter has focus at all.
            if ((focusedPresenter == null) || (focusedPresenter.ExtendedTreeViewItem != item))
                result = true;

            return result;
        }

        private static ExtendedTreeViewItemHeaderPresenter FocusedTreeViewItemPresenter()
        {
            var focusedElement = Keyboard.FocusedElement as DependencyObject;
            return focusedElement as ExtendedTreeViewItemHeaderPresenter;
        }

        #endregion SelectedItem Property

        #region SelectedItemChanging event

        /// <summary>Occurs when the selected item changes = enumeration.
        /// Can be cancelled (e.Cancel)</summary>
        public event EventHandler<ValueChangingCancelEventArgs> SelectedItemChanging
        {
            // Lock-free add: Delegate.Combine builds a new invocation list, and CompareExchange
            // installs it only if the field still holds the list it was built from; otherwise the
            // loop retries with the newer list.
            add
            {
                var handler = this.SelectedItemChangingInternal;
                EventHandler<ValueChangingCancelEventArgs> previous;
                do
                {
                    previous = handler;
                    var combined = (EventHandler<ValueChangingCancelEventArgs>)Delegate.Combine(previous, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.SelectedItemChangingInternal, combined, previous);
                } while (handler != previous);
            }
            // The same retry loop with Delegate.Remove; removing a handler that is not subscribed
            // leaves the list unchanged.
            remove
            {
                var handler = this.SelectedItemChangingInternal;
                EventHandler<ValueChangingCancelEventArgs> previous;
                do
                {
                    previous = handler;
                    var remaining = (EventHandler<ValueChangingCancelEventArgs>)Delegate.Remove(previous, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.SelectedItemChangingInternal, remaining, previous);
                } while (handler != previous);
            }
        }

        /// <summary>Raises the SelectedItemChanging event.</summary>
        internal bool OnSelectedItemChanging(object newValue)
        {
            // Returns true when the change may go ahead. With synchronization on, the collection
            // view gets the first say through OKToChangeCurrent. All handlers then share one args
            // object, so the value of Cancel after the last handler decides.
            if (this.IsSynchronizeWithCurrentItem && !Lanlavik.Windows.Data.Internal.CollectionViewHelper.OKToChangeCurrent(Items))
                return false;

            // OldValue is the current data-level SelectedItem and NewValue the proposed one.
            ValueChangingCancelEventArgs e = new ValueChangingCancelEventArgs(SelectedItem, newValue);
            if (this.SelectedItemChangingInternal != null)
            {
                this.SelectedItemChangingInternal(this, e);
                return !e.Cancel;
            }
            return true;
        }
        #endregion

        #region Selected Item Getting Worker
        /// <summary>
        /// Created lazily with the two callbacks below; its Path and CurrentItemsControl are read
        /// in this class to tell whether a selection walk is pending or under way.
        /// </summary>
        private ItemsControlGettingWorker _selectedItemWorker;

        private ItemsControlGettingWorker SelectedItemWorker
        {
            get
            {
                if (this._selectedItemWorker == null)
                {
                    this._selectedItemWorker = new ItemsControlGettingWorker(this, this.ExtendedTreeViewItemGettingWorker_ScrollIntoView, this.ExtendedTreeViewItemGettingWorker_BringIntoView);
                }
                return this._selectedItemWorker;
            }
        }
        /// <summary>
        /// True only when the worker has no pending path and no current items control.
        /// SelectedItemWorker is never null here, because its getter creates the worker on first
        /// read.
        /// </summary>
        internal bool CanSubItemOpenItselfSyncronously()
        {
            bool result = true;
            if (SelectedItemWorker != null)
            {
                result = (SelectedItemWorker.Path == null) && (SelectedItemWorker.CurrentItemsControl == null);
            }
            return result;
        }
        /// <summary>
        /// Final step for a found container: select it, scroll it into view, and give it focus when
        /// focus is already in a tree row.
        /// </summary>
        private void ExtendedTreeViewItemGettingWorker_BringIntoView(FrameworkElement item)
        {
            ExtendedTreeViewItem tvi = item as ExtendedTreeViewItem;
            if (tvi != null)
            {
                tvi.IsSelected = true;
                tvi.BringIntoView();
                this.UpdateFocusOnItem(tvi);
            }
        }

        /// <summary>
        /// When the container already exists, it is selected at once and the result is false.
        /// Otherwise the result is true only after BringIndexIntoViewPublic has been asked to
        /// realize the item's index. It stays false when the parent is hidden or not loaded, has no
        /// host panel, hosts a non-virtualizing panel, or does not contain the item.
        /// </summary>
        private bool ExtendedTreeViewItemGettingWorker_ScrollIntoView(ItemsControl parentItem, object item)
        {
            ItemContainerGenerator itemContainerGenerator = parentItem.ItemContainerGenerator;
            var ecbvi = itemContainerGenerator.ContainerFromItem(item) as ExtendedTreeViewItem;
            if (ecbvi != null)
            {
                this.ExtendedTreeViewItemGettingWorker_BringIntoView(ecbvi);
                return false;
            }
            else
            {
                if (parentItem.IsVisible && parentItem.IsLoaded)
                {
                    Panel itemsHostPanel = SearchItemsPanel(parentItem);
                    if (itemsHostPanel != null)
                    {
                        VirtualizingStackPanel virtualizingPanel = itemsHostPanel as VirtualizingStackPanel;
                        if (virtualizingPanel != null)
                        {
                            int itemIndex = parentItem.Items.IndexOf(item);
                            if (itemIndex >= 0)
                            {
                                virtualizingPanel.BringIndexIntoViewPublic(itemIndex);
                                return true;
                            }
                            else
                            {
                                // L'item n'a pas été trouvé
                                return false;
                            }
                        }
                        else
                        {
                            // No Virtualizing Stack Panel
                            return false;
                        }
                    }
                    else
                    {
                        // No item host panel
                        return false;
                    }
                }
                else
                {
                    // Scroll viewer not visible
                    return false;
                }
            }
        }
        #endregion

        #region PrepareContainerForItemOverride
        /// <summary>
        /// The cast holds because every container here is an ExtendedTreeViewItem, either made by
        /// GetContainerForItemOverride or accepted by IsItemItsOwnContainerOverride; base
        /// preparation runs first.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            ((ExtendedTreeViewItem)element).PrepareContainerForItemOverride(item);
        }

        #endregion

        #region OnSelectedItemChanged

        /// <summary>
        /// Maps the base tree's selection back into the data-level SelectedItem. A container
        /// selected in the base tree is turned into its data item through the root generator. A
        /// container that generator does not know, such as a nested row, gives UnsetValue and the
        /// change is ignored.
        /// </summary>
        protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e)
        {
            base.OnSelectedItemChanged(e);

            if (SelectedItem != base.SelectedItem)
            {
                object value = base.SelectedItem;
                if (value is ExtendedTreeViewItem)
                {
                    value = base.ItemContainerGenerator.ItemFromContainer((DependencyObject)base.SelectedItem);
                    if (value == DependencyProperty.UnsetValue)
                    {
                        return;
                    }
                }
                // The flag makes OnSelectedItemCoerce skip SelectedItemChanging, since the base
                // tree has already moved; the finally clears it even when the set throws.
                this._isOnSelectedItemChanged = true;
                try
                {
                    this.SelectedItem = value;

                    BindingExpressionBase be = BindingOperations.GetBindingExpression(this, SelectedItemProperty);
                    if (be != null)
                    {
                        // Deferred to DataBind priority: once the binding has settled, the target
                        // is refreshed from the source, and if the resulting SelectedItem is in
                        // the hierarchy the visual selection is updated again. Unattached and
                        // detached bindings are skipped.
                        base.Dispatcher.BeginInvoke((Action)delegate()
                        {
                            ParentChild node;

                            if ((be.Status != BindingStatus.Unattached) && (be.Status != BindingStatus.Detached))
                            {
                                be.UpdateTarget();
                                node = FindNode(obj => obj == SelectedItem);

                                if (node != null)
                                {
                                    this.UpdateSelectedTreeViewItem();
                                }
                            }
                        }, DispatcherPriority.DataBind);
                    }
                }
                finally
                {
                    this._isOnSelectedItemChanged = false;
                }
            }
        }

        #endregion OnSelectedItemChanged

        #region Search

        /// <summary>
        /// Chooses the traversal FindNode uses for every data lookup; the default is breadth-first.
        /// It decides which match wins when the predicate matches several items, and how much of
        /// the hierarchy is enumerated before a hit.
        /// </summary>
        public TreeSearchMode TreeSearchMode
        {
            get { return (TreeSearchMode)GetValue(TreeSearchModeProperty); }
            set { SetValue(TreeSearchModeProperty, value); }
        }

        public static readonly DependencyProperty TreeSearchModeProperty =
          DependencyProperty.Register("TreeSearchMode",
          typeof(TreeSearchMode), typeof(ExtendedTreeView), new FrameworkPropertyMetadata(TreeSearchMode.BreathSearch));

        #region Is expanded management

        /// <summary>
        /// Backing delegate for IsExpandedChanging, with the same lock-free add and remove as
        /// SelectedItemChanging.
        /// </summary>
        private EventHandler<PropertyChangingEventArgs> IsExpandedChangingInternal;

        public event EventHandler<PropertyChangingEventArgs> IsExpandedChanging
        {
            add
            {
                var handler = this.IsExpandedChangingInternal;
                EventHandler<PropertyChangingEventArgs> previous;
                do
                {
                    previous = handler;
                    var combined = (EventHandler<PropertyChangingEventArgs>)Delegate.Combine(previous, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.IsExpandedChangingInternal, combined, previous);
                } while (handler != previous);
            }
            remove
            {
                var handler = this.IsExpandedChangingInternal;
                EventHandler<PropertyChangingEventArgs> previous;
                do
                {
                    previous = handler;
                    var remaining = (EventHandler<PropertyChangingEventArgs>)Delegate.Remove(previous, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.IsExpandedChangingInternal, remaining, previous);
                } while (handler != previous);
            }
        }

        /// <summary>
        /// The delegate is copied to a local first, so an unsubscribe between the null check and
        /// the call cannot leave a null to invoke.
        /// </summary>
        internal void RaiseIsExpandedChanging(PropertyChangingEventArgs e)
        {
            var temp = this.IsExpandedChangingInternal;

            if (temp != null)
            {
                temp(this, e);
            }
        }

        /// <summary>
        /// Precedence, strongest first: an entry for this item; an entry with applyOnSubItems on
        /// the nearest ancestor that has any entry; the last mass action; the bound IsExpanded
        /// value when a binding exists; otherwise false. Example: after CollapseAllNodes then
        /// ExpandNode(A) while virtualized, a grandchild of A finds A's entry with applyOnSubItems
        /// and reports true. An item outside A falls back to the mass action and reports false.
        /// </summary>
        internal bool IsItemExpanded(ExtendedTreeViewItem item)
        {
            ExpandedUnitAction eua;
            bool res = false;
            var binding = System.Windows.Data.BindingOperations.GetBinding(item, TreeViewItem.IsExpandedProperty);

            if (binding != null)
            {
                res = item.IsExpanded;
            }

            if (_specificStatesOfItems.TryGetValue(item.DataContext, out eua))
            {
                res = eua._isExpanded;
            }
            else
            {
                bool ue;
                if (TryFindExpandedStateOnParent(item, out ue))
                {
                    res = ue;
                }
                else
                {
                    Boolean? me = FindExpandedStateOnMassAction();
                    if (me != null)
                    {
                        res = me.Value;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Walks up ParentTreeViewItem links, and the first ancestor with any entry decides. If
        /// that entry applies to sub-items, its state is returned; otherwise the walk ends with no
        /// result. An ancestor's own-only entry therefore shields the item from entries higher up.
        /// </summary>
        private bool TryFindExpandedStateOnParent(ExtendedTreeViewItem item, out bool isExpanded)
        {
            ExpandedUnitAction eua;
            bool res = false;
            isExpanded = false;
            ExtendedTreeViewItem parentItem = item.ParentTreeViewItem;

            while (CheckItemAndContext(parentItem) && !res)
            {
                if (_specificStatesOfItems.TryGetValue(parentItem.DataContext, out eua))
                {
                    if (eua._applyOnSubItems)
                    {
                        isExpanded = eua._isExpanded;
                        res = true;
                    }
                    else
                    {
                        // A null parentItem ends the loop through CheckItemAndContext.
                        parentItem = null;
                    }
                }
                else
                {
                    parentItem = parentItem.ParentTreeViewItem;
                }
            }

            return res;
        }

        /// <summary>
        /// Stops the walk at a missing row or DataContext, and at objects whose type is named
        /// NamedObject, the WPF internal placeholder type used for values such as the disconnected
        /// item.
        /// </summary>
        private static bool CheckItemAndContext(ExtendedTreeViewItem item)
        {
            return (item != null) && (!item.GetType().Name.Equals("NamedObject")) &&
                (item.DataContext != null) && (!item.DataContext.GetType().Name.Equals("NamedObject"));
        }

        private Boolean? FindExpandedStateOnMassAction()
        {
            Boolean? res = null;

            // Null means no mass action has happened since the last reset.
            if (_massAction != null)
            {
                res = _massAction._isExpandingNodes;
            }
            return res;
        }

        #region Item management

        /// <summary>
        /// Records a state that applies to the item alone, not to its sub-items.
        /// </summary>
        internal void RegisterItemExpandedState(object source, Boolean isExpanded)
        {
            RegisterItemExpandedState(source, isExpanded, false);
        }

        /// <summary>
        /// Recorded only while virtualized; an existing entry for the same item is replaced. If an
        /// entry that covered sub-items is replaced by one that does not, the old state is first
        /// pushed down as inherited entries on the item's direct children. Example: A had (true,
        /// sub-items); registering (false) for A gives each child of A the entry (true, sub-items)
        /// and A the entry (false).
        /// </summary>
        internal void RegisterItemExpandedState(object source, Boolean isExpanded, Boolean applyOnSubItems)
        {
            if (_isVirtualized)
            {
                ExpandedUnitAction expandedUnitAction;

                if (_specificStatesOfItems.TryGetValue(source, out expandedUnitAction))
                {
                    if (!applyOnSubItems && expandedUnitAction._applyOnSubItems)
                    {
                        TrySaveSubItemsExpandedState(source, expandedUnitAction._isExpanded);
                    }

                    _specificStatesOfItems.Remove(source);
                }

                _specificStatesOfItems.Add(source, new ExpandedUnitAction(isExpanded, applyOnSubItems));
            }
        }

        /// <summary>
        /// Drops only the item's own entry, so its state falls back to ancestors and the mass
        /// action; nothing happens when not virtualized.
        /// </summary>
        internal void RemoveItemExpandedState(object source)
        {
            if (_isVirtualized)
            {
                if (_specificStatesOfItems.ContainsKey(source))
                {
                    _specificStatesOfItems.Remove(source);
                }
            }
        }

        /// <summary>
        /// Uses the tree's root-level generator, so only a realized root item has its children
        /// recorded; for any other item nothing is saved.
        /// </summary>
        private void TrySaveSubItemsExpandedState(object source, Boolean isExpanded)
        {
            var container = this.ItemContainerGenerator.ContainerFromItem(source) as ExtendedTreeViewItem;
            if (container != null)
            {
                foreach (var subItem in container.Items)
                {
                    RegisterItemExpandedState(subItem, isExpanded, true);
                }
            }
        }

        #endregion

        #region Mass actions

        /// <summary>
        /// Clears all per-item states so the mass action becomes the fallback for every node. Under
        /// virtualization only realized roots are expanded directly, and the others use _massAction
        /// once realized. Otherwise missing root containers are realized through GetTreeViewItem,
        /// and a root it cannot realize is skipped.
        /// </summary>
        public void ExpandAllNodes()
        {
            _specificStatesOfItems.Clear();
            _massAction = new ExpandedMassAction(true);
            ExtendedTreeViewItem tempItem;

            foreach (var item in this.Items)
            {
                if (_isVirtualized)
                {
                    tempItem = this.ItemContainerGenerator.ContainerFromItem(item) as ExtendedTreeViewItem;
                    if (tempItem != null)
                    {
                        tempItem.ExpandVirtualizedItem();
                    }
                }
                else
                {
                    tempItem = this.ItemContainerGenerator.ContainerFromItem(item) as ExtendedTreeViewItem;
                    if (tempItem == null)
                    {
                        // GetTreeViewItem starts at the tree and may expand rows while searching
                        // for the root's container.
                        tempItem = GetTreeViewItem(this, item);
                    }
                    if (tempItem != null)
                    {
                        tempItem.ExpandItem();
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of ExpandAllNodes with a collapse mass action, except that without virtualization
        /// a root whose container is not generated is skipped rather than searched for.
        /// </summary>
        public void CollapseAllNodes()
        {
            _specificStatesOfItems.Clear();
            _massAction = new ExpandedMassAction(false);
            ExtendedTreeViewItem tempItem;

            foreach (var item in this.Items)
            {
                tempItem = this.ItemContainerGenerator.ContainerFromItem(item) as ExtendedTreeViewItem;
                if (_isVirtualized)
                {
                    if (tempItem != null)
                    {
                        tempItem.CollapseVirtualizedItem();
                    }
                }
                else
                    if (tempItem != null)
                    {
                        tempItem.CollapseItem();
                    }
            }
        }

        #endregion

        #region Specific actions

        /// <summary>
        /// Virtualized: the state is recorded first for the node and, through applyOnSubItems, for
        /// its subtree, so rows realized later still open. The container is then looked up, loading
        /// sub-items along its path, and expanded if found. Non-virtualized: the container is
        /// looked up the same way and expanded directly. A node missing from the hierarchy makes
        /// GetContainer throw InvalidOperationException, after the state was already recorded.
        /// </summary>
        public void ExpandNode(Object node)
        {
            if (_isVirtualized)
            {
                this.RegisterItemExpandedState(node, true, true);
                var item = this.GetContainer(node, true);
                if (item != null)
                {
                    item.ExpandVirtualizedItemWithSaving();
                }
            }
            else
            {
                var item = this.GetContainer(node, true);
                item.ExpandItem();
            }
        }

        /// <summary>
        /// Same two branches as ExpandNode, with a collapsed state.
        /// </summary>
        public void CollapseNode(Object node)
        {
            if (_isVirtualized)
            {
                this.RegisterItemExpandedState(node, false, true);
                var item = this.GetContainer(node, true);
                if (item != null)
                {
                    item.CollapseVirtualizedItemWithSaving();
                }
            }
            else
            {
                var item = this.GetContainer(node, true);
                item.CollapseItem();
            }
        }

        #endregion

        #endregion

        #region Depth first search
        /// <summary>
        /// Every GetContainer overload funnels into the predicate form, using a reference-equality
        /// predicate for a node. An omitted mode means the TreeSearchMode property, and an omitted
        /// isDisplay means null, except for the predicate-and-mode overload, which passes false.
        /// </summary>
        public ExtendedTreeViewItem GetContainer(Object node)
        {
            return GetContainer(obj => obj == node);
        }

        public ExtendedTreeViewItem GetContainer(Object node, Boolean isDisplay)
        {
            return GetContainer(obj => obj == node, isDisplay);
        }

        public ExtendedTreeViewItem GetContainer(Object node, TreeSearchMode mode)
        {
            return GetContainer(obj => obj == node, mode);
        }

        public ExtendedTreeViewItem GetContainer(Object node, TreeSearchMode mode, Boolean? isDisplay)
        {
            return GetContainer(obj => obj == node, mode, isDisplay);
        }

        public ExtendedTreeViewItem GetContainer(Predicate<Object> predicate)
        {
            return GetContainer(predicate, this.TreeSearchMode, null);
        }

        public ExtendedTreeViewItem GetContainer(Predicate<Object> predicate, Boolean isDisplay)
        {
            return GetContainer(predicate, this.TreeSearchMode, isDisplay);
        }

        public ExtendedTreeViewItem GetContainer(Predicate<Object> predicate, TreeSearchMode mode)
        {
            return GetContainer(predicate, mode, false);
        }

        /// <summary>
        /// Finds the node's data path, then realizes containers level by level. The root container
        /// comes from the tree's generator or, failing that, from GetTreeViewItem. Each deeper
        /// level is reached through LoadSubItems on the current container and its generator. Throws
        /// when no data item matches; returns null when any level yields no container.
        /// </summary>
        public ExtendedTreeViewItem GetContainer(Predicate<Object> predicate, TreeSearchMode mode, Boolean? isDisplay)
        {
            var node = FindNode(predicate, mode);
            if (node == null)
            {
                throw new InvalidOperationException("Required node was not found in TreeView");
            }
            var path = node.GetPath();
            if (path == null || path.Count == 0)
            {
                return null;
            }
            // The path starts with the root-level data item, so dequeuing it leaves the chain
            // below the root.
            var rootItem = path.Dequeue();
            var root = ItemContainerGenerator.ContainerFromItem(rootItem) as ExtendedTreeViewItem;
            if (root == null)
            {
                // The search for the root container starts from the tree itself.
                root = this.GetTreeViewItem(this, rootItem);
            }

            if (root == null)
                return null;

            return GetContainer(path, root, isDisplay);
        }

        private ExtendedTreeViewItem GetContainer(Queue<object> path, ExtendedTreeViewItem root)
        {
            return GetContainer(path, root, false);
        }

        /// <summary>
        /// An empty queue means root is the target itself. The same isDisplay is handed to
        /// LoadSubItems at every level.
        /// </summary>
        private ExtendedTreeViewItem GetContainer(Queue<object> path, ExtendedTreeViewItem root, Boolean? isDisplay)
        {
            if (path.Count == 0)
            {
                return root;
            }
            root.LoadSubItems(isDisplay);
            var parentItem = path.Dequeue();
            var parent = root.ItemContainerGenerator.ContainerFromItem(parentItem) as ExtendedTreeViewItem;
            if (parent == null)
            {
                return null;
            }
            return GetContainer(path, parent, isDisplay);
        }

        #endregion

        #region FIND NODE

        /// <summary>
        /// Each strategy returns a ParentChild whose Parent chain leads back to a root item, or
        /// null when nothing matches; an unknown mode finds nothing.
        /// </summary>
        private ParentChild FindNode(Predicate<Object> predicate, TreeSearchMode mode)
        {
            switch (mode)
            {
                case TreeSearchMode.BreathSearch:
                    return BreathFindNode(predicate);
                case TreeSearchMode.PrefixDepthSearch:
                case TreeSearchMode.PostfixDepthSearch:
                case TreeSearchMode.LeafOnlySearch:
                    {
                        return RecursiveDepthFindNode(predicate, mode);
                    }
                case TreeSearchMode.IterativeDepthSearch:
                    {
                        return IterativeDepthFindNode(predicate);
                    }
                default:
                    return null;
            }
        }

        private ParentChild FindNode(Predicate<Object> predicate)
        {
            return FindNode(predicate, this.TreeSearchMode);
        }

        #region Breath-first search

        /// <summary>
        /// Level-order search: every root is checked before any child, so among several matches the
        /// shallowest wins, and the earliest in order at that depth. Children are fetched through
        /// GetSubItems only for items that did not match.
        /// </summary>
        private ParentChild BreathFindNode(Predicate<Object> predicate)
        {
            if (this.HasItems)
            {
                var queue = new Queue<ParentChild>();
                foreach (var item in this.Items)
                {
                    queue.Enqueue(new ParentChild { Parent = null, Child = item });
                }
                while (queue.Count > 0)
                {
                    var parentChild = queue.Dequeue();
                    if (predicate(parentChild.Child))
                    {
                        return parentChild;
                    }
                    var subItems = GetSubItems(parentChild.Child);
                    if (subItems != null)
                    {
                        foreach (var subItem in subItems)
                        {
                            queue.Enqueue(new ParentChild { Parent = parentChild, Child = subItem });
                        }
                    }
                }
            }
            return null;
        }

        #endregion

        #region Depth-first search

        /// <summary>
        /// Runs the chosen recursive strategy on each root in turn and returns the first hit; roots
        /// after the one that yields a node are not searched.
        /// </summary>
        private ParentChild RecursiveDepthFindNode(Predicate<Object> predicate, TreeSearchMode mode)
        {
            if (this.HasItems)
            {
                foreach (var item in this.Items)
                {
                    ParentChild node;
                    switch (mode)
                    {
                        case TreeSearchMode.PostfixDepthSearch:
                            node = PostfixDepthFindNode(predicate, new ParentChild { Parent = null, Child = item });
                            break;
                        case TreeSearchMode.LeafOnlySearch:
                            node = LeafOnlyFindNode(predicate, new ParentChild { Parent = null, Child = item });
                            break;
                        case TreeSearchMode.PrefixDepthSearch:
                        default:
                            node = PrefixDepthFindNode(predicate, new ParentChild { Parent = null, Child = item });
                            break;
                    }
                    if (node != null)
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        #endregion

        #region Iterative Depth-first search

        /// <summary>
        /// Stack-based depth-first search. Roots and children are pushed in order and popped
        /// last-first, so the last root and last children are visited first. Example: roots R1 and
        /// R2 both match; this returns R2 where PrefixDepthSearch returns R1. It uses no recursion,
        /// so deep hierarchies do not grow the call stack.
        /// </summary>
        private ParentChild IterativeDepthFindNode(Predicate<Object> predicate)
        {
            if (this.HasItems)
            {
                var stack = new Stack<ParentChild>();
                foreach (var item in this.Items)
                {
                    stack.Push(new ParentChild { Parent = null, Child = item });
                }
                while (stack.Count > 0)
                {
                    var parentChild = stack.Pop();
                    if (predicate(parentChild.Child))
                    {
                        return parentChild;
                    }
                    var subItems = GetSubItems(parentChild.Child);
                    if (subItems != null)
                    {
                        foreach (var subItem in subItems)
                        {
                            stack.Push(new ParentChild { Parent = parentChild, Child = subItem });
                        }
                    }
                }
            }
            return null;
        }

        #endregion

        #region Prefix depth-first search

        /// <summary>
        /// Tests the node before its children, so an ancestor wins over a matching descendant;
        /// recursion depth grows with the depth of the hierarchy.
        /// </summary>
        private ParentChild PrefixDepthFindNode(Predicate<Object> predicate, ParentChild parentChild)
        {
            if (predicate(parentChild.Child))
            {
                return parentChild;
            }

            var subItems = GetSubItems(parentChild.Child);
            foreach (var item in subItems)
            {
                var node = PrefixDepthFindNode(predicate, new ParentChild { Parent = parentChild, Child = item });
                if (node != null)
                {
                    return node;
                }
            }
            return null;
        }

        #endregion

        #region Postfix Depth-first Search

        /// <summary>
        /// Searches the children before the node itself, so a matching descendant wins over its
        /// ancestors. Example: A with child B, both matching; prefix search returns A, postfix
        /// search returns B.
        /// </summary>
        private ParentChild PostfixDepthFindNode(Predicate<Object> predicate, ParentChild parentChild)
        {
            var subItems = GetSubItems(parentChild.Child);
            foreach (var item in subItems)
            {
                var node = PostfixDepthFindNode(predicate, new ParentChild { Parent = parentChild, Child = item });
                if (node != null)
                {
                    return node;
                }
            }

            return predicate(parentChild.Child) ? parentChild : null;
        }

        #endregion

        #region Leaf-only Depth-first Search

        /// <summary>
        /// Only nodes with no sub-items, null or empty, are tested, so an inner node is never
        /// returned even when it matches.
        /// </summary>
        private ParentChild LeafOnlyFindNode(Predicate<Object> predicate, ParentChild parentChild)
        {
            var subItems = GetSubItems(parentChild.Child);
            if ((subItems == null) || (!subItems.Any()))
            {
                if (predicate(parentChild.Child))
                {
                    return parentChild;
                }
            }
            if (subItems == null)
            {
                return null;
            }
            foreach (var item in subItems)
            {
                var node = LeafOnlyFindNode(predicate, new ParentChild { Parent = parentChild, Child = item });
                if (node != null)
                {
                    return node;
                }
            }
            return null;
        }

        #endregion

        #endregion

        #endregion

        #region ExtendedTreeViewDescriptorFactory
        private ExtendedTreeViewDescriptorFactory _extendedTreeViewDescriptorFactoryInternal;

        /// <summary>
        /// Created on first sub-item lookup over the Descriptors collection current at that moment.
        /// </summary>
        private ExtendedTreeViewDescriptorFactory _extendedTreeViewDescriptorFactory
        {
            get
            {
                if (_extendedTreeViewDescriptorFactoryInternal == null)
                {
                    _extendedTreeViewDescriptorFactoryInternal = new ExtendedTreeViewDescriptorFactory(this.Descriptors);
                }
                return _extendedTreeViewDescriptorFactoryInternal;
            }
        }
        #endregion ExtendedTreeViewDescriptorFactory

        #region GetSubItems

        /// <summary>
        /// A MenuActionBase exposes its children through its own Items; every other object is
        /// resolved by the descriptor factory from the configured descriptors, and that result is
        /// passed through as is.
        /// </summary>
        public IEnumerable<Object> GetSubItems(Object obj)
        {
            MenuActionBase menu = (obj as MenuActionBase);
            if (menu != null)
            {
                return menu.Items.Cast<object>();
            }

            return this._extendedTreeViewDescriptorFactory.GetSubItems(obj);
        }

        #endregion GetSubItems

        #region OnItemsChanged

        /// <summary>
        /// Raises the ItemsChanged event.
        /// </summary>
        /// <param name="e">Arguments of the event.</param>
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            // Keeps the expansion bookkeeping in step with root items before the base class
            // updates its containers. A reset drops every per-item entry and the mass action, and
            // removed or replaced roots lose their own entries; entries for deeper items stay.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Reset:
                    this._massAction = null;
                    this._specificStatesOfItems.Clear();
                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Remove:
                    foreach (var item in e.OldItems)
                    {
                        if (this._specificStatesOfItems.ContainsKey(item))
                        {
                            this._specificStatesOfItems.Remove(item);
                        }
                    }
                    break;
            }
            base.OnItemsChanged(e);
        }
        #endregion OnItemsChanged
        #region Scrolling

        /// <summary>
        /// Null leaves the scroll viewer's own setting alone; a non-null value is pushed to the
        /// template's ScrollViewer now and again whenever a new one is attached.
        /// </summary>
        private Nullable<Boolean> _handlesMouseWheelScrolling = null;
        public Nullable<Boolean> HandlesMouseWheelScrolling
        {
            get { return this._handlesMouseWheelScrolling; }
            set
            {
                if (_handlesMouseWheelScrolling != value)
                {
                    _handlesMouseWheelScrolling = value;
                    if (_handlesMouseWheelScrolling != null)
                    {
                        SetHandlesMouseWheelScrollingOnInternalScrollViewer();
                    }
                }
            }
        }

        private ScrollViewer _internalScrollViewer;

        /// <summary>
        /// The ScrollChanged subscription moves from the old viewer to the new one, so
        /// horizontal-reset handling follows the current template.
        /// </summary>
        protected internal ScrollViewer InternalScrollViewer
        {
            get { return _internalScrollViewer; }
            set
            {
                if (_internalScrollViewer != value)
                {
                    if (_internalScrollViewer != null)
                    {
                        _internalScrollViewer.ScrollChanged -= TreeViewScrollViewerScrollChanged;
                    }
                    _internalScrollViewer = value;
                    SetHandlesMouseWheelScrollingOnInternalScrollViewer();
                    if (_internalScrollViewer != null)
                    {
                        _internalScrollViewer.ScrollChanged += TreeViewScrollViewerScrollChanged;
                    }
                }
            }
        }

        /// <summary>
        /// The property is looked up with both public and non-public flags and set by reflection;
        /// nothing happens until both a viewer and a non-null value exist.
        /// </summary>
        private void SetHandlesMouseWheelScrollingOnInternalScrollViewer()
        {
            if ((_internalScrollViewer != null) && _handlesMouseWheelScrolling != null)
            {
                Type svType = _internalScrollViewer.GetType();
                PropertyInfo pi = svType.GetProperty("HandlesMouseWheelScrolling", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                pi.SetValue(_internalScrollViewer, _handlesMouseWheelScrolling.Value, null);
            }
        }

        /// <summary>
        /// Captures the named scroll viewer part, which is null when the template has none, and
        /// decides virtualization. Finding the items host needs the tree loaded, so when it is not
        /// loaded yet the check waits for the first Loaded event.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var scrollViewer = this.Template.FindName("PART_TreeViewScrollViewer", this);
            Dispatcher.BeginInvoke(new Action(() => { }));
            this.InternalScrollViewer = scrollViewer as ScrollViewer;
            // l'include contenant le ExtendedTreeView peut ne pas être loadé lorsque ApplyTemplate est appelé
            if (this.IsLoaded)
            {
                CheckIfVirtualized();
            }
            else
            {
                Loaded += TreeViewCheckIfVirtualized_Loaded;
            }
        }

        /// <summary>
        /// Detaches itself after one run; a later template change reruns the check through
        /// OnApplyTemplate.
        /// </summary>
        private void TreeViewCheckIfVirtualized_Loaded(object sender, RoutedEventArgs e)
        {
            CheckIfVirtualized();
            Loaded -= TreeViewCheckIfVirtualized_Loaded;
        }

        /// <summary>
        /// Virtualized means the root items host is a VirtualizingStackPanel; no host panel counts
        /// as not virtualized.
        /// </summary>
        private void CheckIfVirtualized()
        {
            var virtualizingPanel = this.SearchVirtualizingStackPanel();
            if (virtualizingPanel != null)
            {
                _isVirtualized = true;
            }
            else
            {
                _isVirtualized = false;
            }
        }

        /// <summary>
        /// Horizontal offset that TreeViewScrollViewerScrollChanged restores when
        /// TreeViewResetHorizScroll is set.
        /// </summary>
        private double _treeViewHorizScrollPos;
        protected internal double TreeViewHorizScrollPos
        {
            get { return this._treeViewHorizScrollPos; }
            set { this._treeViewHorizScrollPos = value; }
        }

        /// <summary>
        /// A one-shot request: set it to have the horizontal offset restored on the next scroll
        /// change.
        /// </summary>
        private Boolean _treeViewResetHorizScroll;
        public Boolean TreeViewResetHorizScroll
        {
            get { return this._treeViewResetHorizScroll; }
            set { this._treeViewResetHorizScroll = value; }
        }

        /// <summary>
        /// Every scroll change clears the flag, so each request restores the offset at most once,
        /// right after the next ScrollChanged event.
        /// </summary>
        private void TreeViewScrollViewerScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (this.TreeViewResetHorizScroll)
                this.InternalScrollViewer.ScrollToHorizontalOffset(this.TreeViewHorizScrollPos);
            this.TreeViewResetHorizScroll = false;
        }
        #endregion Scrolling
    }
}
