using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace Microsoft.Windows.Controls
{
    /// <summary>
    /// The framework's date picker (the WPF Toolkit's, built in this assembly with its format, its
    /// calendar, a date mask and overridable key and drop-down handling), handing on to .NET 4.8's
    /// DatePicker for the text, the selection and the drop-down.
    /// </summary>
    public class DatePicker : System.Windows.Controls.DatePicker
    {
        /// <summary>
        /// The format of the date shown.
        /// </summary>
        public static new readonly DependencyProperty SelectedDateFormatProperty =
            DependencyProperty.Register("SelectedDateFormat", typeof(DatePickerFormat), typeof(DatePicker), new FrameworkPropertyMetadata(DatePickerFormat.Long, OnSelectedDateFormatChanged));

        /// <summary>
        /// Whether the template shows the button opening the calendar.
        /// </summary>
        public static readonly DependencyProperty ShowCalendarButtonProperty =
            DependencyProperty.Register("ShowCalendarButton", typeof(bool), typeof(DatePicker), new FrameworkPropertyMetadata(true));

        // The calendar of the drop-down.
        private readonly Calendar _calendar;
        private MaskedTextProvider _dateMaskProvider;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DatePicker()
        {
            _calendar = new Calendar { SelectionMode = System.Windows.Controls.CalendarSelectionMode.SingleDate };
            _calendar.SetBinding(System.Windows.Controls.Calendar.SelectedDateProperty, new Binding("SelectedDate") { Source = this, Mode = BindingMode.TwoWay });
            _calendar.SetBinding(System.Windows.Controls.Calendar.DisplayDateProperty, new Binding("DisplayDate") { Source = this, Mode = BindingMode.TwoWay });
            _calendar.SetBinding(System.Windows.Controls.Calendar.DisplayDateStartProperty, new Binding("DisplayDateStart") { Source = this });
            _calendar.SetBinding(System.Windows.Controls.Calendar.DisplayDateEndProperty, new Binding("DisplayDateEnd") { Source = this });
            _calendar.SetBinding(System.Windows.Controls.Calendar.FirstDayOfWeekProperty, new Binding("FirstDayOfWeek") { Source = this });
            _calendar.SetBinding(System.Windows.Controls.Calendar.IsTodayHighlightedProperty, new Binding("IsTodayHighlighted") { Source = this });
            _calendar.DayButtonMouseUp += Calendar_DayButtonMouseUp;
            base.SelectedDateFormat = (System.Windows.Controls.DatePickerFormat)(int)SelectedDateFormat;
            KeyDown += DatePicker_KeyDown;
            CalendarOpened += (sender, e) => Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() => _calendar.Focus()));
        }

        /// <summary>
        /// Gets or sets the format of the date shown.
        /// </summary>
        public new DatePickerFormat SelectedDateFormat
        {
            get { return (DatePickerFormat)GetValue(SelectedDateFormatProperty); }
            set { SetValue(SelectedDateFormatProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the template shows the button opening the calendar.
        /// </summary>
        public bool ShowCalendarButton
        {
            get { return (bool)GetValue(ShowCalendarButtonProperty); }
            set { SetValue(ShowCalendarButtonProperty, value); }
        }

        /// <summary>
        /// Gets the mask of a short date of the current culture (a digit for each d, M, y).
        /// </summary>
        public MaskedTextProvider DateMaskProvider
        {
            get
            {
                if (_dateMaskProvider == null || !Equals(_dateMaskProvider.Culture, CultureInfo.CurrentCulture))
                    _dateMaskProvider = new MaskedTextProvider(GetShortDateMask(CultureInfo.CurrentCulture), CultureInfo.CurrentCulture);
                return _dateMaskProvider;
            }
        }

        /// <summary>
        /// The drop-down shows the calendar of this picker.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Popup popup = GetTemplateChild("PART_Popup") as Popup;
            if (popup != null && !ReferenceEquals(popup.Child, _calendar))
                popup.Child = _calendar;
        }

        /// <summary>
        /// Alt+Down or Alt+Up opens or closes the calendar.
        /// </summary>
        protected virtual void DatePicker_KeyDown(object sender, KeyEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");
            if ((Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt && (e.SystemKey == Key.Down || e.SystemKey == Key.Up))
            {
                TogglePopUp();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Opens the calendar, or closes it.
        /// </summary>
        protected virtual void TogglePopUp()
        {
            SetCurrentValue(IsDropDownOpenProperty, !IsDropDownOpen);
        }

        private void Calendar_DayButtonMouseUp(object sender, MouseButtonEventArgs e)
        {
            SetCurrentValue(IsDropDownOpenProperty, false);
        }

        private static void OnSelectedDateFormatChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((System.Windows.Controls.DatePicker)d).SelectedDateFormat = (System.Windows.Controls.DatePickerFormat)(int)(DatePickerFormat)e.NewValue;
        }

        // Day and month take two digits, the year four (two for "yy"); separators are kept as they are.
        private static string GetShortDateMask(CultureInfo culture)
        {
            string pattern = culture.DateTimeFormat.ShortDatePattern;
            var mask = new StringBuilder();
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (c == 'd' || c == 'M' || c == 'y')
                {
                    int run = 1;
                    while (i + 1 < pattern.Length && pattern[i + 1] == c)
                    {
                        run++;
                        i++;
                    }
                    mask.Append(c == 'y' && run != 2 ? "0000" : "00");
                }
                else if (c != '\'')
                {
                    mask.Append('\\').Append(c);
                }
            }
            return mask.ToString();
        }
    }
}
