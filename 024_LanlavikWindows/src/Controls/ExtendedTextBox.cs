using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Text box of the framework: typed text (<see cref="TextType"/>) shown with a format, optional spin,
    /// list and complement buttons (<see cref="ButtonKinds"/>).
    /// </summary>
    public class ExtendedTextBox : TextBox
    {
        /// <summary>The kind of value typed in the box.</summary>
        public static readonly DependencyProperty TextTypeProperty =
            DependencyProperty.Register("TextType", typeof(TextType), typeof(ExtendedTextBox), new PropertyMetadata(TextType.Default));

        /// <summary>The extra buttons shown beside the text.</summary>
        public static readonly DependencyProperty ButtonKindsProperty =
            DependencyProperty.Register("ButtonKinds", typeof(ButtonKinds), typeof(ExtendedTextBox), new PropertyMetadata(ButtonKinds.Default));

        /// <summary>The format the value is shown and typed with.</summary>
        public static readonly DependencyProperty FormatTextProperty =
            DependencyProperty.Register("FormatText", typeof(string), typeof(ExtendedTextBox), new PropertyMetadata(null));

        /// <summary>Whether the whole text is selected when the box gets the keyboard focus.</summary>
        public static readonly DependencyProperty SelectAllOnFocusProperty =
            DependencyProperty.Register("SelectAllOnFocus", typeof(bool), typeof(ExtendedTextBox), new PropertyMetadata(true));

        /// <summary>Whether the decimal part is always shown with the digits of the format.</summary>
        public static readonly DependencyProperty FixedDecimalProperty =
            DependencyProperty.Register("FixedDecimal", typeof(bool), typeof(ExtendedTextBox), new PropertyMetadata(false));

        /// <summary>Whether the integer part is always shown with the digits of the format.</summary>
        public static readonly DependencyProperty FixedIntegerProperty =
            DependencyProperty.Register("FixedInteger", typeof(bool), typeof(ExtendedTextBox), new PropertyMetadata(false));

        /// <summary>Raised when the complement button is clicked.</summary>
        public static readonly RoutedEvent ComplementButtonClickEvent = EventManager.RegisterRoutedEvent(
            "ComplementButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExtendedTextBox));

        /// <summary>The kind of value typed in the box.</summary>
        public TextType TextType
        {
            get { return (TextType)GetValue(TextTypeProperty); }
            set { SetValue(TextTypeProperty, value); }
        }

        /// <summary>The extra buttons shown beside the text.</summary>
        public ButtonKinds ButtonKinds
        {
            get { return (ButtonKinds)GetValue(ButtonKindsProperty); }
            set { SetValue(ButtonKindsProperty, value); }
        }

        /// <summary>The format the value is shown and typed with.</summary>
        public string FormatText
        {
            get { return (string)GetValue(FormatTextProperty); }
            set { SetValue(FormatTextProperty, value); }
        }

        /// <summary>The format in force for the value (the one set in <see cref="FormatText"/>).</summary>
        internal string FormatTextInternal
        {
            get { return FormatText; }
        }

        /// <summary>Whether the whole text is selected when the box gets the keyboard focus.</summary>
        public bool SelectAllOnFocus
        {
            get { return (bool)GetValue(SelectAllOnFocusProperty); }
            set { SetValue(SelectAllOnFocusProperty, value); }
        }

        /// <summary>Whether the decimal part is always shown with the digits of the format.</summary>
        public bool FixedDecimal
        {
            get { return (bool)GetValue(FixedDecimalProperty); }
            set { SetValue(FixedDecimalProperty, value); }
        }

        /// <summary>Whether the integer part is always shown with the digits of the format.</summary>
        public bool FixedInteger
        {
            get { return (bool)GetValue(FixedIntegerProperty); }
            set { SetValue(FixedIntegerProperty, value); }
        }

        /// <summary>Selects the whole text on focus when <see cref="SelectAllOnFocus"/> is set.</summary>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            if (SelectAllOnFocus && ReferenceEquals(e.NewFocus, this))
            {
                SelectAll();
            }
        }

        /// <summary>Raised when the complement button is clicked.</summary>
        public event RoutedEventHandler ComplementButtonClick
        {
            add { AddHandler(ComplementButtonClickEvent, value); }
            remove { RemoveHandler(ComplementButtonClickEvent, value); }
        }
    }
}
