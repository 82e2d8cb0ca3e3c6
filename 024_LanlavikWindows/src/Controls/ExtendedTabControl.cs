/*
 * Extends TabControl in three ways. A selection change can be vetoed through SelectionChanging and
 * is then reverted. Two class-level commands step to the previous or next usable tab, wrapping
 * around. The template's content host is shown or collapsed by IsExpanded. The remaining
 * properties only hold values for the template and the swapper. UpdateContextualTabsOnUIManager
 * tells the ribbon which form is selected, using the control's place in the main window's
 * ItemsSwapper.
 */
namespace Lanlavik.Windows.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using Lanlavik.Windows.Media;

    /// <summary>
    /// Tab control of the framework: its tabs are <see cref="ExtendedTabItem"/>s, a change of tab can be refused through
    /// <see cref="SelectionChanging"/>, and it carries the swap and mode buttons an <see cref="ItemsSwapper"/> shows.
    /// </summary>
    public class ExtendedTabControl : TabControl
    {
        /// <summary>Selects the previous tab of the tab control the command is sent into.</summary>
        public static readonly RoutedCommand PreviousExternalTabCommand = new RoutedCommand("PreviousExternalTab", typeof(ExtendedTabControl));

        /// <summary>Selects the next tab of the tab control the command is sent into.</summary>
        public static readonly RoutedCommand NextExternalTabCommand = new RoutedCommand("NextExternalTab", typeof(ExtendedTabControl));

        public static readonly DependencyProperty ModeProperty = DependencyProperty.Register(
            "Mode", typeof(TabControlMode), typeof(ExtendedTabControl), new PropertyMetadata(TabControlMode.Internal));

        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register(
            "IsActive", typeof(bool), typeof(ExtendedTabControl), new PropertyMetadata(false));

        public static readonly DependencyProperty DisplaySwapButtonProperty = DependencyProperty.Register(
            "DisplaySwapButton", typeof(bool), typeof(ExtendedTabControl), new PropertyMetadata(false));

        public static readonly DependencyProperty DisplayModeChangeButtonProperty = DependencyProperty.Register(
            "DisplayModeChangeButton", typeof(bool), typeof(ExtendedTabControl), new PropertyMetadata(false));

        public static readonly DependencyProperty SwapButtonImageSourceProperty = DependencyProperty.Register(
            "SwapButtonImageSource", typeof(ImageSource), typeof(ExtendedTabControl), new PropertyMetadata(null));

        public static readonly DependencyProperty SwapButtonHoverImageSourceProperty = DependencyProperty.Register(
            "SwapButtonHoverImageSource", typeof(ImageSource), typeof(ExtendedTabControl), new PropertyMetadata(null));

        public static readonly DependencyProperty SwapButtonToolTipProperty = DependencyProperty.Register(
            "SwapButtonToolTip", typeof(string), typeof(ExtendedTabControl), new PropertyMetadata(null));

        public static readonly DependencyProperty SwapButtonToolTip2Property = DependencyProperty.Register(
            "SwapButtonToolTip2", typeof(string), typeof(ExtendedTabControl), new PropertyMetadata(null));

        /// <summary>
        /// Whether the content of the selected tab is shown; when collapsed only the tab headers remain.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(
            "IsExpanded", typeof(bool), typeof(ExtendedTabControl), new PropertyMetadata(true));

        /// <summary>
        /// True while a vetoed change is being undone, so the reassignment of SelectedItem is not
        /// offered to SelectionChanging again.
        /// </summary>
        private bool _isRevertingSelection;

        static ExtendedTabControl()
        {
            // Class bindings make every instance handle both commands without setting anything up
            // per instance; the lambdas only pass the step, -1 or +1.
            CommandManager.RegisterClassCommandBinding(typeof(ExtendedTabControl),
                new CommandBinding(PreviousExternalTabCommand, (s, e) => ((ExtendedTabControl)s).MoveSelection(-1)));
            CommandManager.RegisterClassCommandBinding(typeof(ExtendedTabControl),
                new CommandBinding(NextExternalTabCommand, (s, e) => ((ExtendedTabControl)s).MoveSelection(1)));
        }

        /// <summary>
        /// Raised before another tab is selected; cancelled, the current tab stays selected.
        /// </summary>
        public event SelectionChangingEventHandler SelectionChanging;

        public TabControlMode Mode
        {
            get { return (TabControlMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        public bool DisplaySwapButton
        {
            get { return (bool)GetValue(DisplaySwapButtonProperty); }
            set { SetValue(DisplaySwapButtonProperty, value); }
        }

        public bool DisplayModeChangeButton
        {
            get { return (bool)GetValue(DisplayModeChangeButtonProperty); }
            set { SetValue(DisplayModeChangeButtonProperty, value); }
        }

        public ImageSource SwapButtonImageSource
        {
            get { return (ImageSource)GetValue(SwapButtonImageSourceProperty); }
            set { SetValue(SwapButtonImageSourceProperty, value); }
        }

        public ImageSource SwapButtonHoverImageSource
        {
            get { return (ImageSource)GetValue(SwapButtonHoverImageSourceProperty); }
            set { SetValue(SwapButtonHoverImageSourceProperty, value); }
        }

        public string SwapButtonToolTip
        {
            get { return (string)GetValue(SwapButtonToolTipProperty); }
            set { SetValue(SwapButtonToolTipProperty, value); }
        }

        public string SwapButtonToolTip2
        {
            get { return (string)GetValue(SwapButtonToolTip2Property); }
            set { SetValue(SwapButtonToolTip2Property, value); }
        }

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A template without this part leaves IsExpanded with no effect.
            var contentHost = GetTemplateChild("PART_SelectedContentHost") as FrameworkElement;
            if (contentHost != null)
            {
                // BooleanToVisibilityConverter turns false into Collapsed, so only the headers
                // keep their space.
                contentHost.SetBinding(VisibilityProperty, new Binding(IsExpandedProperty.Name) { Source = this, Converter = new BooleanToVisibilityConverter() });
            }
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            // Generated containers are ExtendedTabItems, which ContainerOf relies on when it
            // builds the SelectionChanging arguments.
            return new ExtendedTabItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ExtendedTabItem;
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // Selection changes of nested selectors bubble up to here; only changes whose source
            // is this control can be vetoed.
            if (_isRevertingSelection || e.OriginalSource != this)
            {
                base.OnSelectionChanged(e);
                return;
            }

            // Only the first removed item is taken as the previous tab. With none, as on the first
            // selection, nothing is asked.
            object previous = e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null;
            if (previous != null && SelectionChanging != null)
            {
                // SelectedItem already holds the new tab at this point, so the arguments pair the
                // old and new containers, and either of them may be null.
                var args = new SelectionChangingEventArgs(ContainerOf(previous), ContainerOf(SelectedItem));
                SelectionChanging(this, args);
                if (args.Cancel)
                {
                    _isRevertingSelection = true;
                    try
                    {
                        // Reassigning the old item raises another selection change, which passes
                        // straight to the base because of the flag.
                        SelectedItem = previous;
                    }
                    finally
                    {
                        _isRevertingSelection = false;
                    }
                    // The base is skipped for the refused change, so it is not passed on as a
                    // normal selection change.
                    e.Handled = true;
                    return;
                }
            }
            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// Shows in the ribbon the contextual tabs of the form selected in this tab control.
        /// </summary>
        internal void UpdateContextualTabsOnUIManager()
        {
            // Searches the main window's visual tree; when no swapper is found, nothing happens.
            ItemsSwapper swapper = ExtendedVisualTreeHelper.GetChildByType<ItemsSwapper>(Application.Current.MainWindow);
            if (swapper != null)
            {
                // Identity decides the selector. Secondary is checked before Primary, and a
                // control that is neither uses DefaultSelector.
                SwapperSelector selector = this == swapper.Secondary ? SwapperSelector.Secondary : this == swapper.Primary ? SwapperSelector.Primary : SwapperSelector.DefaultSelector;
                // A selected item that is not a UIFormBase is passed as null.
                RibbonContextualTabHelper.UpdateRibbonContextualTab(selector, SelectedItem as UIFormBase);
            }
        }

        private ExtendedTabItem ContainerOf(object item)
        {
            // Returns the item itself when it is already a tab item, else the generated container,
            // which may be null.
            return item as ExtendedTabItem ?? ItemContainerGenerator.ContainerFromItem(item) as ExtendedTabItem;
        }

        private void MoveSelection(int step)
        {
            int count = Items.Count;
            // Tries each other tab once, at most count - 1 steps. With zero or one tab nothing
            // happens, and if every other tab is skipped the selection stays where it is.
            for (int i = 1; i < count; i++)
            {
                // The double modulo keeps the index non-negative when moving backwards. Example:
                // four tabs, index 0, step -1 gives ((0 - 1) % 4 + 4) % 4 = 3, the last tab.
                int index = ((SelectedIndex + step * i) % count + count) % count;
                var container = ItemContainerGenerator.ContainerFromIndex(index) as UIElement;
                // A tab without a generated container is accepted; a container is skipped when it
                // is disabled or not Visible.
                if (container == null || (container.IsEnabled && container.Visibility == Visibility.Visible))
                {
                    SelectedIndex = index;
                    return;
                }
            }
        }
    }
}
