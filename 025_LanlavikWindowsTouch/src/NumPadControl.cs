using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;

namespace Lanlavik.Windows.Touch
{
    /// <summary>
    /// Pavé numérique tactile : ses touches tapent dans l'élément qui a le focus clavier sans lui prendre
    /// le focus ; la touche de validation replie le pavé.
    /// </summary>
    public class NumPadControl : UniformGrid
    {
        /// <summary>
        /// Indique si la touche du séparateur décimal est proposée.
        /// </summary>
        public static readonly DependencyProperty IsDecimalProperty =
            DependencyProperty.Register("IsDecimal", typeof(bool), typeof(NumPadControl), new PropertyMetadata(false, OnIsDecimalChanged));

        private readonly Button _decimalButton;

        public NumPadControl()
        {
            Columns = 3;
            foreach (string digit in new[] { "7", "8", "9", "4", "5", "6", "1", "2", "3" })
                AddKey(digit, TypeText);
            _decimalButton = AddKey(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, TypeText);
            _decimalButton.Visibility = Visibility.Hidden;
            AddKey("0", TypeText);
            AddKey("\u2190", (s, e) => EditingCommands.Backspace.Execute(null, Keyboard.FocusedElement));
            AddKey("OK", (s, e) => Visibility = Visibility.Collapsed);
        }

        /// <summary>
        /// Indique si la touche du séparateur décimal est proposée.
        /// </summary>
        public bool IsDecimal
        {
            get { return (bool)GetValue(IsDecimalProperty); }
            set { SetValue(IsDecimalProperty, value); }
        }

        private static void OnIsDecimalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumPadControl)d)._decimalButton.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Hidden;
        }

        private Button AddKey(string content, RoutedEventHandler click)
        {
            var button = new Button { Content = content, Focusable = false, MinWidth = 48, MinHeight = 48 };
            button.Click += click;
            Children.Add(button);
            return button;
        }

        private static void TypeText(object sender, RoutedEventArgs e)
        {
            IInputElement target = Keyboard.FocusedElement;
            if (target != null)
                TextCompositionManager.StartComposition(new TextComposition(InputManager.Current, target, (string)((Button)sender).Content));
        }
    }
}
