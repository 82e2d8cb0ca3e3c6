/*
 * A two-button spin control that turns button clicks and Ctrl keyboard shortcuts into increment
 * and decrement routed events. Clicks on the template's IncrementButton and DecrementButton parts,
 * and the IncrementCommand and DecrementCommand bound to key gestures in the constructor, all go
 * through RaiseIncrementButtonClick or RaiseDecrementButtonClick. Each of these first tunnels a
 * preview event and bubbles the main event only when no preview handler marked it handled. Setting
 * CornerRadius splits it into separate radii for the top and bottom buttons.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Themes;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// IncrementButtonClick is the event that designers treat as the default for this control.
    /// </summary>
    [DefaultEvent("IncrementButtonClick")]
    public class SpinButtons : Control
    {
        /// <summary>
        /// Template parts kept so OnApplyTemplate can unhook their Click handlers when a new
        /// template is applied; null when the template has no part of that name or it is not a
        /// ButtonBase.
        /// </summary>
        private ButtonBase _decrementButton;
        private ButtonBase _incrementButton;
        #region Dependency Properties

        /// <summary>
        /// Identifies the <see cref="Interval" />dependency property.
        /// </summary>
        public static readonly DependencyProperty IntervalProperty = DependencyProperty.Register(
            "Interval",
            typeof(double),
            typeof(SpinButtons),
            new FrameworkPropertyMetadata(1.0),
            new ValidateValueCallback(Interval_ValidateValue));

        /// <summary>
        /// Identifies the <see cref="IsDecrementEnabled" />dependency property.
        /// </summary>
        public static readonly DependencyProperty IsDecrementEnabledProperty = DependencyProperty.Register(
            "IsDecrementEnabled",
            typeof(bool),
            typeof(SpinButtons),
            new UIPropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="IsIncrementEnabled" />dependency property.
        /// </summary>
        public static readonly DependencyProperty IsIncrementEnabledProperty = DependencyProperty.Register(
            "IsIncrementEnabled",
            typeof(bool),
            typeof(SpinButtons),
            new UIPropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="CornerRadius" />dependency property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(
            "CornerRadius",
            typeof(CornerRadius),
            typeof(SpinButtons),
            new UIPropertyMetadata(ThemeHelper.FindResource("CornerRadius13"), CornerRadiusPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="TopButtonCornerRadius" />dependency property.
        /// </summary>
        public static readonly DependencyProperty TopButtonCornerRadiusProperty = DependencyProperty.Register(
            "TopButtonCornerRadius",
            typeof(CornerRadius),
            typeof(SpinButtons),
            new UIPropertyMetadata(ThemeHelper.FindResource("CornerRadius15")));

        /// <summary>
        /// Identifies the <see cref="BottomButtonCornerRadius" />dependency property.
        /// </summary>
        public static readonly DependencyProperty BottomButtonCornerRadiusProperty = DependencyProperty.Register(
            "BottomButtonCornerRadius",
            typeof(CornerRadius),
            typeof(SpinButtons),
            new UIPropertyMetadata(ThemeHelper.FindResource("CornerRadius16")));

        #endregion

        #region Routed Events

        /// <summary>
        /// PreviewDecrementButtonClick Routed Event
        /// </summary>
        public static readonly RoutedEvent PreviewDecrementButtonClickEvent =
            EventManager.RegisterRoutedEvent("PreviewDecrementButtonClick", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(SpinButtons));

        /// <summary>
        /// DecrementButtonClick Routed Event
        /// </summary>
        public static readonly RoutedEvent DecrementButtonClickEvent =
            EventManager.RegisterRoutedEvent("DecrementButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SpinButtons));

        /// <summary>
        /// PreviewIncrementButtonClick Routed Event
        /// </summary>
        public static readonly RoutedEvent PreviewIncrementButtonClickEvent =
            EventManager.RegisterRoutedEvent("PreviewIncrementButtonClick", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(SpinButtons));

        /// <summary>
        /// IncrementButtonClick Routed Event
        /// </summary>
        public static readonly RoutedEvent IncrementButtonClickEvent =
            EventManager.RegisterRoutedEvent("IncrementButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SpinButtons));

        #endregion

        #region Constructors

        static SpinButtons()
        {
            // Points the default style lookup at this type, so the theme's style for SpinButtons,
            // and the button parts its template declares, are applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SpinButtons), new FrameworkPropertyMetadata(typeof(SpinButtons)));
        }
        public SpinButtons()
        {
            // Ctrl with either the keypad Add key or the main plus key increments; reading the
            // command properties here creates the commands.
            InputBindings.Add(new KeyBinding(IncrementCommand, new KeyGesture(Key.Add, ModifierKeys.Control)));
            InputBindings.Add(new KeyBinding(IncrementCommand, new KeyGesture(Key.OemPlus, ModifierKeys.Control)));
            InputBindings.Add(new KeyBinding(DecrementCommand, new KeyGesture(Key.Subtract, ModifierKeys.Control)));
            // Only when the current culture name is exactly fr-FR does Ctrl+6 decrement; every
            // other culture gets Ctrl with the main minus key instead. Ctrl with the keypad
            // Subtract key decrements in all cultures.
            if (System.Globalization.CultureInfo.CurrentCulture.Name == "fr-FR")
            {
                InputBindings.Add(new KeyBinding(DecrementCommand, new KeyGesture(Key.D6, ModifierKeys.Control)));
            }
            else
            {

                InputBindings.Add(new KeyBinding(DecrementCommand, new KeyGesture(Key.OemMinus, ModifierKeys.Control)));
            }


        }
        #endregion

        #region Properties

        /// <summary>
        /// Exposes the template parts found in OnApplyTemplate; both are null before a template is
        /// applied.
        /// </summary>
        internal ButtonBase DecrementButton
        {
            get { return _decrementButton; }
        }

        internal ButtonBase IncrementButton
        {
            get { return _incrementButton; }
        }

        #endregion

        #region Public Methods

        public double Interval
        {
            get { return (double)GetValue(IntervalProperty); }
            set { SetValue(IntervalProperty, value); }
        }

        private static bool Interval_ValidateValue(object value)
        {
            // Only strictly positive values pass: 0, negatives and NaN fail, and SetValue then
            // throws ArgumentException.
            return (double)value > 0;
        }

        public bool IsDecrementEnabled
        {
            get { return (bool)GetValue(IsDecrementEnabledProperty); }
            set { SetValue(IsDecrementEnabledProperty, value); }
        }

        public bool IsIncrementEnabled
        {
            get { return (bool)GetValue(IsIncrementEnabledProperty); }
            set { SetValue(IsIncrementEnabledProperty, value); }
        }

        public CornerRadius CornerRadius
        {
            get
            {
                return (CornerRadius)GetValue(CornerRadiusProperty);
            }
            set
            {
                SetValue(CornerRadiusProperty, value);
            }
        }

        private static void CornerRadiusPropertyChanged(DependencyObject control, DependencyPropertyChangedEventArgs e)
        {
            // Splits the overall radius between the two buttons: CornerRadius(1, 2, 3, 4) gives
            // the top button (1, 2, 0, 0) and the bottom button (0, 0, 3, 4), so the inner edges
            // where the buttons meet stay square. The callback runs only when the value changes,
            // so until CornerRadius is set the top and bottom radii keep their own theme defaults.
            SpinButtons ctl = control as SpinButtons;
            ctl.TopButtonCornerRadius = new CornerRadius(ctl.CornerRadius.TopLeft, ctl.CornerRadius.TopRight, 0, 0);
            ctl.BottomButtonCornerRadius = new CornerRadius(0, 0, ctl.CornerRadius.BottomRight, ctl.CornerRadius.BottomLeft);
        }

        public CornerRadius TopButtonCornerRadius
        {
            get
            {
                return (CornerRadius)GetValue(TopButtonCornerRadiusProperty);
            }
            set
            {
                SetValue(TopButtonCornerRadiusProperty, value);
            }
        }

        public CornerRadius BottomButtonCornerRadius
        {
            get
            {
                return (CornerRadius)GetValue(BottomButtonCornerRadiusProperty);
            }
            set
            {
                SetValue(BottomButtonCornerRadiusProperty, value);
            }
        }

        public event RoutedEventHandler PreviewDecrementButtonClick
        {
            add { this.AddHandler(PreviewDecrementButtonClickEvent, value); }
            remove { this.RemoveHandler(PreviewDecrementButtonClickEvent, value); }
        }

        public event RoutedEventHandler DecrementButtonClick
        {
            add { this.AddHandler(DecrementButtonClickEvent, value); }
            remove { this.RemoveHandler(DecrementButtonClickEvent, value); }
        }


        public event RoutedEventHandler PreviewIncrementButtonClick
        {
            add { this.AddHandler(PreviewIncrementButtonClickEvent, value); }
            remove { this.RemoveHandler(PreviewIncrementButtonClickEvent, value); }
        }

        public event RoutedEventHandler IncrementButtonClick
        {
            add { this.AddHandler(IncrementButtonClickEvent, value); }
            remove { this.RemoveHandler(IncrementButtonClickEvent, value); }
        }

        public override void OnApplyTemplate()
        {
            // Unhooks the previous template's button before looking up the new one, so
            // re-templating neither subscribes twice nor keeps the old button attached.
            if (_incrementButton != null)
            {
                _incrementButton.Click -= IncrementButton_Click;
            }

            _incrementButton = GetTemplateChild("IncrementButton") as ButtonBase;
            if (_incrementButton != null)
            {
                _incrementButton.Click += IncrementButton_Click;
            }

            if (_decrementButton != null)
            {
                _decrementButton.Click -= DecrementButton_Click;
            }

            _decrementButton = GetTemplateChild("DecrementButton") as ButtonBase;
            if (_decrementButton != null)
            {
                _decrementButton.Click += DecrementButton_Click;
            }
            // Both parts are optional; a template missing one simply leaves that button without
            // click handling, while the keyboard commands still work.
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Commande Decrement
        /// </summary>
        public DelegateCommand DecrementCommand
        {
            get
            {
                // Created once on first access; the constructor's key bindings trigger this.
                if (_DecrementCommand == null)
                {
                    _DecrementCommand = new DelegateCommand("DecrementCommand", typeof(SpinButtons), new Action<object>(DecrementCommand_Execute));
                }

                return _DecrementCommand;
            }
        }

        private DelegateCommand _DecrementCommand;

        private void DecrementCommand_Execute(object parameter)
        {
            // The keyboard shortcut takes the same path as a button click, so preview handlers can
            // cancel either one.
            this.RaiseDecrementButtonClick();
        }

        internal void RaiseDecrementButtonClick()
        {
            // Tunnels from the root down to this control; if any handler sets Handled, the
            // bubbling DecrementButtonClick is not raised at all.
            RoutedEventArgs eventArgs
                = new RoutedEventArgs(SpinButtons.PreviewDecrementButtonClickEvent);
            RaiseEvent(eventArgs);

            if (eventArgs.Handled == false)
            {
                // A separate arguments object, so the Handled state of the preview does not carry
                // over into the bubbling event.
                RoutedEventArgs eventArgs2
                    = new RoutedEventArgs(SpinButtons.DecrementButtonClickEvent);
                RaiseEvent(eventArgs2);
            }
        }

        private void DecrementButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseDecrementButtonClick();
        }

        /// <summary>
        /// Commande Increment
        /// </summary>
        public DelegateCommand IncrementCommand
        {
            get
            {
                // Created once on first access, like DecrementCommand.
                if (_incrementCommand == null)
                {
                    _incrementCommand = new DelegateCommand("IncrementCommand", typeof(SpinButtons), new Action<object>(IncrementCommand_Execute));
                }

                return _incrementCommand;
            }
        }

        private DelegateCommand _incrementCommand;

        private void IncrementCommand_Execute(object parameter)
        {
            this.RaiseIncrementButtonClick();
        }

        internal void RaiseIncrementButtonClick()
        {
            // Same two-step sequence as RaiseDecrementButtonClick: a handled
            // PreviewIncrementButtonClick stops IncrementButtonClick from being raised.
            RoutedEventArgs eventArgs
                = new RoutedEventArgs(SpinButtons.PreviewIncrementButtonClickEvent);
            RaiseEvent(eventArgs);

            if (eventArgs.Handled == false)
            {
                RoutedEventArgs eventArgs2
                    = new RoutedEventArgs(SpinButtons.IncrementButtonClickEvent);
                RaiseEvent(eventArgs2);
            }
        }

        private void IncrementButton_Click(object sender, RoutedEventArgs e)
        {
            // Template button clicks reach the same raise method as the Ctrl shortcuts.
            RaiseIncrementButtonClick();
        }

        #endregion
    }
}
