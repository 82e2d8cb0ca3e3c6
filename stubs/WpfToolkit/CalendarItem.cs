// Stand-in for the WPF Toolkit's calendar primitives (Microsoft.Windows.Controls.Primitives, WPFToolkit.dll, the
// IW.WPFToolkit build that made GetCalendarDayButtons public). .NET 4.8's own CalendarItem and CalendarDayButton are
// sealed, so these are the toolkit's: a month view part holding the day buttons.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace Microsoft.Windows.Controls.Primitives
{
    /// <summary>The month/year view of a calendar; its template holds the day buttons in PART_MonthView.</summary>
    public class CalendarItem : Control
    {
        /// <summary>The day buttons of the month view, in grid order (none before the template is applied).</summary>
        public IEnumerable<CalendarDayButton> GetCalendarDayButtons()
        {
            Panel monthView = Template == null ? null : Template.FindName("PART_MonthView", this) as Panel;
            return monthView == null ? Enumerable.Empty<CalendarDayButton>() : monthView.Children.OfType<CalendarDayButton>();
        }
    }

    /// <summary>A day of the month view; its DataContext is the date.</summary>
    public class CalendarDayButton : Button
    {
        /// <summary>Whether the day is one of the blackout dates of its calendar.</summary>
        public bool IsBlackedOut
        {
            get { return Owner != null && DataContext is System.DateTime && Owner.BlackoutDates.Contains((System.DateTime)DataContext); }
        }

        /// <summary>The calendar holding the button.</summary>
        internal System.Windows.Controls.Calendar Owner
        {
            get { return CalendarButton.FindOwner(this); }
        }
    }

    /// <summary>A month or year of the year and decade views.</summary>
    public class CalendarButton : Button
    {
        /// <summary>The calendar holding the button.</summary>
        internal System.Windows.Controls.Calendar Owner
        {
            get { return FindOwner(this); }
        }

        internal static System.Windows.Controls.Calendar FindOwner(System.Windows.DependencyObject element)
        {
            while (element != null && !(element is System.Windows.Controls.Calendar))
                element = System.Windows.Media.VisualTreeHelper.GetParent(element);
            return (System.Windows.Controls.Calendar)element;
        }
    }
}
