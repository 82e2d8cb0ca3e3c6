/*
 * Extends the ribbon split button with a nullable checked state held in a WPF dependency property,
 * so bindings, styles and code all set it the same way. Each change passes through one static
 * callback, which wraps the old and new values and raises IsCheckedChanged on the button that
 * changed. The default is null.
 */
using System;
using Lanlavik.Windows.Input;
using System.Windows;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Represents an extended RibbonSplitButton that implements ICheckable.
    /// </summary>
    public class RibbonToggleSplitButton : Microsoft.Windows.Controls.Ribbon.RibbonSplitButton, ICheckable
    {
        /// <summary>
        /// IsChecked Dependency Property
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool?), typeof(RibbonToggleSplitButton),
                new UIPropertyMetadata(null, new PropertyChangedCallback(OnIsCheckedChanged)));

        /// <summary>
        /// Overriding the default style key makes WPF apply a theme style keyed to this type
        /// instead of the base split button's style.
        /// </summary>
        static RibbonToggleSplitButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RibbonToggleSplitButton), new FrameworkPropertyMetadata(typeof(RibbonToggleSplitButton)));
        }

        /// <summary>
        /// Gets or sets the checked state.
        /// </summary>
        public bool? IsChecked
        {
            get { return (bool?)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        private static void OnIsCheckedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // The callback is shared by every instance, so the sender is cast back to find the
            // button whose value changed.
            RibbonToggleSplitButton ctrl = sender as RibbonToggleSplitButton;
            if (ctrl != null)
                ctrl.OnIsCheckedChanged(new Lanlavik.ValueChangedEventArgs(e.OldValue, e.NewValue));
        }

        private void OnIsCheckedChanged(Lanlavik.ValueChangedEventArgs e)
        {
            // Copying the delegate first means the null check and the call use the same handler
            // list.
            EventHandler<ValueChangedEventArgs> handler = _isCheckedChanged;
            if (handler != null)
                handler(this, e);
        }

        private EventHandler<ValueChangedEventArgs> _isCheckedChanged;

        public event EventHandler<ValueChangedEventArgs> IsCheckedChanged
        {
            add { _isCheckedChanged = (EventHandler<ValueChangedEventArgs>)System.Delegate.Combine(_isCheckedChanged, value); }
            remove { _isCheckedChanged = (EventHandler<ValueChangedEventArgs>)System.Delegate.Remove(_isCheckedChanged, value); }
        }
    }
}
