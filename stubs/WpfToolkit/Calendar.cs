// Stand-in for the WPF Toolkit's Calendar (Microsoft.Windows.Controls, WPFToolkit.dll, the IW.WPFToolkit build that
// made DayButtonMouseUp public), handing on to .NET 4.8's System.Windows.Controls.Calendar.
using System.Windows;
using System.Windows.Input;

namespace Microsoft.Windows.Controls
{
    /// <summary>The toolkit calendar: .NET's, telling when a day button is released.</summary>
    public class Calendar : System.Windows.Controls.Calendar
    {
        static Calendar()
        {
            EventManager.RegisterClassHandler(typeof(Calendar), UIElement.PreviewMouseLeftButtonUpEvent, new MouseButtonEventHandler(OnAnyMouseUp), true);
        }

        /// <summary>Raised when the mouse is released over a day button.</summary>
        public event MouseButtonEventHandler DayButtonMouseUp;

        /// <summary>The calendar's display mode (toolkit's enum).</summary>
        public new CalendarMode DisplayMode
        {
            get { return (CalendarMode)(int)base.DisplayMode; }
            set { base.DisplayMode = (System.Windows.Controls.CalendarMode)(int)value; }
        }

        private static void OnAnyMouseUp(object sender, MouseButtonEventArgs e)
        {
            var calendar = (Calendar)sender;
            DependencyObject source = e.OriginalSource as DependencyObject;
            while (source != null && source != calendar)
            {
                if (source is System.Windows.Controls.Primitives.CalendarDayButton)
                {
                    calendar.DayButtonMouseUp?.Invoke(source, e);
                    return;
                }
                source = System.Windows.Media.VisualTreeHelper.GetParent(source);
            }
        }
    }

    /// <summary>What the calendar shows (same values as .NET's).</summary>
    public enum CalendarMode
    {
        Month,
        Year,
        Decade,
    }
}
