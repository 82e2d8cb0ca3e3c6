/*
 * Hosts tab items either in one tab control or split between a primary and a secondary tab
 * control, and in floating mode it moves the secondary tab control into its own window. A Mode
 * change runs ModePropertyCoerce first, which records the active item, and then
 * ModePropertyChanged. That handler swaps the item filters, builds or closes the floating window,
 * resizes the panels and restores the active item. It then refreshes the swap buttons, the
 * mode-change buttons, the margins and the contextual tabs, and raises ModeChanged. ActiveSwapper
 * is coerced by Mode, and each change to it toggles IsActive on the three tab controls and
 * notifies the forms they hold. The flags _allowModeChange and _floatingPanelIsClosing keep
 * CloseFloatingPanel and FloatingPanelClosing from re-entering each other.
 */
using System;
using System.ComponentModel;
using System.Timers;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Lanlavik.Windows;
using Lanlavik.Windows.Automation.Peers;
using Lanlavik.Windows.Controls.Primitives;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Scaling;
using Lanlavik.Windows.Themes;

namespace Lanlavik.Windows.Controls
{
	#region ItemsSwapper
	
    /// <summary>
    /// Tab host derived from DoubleSelector that builds ExtendedTabControl instances for its
    /// primary, secondary and default selectors and drives them from Mode, Orientation and
    /// ActiveSwapper.
    /// </summary>
    [StyleTypedProperty(Property="ItemContainerStyle", StyleTargetType=typeof(UIElement))]
	public class ItemsSwapper : DoubleSelector
	{
        #region ItemsSwapper()

        /// <summary>
        /// Runs once per type, before any instance exists, so every ItemsSwapper shares the style
        /// key and the ActiveSwapper callbacks.
        /// </summary>
        static ItemsSwapper()
        {
			// Makes the control look up its default template under the ItemsSwapper type key
			// rather than under the base class key.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ItemsSwapper), new FrameworkPropertyMetadata(typeof(ItemsSwapper)));
            // Re-declares the inherited ActiveSwapper metadata for this type only, keeping the
            // base default value, so that its coercion depends on Mode and each change refreshes
            // the tab controls.
            ActiveSwapperProperty.OverrideMetadata(typeof(ItemsSwapper), new UIPropertyMetadata(ActiveSwapperProperty.DefaultMetadata.DefaultValue, ActiveSwapperPropertyChanged, ActiveSwapperCoerceValue));
        }
        #endregion

		#region Variables
        #region static

        /// <summary>
        /// Mode property
        /// </summary>
        public static readonly DependencyProperty ModeProperty =
            DependencyProperty.Register("Mode", typeof(SwapperMode), typeof(ItemsSwapper), new UIPropertyMetadata(SwapperMode.SinglePanel, ModePropertyChanged, ModePropertyCoerce));

        /// <summary>
        /// AreDoubleBinderModesEnabled property
        /// </summary>
        public static readonly DependencyProperty AreDoubleBinderModesEnabledProperty =
            DependencyProperty.Register("AreDoubleBinderModesEnabled", typeof(bool), typeof(ItemsSwapper), new UIPropertyMetadata(true, DoubleFileModesPropertyChanged));

        /// <summary>
        /// CornerRadius property
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(ItemsSwapper), new FrameworkPropertyMetadata(new CornerRadius(0, 0, 0, 0)));

        /// <summary>
        /// PrimaryPanelMinWidth property
        /// </summary>
        public static readonly DependencyProperty PrimaryPanelMinWidthProperty =
            DependencyProperty.Register("PrimaryPanelMinWidth", typeof(double), typeof(ItemsSwapper), new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// SecondaryPanelMinWidth property
        /// </summary>
        public static readonly DependencyProperty SecondaryPanelMinWidthProperty =
            DependencyProperty.Register("SecondaryPanelMinWidth", typeof(double), typeof(ItemsSwapper), new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// PanelMinHeight property
        /// </summary>
        public static readonly DependencyProperty PanelMinHeightProperty =
            DependencyProperty.Register("PanelMinHeight", typeof(double), typeof(ItemsSwapper), new FrameworkPropertyMetadata(0.0));
        #endregion
        #region local variables
        /// <summary>
        /// Cleared only while CloseFloatingPanel closes the window, so that FloatingPanelClosing
        /// does not write Mode = SinglePanel in the middle of a mode change that is already
        /// running.
        /// </summary>
        private bool _allowModeChange = true;
        /// <summary>
        /// Item that was active under the previous mode. It is captured in ModePropertyCoerce,
        /// before the new mode takes effect, and read back in ModePropertyChanged.
        /// </summary>
        private DependencyObject _oldActiveItem;
        /// <summary>
        /// Floating window created by BuildFloatingPanel. It is reset to null in
        /// FloatingPanelClosing, so it is null whenever no floating window is open.
        /// </summary>
        private AllRenderedWindow _floatingFolder;
        /// <summary>
        /// Toolbar docked at the top of the floating window. Its contextual tab binding is attached
        /// once that window has loaded.
        /// </summary>
        private ToolBarActionControl _contextualRibbon;
        /// <summary>
        /// Raised at the end of ModePropertyChanged with the old and new SwapperMode, after all
        /// panels and buttons have been updated.
        /// </summary>
        public event ValueChangedEventHandler ModeChanged;
        /// <summary>
        /// True only while FloatingPanelClosing runs, so that a CloseFloatingPanel reached from
        /// inside that handler does not call Close on a window that is already closing.
        /// </summary>
        private bool _floatingPanelIsClosing;
        /// <summary>
        /// Position and size saved when the floating window closes and applied by
        /// RestoreFloatingPanelSizeAndPosition the next time one is built. A default-initialised
        /// Rect has size 0,0, so nothing is applied until a close has saved bounds.
        /// </summary>
        private Rect _floatingPanelBounds;
        private WindowState _floatingPanelState;

        /// <summary>
        /// Backing field of LastDoubleModeUsed. Its setter never stores SinglePanel.
        /// </summary>
        private SwapperMode _lastDoubleModeUsed;

        #endregion
        #endregion
        #region instance
        #region constructor
        /// <summary>
        /// Wires tab closing, sets scaled minimum panel widths and seeds the last double mode.
        /// </summary>
        public ItemsSwapper()
        {
            // Binding the close-tab command on the swapper lets the command, raised from close
            // buttons inside the tab templates, bubble up and be handled here for every tab.
            CommandBinding cb = new CommandBinding(ExtendedTabItem.CloseTabCommand);
            cb.CanExecute += CloseTabCommand_CanExecute;
            cb.Executed += CloseTabCommand_Executed;

            CommandBindings.Add(cb);
            // Minimums scale with both factors, for example ScaleFactor 1.5 and StartupScaleFactor
            // 100 give 26 × 1.5 × 100 / 100 = 39 for the primary panel and 50 × 1.5 × 100 / 100 =
            // 75 for the secondary panel.
            PrimaryPanelMinWidth = 26 * ScalingHelper.ScaleFactor * ScalingHelper.StartupScaleFactor / 100d;
            SecondaryPanelMinWidth = 50 * ScalingHelper.ScaleFactor * ScalingHelper.StartupScaleFactor / 100d;

            // Seeded so that FindBinderIcon has a double mode to show before the user has ever
            // left SinglePanel.
            this.LastDoubleModeUsed = SwapperMode.DoublePanel;
        }
        #endregion
        #region methods
        /// <summary>
        /// Adds the item, then sets its tab header. A BindingBase header is bound to
        /// ContentHeaderProperty so it follows its source, and any other value is stored as a fixed
        /// header.
        /// </summary>
        public void Add(DependencyObject o, SwapperSelector swapper, object header)
        {
            Add(o, swapper);

            if (header is BindingBase)
            {
                BindingOperations.SetBinding(o, ExtendedTabItem.ContentHeaderProperty, (BindingBase)header);
            }
            else
            {
                ExtendedTabItem.SetContentHeader(o, header);
            }
        }
        /// <summary>
        /// Only forwards to DoubleSelector.Add. It exists so that both Add overloads are declared
        /// on this type.
        /// </summary>
        public override void Add(DependencyObject o, SwapperSelector swapper)
        {
            base.Add(o, swapper);
        }
        /// <summary>
        /// Performs the base swap. In floating mode it also re-activates the moved item later, once
        /// the dispatcher is idle.
        /// </summary>
        public override SwapperSelector Swap(DependencyObject item)
        {
            SwapperSelector result = base.Swap(item);

            if (Mode == SwapperMode.FloatingPanel)
            {
                // ContextIdle priority runs the assignment after pending layout and input work, so
                // the item becomes active after the floating window has taken the swapped content.
                // CurrentDispatcher is the dispatcher of the calling thread.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() =>
                    {
                        ActiveItem = item;
                    }));
            }

            return result;
        }

