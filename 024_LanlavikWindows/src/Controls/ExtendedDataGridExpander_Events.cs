/*
 * Shows one group of an ExtendedDataGrid as an expander, with three converters that size the
 * row-header area of group headers and footers. Each expander first gets a CollectionViewGroup as
 * its DataContext, which sets its nesting level, border and first/innermost flags. On Loaded it
 * finds its parent grid and runs Initialize, which syncs IsExpanded with the grid and resolves the
 * grid's visual group description. From that description it builds a header/footer data context,
 * the optional header and footer parts, and a tooltip. Expand and collapse changes are reported
 * back to the grid, and the grid's registered state can override them through coercion; Unloaded
 * suspends the parts until the next Loaded re-enables them.
 */
namespace Lanlavik.Windows.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Themes;
    using Microsoft.Windows.Controls;
    using Xceed.Wpf.Toolkit;
    using System.Windows.Threading;

    /// <summary>
    /// Expander utilisé pour le rendu des groupes d'une grille étendue.
    /// </summary>
    public class ExtendedDataGridExpander : ExtendedExpander
    {
        /// <summary>
        /// Set to true while initialization code assigns IsExpanded, so that OnExpanded and
        /// OnCollapsed do not report the change back to the parent grid as a user action.
        /// </summary>
        private bool _isInitialising;
        private ExtendedDataGrid _parentDataGrid;
        /// <summary>
        /// Data context built for this group's header and footer parts; when it is an
        /// IGroupEntityView it is unloaded on Unloaded and loaded again on the next Initialize.
        /// </summary>
        private object _headerFooterDataContext;
        private ContentPresenter _footerContentPresenter;
        private ContentPresenter _expanderContentPresenter;
        /// <summary>
        /// Taken from the parent CollectionViewGroup when the DataContext changes, and used later
        /// to resolve the grid-level group description by property name.
        /// </summary>
        private System.ComponentModel.GroupDescription _dataGroupDescription;
        private ExtendedDataGridGroupDescription _visualGroupDescription;
        /// <summary>
        /// Separates the first Loaded, which builds everything, from later Loaded events, which
        /// only refresh the context and re-enable the parts.
        /// </summary>
        private bool _isInitialized;
        /// <summary>
        /// Only created when the visual group description provides a header description; it stays
        /// null otherwise, so every use checks for null.
        /// </summary>
        private InternalExtendedDataGridGroupExpander _groupExpander;
        private InternalExtendedDataGridGroupFooter _groupFooter;

        public static readonly DependencyProperty BackgroundMarginProperty;
        public static DependencyProperty LevelProperty;
        public static readonly DependencyProperty IsFirstInGroupProperty;
        public static readonly DependencyProperty IsLastGroupProperty;
        public static readonly DependencyProperty HeaderHeightProperty;
        public static readonly DependencyProperty ButtonIconSourceProperty;

        static ExtendedDataGridExpander()
        {
            BackgroundMarginProperty = DependencyProperty.Register("BackgroundMargin", typeof(Brush), typeof(ExtendedDataGridExpander), new FrameworkPropertyMetadata(ThemeHelper.FindResource("ColorBrush89")));
            LevelProperty = DependencyProperty.Register("Level", typeof(int), typeof(ExtendedDataGridExpander), new UIPropertyMetadata(0));
            // The coerce callback also updates BorderThickness whenever IsFirstInGroup is set.
            IsFirstInGroupProperty = DependencyProperty.Register("IsFirstInGroup", typeof(bool), typeof(ExtendedDataGridExpander), new UIPropertyMetadata(false, null, new CoerceValueCallback(IsFirstInGroup_CoerceValue)));
            IsLastGroupProperty = DependencyProperty.Register("IsLastGroup", typeof(bool), typeof(ExtendedDataGridExpander), new UIPropertyMetadata(false));
            HeaderHeightProperty = DependencyProperty.Register("HeaderHeight", typeof(int), typeof(ExtendedDataGridExpander), new UIPropertyMetadata(20));
            ButtonIconSourceProperty = DependencyProperty.Register("ButtonIconSource", typeof(object), typeof(ExtendedDataGridExpander), new FrameworkPropertyMetadata(ThemeHelper.FindResource("IconeReplierInterieurN1")));

            Type ownerType = typeof(ExtendedDataGridExpander);
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(ownerType, new FrameworkPropertyMetadata(ownerType));
            // All IsExpanded changes on this type, including those from InitializeVisual and
            // DoActionOnGroup, go through IsExpandedProperty_Coerce, which lets the parent grid
            // keep its registered state.
            Expander.IsExpandedProperty.OverrideMetadata(ownerType, new FrameworkPropertyMetadata(null, new CoerceValueCallback(IsExpandedProperty_Coerce)));
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ExtendedDataGridExpander"/>.
        /// </summary>
        public ExtendedDataGridExpander()
        {
            _isInitialized = false;
            // DataContextChanged can run before Loaded, so the level and group description are
            // ready by the time Initialize runs.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(ExtendedDataGridExpander_DataContextChanged);
            this.Loaded += new RoutedEventHandler(ExtendedDataGridExpander_Loaded);
            this.Unloaded += new RoutedEventHandler(ExtendedDataGridExpander_Unloaded);
        }

        #region Events
        protected override void OnExpanded()
        {
            // A change is recorded only when the expander is loaded, has a parent grid, is not
            // inside an initialization step, and its DataContext's runtime type is not named
            // NamedObject.
            if (!_isInitialising && !this.DataContext.GetType().Name.Equals("NamedObject") && this.IsLoaded && this.ParentDataGrid != null)
            {
                this.ParentDataGrid.RegisterItemExpandedState(this.DataContext, this.IsExpanded);
            }
            // Lanlavik.Wait.ShowWaitStatus is called on every expand, even during initialization,
            // and before base.OnExpanded.
            Lanlavik.Wait.ShowWaitStatus();
            base.OnExpanded();
        }

        protected override void OnCollapsed()
        {
            // Same guard as OnExpanded; the grid is told the new IsExpanded value so it can
            // restore it when the container is recreated.
            if (!_isInitialising && !this.DataContext.GetType().Name.Equals("NamedObject") && this.IsLoaded && this.ParentDataGrid != null)
            {
                this.ParentDataGrid.RegisterItemExpandedState(this.DataContext, this.IsExpanded);
            }
            base.OnCollapsed();
        }

        /// <summary>
        /// Returns the proposed value only if it differs from the state the grid has registered for
        /// this group and the grid currently allows expansion changes; otherwise the registered
        /// state wins. For example, if the grid disallows changes and has the group registered as
        /// expanded, setting IsExpanded to false leaves it true. Without a parent grid the value
        /// passes through.
        /// </summary>
        private static object IsExpandedProperty_Coerce(DependencyObject obj, object value)
        {
            ExtendedDataGridExpander expander = (ExtendedDataGridExpander)obj;
            object result = value;
            if (expander.ParentDataGrid != null)
            {
                bool registeredState = expander.ParentDataGrid.IsGroupExpanded(expander, expander.IsExpanded);
                if ((bool)value != registeredState && expander.ParentDataGrid.IsGroupsExpansionStateCanBeModified())
                {
                    result = value;
                }
                else
                {
                    result = registeredState;
                }
            }
            return result;
        }

        /// <summary>
        /// Only a CollectionViewGroup context is handled; any other value leaves Level, the flags
        /// and the data group description as they were.
        /// </summary>
        private void ExtendedDataGridExpander_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            CollectionViewGroup newGroup = e.NewValue as CollectionViewGroup;
            if (newGroup != null)
            {
                // The GroupDescription that produced this group belongs to its parent group, which
                // is why it is read from the parent.
                CollectionViewGroup parentGroup = this.CollectionViewGroup.GetParent();
                _dataGroupDescription = parentGroup.GetGroupBy();

                // Calcul du niveau d'imbrication du groupe
                int level = 0;
                // Counts ancestors starting from the parent group: a parent with no parent of its
                // own gives Level 1, and one more ancestor gives 2.
                for (CollectionViewGroup group = parentGroup; group != null; group = group.GetParent())
                {
                    level++;
                }
                this.Level = level;
                // Level is assigned first so that IsFirstInGroup_CoerceValue, which runs on this
                // assignment, computes the border from the new level.
                this.IsFirstInGroup = parentGroup.Items[0] == (object)this.CollectionViewGroup;
                // True when this group directly holds data items instead of subgroups, that is,
                // when it is the innermost grouping level.
                this.IsLastGroup = !(this.CollectionViewGroup.Items[0] is CollectionViewGroup);
            }
        }

        private void ExtendedDataGridExpander_Loaded(object sender, RoutedEventArgs e)
        {
            // The grid is searched upward from the event's original source. If no ExtendedDataGrid
            // is found, nothing is initialized and ParentDataGrid stays null.
            _parentDataGrid = UIHelper.FindVisualParent<ExtendedDataGrid>(e.OriginalSource as UIElement);
            if (this.ParentDataGrid != null)
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Suspends the header/footer context and parts without discarding them; Initialize's
        /// reload branch loads and re-enables them on the next Loaded.
        /// </summary>
        private void ExtendedDataGridExpander_Unloaded(object sender, RoutedEventArgs e)
        {
            IGroupEntityView groupEntityView = _headerFooterDataContext as IGroupEntityView;
            if (groupEntityView != null)
            {
                groupEntityView.UnLoad();
            }
            if (_groupFooter != null)
            {
                _groupFooter.DisableEvents();
            }
            if (_groupExpander != null)
            {
                _groupExpander.DisableEvents();
            }
        }
        #endregion

        #region Properties
        public Brush BackgroundMargin
        {
            get { return (Brush)GetValue(BackgroundMarginProperty); }
            set { SetValue(BackgroundMarginProperty, value); }
        }

        /// <summary>
        /// Niveau d'imbrication du groupe.
        /// </summary>
        public int Level
        {
            get { return (int)GetValue(LevelProperty); }
            set { SetValue(LevelProperty, value); }
        }

        public bool IsFirstInGroup
        {
            get { return (bool)GetValue(IsFirstInGroupProperty); }
            set { SetValue(IsFirstInGroupProperty, value); }
        }

        /// <summary>
        /// Sets the border as a side effect and leaves the value unchanged. Top-level groups have
        /// no left border and a 2-pixel bottom; first groups also get a top border except at level
        /// 1. Level 1 first gives (0,0,1,2), and level 2 not first gives (1,0,1,1). Because a
        /// change to Level alone does not re-run this callback, Level must be set before
        /// IsFirstInGroup.
        /// </summary>
        private static object IsFirstInGroup_CoerceValue(DependencyObject obj, object value)
        {
            ExtendedDataGridExpander expander = (ExtendedDataGridExpander)obj;
            bool isFirst = (bool)value;
            Thickness thickness = new Thickness()
            {
                Left = expander.Level == 1 ? 0 : 1,
                Right = 1,
                Bottom = expander.Level == 1 ? 2 : 1
            };
            if (isFirst)
            {
                thickness.Top = expander.Level == 1 ? 0 : 1;
            }
            expander.BorderThickness = thickness;
            return isFirst;
        }

        public bool IsLastGroup
        {
            get { return (bool)GetValue(IsLastGroupProperty); }
            set { SetValue(IsLastGroupProperty, value); }
        }

        public int HeaderHeight
        {
            get { return (int)GetValue(HeaderHeightProperty); }
            set { SetValue(HeaderHeightProperty, value); }
        }

        public object ButtonIconSource
        {
            get { return (string)GetValue(ButtonIconSourceProperty); }
            set { SetValue(ButtonIconSourceProperty, value); }
        }

        public object HeaderFooterDataContext
        {
            get { return _headerFooterDataContext; }
        }

        public ExtendedDataGrid ParentDataGrid
        {
            get { return _parentDataGrid; }
        }

        public ContentPresenter FooterContentPresenter
        {
            get { return _footerContentPresenter; }
        }

        public ContentPresenter ExpanderContentPresenter
        {
            get { return _expanderContentPresenter; }
        }

        /// <summary>
        /// Null when the grouping is not a PropertyGroupDescription, and then
        /// InitializeGroupDescriptions does nothing.
        /// </summary>
        public PropertyGroupDescription DataGroupDescription
        {
            get { return _dataGroupDescription as PropertyGroupDescription; }
        }

        public ExtendedDataGridGroupDescription VisualGroupDescription
        {
            get { return _visualGroupDescription; }
        }

        /// <summary>
        /// Null whenever the DataContext is not a CollectionViewGroup.
        /// </summary>
        public CollectionViewGroup CollectionViewGroup
        {
            get { return this.DataContext as CollectionViewGroup; }
        }
        #endregion

        #region Initialization
        /// <summary>
        /// On the first call the order matters: group descriptions must be resolved before the view
        /// context, the view context before the header/footer parts, and the visual description
        /// before the containers choose a template. Later calls rebuild the context and parts,
        /// reload them, and only then re-resolve the group descriptions, so the rebuilt context
        /// uses the description resolved on the earlier pass.
        /// </summary>
        protected virtual void Initialize()
        {
            if (!_isInitialized)
            {
                this.InitializeVisual();
                this.InitializeGroupDescriptions();
                this.InitializeViewContext();
                this.InitializeVisualContainers();
                this.InitializeFootersHeaders();
                this.InitializeInternalEvents();
                _isInitialized = true;
            }
            else
            {
                // Reached on every Loaded after the first, which undoes what
                // ExtendedDataGridExpander_Unloaded suspended.
                this.InitializeViewContext();
                this.InitializeFootersHeaders();
                IGroupEntityView groupEntityView = _headerFooterDataContext as IGroupEntityView;
                if (groupEntityView != null)
                {
                    groupEntityView.Load();
                }
                if (_groupFooter != null)
                {
                    _groupFooter.EnableEvents();
                }
                if (_groupExpander != null)
                {
                    _groupExpander.EnableEvents();
                }
                this.InitializeGroupDescriptions();
            }
            this.InitializeTooltip();
        }

        /// <summary>
        /// Applies the grid's AutoExpandGroups default under the initialization flag so this
        /// assignment is not recorded as a user expansion; InitializeGroupDescriptions may then
        /// replace it with the grid's registered state.
        /// </summary>
        protected void InitializeVisual()
        {
            _isInitialising = true;
            try
            {
                this.IsExpanded = this.ParentDataGrid.AutoExpandGroups;
                this.CoerceValue(Control.ForegroundProperty);
            }
            finally
            {
                _isInitialising = false;
            }
        }

        protected void InitializeGroupDescriptions()
        {
            if (this.DataGroupDescription != null)
            {
                // Looks up the grid-level description by the grouping property name; the result
                // stays null when the grid defines none for that property, which turns off the
                // custom header, footer and tooltip paths.
                _visualGroupDescription = this.ParentDataGrid.GroupDescriptions.GetGroupDescription(this.DataGroupDescription.PropertyName);
                _isInitialising = true;
                try
                {
                    // The current IsExpanded is passed as the fallback, so a group the grid has
                    // not registered keeps the AutoExpandGroups value set in InitializeVisual.
                    this.IsExpanded = this.ParentDataGrid.IsGroupExpanded(this, this.IsExpanded);
                }
                finally
                {
                    _isInitialising = false;
                }
            }
        }

        /// <summary>
        /// Builds the header/footer data context from the group's criteria; without a visual group
        /// description the previous context is kept.
        /// </summary>
        protected void InitializeViewContext()
        {
            if (this.VisualGroupDescription != null)
            {
                IList<object> groupCriterias = this.CollectionViewGroup.GetGroupCriterias();
                _headerFooterDataContext = this.VisualGroupDescription.GetDataContextForGroup(this.DataGroupDescription, groupCriterias, this.CollectionViewGroup);
            }
        }

        /// <summary>
        /// Creates new part objects on every call, including reloads, each attached to this
        /// expander and the parent grid and given the current header/footer context.
        /// </summary>
        private void InitializeFootersHeaders()
        {
            if (this.VisualGroupDescription != null)
            {
                if (this.VisualGroupDescription.GroupFooterDescription != null)
                {
                    _groupFooter = new InternalExtendedDataGridGroupFooter(this.VisualGroupDescription.GroupFooterDescription, _headerFooterDataContext)
                    {
                        ExpanderOwner = this,
                        DataGridOwner = this.ParentDataGrid
                    };
                }
                if (this.VisualGroupDescription.GroupExpanderDescription != null)
                {
                    _groupExpander = new InternalExtendedDataGridGroupExpander(this.VisualGroupDescription.GroupExpanderDescription, _headerFooterDataContext)
                    {
                        ExpanderOwner = this,
                        DataGridOwner = this.ParentDataGrid
                    };
                }
            }
        }

        /// <summary>
        /// Without a visual group description the expander button shows the Header as its tooltip.
        /// Otherwise, when the Header is a ContentPresenter holding a StackPanel, a tooltip is
        /// built from the header cells.
        /// </summary>
        private void InitializeTooltip()
        {
            if (this.VisualGroupDescription == null)
            {
                if (this.ExpanderButton != null)
                {
                    // Binding rather than copying the header keeps the tooltip up to date when the
                    // Header changes.
                    Binding headerBinding = new Binding("Header");
                    headerBinding.Source = this;
                    ((FrameworkElement)this.ExpanderButton).SetBinding(ToolTipService.ToolTipProperty, headerBinding);
                    ToolTipService.SetPlacement(this.ExpanderButton, PlacementMode.Mouse);
                }
            }
            else
            {
                ContentPresenter headerPresenter = this.Header as ContentPresenter;
                if (headerPresenter != null)
                {
                    StackPanel panel = headerPresenter.Content as StackPanel;
                    if (panel != null)
                    {
                        // Deferred to Input priority so the header panel's parts and columns exist
                        // before their cells are read.
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // Construit l'infobulle à partir des cellules visibles de l'en-tête
                            StackPanel tooltipPanel = new StackPanel() { Orientation = Orientation.Vertical };
                            // Every child of the header panel must be an
                            // ExtendedDataGridChildPart, because foreach casts each child to that
                            // type.
                            foreach (ExtendedDataGridChildPart part in panel.Children)
                            {
                                StackPanel partPanel = new StackPanel() { Orientation = Orientation.Vertical };
                                tooltipPanel.Children.Add(partPanel);
                                // Each item of a part adds at most one line: the text of its first
                                // visible column whose cell content is an ExtendedTextBlock.
                                foreach (object item in part.ItemsSource)
                                {
                                    foreach (ExtendedDataGridSectionColumn column in part.Columns)
                                    {
                                        if (column.Visibility == Visibility.Visible)
                                        {
                                            ExtendedTextBlock cellText = column.GetCellContent(item) as ExtendedTextBlock;
                                            if (cellText != null)
                                            {
                                                ExtendedTextBlock tooltipText = new ExtendedTextBlock() { VerticalAlignment = VerticalAlignment.Center };
                                                Binding textBinding = new Binding("Text");
                                                textBinding.Source = cellText;
                                                tooltipText.SetBinding(TextBlock.TextProperty, textBinding);
                                                partPanel.Children.Add(tooltipText);
                                                // Leaves the column loop only, so the next item of
                                                // the same part still gets its own line.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            ToolTipService.SetToolTip(this.ExpanderButton, tooltipPanel);
                            ToolTipService.SetPlacement(this.ExpanderButton, PlacementMode.Mouse);
                        }), DispatcherPriority.Input);
                    }
                }
            }
        }

        /// <summary>
        /// Requires a template whose Content is a Grid with at least two children, the second being
        /// a Grid whose second child is a ContentPresenter; any other shape throws here.
        /// </summary>
        protected void InitializeVisualContainers()
        {
            Grid contentGrid = this.Content as Grid;
            Grid footerGrid = contentGrid.Children[1] as Grid;
            _footerContentPresenter = footerGrid.Children[1] as ContentPresenter;
            _footerContentPresenter.Content = null;
            if (this.VisualGroupDescription != null && this.VisualGroupDescription.GroupExpanderDescription != null)
            {
                _expanderContentPresenter = new ContentPresenter();
                // The advanced header template is only used when the grid defines a header
                // description; in that case Header becomes a new ContentPresenter.
                this.HeaderTemplate = (DataTemplate)Application.Current.Resources["ExtendedDataGridAdvancedExpanderHeaderTemplate"];
                this.Header = _expanderContentPresenter;
            }
            // The control template is replaced last, after the footer presenter has been taken
            // from the previous content.
            this.Template = (ControlTemplate)Application.Current.Resources["InternalExtendedExpanderWithHeaderTemplate"];
        }

        protected void InitializeInternalEvents()
        {
            if (this.ParentDataGrid != null)
            {
                // The grid holds this expander only through a WeakReference, so that entry does
                // not keep the expander alive once it is removed from the visual tree.
                this.ParentDataGrid.Expanders.Add(new WeakReference(this));
            }
        }
        #endregion

        /// <summary>
        /// Goes through IsExpandedProperty_Coerce, so the grid's registered state can still
        /// override the requested value.
        /// </summary>
        internal void DoActionOnGroup(bool isExpand)
        {
            this.IsExpanded = isExpand;
        }
    }

    /// <summary>
    /// Calcule la largeur de l'en-tête de ligne du pied de groupe.
    /// </summary>
    public class DataGridExpanderFooterRowHeaderWidthConverter : IMultiValueConverter
    {
        /// <summary>
        /// Width given to each grouping level when row headers are hidden, for example 3 levels
        /// give 12.
        /// </summary>
        private const double WidthPerLevelWithoutRowHeaders = 4d;
        private const double ExtendedSelectionWidth = 32d;

        /// <summary>
        /// Values must arrive in this order: row header width, selection mode, headers visibility,
        /// level count and group level; parameter must be a boxed double giving the width of one
        /// level. Any unset value makes the result unset.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double levelWidth = (double)parameter;
            foreach (object value in values)
            {
                if (value == DependencyProperty.UnsetValue)
                {
                    return DependencyProperty.UnsetValue;
                }
            }

            double width = (double)values[0];
            Microsoft.Windows.Controls.DataGridSelectionMode selectionMode = (Microsoft.Windows.Controls.DataGridSelectionMode)values[1];
            Microsoft.Windows.Controls.DataGridHeadersVisibility headersVisibility = (Microsoft.Windows.Controls.DataGridHeadersVisibility)values[2];
            int levelCount = (int)values[3];
            int groupLevel = (int)values[4];

            // Without row headers the width depends only on the level count; with Extended
            // selection and a zero width, 32 is used. With no row headers, 3 levels, group level 2
            // and a level width of 4, the result is 12 - 8 + 1 = 5.
            if ((headersVisibility & Microsoft.Windows.Controls.DataGridHeadersVisibility.Row) != Microsoft.Windows.Controls.DataGridHeadersVisibility.Row)
            {
                width = levelCount * WidthPerLevelWithoutRowHeaders;
            }
            else if (selectionMode == Microsoft.Windows.Controls.DataGridSelectionMode.Extended && width == 0d)
            {
                width = ExtendedSelectionWidth;
            }
            // The group level is subtracted in both cases and one pixel is added, so the result
            // can be negative when the level offset exceeds the width.
            width -= groupLevel * levelWidth;
            return width + 1d;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Calcule la largeur de l'en-tête de ligne de l'en-tête de groupe.
    /// </summary>
    public class DataGridExpanderExpanderRowHeaderWidthConverter : IMultiValueConverter
    {
        /// <summary>
        /// Uses the same value order as the footer converter, but values[1] must be a
        /// System.Windows.Controls.SelectionMode, where the footer converter expects a
        /// DataGridSelectionMode.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double levelWidth = (double)parameter;
            foreach (object value in values)
            {
                if (value == DependencyProperty.UnsetValue)
                {
                    return DependencyProperty.UnsetValue;
                }
            }

            double width = (double)values[0];
            System.Windows.Controls.SelectionMode selectionMode = (System.Windows.Controls.SelectionMode)values[1];
            Microsoft.Windows.Controls.DataGridHeadersVisibility headersVisibility = (Microsoft.Windows.Controls.DataGridHeadersVisibility)values[2];
            int levelCount = (int)values[3];
            int groupLevel = (int)values[4];

            // The group level is subtracted only when row headers are shown, and the result is
            // never below 19. For example, with Multiple selection, a width of 0, group level 1
            // and a level width of 10, the result is 32 - 10 = 22; with headers hidden and 3
            // levels, 12 is raised to 19.
            bool rowHeadersVisible = (headersVisibility & Microsoft.Windows.Controls.DataGridHeadersVisibility.Row) == Microsoft.Windows.Controls.DataGridHeadersVisibility.Row;
            if (!rowHeadersVisible)
            {
                width = levelCount * 4d;
            }
            if (rowHeadersVisible)
            {
                if (selectionMode == System.Windows.Controls.SelectionMode.Extended || selectionMode == System.Windows.Controls.SelectionMode.Multiple)
                {
                    if (width == 0d)
                    {
                        width = 32d;
                    }
                }
                width -= groupLevel * levelWidth;
            }
            if (width < 19d)
            {
                width = 19d;
            }
            return width;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Calcule le décalage de la première colonne de l'en-tête de groupe.
    /// </summary>
    public class DataGridExpanderExpanderRowHeaderFirstColumnDeltaConverter : IMultiValueConverter
    {
        /// <summary>
        /// Only values[2] to values[5] are read, but all of them are checked for unset; values[5]
        /// is the first column width, and parameter is ignored.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            foreach (object value in values)
            {
                if (value == DependencyProperty.UnsetValue)
                {
                    return DependencyProperty.UnsetValue;
                }
            }

            Microsoft.Windows.Controls.DataGridHeadersVisibility headersVisibility = (Microsoft.Windows.Controls.DataGridHeadersVisibility)values[2];
            int levelCount = (int)values[3];
            int groupLevel = (int)values[4];
            double firstColumnWidth = (double)values[5];

            // Without row headers the offset is a fixed -19, whatever the widths and levels are.
            if ((headersVisibility & Microsoft.Windows.Controls.DataGridHeadersVisibility.Row) != Microsoft.Windows.Controls.DataGridHeadersVisibility.Row)
            {
                return -19d;
            }

            // Each level counts 20 pixels. For example, a first column of 100, 2 levels and group
            // level 1 give 100 + 40 - 20 = 120, then 110 under the Essential201803 theme and 113
            // otherwise.
            int levelOffset = levelCount * 20;
            int groupOffset = groupLevel * 20;
            double delta = firstColumnWidth + levelOffset - groupOffset;
            if (ThemeHelper.Theme == ThemeIds.Essential201803)
            {
                return delta - 10d;
            }
            return delta - 7d;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
