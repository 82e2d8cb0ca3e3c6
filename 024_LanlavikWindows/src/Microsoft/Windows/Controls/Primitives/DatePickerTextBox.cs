using System;
using System.ComponentModel;
using System.Windows;
using Lanlavik.Windows.Controls;

namespace Microsoft.Windows.Controls.Primitives
{
    /// <summary>
    /// The text box of the framework's date picker (PART_TextBox): the text goes through the short-date mask of the
    /// picker, the spin buttons of its template step the date of the picker, its list button is reported.
    /// </summary>
    public class DatePickerTextBox : ExtendedTextBox
    {
        private ExtendedButton _listButton;
        // The display of the mask when the text was last coerced: a mask changed since then gives the text.
        private string _maskText;

        static DatePickerTextBox()
        {
            TextProperty.OverrideMetadata(typeof(DatePickerTextBox), new FrameworkPropertyMetadata(string.Empty, null, CoerceText));
            EventManager.RegisterClassHandler(typeof(DatePickerTextBox), SpinButtons.IncrementButtonClickEvent, new RoutedEventHandler((sender, e) => ((DatePickerTextBox)sender).OnSpin(GradualAction.Increment, e)));
            EventManager.RegisterClassHandler(typeof(DatePickerTextBox), SpinButtons.DecrementButtonClickEvent, new RoutedEventHandler((sender, e) => ((DatePickerTextBox)sender).OnSpin(GradualAction.Decrement, e)));
        }

        /// <summary>Raised when the list button of the template is clicked.</summary>
        public event RoutedEventHandler ListButtonClick;

        /// <summary>Raised when a spin button is clicked, before the date is stepped; a handler can mark it handled.</summary>
        public event IncrementRoutedEventHandler Increment;

        /// <summary>Raised before a text that does not fit the mask clears it; a handler can cancel to keep the text.</summary>
        public event EventHandler<TextActionEventArgs> MaskClearing;

        /// <summary>The short-date mask of the picker, or null outside a picker.</summary>
        public MaskedTextProvider MaskProvider
        {
            get
            {
                var picker = TemplatedParent as DatePicker;
                return picker == null ? null : picker.DateMaskProvider;
            }
        }

        /// <summary>The list button of the template.</summary>
        internal ExtendedButton ListButton
        {
            get { return GetTemplateChild("ListButton") as ExtendedButton; }
        }

        /// <summary>The complement button of the template.</summary>
        internal ExtendedButton ComplementButton
        {
            get { return GetTemplateChild("ComplementButton") as ExtendedButton; }
        }

        /// <summary>Whether the date of the picker lies between its spin buttons' minimum and maximum (true without a date).</summary>
        public bool IsValueWithinSpinButtonsRange
        {
            get
            {
                var picker = TemplatedParent as ExtendedDatePicker;
                return picker == null || IsWithinRange(picker, picker.SelectedDate);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (_listButton != null)
                _listButton.Click -= ListButton_Click;
            _listButton = ListButton;
            if (_listButton != null)
                _listButton.Click += ListButton_Click;
        }

        private void ListButton_Click(object sender, RoutedEventArgs e)
        {
            if (ListButtonClick != null)
                ListButtonClick(this, e);
        }

        private void OnSpin(GradualAction action, RoutedEventArgs e)
        {
            var args = new IncrementRoutedEventArgs(action, e.RoutedEvent, this);
            if (Increment != null)
                Increment(this, args);
            var picker = TemplatedParent as ExtendedDatePicker;
            if (args.Handled || picker == null || IsReadOnly)
                return;
            DateTime date = (picker.SelectedDate ?? DateTime.Today).AddDays(action == GradualAction.Increment ? picker.SpinButtonsStep : -picker.SpinButtonsStep);
            if (IsWithinRange(picker, date))
                picker.SelectedDate = date;
        }

        private static bool IsWithinRange(ExtendedDatePicker picker, DateTime? date)
        {
            var min = picker.SpinButtonsMinValue as DateTime?;
            var max = picker.SpinButtonsMaxValue as DateTime?;
            return date == null || ((min == null || date >= min) && (max == null || date <= max));
        }

        // The mask takes the text; a text it refuses clears it unless a MaskClearing handler cancels. A mask
        // changed from outside since the last coercion (cleared by the picker) gives the text instead.
        private static object CoerceText(DependencyObject d, object value)
        {
            var textBox = (DatePickerTextBox)d;
            string text = (string)value ?? string.Empty;
            MaskedTextProvider mask = textBox.MaskProvider;
            if (mask == null)
                return text;
            if (textBox._maskText != null && mask.ToDisplayString() != textBox._maskText)
            {
                text = mask.AssignedEditPositionCount == 0 ? string.Empty : mask.ToDisplayString();
            }
            else if (!mask.Set(text))
            {
                var e = new TextActionEventArgs();
                if (textBox.MaskClearing != null)
                    textBox.MaskClearing(textBox, e);
                if (!e.Cancel)
                {
                    mask.Clear();
                    text = string.Empty;
                }
            }
            textBox._maskText = mask.ToDisplayString();
            return text;
        }
    }
}
