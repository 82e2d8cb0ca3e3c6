// Stand-in for the WPF Ribbon of the RibbonControlsLibrary (Microsoft.Windows.Controls.Ribbon), handing on to .NET 4.8's
// System.Windows.Controls.Ribbon; the library's command model (RibbonCommand) and tab collections are kept over it.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Microsoft.Windows.Controls.Ribbon
{
    /// <summary>A routed command carrying the label, images and tooltip the ribbon shows for it.</summary>
    public class RibbonCommand : RoutedUICommand
    {
        private readonly CommandBinding _binding;

        /// <summary>A ribbon command; its handlers are those of its own command binding.</summary>
        public RibbonCommand()
        {
            _binding = new CommandBinding(this);
            _binding.CanExecute += (s, e) => CanExecute?.Invoke(s, e);
            _binding.Executed += (s, e) => Executed?.Invoke(s, e);
            _binding.PreviewCanExecute += (s, e) => PreviewCanExecute?.Invoke(s, e);
            _binding.PreviewExecuted += (s, e) => PreviewExecuted?.Invoke(s, e);
            CommandManager.RegisterClassCommandBinding(typeof(UIElement), _binding);
        }

        /// <summary>Raised to ask whether the command can run.</summary>
        public event CanExecuteRoutedEventHandler CanExecute;

        /// <summary>Raised when the command runs.</summary>
        public event ExecutedRoutedEventHandler Executed;

        /// <summary>Raised before <see cref="CanExecute"/>.</summary>
        public event CanExecuteRoutedEventHandler PreviewCanExecute;

        /// <summary>Raised before <see cref="Executed"/>.</summary>
        public event ExecutedRoutedEventHandler PreviewExecuted;

        /// <summary>Label shown.</summary>
        public string LabelTitle { get; set; }

        /// <summary>Longer label shown in menus.</summary>
        public string LabelDescription { get; set; }

        /// <summary>Small (16x16) image.</summary>
        public ImageSource SmallImageSource { get; set; }

        /// <summary>Large (32x32) image.</summary>
        public ImageSource LargeImageSource { get; set; }

        /// <summary>Tooltip title.</summary>
        public string ToolTipTitle { get; set; }

        /// <summary>Tooltip text.</summary>
        public string ToolTipDescription { get; set; }

        /// <summary>Tooltip image.</summary>
        public ImageSource ToolTipImageSource { get; set; }
    }

    /// <summary>The ribbon: .NET's, with the library's contextual tab groups kept in step with it.</summary>
    public class Ribbon : System.Windows.Controls.Ribbon.Ribbon
    {
        /// <summary>Whether the quick access toolbar is shown above the ribbon.</summary>
        public static readonly DependencyProperty ShowQuickAccessToolbarOnTopProperty =
            DependencyProperty.Register("ShowQuickAccessToolbarOnTop", typeof(bool), typeof(Ribbon), new FrameworkPropertyMetadata(true, OnShowQuickAccessToolbarOnTopChanged));

        private readonly ObservableCollection<RibbonContextualTabGroup> _contextualTabGroups = new ObservableCollection<RibbonContextualTabGroup>();

        /// <summary>A ribbon whose contextual groups are handed on to .NET's.</summary>
        public Ribbon()
        {
            _contextualTabGroups.CollectionChanged += ContextualTabGroupsChanged;
        }

        /// <summary>The contextual tab groups.</summary>
        public new ObservableCollection<RibbonContextualTabGroup> ContextualTabGroups
        {
            get { return _contextualTabGroups; }
        }

        /// <summary>The ribbon's tabs (its tab items).</summary>
        public RibbonTabCollection Tabs
        {
            get { return new RibbonTabCollection(this); }
        }

        /// <summary>The first visible tab, or null.</summary>
        public RibbonTab GetFirstVisibleTab()
        {
            return Tabs.FirstOrDefault(t => t.Visibility == Visibility.Visible);
        }

        /// <summary>Whether the ribbon stands in a window.</summary>
        public bool HasWindow()
        {
            return Window.GetWindow(this) != null;
        }

        /// <summary>Takes a contextual tab group (and its tabs) off the ribbon.</summary>
        public void RemoveTab(RibbonContextualTabGroup group)
        {
            _contextualTabGroups.Remove(group);
        }

        /// <summary>The selected tab.</summary>
        public RibbonTab SelectedTab
        {
            get { return SelectedItem as RibbonTab ?? ItemContainerGenerator.ContainerFromItem(SelectedItem) as RibbonTab; }
            set { SelectedItem = value; }
        }

        /// <summary>Whether the minimized ribbon's tabs are dropped down (.NET's IsDropDownOpen).</summary>
        public bool IsOpen
        {
            get { return IsDropDownOpen; }
            set { IsDropDownOpen = value; }
        }

        /// <summary>Whether the quick access toolbar is shown above the ribbon.</summary>
        public bool ShowQuickAccessToolbarOnTop
        {
            get { return (bool)GetValue(ShowQuickAccessToolbarOnTopProperty); }
            set { SetValue(ShowQuickAccessToolbarOnTopProperty, value); }
        }

        private static void OnShowQuickAccessToolbarOnTopChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Ribbon)d).ShowQuickAccessToolBarOnTop = (bool)e.NewValue;
        }

        private void ContextualTabGroupsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            base.ContextualTabGroups.Clear();
            foreach (RibbonContextualTabGroup group in _contextualTabGroups)
            {
                base.ContextualTabGroups.Add(group);
            }
        }
    }

    /// <summary>The tabs of a ribbon, read and changed through its items.</summary>
    public class RibbonTabCollection : System.Collections.Generic.IEnumerable<RibbonTab>
    {
        private readonly Ribbon _ribbon;

        internal RibbonTabCollection(Ribbon ribbon)
        {
            _ribbon = ribbon;
        }

        /// <summary>The number of tabs.</summary>
        public int Count
        {
            get { return _ribbon.Items.OfType<RibbonTab>().Count(); }
        }

        /// <summary>The tab at an index among the tabs.</summary>
        public RibbonTab this[int index]
        {
            get { return _ribbon.Items.OfType<RibbonTab>().ElementAt(index); }
        }

        /// <summary>Adds a tab at the end.</summary>
        public void Add(RibbonTab tab)
        {
            _ribbon.Items.Add(tab);
        }

        /// <summary>Removes a tab; false when the ribbon does not hold it.</summary>
        public bool Remove(RibbonTab tab)
        {
            if (tab == null || !_ribbon.Items.Contains(tab))
                return false;
            _ribbon.Items.Remove(tab);
            return true;
        }

        /// <summary>Removes every tab.</summary>
        public void Clear()
        {
            foreach (RibbonTab tab in _ribbon.Items.OfType<RibbonTab>().ToList())
                _ribbon.Items.Remove(tab);
        }

        /// <summary>Enumerates the tabs.</summary>
        public System.Collections.Generic.IEnumerator<RibbonTab> GetEnumerator()
        {
            return _ribbon.Items.OfType<RibbonTab>().ToList().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A group of contextual tabs; its tabs are tied to it by its header.</summary>
    public class RibbonContextualTabGroup : System.Windows.Controls.Ribbon.RibbonContextualTabGroup
    {
        /// <summary>The group's label (the header .NET shows).</summary>
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(RibbonContextualTabGroup), new FrameworkPropertyMetadata(null, OnLabelChanged));

        /// <summary>Whether the group is shown.</summary>
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(RibbonContextualTabGroup), new FrameworkPropertyMetadata(false, OnIsActiveChanged));

        private readonly ObservableCollection<RibbonTab> _tabs = new ObservableCollection<RibbonTab>();

        /// <summary>A group whose tabs take its header.</summary>
        public RibbonContextualTabGroup()
        {
            _tabs.CollectionChanged += TabsChanged;
            Visibility = Visibility.Collapsed;
        }

        /// <summary>The group's tabs.</summary>
        public ObservableCollection<RibbonTab> Tabs
        {
            get { return _tabs; }
        }

        /// <summary>The group's label.</summary>
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>Whether the group is shown.</summary>
        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        private static void OnLabelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var group = (RibbonContextualTabGroup)d;
            group.Header = e.NewValue;
            foreach (RibbonTab tab in group._tabs)
            {
                tab.ContextualTabGroupHeader = e.NewValue;
            }
        }

        private static void OnIsActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RibbonContextualTabGroup)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
        }

        private void TabsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (RibbonTab tab in e.NewItems)
                {
                    tab.ContextualTabGroupHeader = Header;
                }
            }
            if (e.OldItems != null)
            {
                foreach (RibbonTab tab in e.OldItems)
                {
                    tab.ClearValue(System.Windows.Controls.Ribbon.RibbonTab.ContextualTabGroupHeaderProperty);
                }
            }
        }
    }

    /// <summary>A ribbon tab.</summary>
    public class RibbonTab : System.Windows.Controls.Ribbon.RibbonTab
    {
        /// <summary>Raised when the tab becomes the selected one.</summary>
        public event RoutedEventHandler Selected;

        /// <summary>Raised when the tab stops being the selected one.</summary>
        public event RoutedEventHandler Unselected;

        /// <summary>Raises Selected/Unselected as .NET's IsSelected changes.</summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == IsSelectedProperty)
            {
                RoutedEventHandler handler = (bool)e.NewValue ? Selected : Unselected;
                if (handler != null)
                    handler(this, new RoutedEventArgs());
            }
        }
    }

    /// <summary>Registers the command properties the toolkit's ribbon controls carry as command sources.</summary>
    internal static class RibbonCommandSource
    {
        internal static DependencyProperty RegisterCommand(System.Type owner)
        {
            return DependencyProperty.Register("Command", typeof(ICommand), owner, new FrameworkPropertyMetadata(null));
        }

        internal static DependencyProperty RegisterCommandParameter(System.Type owner)
        {
            return DependencyProperty.Register("CommandParameter", typeof(object), owner, new FrameworkPropertyMetadata(null));
        }

        internal static DependencyProperty RegisterCommandTarget(System.Type owner)
        {
            return DependencyProperty.Register("CommandTarget", typeof(IInputElement), owner, new FrameworkPropertyMetadata(null));
        }
    }

    /// <summary>A control that can stand in a ribbon group.</summary>
    public interface IRibbonControl
    {
    }

    /// <summary>A group of controls on a tab; its controls are kept in step with .NET's items.</summary>
    public class RibbonGroup : System.Windows.Controls.Ribbon.RibbonGroup
    {
        /// <summary>The command of the control (the toolkit's controls are command sources).</summary>
        public static readonly DependencyProperty CommandProperty = RibbonCommandSource.RegisterCommand(typeof(RibbonGroup));

        /// <summary>The parameter handed to the command.</summary>
        public static readonly DependencyProperty CommandParameterProperty = RibbonCommandSource.RegisterCommandParameter(typeof(RibbonGroup));

        /// <summary>The element the command is sent to.</summary>
        public static readonly DependencyProperty CommandTargetProperty = RibbonCommandSource.RegisterCommandTarget(typeof(RibbonGroup));

        /// <summary>The command of the control.</summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>The parameter handed to the command.</summary>
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>The element the command is sent to.</summary>
        public IInputElement CommandTarget
        {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }

        private readonly ObservableCollection<IRibbonControl> _controls = new ObservableCollection<IRibbonControl>();

        /// <summary>A group whose controls are its items.</summary>
        public RibbonGroup()
        {
            _controls.CollectionChanged += ControlsChanged;
        }

        /// <summary>The group's controls.</summary>
        public ObservableCollection<IRibbonControl> Controls
        {
            get { return _controls; }
        }

        /// <summary>The group's layouts by size (the first the expanded one); .NET's own layout is used.</summary>
        public new Collection<RibbonGroupSizeDefinition> GroupSizeDefinitions { get; set; }

        /// <summary>Whether the group shows a dialog launcher.</summary>
        public bool HasDialogLauncher { get; set; }

        private void ControlsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Items.Clear();
            foreach (IRibbonControl control in _controls)
            {
                if (control != null)
                    Items.Add(control);
            }
        }
    }

    /// <summary>A ribbon button.</summary>
    public class RibbonButton : System.Windows.Controls.Ribbon.RibbonButton, IRibbonControl
    {
    }

    /// <summary>A ribbon toggle button.</summary>
    public class RibbonToggleButton : System.Windows.Controls.Ribbon.RibbonToggleButton, IRibbonControl
    {
    }

    /// <summary>A ribbon button opening a menu (.NET's menu button): it keeps its template's popup and takes its tooltip
    /// from its command.</summary>
    public class RibbonDropDownButton : System.Windows.Controls.Ribbon.RibbonMenuButton, IRibbonControl
    {
        /// <summary>The command of the control (the toolkit's controls are command sources); its tooltip follows it.</summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(RibbonDropDownButton), new FrameworkPropertyMetadata(null, OnCommandChanged));

        /// <summary>The popup of the drop-down (the template's PART_Popup).</summary>
        private Popup _popup;

        /// <summary>The parameter handed to the command.</summary>
        public static readonly DependencyProperty CommandParameterProperty = RibbonCommandSource.RegisterCommandParameter(typeof(RibbonDropDownButton));

        /// <summary>The element the command is sent to.</summary>
        public static readonly DependencyProperty CommandTargetProperty = RibbonCommandSource.RegisterCommandTarget(typeof(RibbonDropDownButton));

        /// <summary>The command of the control.</summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>The parameter handed to the command.</summary>
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>The element the command is sent to.</summary>
        public IInputElement CommandTarget
        {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }

        /// <summary>Takes the template's popup, after .NET's menu button has taken its parts, and updates the tooltip as
        /// the popup opens and closes.</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (_popup != null)
            {
                _popup.Opened -= OnPopupOpenedOrClosed;
                _popup.Closed -= OnPopupOpenedOrClosed;
            }
            _popup = GetTemplateChild("PART_Popup") as Popup;
            if (_popup != null)
            {
                _popup.Opened += OnPopupOpenedOrClosed;
                _popup.Closed += OnPopupOpenedOrClosed;
            }
            UpdateToolTip();
        }

        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RibbonDropDownButton)d).UpdateToolTip();
        }

        private void OnPopupOpenedOrClosed(object sender, System.EventArgs e)
        {
            UpdateToolTip();
        }

        /// <summary>The tooltip of its ribbon command (the command's tooltip title, text and image, from which .NET's
        /// menu button builds its ribbon tooltip when none is set), shown only while its popup is closed.</summary>
        private void UpdateToolTip()
        {
            RibbonCommand command = Command as RibbonCommand;
            ToolTipTitle = command != null ? command.ToolTipTitle : null;
            ToolTipDescription = command != null ? command.ToolTipDescription : null;
            ToolTipImageSource = command != null ? command.ToolTipImageSource : null;
            ToolTipService.SetIsEnabled(this, _popup == null || !_popup.IsOpen);
        }
    }

    /// <summary>A ribbon split button.</summary>
    public class RibbonSplitButton : System.Windows.Controls.Ribbon.RibbonSplitButton, IRibbonControl
    {
    }

    /// <summary>A ribbon combo box.</summary>
    public class RibbonComboBox : System.Windows.Controls.Ribbon.RibbonComboBox, IRibbonControl
    {
        /// <summary>A combo box raising SelectionChanged when the selection of its gallery changes.</summary>
        public RibbonComboBox()
        {
            AddHandler(System.Windows.Controls.Ribbon.RibbonGallery.SelectionChangedEvent, new RoutedPropertyChangedEventHandler<object>(OnGallerySelectionChanged));
        }

        /// <summary>Raised when the selected item changes.</summary>
        public event SelectionChangedEventHandler SelectionChanged;

        private void OnGallerySelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            SelectionChangedEventHandler handler = SelectionChanged;
            if (handler != null)
                handler(this, new SelectionChangedEventArgs(Selector.SelectionChangedEvent,
                    e.OldValue == null ? new object[0] : new[] { e.OldValue }, e.NewValue == null ? new object[0] : new[] { e.NewValue }));
        }

        /// <summary>The command of the control (the toolkit's controls are command sources).</summary>
        public static readonly DependencyProperty CommandProperty = RibbonCommandSource.RegisterCommand(typeof(RibbonComboBox));

        /// <summary>The parameter handed to the command.</summary>
        public static readonly DependencyProperty CommandParameterProperty = RibbonCommandSource.RegisterCommandParameter(typeof(RibbonComboBox));

        /// <summary>The element the command is sent to.</summary>
        public static readonly DependencyProperty CommandTargetProperty = RibbonCommandSource.RegisterCommandTarget(typeof(RibbonComboBox));

        /// <summary>The command of the control.</summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>The parameter handed to the command.</summary>
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>The element the command is sent to.</summary>
        public IInputElement CommandTarget
        {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }
    }

    /// <summary>An item of a ribbon combo box (.NET's gallery item).</summary>
    public class RibbonComboBoxItem : System.Windows.Controls.Ribbon.RibbonGalleryItem
    {
    }

    /// <summary>A ribbon menu item.</summary>
    public class RibbonMenuItem : System.Windows.Controls.Ribbon.RibbonMenuItem, IRibbonControl
    {
    }

    /// <summary>The quick access toolbar.</summary>
    public class RibbonQuickAccessToolBar : System.Windows.Controls.Ribbon.RibbonQuickAccessToolBar
    {
        /// <summary>Whether the user may add or remove controls.</summary>
        public bool CanUserCustomize { get; set; }
    }

    /// <summary>The application menu.</summary>
    public class RibbonApplicationMenu : System.Windows.Controls.Ribbon.RibbonApplicationMenu
    {
    }

    /// <summary>A ribbon tooltip.</summary>
    public class RibbonToolTip : System.Windows.Controls.Ribbon.RibbonToolTip
    {
        /// <summary>An empty tooltip.</summary>
        public RibbonToolTip()
        {
        }

        /// <summary>The tooltip of a command: its tooltip title, text and image.</summary>
        public RibbonToolTip(RibbonCommand command)
        {
            Title = command.ToolTipTitle;
            Description = command.ToolTipDescription;
            ImageSource = command.ToolTipImageSource;
        }
    }

    /// <summary>A ribbon separator.</summary>
    public class RibbonSeparator : System.Windows.Controls.Ribbon.RibbonSeparator, IRibbonControl
    {
    }

    /// <summary>A group of ribbon controls shown together.</summary>
    public class RibbonControlGroup : System.Windows.Controls.Ribbon.RibbonControlGroup, IRibbonControl
    {
        private readonly ObservableCollection<IRibbonControl> _controls = new ObservableCollection<IRibbonControl>();

        /// <summary>A group whose controls are its items.</summary>
        public RibbonControlGroup()
        {
            _controls.CollectionChanged += (sender, e) =>
            {
                Items.Clear();
                foreach (IRibbonControl control in _controls)
                {
                    if (control != null)
                        Items.Add(control);
                }
            };
        }

        /// <summary>The group's controls.</summary>
        public ObservableCollection<IRibbonControl> Controls
        {
            get { return _controls; }
        }
    }

    /// <summary>A ribbon label.</summary>
    public class RibbonLabel : System.Windows.Controls.Label, IRibbonControl
    {
    }

    /// <summary>The size of a ribbon control's image.</summary>
    public enum RibbonImageSize
    {
        Collapsed = 0,
        Small = 1,
        Large = 2,
    }

    /// <summary>How a control of a group is shown at one group size.</summary>
    public class RibbonControlSizeDefinition
    {
        /// <summary>The size of the image.</summary>
        public RibbonImageSize ImageSize { get; set; }

        /// <summary>Whether the image is shown.</summary>
        public bool IsImageVisible { get; set; }

        /// <summary>Whether the label is shown.</summary>
        public bool IsLabelVisible { get; set; }
    }

    /// <summary>One size of a ribbon group: collapsed or the sizes of its controls, in their order.</summary>
    public class RibbonGroupSizeDefinition
    {
        private readonly Collection<RibbonControlSizeDefinition> _controlSizeDefinitions = new Collection<RibbonControlSizeDefinition>();

        /// <summary>Whether the group is collapsed at this size.</summary>
        public bool IsCollapsed { get; set; }

        /// <summary>The sizes of the group's controls.</summary>
        public Collection<RibbonControlSizeDefinition> ControlSizeDefinitions
        {
            get { return _controlSizeDefinitions; }
        }
    }

    /// <summary>The panel laying out a ribbon group's controls.</summary>
    public class RibbonGroupPanel : System.Windows.Controls.Ribbon.Primitives.RibbonGroupItemsPanel
    {
    }
}

namespace Microsoft.Windows.Controls.Ribbon
{
    /// <summary>The panel of the ribbon's title bar.</summary>
    public class RibbonTitlePanel : System.Windows.Controls.Ribbon.Primitives.RibbonTitlePanel
    {
    }

    /// <summary>The keys of the ribbon skin's resources.</summary>
    public static class RibbonSkinResources
    {
        /// <summary>Brush of the lines between the contextual tab groups.</summary>
        public static readonly ComponentResourceKey RibbonContextualTabSeparatorBrushKey = new ComponentResourceKey(typeof(Ribbon), "RibbonContextualTabSeparatorBrushKey");
    }
}
