namespace Lanlavik.Windows.Input
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using Lanlavik.Windows.Commands;
    using Lanlavik.Windows.Input.Primitives;
    using Lanlavik.Windows.Themes;
    using Microsoft.Windows.Controls.Ribbon;
    using Lanlavik.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Represents a command menu item.
    /// </summary>
    public class ToolBarMenuItemAction : ToolBarControlAction, ICheckable
    {
        /// <summary>
        /// Identifies the <see cref="IsSubMenuOpen"/> dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty IsSubMenuOpenProperty = System.Windows.DependencyProperty.Register(
            "IsSubMenuOpen",
            typeof(bool),
            typeof(ToolBarMenuItemAction),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="StaysOpenOnClick"/> dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty StaysOpenOnClickProperty = System.Windows.DependencyProperty.Register(
            "StaysOpenOnClick",
            typeof(bool),
            typeof(ToolBarMenuItemAction),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsChecked"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(
            "IsChecked",
            typeof(bool?),
            typeof(ToolBarMenuItemAction),
            new UIPropertyMetadata(false, OnIsCheckedChanged));

        /// <summary>
        /// Occurs when the IsChecked property changes.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> IsCheckedChanged;
        /// <summary>
        /// Gets or sets a value that indicates whether the sub-menu of the <see cref="ToolBarMenuItemAction"/> is opened.
        /// </summary>
        public bool IsSubMenuOpen
        {
            // IsSubMenuOpen is mirrored one way onto each ribbon item's IsSubmenuOpen; opening or
            // closing the submenu on the ribbon item does not write back here.
            get { return (bool)this.GetValue(ToolBarMenuItemAction.IsSubMenuOpenProperty); }
            set { this.SetValue(ToolBarMenuItemAction.IsSubMenuOpenProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this item stays open when user clicked on it.
        /// </summary>
        public bool StaysOpenOnClick
        {
            get { return (bool)this.GetValue(ToolBarMenuItemAction.StaysOpenOnClickProperty); }
            set { this.SetValue(ToolBarMenuItemAction.StaysOpenOnClickProperty, value); }
        }

        /// <inheritdoc/>
        public override void Refresh()
        {
            // The base refresh runs first, then the command multibindings of every generated
            // ribbon element are re-evaluated so that each item picks up the current command.
            base.Refresh();
            this.PartialRefresh();
        }

        /// <inheritdoc/>
        internal override void SetMode(ToolBarMode mode)
        {
            // After the base has applied the mode, the command target of every generated element
            // is set again for that mode.
            base.SetMode(mode);
            this.PartialSetMode(mode);
        }

        /// <inheritdoc/>
        public bool? IsChecked
        {
            // A null value means the item is not checkable: the ribbon item turns IsCheckable off
            // whenever the bound IsChecked has no value.
            get { return (bool?)this.GetValue(ToolBarMenuItemAction.IsCheckedProperty); }
            set { this.SetValue(ToolBarMenuItemAction.IsCheckedProperty, value); }
        }

        /// <summary>
        /// Call when the dependency property IsChecked is changed.
        /// </summary>
        /// <param name="sender">The Dependency object.</param>
        /// <param name="e">specifies the Old and New value for the property</param>
        private static void OnIsCheckedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // The cast is never checked because this callback is only registered for
            // ToolBarMenuItemAction.
            ToolBarMenuItemAction action = sender as ToolBarMenuItemAction;
            foreach (FrameworkElement element in action.VisualList)
            {
                MenuItem menuItem = element as MenuItem;
                if (menuItem != null)
                {
                    menuItem.IsCheckable = action.IsChecked.HasValue;
                }
            }

            action.OnIsCheckedChanged(new ValueChangedEventArgs(e.OldValue, e.NewValue));
        }

        /// <summary>
        /// Raises the <see cref="IsCheckedChanged"/> event.
        /// </summary>
        /// <param name="e">Specifies the Old and New value for the IsChecked property</param>
        private void OnIsCheckedChanged(ValueChangedEventArgs e)
        {
            // The handler is copied to a local so that a subscriber removed on another thread
            // between the null check and the call cannot cause a null reference.
            EventHandler<ValueChangedEventArgs> handler = this.IsCheckedChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Gets UI elements CLR type.
        /// </summary>
        /// <returns>Type of CLR elements</returns>
        internal override Type GetRibbonElementType()
        {
            // The element built for this action is always an ExtendedRibbonMenuItem, which is why
            // InitializeRibbonElement can rely on getting a RibbonMenuItem.
            return typeof(ExtendedRibbonMenuItem);
        }

        /// <inheritdoc/>
        internal override void InitializeRibbonElement(FrameworkElement element)
        {
            // Preconditions: the element must be non-null and must derive from RibbonMenuItem.
            // Otherwise it throws before any binding is made.
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            RibbonMenuItem ribbonmenuItem = element as RibbonMenuItem;

            if (ribbonmenuItem == null)
            {
                throw new ArgumentException("element should be of type RibbonMenuItem");
            }

            // Non-focusable, so that clicking the menu item does not take keyboard focus away from
            // the control whose command is being run.
            ribbonmenuItem.Focusable = false;

            Binding commandBinding = null;

            // Bind the Command to the generic ICommand.
            ribbonmenuItem.SetBinding(MenuItem.CommandProperty, GetMultiBindingForRibbonCommand(ribbonmenuItem));

            // When the multibinding yields no command, a fallback ExtendedRibbonCommand wrapping
            // this action is assigned. Because it is set locally, it replaces the binding set just
            // above.
            if (ribbonmenuItem.Command == null)
            {
                ribbonmenuItem.Command = new ExtendedRibbonCommand(this);
            }

            // This is null when the multibinding resolved to a command of another type;
            // InitializeToolTip receives that null.
            ExtendedRibbonCommand extendedRibbonCommand = ribbonmenuItem.Command as ExtendedRibbonCommand;

            // Sets Tooltip by using the attributes.
            this.InitializeToolTip(ribbonmenuItem, extendedRibbonCommand);

            // Binds Header to LabelTitle
            commandBinding = new Binding("Header");
            commandBinding.Source = this;
            commandBinding.Mode = BindingMode.OneWay;
            // HasControls is read once here and used as the converter parameter. If the child
            // collection later switches between empty and non-empty, the arrow does not update
            // until the element is initialized again.
            commandBinding.Converter = new MenuItemHeaderConverter();
            commandBinding.ConverterParameter = this.HasControls;
            ribbonmenuItem.SetBinding(MenuItem.HeaderProperty, commandBinding);

            // Bind MenuItem.CommandTarget to CommandTarget
            commandBinding = new Binding("CommandTarget");
            commandBinding.Source = this;
            commandBinding.Mode = BindingMode.OneWay;
            ribbonmenuItem.SetBinding(MenuItem.CommandTargetProperty, commandBinding);

            // Bind Menu.IsSubMenuOpen withIn dependency property.
            commandBinding = new Binding("IsSubMenuOpen");
            commandBinding.Source = this;
            commandBinding.Mode = BindingMode.OneWay;
            ribbonmenuItem.SetBinding(MenuItem.IsSubmenuOpenProperty, commandBinding);

            // Bind StaysOpenOnClick with the dependency property StaysOpenOnClick
            commandBinding = new Binding("StaysOpenOnClick");
            commandBinding.Source = this;
            commandBinding.Mode = BindingMode.OneWay;
            ribbonmenuItem.SetBinding(MenuItem.StaysOpenOnClickProperty, commandBinding);

            // Bind IsChecked with the dependency property IsChecked
            commandBinding = new Binding("IsChecked");
            commandBinding.Source = this;
            commandBinding.Mode = BindingMode.OneWay;
            // All of these bindings are one-way, so state changes made on the ribbon item itself
            // never flow back into this action.
            ribbonmenuItem.SetBinding(MenuItem.IsCheckedProperty, commandBinding);
            ribbonmenuItem.IsCheckable = this.IsChecked.HasValue;

            // Initialize the Control
            base.InitializeRibbonElement(element);
        }

        /// <summary>
        /// Finalizes the toolBar control.
        /// </summary>
        internal protected override void DoFinalize()
        {
            base.DoFinalize();
        }

        /// <summary>
        /// Set the mode of the action.
        /// </summary>
        /// <param name="mode">the mode used.</param>
        private void PartialSetMode(ToolBarMode mode)
        {
            // Every generated element is covered, so a mode change reaches copies of this item
            // shown in several places.
            foreach (FrameworkElement element in this.VisualList)
            {
                this.SetCommandTarget(element);
            }
        }

        /// <inheritdoc/>
        internal override void AddCommandEventHandlers(FrameworkElement element, CanExecuteRoutedEventHandler canExecuteHandler, ExecutedRoutedEventHandler executedHandler)
        {
            // Handlers are only attached when the element's command is an ExtendedRibbonCommand.
            // With any other command, the call silently does nothing.
            RibbonMenuItem ribbonMenuItem = element as RibbonMenuItem;
            if (ribbonMenuItem != null)
            {
                ExtendedRibbonCommand command = ribbonMenuItem.Command as ExtendedRibbonCommand;
                if (command != null)
                {
                    if (canExecuteHandler != null)
                    {
                        command.CanExecute += canExecuteHandler;
                    }

                    if (executedHandler != null)
                    {
                        command.Executed += executedHandler;
                    }
                }
            }
        }

        /// <inheritdoc/>
        internal override void RemoveCommandEventHandlers(FrameworkElement element, CanExecuteRoutedEventHandler canExecuteHandler, ExecutedRoutedEventHandler executedHandler)
        {
            RibbonMenuItem ribbonMenuItem = element as RibbonMenuItem;
            if (ribbonMenuItem != null)
            {
                ExtendedRibbonCommand command = ribbonMenuItem.Command as ExtendedRibbonCommand;
                if (command != null)
                {
                    if (canExecuteHandler != null)
                    {
                        command.CanExecute -= canExecuteHandler;
                    }

                    if (executedHandler != null)
                    {
                        command.Executed -= executedHandler;
                    }
                }

                // The command itself is kept, so the element still works after a removal.
            }
        }

        /// <inheritdoc/>
        internal event CanExecuteRoutedEventHandler CanExecute
        {
            add
            {
                // Subscribing attaches the handler to the commands of the elements that exist now;
                // elements generated later do not receive it.
                foreach (FrameworkElement element in this.VisualList)
                {
                    this.AddCommandEventHandlers(element, value, null);
                }
            }

            remove
            {
                // Unsubscribing detaches the handler from the commands of the elements that exist
                // now; each element keeps its command.
                foreach (FrameworkElement element in this.VisualList)
                {
                    this.RemoveCommandEventHandlers(element, value, null);
                }
            }
        }

        /// <inheritdoc/>
        internal event ExecutedRoutedEventHandler Executed
        {
            add
            {
                foreach (FrameworkElement element in this.VisualList)
                {
                    this.AddCommandEventHandlers(element, null, value);
                }
            }

            remove
            {
                foreach (FrameworkElement element in this.VisualList)
                {
                    this.RemoveCommandEventHandlers(element, null, value);
                }
            }
        }


        /// <summary>
        /// Handle modifications of the Controls collection to reflect it into root menu
        /// </summary>
        /// <param name="sender">object sent</param>
        /// <param name="e">NotifyCollectionChangedEventArgs</param>
        protected override void ControlCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The root can be null when this action is not yet attached under a root; in that case
            // the minimized ribbon is left untouched.
            ToolBarRootAction toolBarRootAction = ToolBarRootAction.GetRootOfToolBarActionBase(this);

            // first time, need to generate ribbon element
            if (this.VisualList.Count == 0)
            {
                // This generates the first ribbon element lazily, so that the child changes below
                // have a menu item to be mirrored into.
                AutoGenerateRibbonElement();
            }

            // The change is replayed into every generated menu item. Minimized controls are added
            // with the first visual only.
            foreach (RibbonMenuItem ribbonMenuItem in this.VisualList)
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        if (e.NewItems != null)
                        {
                            // The loop variable casts each new item, so an item that is not a
                            // ToolBarControlActionBase throws an InvalidCastException. Null
                            // entries are skipped.
                            foreach (ToolBarControlActionBase action in e.NewItems)
                            {
                                if (action != null)
                                {
                                    // if current action not already minimized...
                                    if (toolBarRootAction != null && ReferenceEquals(ribbonMenuItem, this.VisualList[0]) && ToolBarRootAction.GetIsVisibleInMinimizedMode(action))
                                    {
                                        IMinimizedToolBarControlAction minimizedAction = action as IMinimizedToolBarControlAction;
                                        if (minimizedAction != null)
                                        {
                                            toolBarRootAction.MinimizedRibbon.Items.Add(minimizedAction.GetMinimizedRibbonControl());
                                        }
                                    }

                                    ribbonMenuItem.Items.Add(action.GenerateRibbonElement());
                                }
                            }
                        }

                        break;
                    case NotifyCollectionChangedAction.Remove:
                        if (e.OldItems != null)
                        {
                            foreach (ToolBarControlActionBase action in e.OldItems)
                            {
                                if (action != null)
                                {
                                    // if current action not already minimized...
                                    if (toolBarRootAction != null && ToolBarRootAction.GetIsVisibleInMinimizedMode(action))
                                    {
                                        IMinimizedToolBarControlAction minimizedAction = action as IMinimizedToolBarControlAction;
                                        if (minimizedAction != null)
                                        {
                                            toolBarRootAction.MinimizedRibbon.Items.Remove(minimizedAction.GetMinimizedRibbonControl());
                                        }
                                    }

                                    // Every visual of the removed child is tried against this menu
                                    // item. The loop runs backwards over the child's visual list,
                                    // and removing an item that is not present is a no-op.
                                    for (int i = action.VisualList.Count - 1; i >= 0; i--)
                                    {
                                        ribbonMenuItem.Items.Remove(action.VisualList[i]);
                                    }

                                    // The removed child is finalized once, after the last visual
                                    // has dropped its elements.
                                    if (ReferenceEquals(ribbonMenuItem, this.VisualList[this.VisualList.Count - 1]))
                                    {
                                        action.DoFinalize();
                                    }
                                }
                            }
                        }

                        break;
                    case NotifyCollectionChangedAction.Reset:
                        // A Reset clears only the ribbon items. The minimized ribbon entries are
                        // left in place and the removed children are not finalized.
                        ribbonMenuItem.Items.Clear();
                        break;
                }
            }
        }

        private void PartialRefresh()
        {
            foreach (FrameworkElement element in VisualList)
            {
                // Only elements whose Command is still driven by the multibinding are refreshed;
                // elements that were given a fallback command have no expression here.
                MultiBindingExpression multiBindingExpression = BindingOperations.GetMultiBindingExpression(element, MenuItem.CommandProperty);

                if (multiBindingExpression != null)
                {
                    multiBindingExpression.UpdateTarget();
                }
            }
        }

        /// <summary>
        /// Represents the Ribbon multi binding menuItem.
        /// </summary>
        public class ExtendedRibbonMenuItem : RibbonMenuItem, System.Windows.Input.ICommandSource, IExtendedRibbonCommandSource
        {
            /// <summary>
            /// Initializes static members of the <see cref="ExtendedRibbonMenuItem"/> class.
            /// </summary>
            static ExtendedRibbonMenuItem()
            {
                FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ExtendedRibbonMenuItem), new FrameworkPropertyMetadata(typeof(ExtendedRibbonMenuItem)));
                // Overriding the metadata ties IsCheckable to IsChecked: a null value makes the
                // item non-checkable, while true or false makes it checkable.
                MenuItem.IsCheckedProperty.OverrideMetadata(typeof(ExtendedRibbonMenuItem), new FrameworkPropertyMetadata(OnIsCheckedPropertyChanged));
            }

            /// <summary>
            /// Call when the isChedked Property changed
            /// </summary>
            /// <param name="sender">sender of the event</param>
            /// <param name="e">Event parameter</param>
            private static void OnIsCheckedPropertyChanged(System.Windows.DependencyObject sender, DependencyPropertyChangedEventArgs e)
            {
                ExtendedRibbonMenuItem instance = sender as ExtendedRibbonMenuItem;
                // The ribbon IsChecked is a plain bool, so the nullable value is read from the
                // bound action.
                BindingExpression expression = BindingOperations.GetBindingExpression(instance, MenuItem.IsCheckedProperty);
                ToolBarMenuItemAction action = expression != null ? expression.DataItem as ToolBarMenuItemAction : null;
                instance.IsCheckable = action != null ? action.IsChecked.HasValue : e.NewValue is bool;
            }

            /// <inheritdoc/>
            public override void OnApplyTemplate()
            {
                base.OnApplyTemplate();

                // The submenu popup opens to the right of the item instead of using the ribbon
                // default. If the template has no PART_Popup, the default placement is kept.
                Popup popup = this.Template.FindName("PART_Popup", this) as Popup;
                if (popup != null)
                {
                    popup.Placement = PlacementMode.Right;
                }
            }

            /// <inheritdoc/>
            ICommand ICommandSource.Command
            {
                // Explicit ICommandSource.Command passes the bound command through
                // CommandSourceHelper.GetCommand, so consumers of the interface see the result of
                // that helper rather than the raw Command.
                get { return Lanlavik.Windows.Commands.CommandSourceHelper.GetCommand(this.Command); }
            }
        }

        /// <summary>
        /// Convert header in Panel to handle right arrow
        /// </summary>
        private class MenuItemHeaderConverter : IValueConverter
        {
            /// <summary>
            /// Convert header in panel
            /// </summary>
            /// <param name="value">Value to convert</param>
            /// <param name="targetType">Type in parameter</param>
            /// <param name="parameter">Converter parameter</param>
            /// <param name="culture">Culture of the binding expression</param>
            /// <returns>Converted value</returns>
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // A non-string header, or a null one, is shown as empty text.
                string textHeader = value as string;
                if (string.IsNullOrEmpty(textHeader))
                {
                    textHeader = string.Empty;
                }

                // The parameter must be a boxed bool; anything else throws when the binding
                // converts.
                bool hasMenu = (bool)parameter;

                DockPanel panel = new DockPanel();
                var arrow = ThemeHelper.FindResource("RibbonMenuRightArrow") as DrawingImage;
                var image = new Image() { Source = arrow };
                // The arrow is Hidden rather than Collapsed, so it still takes up its width. The
                // 8-pixel gap is only added when a submenu exists.
                image.Visibility = hasMenu ? Visibility.Visible : Visibility.Hidden;
                image.SetValue(DockPanel.DockProperty, Dock.Right);
                image.Margin = hasMenu ? new Thickness(8, 0, 0, 0) : new Thickness(0);
                // The image is added before the text because in a DockPanel the last child fills
                // the remaining space, so the text takes what is left after the right-docked
                // arrow.
                panel.Children.Add(image);
                panel.Children.Add(new TextBlock() { Text = textHeader });
                return panel;
            }

            /// <summary>
            /// Convert header in string
            /// </summary>
            /// <param name="value">Value to convert back</param>
            /// <param name="targetType">Type in parameter</param>
            /// <param name="parameter">Converter parameter</param>
            /// <param name="culture">Culture of the binding expression</param>
            /// <returns>Never returns; conversion back is not supported</returns>
            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
