/*
 * Shows the on-screen keyboard or a numeric pad popup as an ExtendedTextBox gains focus, and hides
 * them as it loses focus. OnAttach wires three focus handlers. PreviewGotKeyboardFocus checks
 * whether focus comes from a tap on a list or lookup button; if so, it sets a flag that makes the
 * following GotFocus skip opening anything. GotFocus chooses between keyboard and pad from the
 * box's TextType, and LostFocus or a click on the remembered button closes them again. The pad
 * lives in one Popup field, created by OpenNumPad and torn down by HideNumPad or when its inner
 * control collapses.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Media;
using System;
using System.Windows.Input;

namespace Lanlavik.Windows.Touch.Behavior
{
    public class ExtendedTextBoxTouchBehavior : TouchBehavior
    {
        #region Properties

        #region Touch Keyboard

        /// <summary>
        /// Shared by every instance. When it is false, no path here starts, restores or minimizes
        /// the on-screen keyboard, while the numeric pad is still handled.
        /// </summary>
        public static bool DisplayKeyboard = true;

        #endregion Touch Keyboard

        #region Touch NumPad

        /// <summary>
        /// Only a change to true asks the factory to attach the behavior. GotFocus and
        /// npControl_IsVisibleChanged also read the value to decide whether the pad is used.
        /// </summary>
        public static readonly DependencyProperty ToggleNumPadProperty =
         DependencyProperty.RegisterAttached("ToggleNumPad", typeof(bool), typeof(ExtendedTextBoxTouchBehavior),
                                             new UIPropertyMetadata(false,
                                                                    OnToggleNumPadChanged));

        public static bool GetToggleNumPad(DependencyObject obj)
        {
            return (bool)obj.GetValue(ToggleNumPadProperty);
        }

        public static void SetToggleNumPad(DependencyObject obj, bool value)
        {
            obj.SetValue(ToggleNumPadProperty, value);
        }

        private static void OnToggleNumPadChanged(DependencyObject depObj,
                                                  DependencyPropertyChangedEventArgs e)
        {
            var element = depObj as ExtendedTextBox;
            if ((bool)e.NewValue)
            {
                TouchBehaviorFactory.AttachBehavior(element);
            }
        }

        #endregion Touch NumPad

        #endregion Properties

        #region Members

        /// <summary>
        /// Holds the open pad popup, or null when none is shown; HideNumPad and
        /// npControl_IsVisibleChanged both set it back to null.
        /// </summary>
        private Popup _numPadPopup;

        #endregion Members

        protected override Type InternalGetType()
        {
            return typeof(ExtendedTextBox);
        }

        #region Methodes

        protected override void OnAttach(FrameworkElement frameworkElement)
        {
            var etbx = frameworkElement as ExtendedTextBox;

            if (etbx != null)
            {
                etbx.GotFocus += etbx_GotFocus;
                etbx.LostFocus += etbx_LostFocus;
                etbx.PreviewGotKeyboardFocus += etbx_PreviewGotKeyboardFocus;

                //La gestion de l'isPressAndholdable doit se faire au niveau de l'ExtendedTextBox et non pas dans le style Touch (recommandation)
                Stylus.SetIsPressAndHoldEnabled(etbx, true);
            }
        }

        protected override void OnDetach(FrameworkElement frameworkElement)
        {
            var etbx = frameworkElement as ExtendedTextBox;
            if (etbx != null)
            {
                etbx.GotFocus -= etbx_GotFocus;
                etbx.LostFocus -= etbx_LostFocus;
                etbx.PreviewGotKeyboardFocus -= etbx_PreviewGotKeyboardFocus;
            }
        }

        #region EventHandlers

        /// <summary>
        /// Button found by the latest PreviewGotKeyboardFocus; it stays set across focus changes
        /// and its Click is handled while the box has focus.
        /// </summary>
        Controls.ExtendedButton _attachedButton;
        /// <summary>
        /// Set when focus arrives through a button tap, then read and cleared by the next GotFocus,
        /// so that no keyboard or pad opens for that tap.
        /// </summary>
        bool _shouldOpenKeyboardOnLookup = false;
        private void etbx_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var etbx = sender as ExtendedTextBox;
            // For a List-style box the button is looked up by name in the box's own template;
            // otherwise the button is searched for in the enclosing Lookup.
            if (etbx.ButtonKinds == ButtonKinds.List)
            {
                //Templated Parent always return "LookupBase"
                _attachedButton = etbx.Template.FindName("ListButton", etbx) as Lanlavik.Windows.Controls.ExtendedButton;
                if (_attachedButton != null)
                {
                    // Hit-tests at the current mouse position to see whether the pointer is over
                    // an ExtendedButton, that is, whether a button press is what moves focus here.
                    var r = VisualTreeHelper.HitTest(etbx, Mouse.GetPosition(etbx));
                    if (r != null)
                    {
                        var ete = ExtendedVisualTreeHelper.GetParentByType(typeof(ExtendedButton), r.VisualHit) as ExtendedButton;
                        if (ete != null)
                        {
                            _shouldOpenKeyboardOnLookup = true;
                        }
                    }
                }
            }
            else
            {
                var lookUp = ExtendedVisualTreeHelper.GetParentByType(typeof(Lookup), etbx) as Lookup;
                if (lookUp != null)
                {
                    var r = VisualTreeHelper.HitTest(lookUp, Mouse.GetPosition(lookUp));
                    if (r != null)
                    {
                        var ete = ExtendedVisualTreeHelper.GetParentByType(typeof(ExtendedButton), r.VisualHit) as ExtendedButton;
                        if (ete != null)
                        {
                            _attachedButton = ete;
                            _shouldOpenKeyboardOnLookup = true;
                        }
                    }
                }
                else
                    _shouldOpenKeyboardOnLookup = false;
            }

            // Subscribed on every preview of keyboard focus; etbx_LostFocus removes one
            // subscription.
            if (_attachedButton != null)
                _attachedButton.Click += _attachedButton_Click;
        }

        void _attachedButton_Click(object sender, RoutedEventArgs e)
        {
            // A button click closes whichever input aid is open: the keyboard only when
            // DisplayKeyboard is set, the pad whenever one exists.
            if (DisplayKeyboard) VisualKeyBoardHelper.Minimize();
            HideNumPad();
        }

        private void etbx_LostFocus(object sender, RoutedEventArgs e)
        {
            var etbx = (sender as ExtendedTextBox);

            if (etbx == null)
                return;

            // Numeric and Financial types use the pad, so only the pad is hidden. Other types
            // minimize the keyboard when VisualKeyBoardHelper.needHideKeyboard says so.
            if (TextTypeHelper.IsNumber(etbx.TextType) || etbx.TextType == TextType.Financial)
            {
                HideNumPad();
            }
            else
            {
                if (DisplayKeyboard && VisualKeyBoardHelper.needHideKeyboard())
                    VisualKeyBoardHelper.Minimize();
            }
            if (_attachedButton != null)
                _attachedButton.Click -= _attachedButton_Click;
        }

        void etbx_GotFocus(object sender, RoutedEventArgs e)
        {
            var currentExtendedTextBox = sender as ExtendedTextBox;
            // A pending button-tap flag consumes this focus event: the flag is cleared and nothing
            // opens.
            if (currentExtendedTextBox == null || _shouldOpenKeyboardOnLookup)
            {
                _shouldOpenKeyboardOnLookup = false;
                return;
            }

            // Disabled, read-only or hidden boxes get neither keyboard nor pad.
            if (currentExtendedTextBox.IsEnabled && !currentExtendedTextBox.IsReadOnly && currentExtendedTextBox.IsVisible)
            {
                if (!TextTypeHelper.IsNumber(currentExtendedTextBox.TextType) && currentExtendedTextBox.TextType != TextType.Financial)
                {
                    if (DisplayKeyboard)
                        VisualKeyBoardHelper.StartOrRestore();
                }
                else
                {
                    // Numeric and Financial boxes get the pad only with ToggleNumPad set. With
                    // Send priority, Invoke on the box's own thread runs OpenNumPad before
                    // returning.
                    if (GetToggleNumPad(currentExtendedTextBox))
                        currentExtendedTextBox.Dispatcher.Invoke((Action)(() =>
                        {
                            OpenNumPad(currentExtendedTextBox);
                        }), System.Windows.Threading.DispatcherPriority.Send);
                }
            }
        }

        void npControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var keFocusElem = Keyboard.FocusedElement as ExtendedTextBox;
            var npControl = sender as NumPadControl;
            if (_numPadPopup != null && npControl != null && keFocusElem != null)
            {
                // Only collapsing the pad control closes the popup, and only while the focused box
                // still has ToggleNumPad; the teardown steps match HideNumPad.
                if (npControl.Visibility == Visibility.Collapsed)
                {
                    if (GetToggleNumPad(keFocusElem))
                    {
                        if (_numPadPopup.Child != null)
                        {
                            ((NumPadControlOnPopup)_numPadPopup.Child).InternalNumPadControl.IsVisibleChanged -= npControl_IsVisibleChanged;
                        }
                        _numPadPopup.StaysOpen = false;
                        _numPadPopup.IsOpen = false;
                        _numPadPopup.PlacementTarget = null;
                        _numPadPopup.Child = null;
                        _numPadPopup = null;
                    }
                }
            }
        }
        #endregion EventHandlers
        private void OpenNumPad(ExtendedTextBox currentExtendedTextBox)
        {
            NumPadControlOnPopup _npc = null;
            _npc = new NumPadControlOnPopup();
            // Each call builds a new popup to the right of the box. StaysOpen true keeps it open
            // when the user clicks elsewhere, so closing is left to HideNumPad and the visibility
            // handler.
            _numPadPopup = new Popup
                {
                    Child = _npc,
                    AllowsTransparency = true,
                    Placement = PlacementMode.Right,
                    PlacementTarget = currentExtendedTextBox,
                    StaysOpen = true,
                    IsOpen = true
                };

            // Decimal and Reference set IsDecimal to true; every other type reaching here gets
            // false.
            if (currentExtendedTextBox.TextType == TextType.Decimal || currentExtendedTextBox.TextType == TextType.Reference)
                _npc.InternalNumPadControl.IsDecimal = true;
            else
                _npc.InternalNumPadControl.IsDecimal = false;

            // Lets the pad close its own popup by collapsing itself.
            _npc.InternalNumPadControl.IsVisibleChanged += npControl_IsVisibleChanged;

        }

        private void HideNumPad()
        {
            // Calling this with no pad open does nothing. Otherwise the handler is removed before
            // the child is dropped, and clearing PlacementTarget and Child releases the box and
            // the control.
            if (_numPadPopup != null)
            {
                ((NumPadControlOnPopup)_numPadPopup.Child).InternalNumPadControl.IsVisibleChanged -= npControl_IsVisibleChanged;
                _numPadPopup.StaysOpen = false;
                _numPadPopup.IsOpen = false;
                _numPadPopup.PlacementTarget = null;
                _numPadPopup.Child = null;
                _numPadPopup = null;
            }
        }

        #endregion Methodes
    }
}
