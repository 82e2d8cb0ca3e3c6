using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Lanlavik;
using Lanlavik.Collections;
using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Themes;
using Microsoft.Windows.Controls.Primitives;
using Microsoft.Windows.Controls;
using Microsoft.Windows.Themes;
using DataGrid = Microsoft.Windows.Controls.DataGrid;
using DataGridBoundColumn = Microsoft.Windows.Controls.DataGridBoundColumn;
using DataGridCell = Microsoft.Windows.Controls.DataGridCell;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;
using DataGridCellsPresenter = Microsoft.Windows.Controls.Primitives.DataGridCellsPresenter;
using DataGridRow = Microsoft.Windows.Controls.DataGridRow;
using DataGridSelectionMode = Microsoft.Windows.Controls.DataGridSelectionMode;
using Selector = System.Windows.Controls.Primitives.Selector;
using Action = System.Action;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// A DisplayDataItemsControl control is a control that exactly works in the same way as <see cref="DataGrid" />
    /// except that it can allow various way to display data (list, group, ...etc).
    /// </summary>
    [TemplatePart(Name = "DG_ScrollViewer", Type = typeof(ScrollViewer))]
    public class DisplayDataItemsControl : ExtendedDataGrid
    {
        #region fields

        /// <summary>
        /// True if the change view mode process is active
        /// </summary>
        private bool _viewModeChanging;

        /// <summary>
        /// True if synchronization of select items between DataGrid and ListView is active
        /// </summary>
        private bool _selectionChanging;

        /// <summary>
        /// ToolTip displayed on the images
        /// </summary>
        private ToolTip _tooltip;

        /// <summary>
        /// Indicates whether the items source of the list view is connected.
        /// </summary>
        public static bool IsListViewItemsSourceConnected = false;

        private bool _itemsChangedReset;

        /// <summary>
        /// True if the ListVew is loaded in memory (not really displayed, just in datacontext and [VisualTree.Parent == null])
        /// </summary>
        /// <remarks>
        /// This is the way to manage ListView bindings than we can't do directly in XAML.
        /// </remarks>
        private bool _isListViewLoaded;

        /// <summary>
        /// Internal list view to display ImageViewMode
        /// </summary>
        private ExtendedListView _internalListView;

        /// <summary>
        /// Binding for picture path in case of image view mode display
        /// </summary>
        private Binding _imagePathBinding;

        /// <summary>
        /// Defines the DependencyProperty for the IsMultipleSelectedItem property.
        /// </summary>
        public static readonly DependencyProperty IsMultipleSelectedItemProperty = DependencyProperty.RegisterAttached("IsMultipleSelectedItem",
                                                                                                                       typeof (bool),
                                                                                                                       typeof (
                                                                                                                           DisplayDataItemsControl
                                                                                                                           ),
                                                                                                                       new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Visible item path in case of image view mode display
        /// </summary>
        private string _visibleItemPath;

        /// <summary>
        /// Binding for the image title
        /// </summary>
        private Binding _imageTitleBinding;

        private DispatcherOperation _scrollIntoSelectedItemDispatcher;

        /// <summary>
        /// Value of CanUserAddRows before switching to an image view mode
        /// </summary>
        private bool? _oldCanUserAddRows;

        #endregion

        #region ctors

        static DisplayDataItemsControl()
        {
            Type type = typeof (DisplayDataItemsControl);
            ViewModeProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(ViewMode_Changed));
            // Extended selection is the default so the grid and the thumbnails can both hold
            // several selected items.
            SelectionModeProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(DataGridSelectionMode.Extended));
        }
        #endregion

        #region Overridden methods

        public DisplayDataItemsControl()
        {
            Loaded += DisplayDataItemsControl_Loaded;
        }

        private void DisplayDataItemsControl_Loaded(object sender, RoutedEventArgs e)
        {
            ChangeGroupStyle();
        }

        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            base.OnPreviewMouseWheel(e);

            // After scrolling, the list view's selection anchor is reset, but only when the
            // selected item has a realized container.
            if (SelectedItem != null && e.Handled == false)
            {
                ListBoxItem selectedListViewItem = InternalListView.ItemContainerGenerator.ContainerFromItem(SelectedItem) as ListBoxItem;
                if (selectedListViewItem != null)
                {
                    InternalListView.UpdateAnchor();
                }
            }
        }

        /// <summary>
        /// In image mode focus is moved to the selected thumbnail instead of the grid. If its
        /// container is not generated yet, the attempt is repeated once at Loaded priority. No
        /// focus is set when nothing is selected.
        /// </summary>
        protected override void OnGotKeyboardFocusInternal(KeyboardFocusChangedEventArgs e)
        {
            //Utilisation du contrôle en mode affichage image : on met le selecteigonItem  en focus.
            if (IsImageViewMode(ViewMode))
            {
                if (SelectedItem != null)
                {
                    ListBoxItem selectedIcon = InternalListView.ItemContainerGenerator.ContainerFromItem(SelectedItem) as ListBoxItem;
                    if (selectedIcon != null)
                    {
                        selectedIcon.BringIntoView();
                        InternalListView.UpdateAnchor();
                        selectedIcon.Focus();
                    }
                    else
                    {
                        Dispatcher.BeginInvoke(DispatcherPriority.Loaded, (Action) delegate
                            {
                                selectedIcon = InternalListView.ItemContainerGenerator.ContainerFromItem(SelectedItem) as ListBoxItem;
                                if (selectedIcon != null)
                                {
                                    selectedIcon.BringIntoView();
                                    InternalListView.UpdateAnchor();
                                    selectedIcon.Focus();
                                }
                            });
                    }
                }
            }
            else
            {
                base.OnGotKeyboardFocusInternal(e);
            }
        }

        /// <summary>
        /// Processes a request to add the specified item to the selection.
        /// </summary>
        /// <param name="item"> The item to add to the selection.</param>
        /// <returns> True if the item was selected, false otherwise.</returns>
        /// <remarks>
        /// Add item in selectedItems only.
        /// </remarks>
        protected sealed override bool RealSelectedItemsAdd(object item)
        {
            var result = base.RealSelectedItemsAdd(item);
            if (result)
            {
                if (DisplayDataItemsControl.IsImageViewMode(this.ViewMode) && item != null)
                {
                    DependencyObject container = this.InternalListView.ItemContainerGenerator.ContainerFromItem(item);
                    if (container != null)
                    {
                        SetIsMultipleSelectedItem(container, true);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Processes a request to remove the specified items from the selection.
        /// </summary>
        /// <param name="item"> The items to remove from the selection.</param>
        protected sealed override bool RealSelectedItemsRemove(object item)
        {
            bool result = base.RealSelectedItemsRemove(item);
            if (result)
            {
                if (DisplayDataItemsControl.IsImageViewMode(this.ViewMode) && item != null)
                {
                    // The container is found by index rather than by item. The index comes from
                    // the grid's Items, so it must match the list view's item order, which holds
                    // while the list view is bound to this grid's ItemsSource.
                    var index = Items.IndexOf(item);
                    if (index != -1)
                    {
                        DependencyObject container = this.InternalListView.ItemContainerGenerator.ContainerFromIndex(index);
                        if (container != null)
                        {
                            SetIsMultipleSelectedItem(container, false);
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        #region Private properties
        /// <summary>
        /// Gets Image Control content.
        /// </summary>
        public Image ContentImage
        {
            // Each access creates a new Image bound to the picture path, so every thumbnail gets
            // its own element.
            get
            {
                Image image = new Image {ToolTip = _tooltip};

                if (_imagePathBinding != null)
                    image.SetBinding(Image.SourceProperty, _imagePathBinding);

                return (image);
            }
        }
        /// <summary>
        /// Gets Title Image Control content.
        /// </summary>
        public FrameworkElement ContentTitleImage
        {
            get
            {
                // The title's height is capped per image size: 30, 36 or 44. Touch and other modes
                // get no cap.
                ExtendedTextBlock title = new ExtendedTextBlock { TextAlignment = TextAlignment.Left, TextWrapping = TextWrapping.WrapWithOverflow, TextTrimming = TextTrimming.CharacterEllipsis };
    
                if (ViewMode.Id == "ImageWithSmallSize")
                {
                    title.MaxHeight = 30.0;
                }
                else if (ViewMode.Id == "ImageWithNormalSize")
                {
                    title.MaxHeight = 36.0;
                }
                else if (ViewMode.Id == "ImageWithLargeSize")
                {
                    title.MaxHeight = 44.0;
                }
                if (_imageTitleBinding != null)
                    title.SetBinding(TextBlock.TextProperty, _imageTitleBinding);
                return (title);
            }
        }
        #endregion

        #region Internal properties

        /// <summary>
        /// Gets the internal list view.
        /// </summary>
        internal ExtendedListView InternalListView
        {
            get
            {
                if (_internalListView == null)
                    InitializeFromTemplate();

                return (_internalListView);
            }
        }

        /// <summary>
        /// The list view lives inside the template of the DG_ScrollViewer part, so it can only be
        /// found after both templates are applied. Until then InternalListView stays null and
        /// callers must allow for that.
        /// </summary>
        private void InitializeFromTemplate()
        {
            if (Template != null)
            {
                var elt = Template.FindName("DG_ScrollViewer", this) as Control;
                if (elt != null)
                    InitializeFromTemplateScrollViewer(elt);
            }
        }

        private void InitializeFromTemplateScrollViewer(Control scrollViewer)
        {
            _internalListView = scrollViewer.Template.FindName("PART_ListView", scrollViewer) as ExtendedListView;

            // If the scroll viewer's own template is not built yet, the lookup is retried once it
            // has loaded. If the scroll viewer is already loaded and PART_ListView is still
            // absent, _internalListView is null here and the next line throws.
            if (_internalListView == null && scrollViewer.IsLoaded == false)
            {
                scrollViewer.Loaded -= scrollViewer_Loaded;
                scrollViewer.Loaded += scrollViewer_Loaded;
            }
            else
            {
                if (DesignModeHelper.IsInDesignMode == false)
                    _internalListView.MouseDoubleClick += listView_MouseDoubleClick;

                if (IsImageViewMode(ViewMode) == true)
                {
                    LoadListView();
                    SynchronizeSelectedItems();
                }
            }
        }

        /// <summary>
        /// The grid selection wins when it has items; otherwise any selection already made in the
        /// list view is taken over.
        /// </summary>
        private void SynchronizeSelectedItems()
        {
            if (SelectedItems.Count > 0)
                SynchronizeSelectedItemsToListView();
            else
                SynchronizeSelectedItemsToDataGrid();
        }

        private void scrollViewer_Loaded(object sender, RoutedEventArgs e)
        {
            Control scrollViewer = (Control)sender;
            scrollViewer.Loaded -= scrollViewer_Loaded;

            InitializeFromTemplateScrollViewer(scrollViewer);
        }
        #endregion

        #region Internal events

        #region ImageDoubleClick event

        /// <summary>
        /// ImageDoubleClick event.
        /// </summary>
        public event EventHandler ImageDoubleClick;
        /// <summary>
        /// Raises the ImageDoubleClick event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected void OnImageDoubleClick(EventArgs e)
        {
            EventHandler handler = ImageDoubleClick;
            if (handler != null)
                handler(this, e);
        }

        private void listView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ExtendedListView listView = (ExtendedListView)sender;

            //On lance l'evenement MouseDoubleClick seulement si on est sur un Item
            if (e.MouseDevice.Target is Image && !(listView.InputHitTest(e.GetPosition(listView)) is Microsoft.Windows.Themes.BulletChrome))
                OnImageDoubleClick(EventArgs.Empty);
        }

        #endregion

        #region AddingItemClick event

        /// <summary>
        /// AddingItemClick event.
        /// </summary>
        public event EventHandler AddingItemClick;

        /// <summary>
        /// Raises the AddingItemClick event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected void OnAddingItemClick(EventArgs e)
        {
            EventHandler handler = AddingItemClick;
            if (handler != null)
                handler(this, e);
        }

        #endregion

        #endregion

        #region Overridden methods

        /// <summary>
        /// Raises the <see cref="ItemsControl.ItemsChanged"/> event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            // The flag is true only while the base class handles the change, and is reset in
            // finally even if it throws. OnSelectionChanged reads it to tell selection changes
            // caused by the items themselves from user selection.
            _itemsChangedReset = true;
            try
            {
                base.OnItemsChanged(e);
            }
            finally
            {
                _itemsChangedReset = false;
            }

            // A new item in image mode cannot be edited inline in a row, so AddingItemClick is
            // raised instead. The IsLoaded check keeps it from firing while the control is still
            // being filled.
            if (IsLoaded == true && ViewMode != null && e.Action == NotifyCollectionChangedAction.Add && IsImageViewMode(ViewMode))
            {
                OnAddingItemClick(EventArgs.Empty);
            }
        }
        #endregion

        #region Internal properties

        /// <summary>
        /// Gets or sets the mode used to display the data.
        /// </summary>
        public DisplayDataMode ViewMode
        {
            get { return (DisplayDataMode)GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }

        /// <summary>
        /// Switches between grid and image display. _viewModeChanging is set for the whole switch,
        /// and cleared in finally, so list view selection events raised by the rebinding are not
        /// copied back into the grid.
        /// </summary>
        private static void ViewMode_Changed(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            DisplayDataItemsControl ddic = (DisplayDataItemsControl)sender;

            DisplayDataMode value = (DisplayDataMode)e.NewValue;
            DisplayDataMode old_value = (DisplayDataMode)e.OldValue;

            ddic._viewModeChanging = true;
            try
            {
                ExtendedListView listView = ddic.InternalListView;
                if (listView != null)
                {
                    IEditableCollectionView view = ddic.Items;
                    if (view.IsAddingNew)
                        view.CancelNew();
                    if (view.IsEditingItem)
                        view.CancelEdit();
                }

                if (IsImageViewMode(value))
                {
                    //DisplayDataItemsControl utilisait avant un ListBox dans le template en mode image (PART_ListView) et totalement masqué en dehors de ce mode.
                    //On utilise maintenant un ListView en interne et on le charge "en mémoire" seulement dans le mode image (plus performant à l'affichage, car plus léger).
                    if (!IsImageViewMode(old_value))
                    {
                        ddic.LoadListView();
                        ddic._oldCanUserAddRows = ddic.CanUserAddRows;
                    }

                    if (listView != null)
                        ddic.SynchronizeSelectedItemsToListView();

                    // In image mode the current item is chosen by UpdateSelectedItem, not by the
                    // grid following CurrentItem; it is turned back on when leaving image mode.
                    ddic.IsSynchronizedWithCurrentItem = false;

                    ddic.CanUserAddRows = false;

                    if (ddic.FooterDescription != null)
                        ddic.FooterDescription.Visibility = Visibility.Hidden;
                    
                    // Deferred to Loaded priority because the list view containers do not exist
                    // yet at this point, so scrolling now would have nothing to scroll to.
                    ddic.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, (Action)delegate
                    {
                        if (ddic.SelectedItem != null)
                        {
                            ddic.InternalListView.ScrollIntoView(ddic.SelectedItem);
                        }
                    }
                    );
                }
                else
                {
                    // The selection is pulled back from the list view after detaching its handler,
                    // so the grid additions are not echoed back to it.
                    ddic.UnloadListView();

                    ddic.IsSynchronizedWithCurrentItem = true;

                    ddic.SynchronizeSelectedItemsToDataGrid();

                    if (ddic._oldCanUserAddRows.HasValue)
                        ddic.CanUserAddRows = ddic._oldCanUserAddRows.Value;

                    if (ddic.FooterDescription != null)
                        ddic.FooterDescription.Visibility = Visibility.Visible;

                    // The ItemsSource and SelectionMode bindings set in LoadListView are cleared
                    // so the hidden list view no longer generates containers for the grid's items.
                    if (listView != null)
                    {
                        listView.ClearValue(ItemsControl.ItemsSourceProperty);
                        listView.ClearValue(ListBox.SelectionModeProperty);
                    }
                    if (ddic.SelectedItem != null)
                        ddic.ScrollIntoSelectedItem();
                }

                if (ddic.IsLoaded == true)
                    ddic.ChangeGroupStyle();
            }
            finally
            {
                ddic._viewModeChanging = false;
            }
        }

        /// <summary>
        /// Adds every list view selection missing from the grid inside one
        /// Begin/EndUpdateSelectedItems batch. The batch is opened only if none is open, so a
        /// caller's batch is not ended early. Nothing is removed from the grid.
        /// </summary>
        private void SynchronizeSelectedItemsToDataGrid()
        {
            if (_internalListView != null)
            {
                bool isUpdated = IsUpdatingSelectedItems;
                if (!isUpdated)
                    BeginUpdateSelectedItems();
                try
                {
                    foreach (object item in _internalListView.SelectedItems)
                    {
                        if (SelectedItems.Contains(item) == false)
                            SelectedItems.Add(item);
                    }
                }
                finally
                {
                    if (!isUpdated)
                        EndUpdateSelectedItemsInternal();
                }
            }
        }

        /// <summary>
        /// Copies the grid selection onto the list view by adding and removing items in turn. The
        /// multiple-selection marker is set at Loaded priority because containers may not be
        /// generated yet. ContainerFromItem can still return null then, and such items are
        /// skipped.
        /// </summary>
        private void SynchronizeSelectedItemsToListView()
        {
            if (_internalListView != null)
            {
                _internalListView.SelectedItem = SelectedItem;

                foreach (object item in Items)
                {
                    if (_internalListView.SelectedItems.Contains(item) == false && SelectedItems.Contains(item) == true)
                        _internalListView.SelectedItems.Add(item);
                    if (_internalListView.SelectedItems.Contains(item) == true && SelectedItems.Contains(item) == false)
                        _internalListView.SelectedItems.Remove(item);
                    if (RealSelectedItems.Contains(item))
                    {
                        Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action<object>(target =>
                            {
                                DependencyObject container = _internalListView.ItemContainerGenerator.ContainerFromItem(target);
                                if (container != null)
                                    SetIsMultipleSelectedItem(container, true);
                            }), DispatcherPriority.Loaded, item);
                    }
                }
            }
        }

        /// <summary>
        /// Idempotent: it binds the list view's ItemsSource and converted SelectionMode to this
        /// grid and hooks its SelectionChanged only once until UnloadListView runs. UnloadListView
        /// detaches only the handler; the bindings stay in place.
        /// </summary>
        private void LoadListView()
        {
            if (_isListViewLoaded == false && _internalListView != null)
            {
                _isListViewLoaded = true;
                _internalListView.SelectionChanged += ListView_SelectionChanged;
                Binding binding = new Binding(DataGrid.SelectionModeProperty.Name);
                binding.Source = this;
                binding.Converter = new DisplayDataItemsControlSelectionModeConverter();
                _internalListView.SetBinding(ListView.SelectionModeProperty, binding);
                binding = new Binding(ItemsControl.ItemsSourceProperty.Name);
                binding.Source = this;
                _internalListView.SetBinding(ListView.ItemsSourceProperty, binding);
            }
        }

        private void UnloadListView()
        {
            if (_isListViewLoaded == true && _internalListView != null)
            {
                _internalListView.SelectionChanged -= ListView_SelectionChanged;
                _isListViewLoaded = false;
            }
        }

        /// <summary>
        /// Gets or sets the img path binding.
        /// </summary>
        /// <value>The img path binding.</value>
        public Binding ImagePathBinding
        {
            get
            {
                return (_imagePathBinding);
            }
            set
            {
                if (_imagePathBinding != value)
                {
                    // The setter overwrites the Converter of the supplied binding with an image
                    // source converter, so a converter set by the caller is lost.
                    if (value != null)
                        value.Converter = new ImageSourceConverter();

                    _imagePathBinding = value;
                }
            }
        }

        /// <summary>
        /// Returns true/false flag that indicates whether the specified item is selected.
        /// </summary>
        /// <param name="obj"> The item that we are checking.</param>
        /// <returns> Flag indicating whether the specified item is selected.</returns>
        public static bool GetIsMultipleSelectedItem(DependencyObject obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return (bool) obj.GetValue(IsMultipleSelectedItemProperty);
        }

        /// <summary>
        /// Sets/clears the selection state of the specified item.
        /// </summary>
        /// <param name="obj"> The item that we are setting/clearing flag for.</param>
        /// <param name="value"> A flag that indicates whether it is selected or not.</param>
        public static void SetIsMultipleSelectedItem(DependencyObject obj, bool value)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            obj.SetValue(IsMultipleSelectedItemProperty, value);
        }

        /// <summary>
        /// Gets or sets visible item path in case of image view mode display
        /// </summary>
        public string VisibleItemPath
        {
            get { return _visibleItemPath; }
            set
            {
                if (value == null)
                    throw new NullReferenceException("VisibleItemPath is null");

                _visibleItemPath = value;

                // Setting a path replaces any existing filter on Items and refreshes the view with
                // the new path.
                Items.Filter = FilterContains;
            }
        }
        /// <summary>
        /// Gets or sets the image title binding.
        /// </summary>
        /// <value>The img title binding.</value>
        public Binding ImageTitleBinding
        {
            get
            {
                return (_imageTitleBinding);
            }
            set
            {
                _imageTitleBinding = value;
            }
        }

        /// <summary>
        /// Touch counts as an image mode together with the three sizes, so all image-only behaviour
        /// also applies to it.
        /// </summary>
        internal static bool IsImageViewMode(DisplayDataMode viewMode)
        {
            return viewMode != null && (viewMode.Id == "ImageWithSmallSize" || viewMode.Id == "ImageWithNormalSize" 
                || viewMode.Id == "ImageWithLargeSize" || viewMode.Id == "Touch");
        }
        #endregion

        #region Internal methods

        #region OnNavigateKeyDown
        /// <summary>
        /// Raises the <see cref="ExtendedControl.NavigateKeyDown"/> event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected internal override void OnNavigateKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            //En mode image onNavigateKeyDown element par element est géré plus loin dans le process de edititng en mode image grid 
            if (DisplayDataItemsControl.IsImageViewMode(ViewMode) == false)
                base.OnNavigateKeyDown(e);
        }
        #endregion

        #endregion
        #region Overridden methods

        #region OnStyleChanged

        /// <summary>
        /// Raises the StyleChanged event
        /// </summary>
        /// <param name="oldStyle">The old style</param>
        /// <param name="newStyle">The new style</param>
        protected override void OnStyleChanged(Style oldStyle, Style newStyle)
        {
            // A new style brings a new template and a new list view, so the old one is detached
            // and dropped. It is looked up again on the next access.
            if (_internalListView != null)
            {
                _internalListView.MouseDoubleClick -= listView_MouseDoubleClick;
                UnloadListView();
                _internalListView = null;
            }
            base.OnStyleChanged(oldStyle, newStyle);
        }
        #endregion

        #region OnApplyTemplate

        /// <see cref="FrameworkElement.OnApplyTemplate" />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            InitializeFromTemplate();

            //Construction des template : Edition / Tooltip
            if (ToolTipService.GetIsEnabled(this) == true)
                BuildToolTip();
            // This subscription is added on every template application without removing the
            // previous one, so a reapplied template makes later column additions produce their
            // tooltip rows more than once.
            Columns.CollectionChanged += Columns_CollectionChanged;
        }
        #endregion

        #region OnSelectionChanged

        /// <see cref="Selector.SelectionChanged" />
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            base.OnSelectionChanged(e);

            // Only image modes need the list view kept in step, and only when the change did not
            // come from the list view itself (_selectionChanging). The SelectionChanged handler is
            // detached for the whole update and reattached in finally, so these writes do not come
            // back through ListView_SelectionChanged.
            if (_selectionChanging == false && IsImageViewMode(ViewMode) == true)
            {
                UnloadListView();
                try
                {
                    switch (SelectionMode)
                    {
                        case DataGridSelectionMode.Extended:
                            {
                                // During OnItemsChanged the grid may raise selection changes for
                                // items that no longer exist. Reflecting them here would push
                                // stale items into the list view, so they are ignored while
                                // _itemsChangedReset is set.
                                if (!_itemsChangedReset)
                                {
                                    // Reflection of selected items
                                    foreach (object item in e.RemovedItems)
                                       InternalListView.SelectedItems.Remove(item);

                                    foreach (object item in e.AddedItems)
                                    {
                                        if (!InternalListView.SelectedItems.Contains(item))
                                            InternalListView.SelectedItems.Add(item);
                                    }
                                }

                            } break;
                        case DataGridSelectionMode.Single:
                            {
                                if (e.AddedItems.Count > 0)
                                    InternalListView.SelectedItem = e.AddedItems[0];
                                else if (e.RemovedItems.Count > 0 && InternalListView.SelectedItem == e.RemovedItems[0])
                                    InternalListView.SelectedItem = null;
                            } break;
                        // Only Single and Extended are handled. Any other SelectionMode value
                        // fails loudly instead of leaving the two selections out of step.
                        default:
                            throw new InvalidOperationException("New mode has been added to DataGridSelectionMode and should be managed !");
                    }
                }
                finally
                {
                    LoadListView();
                }
            }
        }
        #endregion

        #region ScrollIntoSelectedItem
        /// <summary>
        /// In image mode the scroll happens only when the list view is loaded and visible. If the
        /// selected container is not realized, one Background-priority attempt is queued, and any
        /// earlier pending one is aborted so rapid changes scroll only once.
        /// </summary>
        protected override void ScrollIntoSelectedItemInternal()
        {
            if (IsImageViewMode(ViewMode) == false)
            {
                base.ScrollIntoSelectedItemInternal();
            }
            else
            {
                if (IsImageViewMode(ViewMode) == true && InternalListView.IsLoaded == true && InternalListView.IsVisible == true)
                {
                    ListViewItem selectedIcon = SelectedIndex >= 0 ? (ListViewItem)InternalListView.ItemContainerGenerator.ContainerFromIndex(SelectedIndex) : null;

                    if (selectedIcon != null)
                    {
                        InternalListView.ScrollIntoView(SelectedItem);
                    }
                    else
                    {
                        if (_scrollIntoSelectedItemDispatcher != null)
                            _scrollIntoSelectedItemDispatcher.Abort();

                        _scrollIntoSelectedItemDispatcher = Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)delegate
                            {
                                _scrollIntoSelectedItemDispatcher = null;
                                if (InternalScrollHost != null && InternalScrollHost.ComputedVerticalScrollBarVisibility == Visibility.Visible && SelectedItem != null && IsVisible == true)
                                    InternalListView.ScrollIntoView(SelectedItem);
                            });
                    }
                }
            }
        }
        #endregion

        #region OnPreviewMouseLeftButtonDown

        /// <summary>
        /// Static, so it is shared by every instance. It holds the thumbnail under the current
        /// left-button press only until the press ends.
        /// </summary>
        private static ListViewItem _listViewItemOver;

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            if (IsImageViewMode(ViewMode) == true)
            {
                // The click usually hits a child element of the thumbnail, so the visual tree is
                // walked up to the enclosing ListViewItem. Non-Visual sources such as text runs
                // are not walked, leaving the field null.
                DependencyObject parent = (DependencyObject)e.OriginalSource;

                //L'objet sur lequel on a cliqué n'est pas forcément un ListViewItem , il peut s'agir d'un objet fils
                _listViewItemOver = parent as ListViewItem;
                if (parent is Visual)
                {
                    while (parent != null && _listViewItemOver == null)
                    {
                        parent = VisualTreeHelper.GetParent(parent);
                        if (_listViewItemOver == null)
                            _listViewItemOver = parent as ListViewItem;
                    }
                }
            }

            base.OnPreviewMouseLeftButtonDown(e);

            // The remembered item is valid only for the click that set it. It is cleared when the
            // click is handled or the button is released so UpdateSelectedItem does not use a
            // stale one.
            if (e.Handled == true)
                _listViewItemOver = null;
        }

        /// <see cref="UIElement.OnPreviewMouseLeftButtonUp" />
        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);

            _listViewItemOver = null;
        }
        #endregion

        #region OnPreviewKeyDown

        /// <see cref="Control.OnPreviewKeyDown" />
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            if (IsImageViewMode(ViewMode) == true)
            {
                // Touch mode skips thumbnail keyboard navigation and only blocks Delete, so items
                // cannot be deleted from the keyboard there.
                if (ViewMode != null && ViewMode.Id == "Touch")
                {
                    if (e.Key == Key.Delete)
                        e.Handled = true;

                    base.OnPreviewKeyDown(e);
                    return;
                }

                NavigateTo(e);
            }

            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Cf KeyDown dans Process Edititng en mode Visu Image.
        /// </summary>
        /// <param name="e"></param>
        private void NavigateTo(KeyEventArgs e)
        {
            // Check if the keyboard focus is within the grid and if so return the row, and also switch to the
            // editing cell if necessary.
            ListBoxItem currentIcon = null;
            DependencyObject focusedElement = e.OriginalSource as DependencyObject;
            while (currentIcon == null && focusedElement != null)
            {
                currentIcon = focusedElement as ListBoxItem;
                focusedElement = VisualTreeHelper.GetParent(focusedElement);
            }
            if (currentIcon != null)
            {
                switch (e.Key)
                {
                    case Key.Up:
                        break;
                    // Left on the first thumbnail of a row jumps to the end of the row above,
                    // except on the top row, where the key is left to default handling.
                    case Key.Left:
                        {
                            if (InternalListView.IsLeftmostItem(currentIcon) && !InternalListView.IsTopmostItem(currentIcon))
                            {
                                ListBoxItem predictItem = currentIcon.PredictFocus(FocusNavigationDirection.Up) as ListBoxItem;
                                InternalListView.MoveSelectionToLineEnd(predictItem);
                                e.Handled = true;
                            }
                        }
                        break;
                    // Right on the last thumbnail of a row wraps to the start of the next row. On
                    // the last row, or on the very last item, the key is swallowed so focus does
                    // not leave the list.
                    case Key.Right:
                        {
                            if (InternalListView.IsRightmostItem(currentIcon))
                            {
                                if (!InternalListView.IsBottommostItem(currentIcon))
                                {
                                    ListBoxItem predictItem = currentIcon.PredictFocus(FocusNavigationDirection.Down) as ListBoxItem;
                                    InternalListView.MoveSelectionToLineStart(predictItem);
                                    e.Handled = true;
                                }
                                else
                                {
                                    e.Handled = true;
                                }
                            }
                            else if (InternalListView.ItemContainerGenerator.IndexFromContainer(currentIcon) == (Items.Count - 1))
                            {
                                e.Handled = true;
                            }
                        }
                        break;
                    case Key.Home:
                        // Ctrl+Home focuses the first item. Without Shift it also resets the
                        // anchor and current item so a later Shift range starts there.
                        // Ctrl+Shift+Home only moves the focus. If the first container is not
                        // realized, no focus is set.
                        if ((e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                        {
                            ListBoxItem firstContainer = InternalListView.ItemContainerGenerator.ContainerFromIndex(0) as ListBoxItem;
                            if (firstContainer != null)
                                firstContainer.Focus();
                            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Shift) != ModifierKeys.Shift)
                            {
                                InternalListView.UpdateAnchor();
                                Items.MoveCurrentToFirst();
                            }
                            e.Handled = true;
                        }
                        else
                        {
                            InternalListView.MoveSelectionToLineStart(currentIcon);
                            e.Handled = true;
                        }
                        break;
                    // PageUp and PageDown jump to the first and last item. Nothing is focused if
                    // that container is not realized.
                    case Key.PageUp:
                        {
                            IInputElement firstElement = InternalListView.ItemContainerGenerator.ContainerFromIndex(0) as IInputElement;
                            if (firstElement != null)
                                firstElement.Focus();
                            e.Handled = true;
                        }
                        break;
                    case Key.PageDown:
                        {
                            IInputElement lastElement = InternalListView.ItemContainerGenerator.ContainerFromIndex(Items.Count - 1) as IInputElement;
                            if (lastElement != null)
                                lastElement.Focus();
                            e.Handled = true;
                        }
                        break;
                    case Key.End:
                        if ((e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                        {
                            ListBoxItem lastContainer = InternalListView.ItemContainerGenerator.ContainerFromIndex(Items.Count - 1) as ListBoxItem;
                            if (lastContainer != null)
                                lastContainer.Focus();
                            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Shift) != ModifierKeys.Shift)
                            {
                                InternalListView.UpdateAnchor();
                                Items.MoveCurrentToLast();
                            }
                            e.Handled = true;
                        }
                        else
                        {
                            InternalListView.MoveSelectionToLineEnd(currentIcon);
                            e.Handled = true;
                        }
                        break;
                    // Delete is swallowed in image mode so it cannot delete rows through the
                    // grid's default handling.
                    case Key.Delete:
                        e.Handled = true;
                        break;
                    default:
                        break;
                }
            }

            
        }

        /// <summary>
        /// Updates the selected item according to the specified arguments.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        /// <param name="selectedItemsCountOld">The previous count of selected items.</param>
        /// <returns>The selected item.</returns>
        protected override object UpdateSelectedItem(SelectionChangedEventArgs e, int selectedItemsCountOld)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            object selectedItem = null;

            //Cette partie a pour but de corriger le CurrentItem en VisuImage. En effet, le comportement de base est que le dernier item sélectionné devient le CurrentItem 
            //We'll work with the item selected (not the click).
            if (IsImageViewMode(ViewMode) && e.AddedItems.Count > 0 && IsExtendedSelectionOnSelectedItem)
            {
                // In image mode the clicked thumbnail becomes the selected item when it is among
                // those added. Otherwise, with several selected, the last added item is used. In
                // every other case the base class decides.
                if (_listViewItemOver != null && e.AddedItems.Contains(_listViewItemOver.Content))
                    selectedItem = _listViewItemOver.Content;
                else if (SelectedItems.Count > 1) //Satisfait : mélange de click+down => current item devient spinner
                    selectedItem = e.AddedItems[e.AddedItems.Count - 1];
            }

            if (selectedItem == null)
                selectedItem = base.UpdateSelectedItem(e, selectedItemsCountOld);

            return (selectedItem);
        }
        #endregion

        #endregion
        #region Internal properties

        #region ToolTipLabelColumnWidth
        /// <summary>
        /// Gets or sets the width of the column used for display labels in ToolTip.
        /// </summary>
        /// <value>
        /// The width of the column used for display labels in ToolTip.
        /// </value>
        public int ToolTipLabelColumnWidth
        {
            get { return (int)base.GetValue(ToolTipLabelColumnWidthProperty); }
            set { base.SetValue(ToolTipLabelColumnWidthProperty, value); }
        }

        /// <summary>
        /// Defines the ToolTipLabelColumnWidth dependency property
        /// </summary>
        public static readonly DependencyProperty ToolTipLabelColumnWidthProperty =
            DependencyProperty.Register("ToolTipLabelColumnWidth", typeof(int), typeof(DisplayDataItemsControl), new UIPropertyMetadata(180));
        #endregion

        #region ToolTipInformationColumnWidth
        /// <summary>
        /// Gets or sets the width of the column used for display information in ToolTip.
        /// </summary>
        /// <value>
        /// The width of the column used for display information in ToolTip.
        /// </value>
        public int ToolTipInformationColumnWidth
        {
            get { return (int)base.GetValue(ToolTipInformationColumnWidthProperty); }
            set { base.SetValue(ToolTipInformationColumnWidthProperty, value); }
        }


        /// <summary>
        /// Defines the ToolTipInformationColumnWidth dependency property
        /// </summary>
        public static readonly DependencyProperty ToolTipInformationColumnWidthProperty =
            DependencyProperty.Register("ToolTipInformationColumnWidth", typeof(int), typeof(DisplayDataItemsControl), new UIPropertyMetadata(150));
        #endregion

        #endregion

        #region Overridden methods

        #region Private methods

        /// <summary>
        /// Build the ToolTip control.
        /// </summary>
        private void BuildToolTip()
        {
            // The tooltip is built once, from the columns present when the template is applied.
            // Every image from ContentImage shares this single instance.
            _tooltip = new ToolTip();

            TablePanel tabToolTip = new TablePanel();
            tabToolTip.VerticalMargin = 0.0;
            // The label and value widths are read only here, so later changes to
            // ToolTipLabelColumnWidth or ToolTipInformationColumnWidth do not affect a tooltip
            // that is already built.
            tabToolTip.TableColumnDefinitions.Add(new TableColumnDefinition() { Width = ToolTipLabelColumnWidth });
            tabToolTip.TableColumnDefinitions.Add(new TableColumnDefinition() { Width = ToolTipInformationColumnWidth, HorizontalAlignment = HorizontalAlignment.Left });

            foreach (DataGridColumn column in Columns)
            {
                TableRowForDataGridColumnHelper.AddTableRowAssociatedToTheColumnInTablePanel(column, tabToolTip);
            }

            //Assignation du template au Display
            _tooltip.BeginInit();
            _tooltip.Content = tabToolTip;
            _tooltip.EndInit();
        }

        /// <summary>
        /// Change GroupStyle if display mode is ImageView
        /// </summary>
        private void ChangeGroupStyle()
        {
            // In image mode the group header style is moved from the grid to the list view; in
            // other modes it is moved back. The grid style is added only when it is missing, so
            // repeated calls do not stack duplicates. Repeated calls in image mode do add the list
            // view style again each time.
            if(InternalListView != null)
            {
                if (IsImageViewMode(this.ViewMode) == true)
                {
                    GroupStyle.Clear();
                    var style = (GroupStyle)ThemeHelper.FindResource("ListViewGroupDescriptionsHeaderStyle");
                    this.InternalListView.GroupStyle.Add(style);
                }
                else
                {
                    var style = (GroupStyle) ThemeHelper.FindResource("DataGridGroupDescriptionsHeaderStyle");
                    if (GroupStyle.Contains(style) == false)
                    {
                        this.InternalListView.GroupStyle.Clear();
                        GroupStyle.Add(style);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps an item only when the property named by VisibleItemPath is true or Visible. A
        /// missing property fails with a null reference from GetProperty; a null value or any type
        /// other than bool or Visibility throws.
        /// </summary>
        private bool FilterContains(object de)
        {
            //On recupère la propriété
            object value = de.GetType().GetProperty(_visibleItemPath).GetValue(de, null);

            if (value == null)
                throw new NullReferenceException(_visibleItemPath + " not exist.");

            if (value is bool)
                return (bool)value;

            if (value is Visibility)
                return (Visibility)value == Visibility.Visible;

            throw new NullReferenceException("The type of " + _visibleItemPath + " is not correct (bool or Visibility is expected.");
        }
        #endregion
        #endregion

        #region Private events methods
        /// <summary>
        /// Mirrors list view selection back into the grid. Skipped while the view mode is switching
        /// or while selection is already being synchronized, so the grid's own OnSelectionChanged
        /// does not bounce the change back into the list view in an endless loop.
        /// </summary>
        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_viewModeChanging == false && _selectionChanging == false)
            {
                _selectionChanging = true;
                try
                {
                    //Dans ce cas on synchronise à la main sur le currentItem du DataGrid ...
                    //On synchronise les SelectedItems du ListView sur ceux du DataGrid ...
                    if (SelectionMode == DataGridSelectionMode.Single)
                    {
                        SelectedItem = InternalListView.SelectedItem;
                    }
                    else
                    {
                        bool isUpdated = IsUpdatingSelectedItems;
                        if (!isUpdated)
                            BeginUpdateSelectedItems();
                        try
                        {
                            // When a range of several items is added and its first item lies
                            // before the current SelectedIndex, the user extended the selection
                            // backwards. The items are then added last to first so the order of
                            // SelectedItems follows the order of the gesture.
                            bool inReverseDirection = false;
                            if (e.AddedItems.Count > 1)
                            {
                                int firstNewItemIndex = Items.IndexOf(e.AddedItems[0]);

                                if (firstNewItemIndex < SelectedIndex)
                                    inReverseDirection = true;
                            }

                            if (inReverseDirection == true)
                            {
                                //On traite la selection dans le sens inverse pour conserver l'ordre des sélections
                                for (int i = e.AddedItems.Count - 1; i >= 0; i--)
                                {
                                    var item = e.AddedItems[i];
                                    if (SelectedItems.Contains(item) == false)
                                        SelectedItems.Add(item);
                                }
                            }
                            else
                            {
                                for (int i = 0; i < e.AddedItems.Count; i++)
                                {
                                    var item = e.AddedItems[i];
                                    if (SelectedItems.Contains(item) == false)
                                        SelectedItems.Add(item);
                                }
                            }
                            // Removed items are dropped from the grid except during a
                            // Control-click with no current item in the list view, where the list
                            // view may report removals that the grid selection should keep.
                            if (((CollectionView)InternalListView.Items).CurrentItem != null || (Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.Control)
                            {
                                foreach (object item in e.RemovedItems)
                                    SelectedItems.Remove(item);
                            }
                        }
                        finally
                        {
                            if (!isUpdated)
                                EndUpdateSelectedItemsInternal();
                        }

                        //Synchronisation du listview
                        ////////////////////////////////////////////////////////////////////////////
                        { //scope
                            // Items selected in the grid but not in the list view are inserted at
                            // the front, in grid order, so both collections begin with the same
                            // items. For example, grid [A, B, C] and list view [C] give list view
                            // [A, B, C].
                            int newIndex = 0;
                            for (int i = 0; i < SelectedItems.Count; i++)
                            {
                                object item = SelectedItems[i];
                                if (InternalListView.SelectedItems.Contains(item) == false)
                                {
                                    InternalListView.SelectedItems.Insert(newIndex, item);
                                    newIndex++;
                                }
                            }
                        } // end
                    }
                }
                finally
                {
                    _selectionChanging = false;
                }
            }
        }
        
        /// <summary>
        /// Handles the CollectionChanged event of the Columns collection.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void Columns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only added columns get tooltip rows; removed or moved columns leave their rows in
            // the tooltip. Columns added before the tooltip is built are covered because
            // BuildToolTip walks all columns.
            if(e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                TablePanel tooltipContent = null;
                if (_tooltip != null && _tooltip.Content != null)
                    tooltipContent = (TablePanel)_tooltip.Content;

                for (int i = 0; i < e.NewItems.Count; i++)
                {
                    DataGridColumn column = (DataGridColumn) e.NewItems[i];

                    if (_tooltip != null && _tooltip.Content != null)
                        TableRowForDataGridColumnHelper.AddTableRowAssociatedToTheColumnInTablePanel(column, tooltipContent);
                }
            }
        }
        #endregion
    }
}