        /// <summary>
        /// True when the ribbon has no contextual tab groups yet but the form supplies a source for
        /// them. The ribbon must not be null.
        /// </summary>
        private static Boolean NeedConstruct(ExtendedRibbon ribbon, UIFormBase form)
        {
            return (ribbon.ContextualTabGroups == null || ribbon.ContextualTabGroups.Count == 0) && form.ContextualTabGroupSource != null;
        }
        /// <summary>
        /// The tab controls only exist once the template has been applied, so their IsActive state
        /// is synchronised here.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            SetTabControlsIsActive();
        }

        /// <summary>
        /// Closing a tab is always allowed at the command level. Any veto is left to whatever
        /// Remove does.
        /// </summary>
        private void CloseTabCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// A click on a close button inside an ExtendedTabItem template removes the content of that
        /// tab. Any other source, such as a keyboard gesture, calls the parameterless Remove of the
        /// base class. A Button whose templated parent is not an ExtendedTabItem does nothing.
        /// </summary>
        private void CloseTabCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ICommandSource source = e.OriginalSource as ICommandSource;
            Button clickedButton = source as Button;
            if (clickedButton != null)
            {
                ExtendedTabItem item = clickedButton.TemplatedParent as ExtendedTabItem;
                if (item != null)
                {
                    Remove(item.Content as DependencyObject);
                }
            }
            else
            {
                this.Remove();
            }
        }

        /// <summary>
        /// Supplies the custom automation peer so that UI automation sees this control as an
        /// ItemsSwapper.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new ItemsSwapperAutomationPeer(this);
        }

        /// <summary>
        /// Builds the primary tab control in External mode and tags it with the Primary selector,
        /// which GetSelector and the item filters rely on.
        /// </summary>
        protected override void InitializePrimary()
        {
			ExtendedTabControl primary = new ExtendedTabControl();
			primary.Mode = TabControlMode.External;
            Primary = primary;
			Primary.Name = "PrimarySelector";
			DoubleSelector.SetSelector(Primary, SwapperSelector.Primary);

			// SelectionChanging lets TabControls_SelectionChanging veto a tab switch when
			// validation fails. SelectionChanged keeps the active item in sync.
			primary.SelectionChanging += this.TabControls_SelectionChanging;
            Primary.SelectionChanged += InternalActiveItemChanged;

            // If the swapper starts in SinglePanel mode, filtering is turned off and the primary
            // shows every item. InitializeSecondary then hides every item in the secondary.
            if (Mode == SwapperMode.SinglePanel)
            {
                this.CanFilter = false;
                Primary.Items.Filter = this.AllItemFilter;
            }
        }
        /// <summary>
        /// Mirror of InitializePrimary for the secondary tab control. The only differences are the
        /// name, the selector tag, the selection handler and the filter that hides all items.
        /// </summary>
        protected override void InitializeSecondary()
        {
            ExtendedTabControl secondary = new ExtendedTabControl();
			secondary.Mode = TabControlMode.External;
            Secondary = secondary;
            Secondary.Name = "SecondarySelector";
            DoubleSelector.SetSelector(Secondary, SwapperSelector.Secondary);

            secondary.SelectionChanging += this.TabControls_SelectionChanging;
            Secondary.SelectionChanged += SecondaryInternalActiveItemChanged;

            if (Mode == SwapperMode.SinglePanel)
            {
                this.CanFilter = false;
                Secondary.Items.Filter = this.NoItemFilter;
            }
        }

        /// <summary>
        /// Builds the tab control that is shown when there are no items. It holds the single static
        /// DefaultTabItem.
        /// </summary>
        protected override void InitializeDefaultSelector()
        {
            DefaultSelector = new ExtendedTabControl() { Mode = TabControlMode.External, Name = "PrimarySelector" };
            // DefaultTabItem is static and shared by all swappers. An element can belong to only
            // one items control, so it is detached from any previous owner before it is added
            // here.
            ItemsControl previousOwner = DefaultTabItem.Parent as ItemsControl;
            if (previousOwner != null)
            {
                previousOwner.Items.Remove(DefaultTabItem);
            }
            DefaultSelector.Items.Add(DefaultTabItem);
            // The header comes from a framework resource string, and the tab is not closable, so
            // the default tab cannot be removed by the user.
            ResourceStringOperations.SetResourceString(DefaultTabItem, HeaderedContentControl.HeaderProperty, "//Main.DefaultItem", ResourcesSource.Framework);
            DefaultTabItem.IsClosable = false;

            // Margins can only be applied to loaded template parts, so they are recomputed each
            // time the default selector is loaded or unloaded.
            DefaultSelector.Loaded += DefaultSelector_Loaded;
            DefaultSelector.Unloaded += DefaultSelector_Unloaded;
        }

        private void DefaultSelector_Unloaded(object sender, RoutedEventArgs e)
        {
            AdjustTabControlMargins();
        }

        private void DefaultSelector_Loaded(object sender, RoutedEventArgs e)
        {
            AdjustTabControlMargins();
        }


        /// <summary>
        /// Forwards secondary selection changes to the same handler as the primary.
        /// </summary>
        private void SecondaryInternalActiveItemChanged(object sender, SelectionChangedEventArgs e)
        {
            InternalActiveItemChanged(sender, e);
        }

		/// <summary>
		/// In SinglePanel mode every item lives in Primary, so each selector request is answered
		/// with Primary.
		/// </summary>
		protected override Selector GetInternalSelector(SwapperSelector swapper)
		{
			if (this.Mode == SwapperMode.SinglePanel)
				return this.Primary;
			return base.GetInternalSelector(swapper);
		}
        /// <summary>
        /// A new style may bring a new template with new named parts, so the swap buttons and the
        /// margins are applied again.
        /// </summary>
        protected override void OnStyleChanged(Style oldStyle, Style newStyle)
        {
            base.OnStyleChanged(oldStyle, newStyle);
            AdjustTabControlSwapButton();
            AdjustTabControlMargins();
        }

        #region EventHandlers
        /// <summary>
        /// In SinglePanel mode the requested value is ignored: the result is Primary when there are
        /// items and DefaultSelector when there are none. In other modes, Current means "keep what
        /// is set". For example, in DoublePanel with Secondary active, a request for Current
        /// returns Secondary.
        /// </summary>
        private static Object ActiveSwapperCoerceValue(DependencyObject d, Object value)
        {
            ItemsSwapper swapper = (ItemsSwapper)d;
            if (swapper.Mode == SwapperMode.SinglePanel && swapper.Items.Count > 0)
            {
                return SwapperSelector.Primary;
            }
            else if (swapper.Mode == SwapperMode.SinglePanel)
            {
                return SwapperSelector.DefaultSelector;
            }
            SwapperSelector swapperValue = (SwapperSelector)value;
            if (swapperValue == SwapperSelector.Current)
            {
                return d.GetValue(ActiveSwapperProperty);
            }
            return value;
        }

        /// <summary>
        /// Runs after each effective ActiveSwapper change and refreshes the active flags, the swap
        /// buttons and the contextual tabs, in that order.
        /// </summary>
        private static void ActiveSwapperPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ItemsSwapper swapper = sender as ItemsSwapper;
            if (swapper != null)
            {
                swapper.SetTabControlsIsActive();
                swapper.AdjustTabControlSwapButton();
                swapper.UpdateContextualTabs();
            }
        }

        /// <summary>
        /// Makes exactly one of the three tab controls active and then notifies the forms. When
        /// neither Primary nor Secondary is active, the default selector is active and Secondary
        /// counts as the unselected side.
        /// </summary>
        private void SetTabControlsIsActive()
        {
            var primaryTabControl = (this.Primary as ExtendedTabControl);
            var secondaryTabControl = (this.Secondary as ExtendedTabControl);
            var defaultTabControl = (this.DefaultSelector as ExtendedTabControl);
            SwapperSelector newUnselectedSelector = SwapperSelector.Current;
            if (this.ActiveSwapper == SwapperSelector.Primary)
            {
                if (primaryTabControl != null)
                {
                    primaryTabControl.IsActive = true;
                }
                if (secondaryTabControl != null)
                {
                    secondaryTabControl.IsActive = false;
                }
                if (defaultTabControl != null)
                {
                    defaultTabControl.IsActive = false;
                }
                newUnselectedSelector = SwapperSelector.Secondary;
            }
            else if (this.ActiveSwapper == SwapperSelector.Secondary)
            {
                if (primaryTabControl != null)
                {
                    primaryTabControl.IsActive = false;
                }
                if (defaultTabControl != null)
                {
                    defaultTabControl.IsActive = false;
                }
                if (secondaryTabControl != null)
                {
                    secondaryTabControl.IsActive = true;
                }
                newUnselectedSelector = SwapperSelector.Primary;
            }
            else
            {
                if (primaryTabControl != null)
                {
                    primaryTabControl.IsActive = false;
                }
                if (defaultTabControl != null)
                {
                    defaultTabControl.IsActive = true;
                }
                if (secondaryTabControl != null)
                {
                    secondaryTabControl.IsActive = false;
                }
                newUnselectedSelector = SwapperSelector.Secondary;
            }

			// The form selected in the other panel is told it is unselected before the newly
			// active form is told it is selected. In SinglePanel mode both lookups resolve to
			// Primary, so the same form receives OnUnselected and then OnSelected.
			UIFormBase oldSelectedForm = GetInternalSelector(newUnselectedSelector).SelectedItem as UIFormBase;
			if (oldSelectedForm != null)
				oldSelectedForm.OnUnselected();

			UIFormBase newSelectedForm = GetInternalSelector(this.ActiveSwapper).SelectedItem as UIFormBase;
			if (newSelectedForm != null)
				newSelectedForm.OnSelected();

            // If the now-active panel has no items, no form can have supplied contextual elements,
            // so UIManager.SetContextualElements is called without arguments.
            if ((this.Primary.Items.Count == 0 && ActiveSwapper == SwapperSelector.Primary)
                || (this.Secondary.Items.Count == 0 && ActiveSwapper == SwapperSelector.Secondary))
            {
                UIManager.Instance.SetContextualElements();
            }
        }
        #endregion
        #endregion
        #region Pubic Properties
        /// <summary>
        /// Setting the value passes through ModePropertyCoerce and then ModePropertyChanged.
        /// </summary>
        public SwapperMode Mode
        {
            get { return (SwapperMode)GetValue(ModeProperty); }
            set
            {
                SetValue(ModeProperty, value);
            }
        }
        /// <summary>
        /// When false, AdjustTabControlModeChangeButton hides the mode change button on all three
        /// tab controls, whatever the mode.
        /// </summary>
        public bool AreDoubleBinderModesEnabled
        {
            get { return (bool)GetValue(AreDoubleBinderModesEnabledProperty); }
            set
            {
                SetValue(AreDoubleBinderModesEnabledProperty, value);
            }
        }
        /// <summary>
        /// Double mode radius border
        /// </summary>
        public CornerRadius CornerRadius
        {
            get
            {
                return (CornerRadius)this.GetValue(CornerRadiusProperty);
            }
            set
            {
                this.SetValue(ItemsSwapper.CornerRadiusProperty, value);
            }
        }

        /// <summary>
        /// Read through from UIManager on each access. It is not stored on the swapper.
        /// </summary>
        internal FrameworkElement DefaultItem
        {
            get { return UIManager.Instance.DefaultItem; }
        }

        /// <summary>
        /// Min width of primary panel when use double mode
        /// </summary>
        public double PrimaryPanelMinWidth
        {
            get
            {
                return (double)this.GetValue(PrimaryPanelMinWidthProperty);
            }
            set
            {
                this.SetValue(ItemsSwapper.PrimaryPanelMinWidthProperty, value);
            }
        }

        /// <summary>
        /// Min width of secondary panel when use double mode
        /// </summary>
        public double SecondaryPanelMinWidth
        {
            get
            {
                return (double)this.GetValue(SecondaryPanelMinWidthProperty);
            }
            set
            {
                this.SetValue(ItemsSwapper.SecondaryPanelMinWidthProperty, value);
            }
        }

        /// <summary>
        /// Min height of a panel in horizontal double panel mode
        /// </summary>
        public double PanelMinHeight
        {
            get
            {
                return (double)this.GetValue(PanelMinHeightProperty);
            }
            set
            {
                this.SetValue(ItemsSwapper.PanelMinHeightProperty, value);
            }
        }
        /// <summary>
        /// Holds the last mode other than SinglePanel. Assigning SinglePanel is silently ignored,
        /// so the value can always be offered as the mode a toggle switches back to.
        /// </summary>
        public SwapperMode LastDoubleModeUsed
        {
            get
            {
                return this._lastDoubleModeUsed;
            }
            set
            {
                if (value != SwapperMode.SinglePanel)
                {
                    this._lastDoubleModeUsed = value;
                }
            }
        }
        /// <summary>
        /// Each of the three icon properties fills the carrier with theme resource keys, one per
        /// mode, and FindBinderIcon chooses which key to resolve.
        /// </summary>
        public object NextModeRibbonIcon
        {
            get
            {
                BinderResourceCarrier carrier = new BinderResourceCarrier();
                carrier.SingleBinder = "IconeRubanClasseurSimple";
                carrier.DoubleVerticalBinder = "IconeRubanClasseurDoubleVertical";
                carrier.DoubleHorizontalBinder = "IconeRubanClasseurDoubleHorizontal";
                carrier.DoubleFloatingBinder = "IconeRubanClasseurFlottant";
                return FindBinderIcon(carrier);
            }
        }
        public object NextModeIcon
        {
            get
            {
                BinderResourceCarrier carrier = new BinderResourceCarrier();
                carrier.SingleBinder = "IconeClasseurSimple";
                carrier.DoubleVerticalBinder = "IconeClasseurDoubleVertical";
                carrier.DoubleHorizontalBinder = "IconeClasseurDoubleHorizontal";
                carrier.DoubleFloatingBinder = "IconeMinimiser";
                return FindBinderIcon(carrier);
            }
        }
        public object NextModeIconHover
        {
            get
            {
                BinderResourceCarrier carrier = new BinderResourceCarrier();
                carrier.SingleBinder = "IconeClasseurSimpleHover";
                carrier.DoubleVerticalBinder = "IconeClasseurDoubleVerticalHover";
                carrier.DoubleHorizontalBinder = "IconeClasseurDoubleHorizontalHover";
                carrier.DoubleFloatingBinder = "IconeMinimiserHover";
                return FindBinderIcon(carrier);
            }
        }
        /// <summary>
        /// Set of theme resource keys, one per panel mode, used by FindBinderIcon.
        /// </summary>
        private class BinderResourceCarrier
        {
            public string SingleBinder { get; set; }
            public string DoubleVerticalBinder { get; set; }
            public string DoubleHorizontalBinder { get; set; }
            public string DoubleFloatingBinder { get; set; }
        }
        /// <summary>
        /// Resolves the icon of the mode that a toggle would switch to. In SinglePanel that is
        /// LastDoubleModeUsed, and in any other mode it is SinglePanel. For example, Mode
        /// SinglePanel with LastDoubleModeUsed DoublePanel and a Horizontal orientation gives
        /// DoubleHorizontalBinder, while Mode FloatingPanel gives SingleBinder. An empty key
        /// returns null.
        /// </summary>
        private object FindBinderIcon(BinderResourceCarrier carrier)
        {
            var iconObject = default(object);
            var iconName = default(string);
            var modeUsed = Mode == SwapperMode.SinglePanel ? LastDoubleModeUsed : SwapperMode.SinglePanel;
            switch (modeUsed)
            {
                case SwapperMode.DoublePanel:
                    if (Orientation == Orientation.Vertical)
                    {
                        iconName = carrier.DoubleVerticalBinder;
                    }
                    else
                    {
                        iconName = carrier.DoubleHorizontalBinder;
                    }
                    break;
                case SwapperMode.FloatingPanel:
                    iconName = carrier.DoubleFloatingBinder;
                    break;
                case SwapperMode.SinglePanel:
                case SwapperMode.HelpPanel:
                default:
                    iconName = carrier.SingleBinder;
                    break;
            }
            if (!string.IsNullOrEmpty(iconName))
            {
                iconObject = ThemeHelper.FindResource(iconName);
            }
            return iconObject;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Re-evaluates the mode change buttons when the double modes are enabled or disabled.
        /// </summary>
        private static void DoubleFileModesPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ItemsSwapper swapper = (ItemsSwapper)o;
            swapper.AdjustTabControlModeChangeButton();
        }

        /// <summary>
        /// Leaves the value unchanged. Coercion runs before the change callback, so this is where
        /// the item active under the old mode is recorded.
        /// </summary>
        private static Object ModePropertyCoerce(DependencyObject o, Object newValue)
        {
            ItemsSwapper swapper = o as ItemsSwapper;
            if (swapper != null)
            {
                swapper._oldActiveItem = swapper.ActiveItem;
            }
            return newValue;
        }

        /// <summary>
        /// Closes the floating window, if any, without letting its Closing handler switch Mode. The
        /// finally block re-enables mode changes even if Close throws.
        /// </summary>
        private void CloseFloatingPanel()
        {
            try
            {
                this._allowModeChange = false;
                if (this._floatingFolder != null && !this._floatingPanelIsClosing)
                {
                    this._floatingFolder.Close();
                }
            }
            finally
            {
                this._allowModeChange = true;
            }
        }

        /// <summary>
        /// Applies a new Mode: it sets the filters, the floating window and the panel sizes, then
        /// restores the active item, refreshes the tab controls and raises ModeChanged.
        /// </summary>
        private static void ModePropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ItemsSwapper swapper = o as ItemsSwapper;
            SwapperMode newMode = (SwapperMode)e.NewValue;
            SwapperMode oldMode = (SwapperMode)e.OldValue;

            if (swapper != null)
            {
                if (newMode == SwapperMode.SinglePanel)
                {
                    // Going back to one panel closes the floating window first. Primary is then
                    // forced active, and every item is shown in Primary while none is shown in
                    // Secondary.
                    swapper.CloseFloatingPanel();
                    swapper.ActiveSwapper = SwapperSelector.Primary;
                    swapper.Primary.Items.Filter = swapper.AllItemFilter;
                    swapper.Secondary.Items.Filter = swapper.NoItemFilter;

                    // On remet la visibilité pour qu'en mode DoublePanel les composant Ribbon, Commands, ... soient bien chargé 
                    foreach (UIElement item in swapper.Primary.Items)
                    {
                        if (GetSelector(item) == SwapperSelector.Secondary)
                            item.Visibility = Visibility.Visible;
                    }
                    // A very large star weight gives Primary practically all the shared space
                    // against any ordinary weight.
                    swapper.PrimarySize = new GridLength(100000, GridUnitType.Star);
                }
                else
                {
                    // Every mode other than SinglePanel splits the items by their selector tag.
                    // HelpPanel gets only these filters, with no floating or resizing work.
                    swapper.Primary.Items.Filter = swapper.PrimaryFilter;
                    swapper.Secondary.Items.Filter = swapper.SecondaryFilter;

                    if (newMode == SwapperMode.DoublePanel || newMode == SwapperMode.FloatingPanel)
                    {
                        // Only DoublePanel and FloatingPanel are recorded here, and the first
                        // secondary tab is selected so the secondary panel does not open empty.
                        swapper.LastDoubleModeUsed = newMode;
                        if (swapper.Secondary.HasItems)
                        {
                            swapper.Secondary.SelectedIndex = 0;
                        }
                        if (newMode == SwapperMode.FloatingPanel)
                        {
                            BuildFloatingPanel(swapper);
                        }
                        else
                        {
                            swapper.CloseFloatingPanel();
                            swapper.CenterPanel();

                            if (swapper.Orientation == Orientation.Vertical)
                            {
                                // Shifts the primary weight by the difference of the two minimums.
                                // For example, coming from SinglePanel (100000) with minimums 26
                                // and 50, the new weight is 100000 + 50 − 26 = 100024.
                                double newSize = swapper.PrimarySize.Value + swapper.SecondaryPanelMinWidth - swapper.PrimaryPanelMinWidth;
                                swapper.PrimarySize = new GridLength(newSize, GridUnitType.Star);
                            }
                        }
                    }
                }

                // In DoublePanel mode the previously active item is still visible, so only its
                // panel is re-activated. In the other modes the item itself is made active again.
                if (swapper._oldActiveItem != null)
                {
                    if (newMode == SwapperMode.DoublePanel)
                    {
                        swapper.ActiveSwapper = GetSelector(swapper._oldActiveItem);
                    }
                    else
                    {
                        swapper.ActiveItem = swapper._oldActiveItem;
                    }
                }

                swapper.AdjustTabControlSwapButton();
                swapper.AdjustTabControlModeChangeButton();
                swapper.AdjustTabControlMargins();
                swapper.UpdateContextualTabs();

                if (swapper.ModeChanged != null)
                {
                    ValueChangedEventArgs args = new ValueChangedEventArgs(oldMode, newMode);
                    swapper.ModeChanged(swapper, args);
                }
            }
        }

        /// <summary>
        /// Creates and shows the floating window. The toolbar is docked at the top, and below it
        /// sits a content control bound to the swapper's Secondary selector and to SecondarySize,
        /// so the secondary tab control is shown inside the window.
        /// </summary>
        private static void BuildFloatingPanel(ItemsSwapper swapper)
        {
            swapper._floatingFolder = new FloatingHost();

            DockPanel floatingPanel = new DockPanel();
            ContentControl floatingContent = new ContentControl();

            swapper._contextualRibbon = new ToolBarActionControl();
            DockPanel.SetDock(swapper._contextualRibbon, Dock.Top);
            floatingPanel.Children.Add(swapper._contextualRibbon);


            // The contextual toolbar binding is attached on Loaded. The handler removes itself
            // after its first run.
            swapper._floatingFolder.Loaded += FloatingPanelLoaded;


            AddContentBorderToFloatingContent(floatingPanel, floatingContent);


            Binding contentSourceBinding = new Binding("Secondary") { Source = swapper };
            BindingOperations.SetBinding(floatingContent, ContentControl.ContentProperty, contentSourceBinding);

            Binding contentFloatingFormSizeBinding = new Binding("SecondarySize") { Source = swapper };
            BindingOperations.SetBinding(floatingContent, FrameworkElement.WidthProperty, contentFloatingFormSizeBinding);

            swapper._floatingFolder.Content = floatingPanel;
            // Registering Closing before Show ensures that the bounds are saved and the mode reset
            // however the window ends up closed.
            swapper._floatingFolder.Closing += swapper.FloatingPanelClosing;
            swapper._floatingFolder.Show();

            // Runs after Show, so the window already has a RenderSize to use when no saved
            // position exists.
            RestoreFloatingPanelSizeAndPosition(swapper);

            // Deferred to Background priority so that the ribbon and the window exist in the
            // visual tree before tab selection and focus are applied.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                SelectFirstContextualRibbonTab(swapper);
                SetFloatingHostOnTopIfOnTheSameScreenThanMain(swapper);
            }), DispatcherPriority.Background);


            // Both panels get the same large weight, which splits any shared space equally between
            // them.
            swapper.PrimarySize = new GridLength(100000, GridUnitType.Star);
            swapper.SecondarySize = new GridLength(100000, GridUnitType.Star);
        }

        /// <summary>
        /// When the saved Left and Top are both NaN, a rect of the window's rendered size is placed
        /// through UIHelper.GetRectOnOtherScreenAsMain. The result is applied only if its size is
        /// non-zero and UIHelper.IsOutOfSight rejects it. Otherwise the window keeps the placement
        /// it got from Show.
        /// </summary>
        private static void RestoreFloatingPanelSizeAndPosition(ItemsSwapper swapper)
        {
            Rect boundsToRestore = swapper.FloatingPanelBounds;

            if (double.IsNaN(swapper.FloatingPanelBounds.Left) && double.IsNaN(swapper.FloatingPanelBounds.Top))
            {
                Rect bounds = new Rect(new Point(0, 0), swapper._floatingFolder.RenderSize);
                boundsToRestore = UIHelper.GetRectOnOtherScreenAsMain(bounds);
            }

            if ((boundsToRestore.Size != new Size(0, 0)) && !UIHelper.IsOutOfSight(boundsToRestore))
            {
                swapper._floatingFolder.Height = boundsToRestore.Height;
                swapper._floatingFolder.Width = boundsToRestore.Width;
                swapper._floatingFolder.Top = boundsToRestore.Top;
                swapper._floatingFolder.Left = boundsToRestore.Left;
                swapper._floatingFolder.WindowState = swapper.FloatingPanelState;
            }
        }

        /// <summary>
        /// The primary form selects its first contextual tab on the main window's ribbon, and the
        /// secondary form does so on the floating window's ribbon.
        /// </summary>
        private static void SelectFirstContextualRibbonTab(ItemsSwapper swapper)
        {
            UIFormBase form = swapper.Primary.SelectedItem as UIFormBase;
            if (form != null)
            {
                ExtendedRibbon ribbon = ExtendedVisualTreeHelper.GetChildByType(typeof(ExtendedRibbon), Application.Current.MainWindow) as ExtendedRibbon;
                form.SetSelectionOnFirstContextualTab(ribbon);
            }

            form = swapper.Secondary.SelectedItem as UIFormBase;
            if (form != null)
            {
                ExtendedRibbon ribbon = ExtendedVisualTreeHelper.GetChildByType(typeof(ExtendedRibbon), swapper._floatingFolder) as ExtendedRibbon;
                bool requireContextualConstruct = NeedConstruct(ribbon, form);
                SwapperSelector saveActiveSwapper = SwapperSelector.Current;
                // When the floating ribbon has no contextual groups yet, Secondary is made active
                // for the duration of the call, and the previous ActiveSwapper is restored
                // afterwards. Each assignment runs the ActiveSwapper change handler.
                if (requireContextualConstruct)
                {
                    saveActiveSwapper = swapper.ActiveSwapper;
                    swapper.ActiveSwapper = SwapperSelector.Secondary;
                }

                form.SetSelectionOnFirstContextualTab(ribbon);

                if (requireContextualConstruct)
                {
                    swapper.ActiveSwapper = saveActiveSwapper;
                }
            }
        }

        /// <summary>
        /// Focuses the floating window only when it is on the same monitor as the main window,
        /// compared by monitor handle.
        /// </summary>
        private static void SetFloatingHostOnTopIfOnTheSameScreenThanMain(ItemsSwapper swapper)
        {

            IntPtr mainWindowMonitorPtr = UIHelper.DetermineMonitor(Application.Current.MainWindow);
            IntPtr floatingHostMonitorPtr = UIHelper.DetermineMonitor(swapper._floatingFolder);

            if (floatingHostMonitorPtr == mainWindowMonitorPtr)
            {
                swapper._floatingFolder.Focus();
            }
        }

        /// <summary>
        /// For the two Essential themes the content is wrapped in a Border with a theme brush. The
        /// Essential theme uses ColorBrush7, and Essential201803 uses ApplicationContentBackground.
        /// For other themes the content is added directly.
        /// </summary>
        private static void AddContentBorderToFloatingContent(Panel floatingContentPanel, ContentControl floatingContent)
        {
            //Set default float windows background and margin (pour les themes essential)
            if (ThemeHelper.Theme == ThemeIds.Essential || ThemeHelper.Theme == ThemeIds.Essential201803)
            {
                Border border = new Border();
                var background = ThemeHelper.Theme == ThemeIds.Essential ? ThemeHelper.FindResource("ColorBrush7") as Brush : ThemeHelper.FindResource("ApplicationContentBackground") as Brush;
                border.Background = background;
                border.Child = floatingContent;
                // Set margin top to 2 pixel to take "floating folder resizable mouse over mode" fully into account. Else "resizable mouse over mode" option was covered by border.
                border.Margin = new Thickness(0, 2, 0, 0);
                floatingContentPanel.Children.Add(border);
            }
            else
            {
                floatingContentPanel.Children.Add(floatingContent);
            }
        }

        /// <summary>
        /// Static handler: it finds the swapper by searching the main window's visual tree rather
        /// than through the sender. It then binds the toolbar's ContextualTabGroupAction to
        /// UIManager.FloatingContextualTabGroupSource and unsubscribes itself, so it runs once per
        /// window.
        /// </summary>
        private static void FloatingPanelLoaded(object sender, RoutedEventArgs e)
        {
            Binding floatingTabGroupSourceBinding = new Binding("FloatingContextualTabGroupSource") { Source = UIManager.Instance };
            ItemsSwapper swapper = ExtendedVisualTreeHelper.GetChildByType<ItemsSwapper>(Application.Current.MainWindow);
            if (swapper != null)
            {
                swapper._contextualRibbon.SetBinding(ToolBarActionControl.ContextualTabGroupActionProperty, floatingTabGroupSourceBinding);
            }
            ((FrameworkElement)sender).Loaded -= FloatingPanelLoaded;
        }


        /// <summary>
        /// The swap buttons, the mode buttons and the margins all depend on Orientation, so all
        /// three are recomputed after the base class handles the change.
        /// </summary>
        protected override void OnOrientationChanged(Orientation oldOrientation, Orientation newOrientation)
        {
            base.OnOrientationChanged(oldOrientation, newOrientation);
            AdjustTabControlSwapButton();
            AdjustTabControlModeChangeButton();
            AdjustTabControlMargins();
        }

        /// <summary>
        /// Only the active tab control may show a swap button. In a horizontal DoublePanel, the
        /// primary and default controls get the SwapDown resources and the secondary gets the
        /// SwapUp resources. A vertical DoublePanel shows no swap button. In FloatingPanel mode the
        /// active control shows one with tooltips that depend on its side.
        /// </summary>
        private void AdjustTabControlSwapButton()
        {
            foreach (Selector item in new Selector[] { DefaultSelector, Primary, Secondary })
            {
                ExtendedTabControl tabControl = item as ExtendedTabControl;
                if (tabControl != null && tabControl.IsActive)
                {
                    switch (this.Mode)
                    {
                        case SwapperMode.DoublePanel:
                            if (this.Orientation == Orientation.Horizontal)
                            {
                                tabControl.DisplaySwapButton = true;
                                if (item == Primary || item == DefaultSelector)
                                {
                                    tabControl.SwapButtonImageSource = ThemeHelper.FindResource("IconeDeplacerOngletVersBas") as ImageSource;
                                    tabControl.SwapButtonHoverImageSource = ThemeHelper.FindResource("IconeDeplacerOngletVersBasHover") as ImageSource;
                                    tabControl.SwapButtonToolTip = FrameworkResources.Instance.GetString("//Controls.ItemSwapperSwapDown");
                                    tabControl.SwapButtonToolTip2 = FrameworkResources.Instance.GetString("//Controls.ItemSwapperSwapDown2");
                                }
                                else
                                {
                                    tabControl.SwapButtonImageSource = ThemeHelper.FindResource("IconeDeplacerOngletVersHaut") as ImageSource;
                                    tabControl.SwapButtonHoverImageSource = ThemeHelper.FindResource("IconeDeplacerOngletVersHautHover") as ImageSource;
                                    tabControl.SwapButtonToolTip = FrameworkResources.Instance.GetString("//Controls.ItemSwapperSwapUp");
                                    tabControl.SwapButtonToolTip2 = FrameworkResources.Instance.GetString("//Controls.ItemSwapperSwapUp2");
                                }
                            }
                            else
                            {
                                tabControl.DisplaySwapButton = false;
                            }
                            break;
                        case SwapperMode.FloatingPanel:
                            tabControl.DisplaySwapButton = true;
                            tabControl.SwapButtonImageSource = ThemeHelper.FindResource("IconeDeplacerOngletVersClasseur") as ImageSource;
                            tabControl.SwapButtonHoverImageSource = ThemeHelper.FindResource("IconeDeplacerOngletVersClasseurHover") as ImageSource;
                            if (item == Primary || item == DefaultSelector)
                            {
                                tabControl.SwapButtonToolTip = FrameworkResources.Instance.GetString("//Controls.MoveFloatingButtonToolTip");
                                tabControl.SwapButtonToolTip2 = FrameworkResources.Instance.GetString("//Controls.MoveFloatingButtonToolTip2");
                            }
                            else
                            {
                                tabControl.SwapButtonToolTip = FrameworkResources.Instance.GetString("//Controls.MovePrimaryButtonToolTip");
                                tabControl.SwapButtonToolTip2 = FrameworkResources.Instance.GetString("//Controls.MovePrimaryButtonToolTip2");
                            }
                            break;
                        case SwapperMode.SinglePanel:
                        case SwapperMode.HelpPanel:
                        default:
                            tabControl.DisplaySwapButton = false;
                            break;
                    }
                }
                else if (tabControl != null)
                {
                    // Inactive tab controls always lose the swap button, so a stale button never
                    // remains after ActiveSwapper moves.
                    tabControl.DisplaySwapButton = false;
                }
            }
        }

        /// <summary>
        /// Shows or hides the mode change button of each tab control depending on the current mode
        /// </summary>
        private void AdjustTabControlModeChangeButton()
        {
            // In a horizontal DoublePanel only Primary and DefaultSelector show the button, and in
            // a vertical one only Secondary does. FloatingPanel shows it on Primary and
            // DefaultSelector. SinglePanel, HelpPanel and any other mode show it on every control.
            foreach (Selector item in new Selector[] { DefaultSelector, Primary, Secondary })
            {
                ExtendedTabControl tabControl = item as ExtendedTabControl;
                if (tabControl != null)
                {
                    if (AreDoubleBinderModesEnabled)
                    {
                        switch (Mode)
                        {
                            case SwapperMode.DoublePanel:
                                if (Orientation == Orientation.Horizontal)
                                {
                                    if (item == Primary || item == DefaultSelector)
                                    {
                                        tabControl.DisplayModeChangeButton = true;
                                    }
                                    else
                                    {
                                        tabControl.DisplayModeChangeButton = false;
                                    }
                                }
                                else
                                {
                                    if (item == Primary || item == DefaultSelector)
                                    {
                                        tabControl.DisplayModeChangeButton = false;
                                    }
                                    else
                                    {
                                        tabControl.DisplayModeChangeButton = true;
                                    }
                                }
                                break;
                            case SwapperMode.FloatingPanel:
                                if (item == Primary || item == DefaultSelector)
                                {
                                    tabControl.DisplayModeChangeButton = true;
                                }
                                else
                                {
                                    tabControl.DisplayModeChangeButton = false;
                                }
                                break;
                            case SwapperMode.SinglePanel:
                            case SwapperMode.HelpPanel:
                            default:
                                tabControl.DisplayModeChangeButton = true;
                                break;
                        }
                    }
                    else
                    {
                        tabControl.DisplayModeChangeButton = false;
                    }
                }
            }
        }

        /// <summary>
        /// Asks each existing tab control, in the order default, primary, secondary, to push its
        /// contextual tabs to UIManager.
        /// </summary>
        private void UpdateContextualTabs()
        {
            foreach (Selector item in new Selector[] { DefaultSelector, Primary, Secondary })
            {
                ExtendedTabControl TabControl = item as ExtendedTabControl;
                if (TabControl != null)
                {
                    TabControl.UpdateContextualTabsOnUIManager();
                }
            }
        }

        /// <summary>
        /// Deferred to Background priority so that template parts are available. Controls that are
        /// not loaded are skipped. The Margin50 and Margin51 resources must exist and be Thickness
        /// values, or the casts throw.
        /// </summary>
        private void AdjustTabControlMargins()
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() =>
            {
                ExtendedTabControl tabControl;
                // In a vertical DoublePanel the list buttons use Margin51, and the secondary
                // FakeBorder gets a left margin of 6 with a bottom of −2, or 0 under the Flat
                // theme. Every other case uses Margin50 throughout.
                if (this.Mode == SwapperMode.DoublePanel && this.Orientation == Orientation.Vertical)
                {
                    tabControl = Primary as ExtendedTabControl;
                    if (tabControl != null && tabControl.IsLoaded)
                    {
                        SetMarginOnChild(tabControl, "TabListButton", (Thickness)ThemeHelper.FindResource("Margin51"));
                    }

                    tabControl = DefaultSelector as ExtendedTabControl;
                    if (tabControl != null && tabControl.IsLoaded)
                    {
                        SetMarginOnChild(tabControl, "TabListButton", (Thickness)ThemeHelper.FindResource("Margin51"));
                    }

                    tabControl = Secondary as ExtendedTabControl;
                    if (tabControl != null && tabControl.IsLoaded)
                    {
                        SetMarginOnChild(tabControl, "FakeBorder", new Thickness(6, 0, 0, ThemeHelper.Theme == ThemeIds.Flat ? 0 : -2));
                    }
                }
                else
                {
                    tabControl = Primary as ExtendedTabControl;
                    if (tabControl != null && tabControl.IsLoaded)
                    {
                        SetMarginOnChild(tabControl, "TabListButton", (Thickness)ThemeHelper.FindResource("Margin50"));
                    }

                    tabControl = DefaultSelector as ExtendedTabControl;
                    if (tabControl != null && tabControl.IsLoaded)
                    {
                        SetMarginOnChild(tabControl, "TabListButton", (Thickness)ThemeHelper.FindResource("Margin50"));
                    }

                    tabControl = Secondary as ExtendedTabControl;
                    if (tabControl != null && tabControl.IsLoaded)
                    {

                        SetMarginOnChild(tabControl, "FakeBorder", (Thickness)ThemeHelper.FindResource("Margin50"));
                    }
                }
            }));
        }

        /// <summary>
        /// Looks the named part up in the control's applied template. A missing part is ignored.
        /// The template must already be set.
        /// </summary>
        private static void SetMarginOnChild(ExtendedTabControl tabControl, string templateElementName, Thickness margin)
        {
            FrameworkElement child = tabControl.Template.FindName(templateElementName, tabControl) as FrameworkElement;
            if (child != null)
            {
                child.Margin = margin;
            }
        }

        /// <summary>
        /// Unsubscribes itself, then saves the window state and bounds unless the close was
        /// cancelled. A maximised window saves RestoreBounds, its normal-state bounds. Otherwise
        /// the current bounds are saved only if visible, keeping earlier bounds for an off-screen
        /// window. Mode returns to SinglePanel unless CloseFloatingPanel started the close. The
        /// window reference is then cleared and the main window activated.
        /// </summary>
        private void FloatingPanelClosing(object sender, CancelEventArgs e)
        {
            try
            {
                _floatingPanelIsClosing = true;
                FloatingHost floatingHost = sender as FloatingHost;
                if (floatingHost != null)
                {
                    floatingHost.Closing -= this.FloatingPanelClosing;
                    if (!e.Cancel)
                    {
                        this.FloatingPanelState = floatingHost.WindowState;
                        if (this.FloatingPanelState == WindowState.Maximized)
                        {
                            this.FloatingPanelBounds = floatingHost.RestoreBounds;
                        }
                        else
                        {
                            Rect currentBounds = new Rect(floatingHost.Left, floatingHost.Top, floatingHost.ActualWidth, floatingHost.ActualHeight);
                            if (!UIHelper.IsOutOfSight(currentBounds))
                            {
                                this.FloatingPanelBounds = currentBounds;
                            }
                        }
                    }
                }

                if (_allowModeChange)
                {
                    this.Mode = SwapperMode.SinglePanel;
                }

                this._floatingFolder = null;

                Window mainWindow = ApplicationBase.Current.MainWindow;
                if (mainWindow != null)
                {
                    mainWindow.Activate();
                }
            }
            finally
            {
                // Reset in finally so that a later CloseFloatingPanel is not blocked if anything
                // above throws.
                _floatingPanelIsClosing = false;
            }
        }


        /// <summary>
        /// Plain field accessors. Reading and writing them has no side effect on an open window.
        /// </summary>
        public Rect FloatingPanelBounds
        {
            get { return _floatingPanelBounds; }
            set { _floatingPanelBounds = value; }
        }

        public WindowState FloatingPanelState
        {
            get { return _floatingPanelState; }
            set { _floatingPanelState = value; }
        }
        #endregion
        #region

        /// <summary>
        /// Vetoes a tab switch when the target tab's content is a UserControl whose validation
        /// scope fails its check. Any other content always switches. The target tab item must be a
        /// ContentControl, or the cast throws.
        /// </summary>
        private void TabControls_SelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            ContentControl newItem = (ContentControl)e.TargetTabItem;
            var uc = newItem.Content as UserControl;

            if (uc != null)
            {
                e.Cancel = !ValidationScopeManager.CheckValidationScope(uc);
            }
        }
        #endregion

        /// <summary>
        /// Outside SinglePanel, raises a panel's star weight up to its minimum. Horizontal layouts
        /// use PanelMinHeight for both panels, and vertical ones use the two width minimums.
        /// Because of the else-if, at most one panel is adjusted per call: a vertical PrimarySize
        /// of 10 with a minimum of 26 becomes 26, and Secondary is left for a later call.
        /// </summary>
        protected override void OnSizeChanged()
        {
            if (this.Mode != SwapperMode.SinglePanel)
            {
                if (Orientation == Orientation.Horizontal)
                {
                    if (PrimarySize.Value < PanelMinHeight)
                    {
                        PrimarySize = new GridLength(this.PanelMinHeight, GridUnitType.Star);
                    }
                    else if (SecondarySize.Value < PanelMinHeight)
                    {
                        SecondarySize = new GridLength(this.PanelMinHeight, GridUnitType.Star);
                    }
                }
                else
                {
                    if (PrimarySize.Value < PrimaryPanelMinWidth)
                    {
                        PrimarySize = new GridLength(this.PrimaryPanelMinWidth, GridUnitType.Star);
                    }
                    else if (SecondarySize.Value < SecondaryPanelMinWidth)
                    {
                        SecondarySize = new GridLength(this.SecondaryPanelMinWidth, GridUnitType.Star);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// One tab item shared by every ItemsSwapper. InitializeDefaultSelector moves it into
        /// whichever default selector was built last.
        /// </summary>
        public static ExtendedTabItem DefaultTabItem { get; set; } = new ExtendedTabItem();
    }
	#endregion
}
