using System;
using System.Globalization;

namespace Microsoft.Windows.Controls
{
    /// <summary>
    /// Dates of the date picker and its calendar.
    /// </summary>
    internal static class DateTimeHelper
    {
        /// <summary>
        /// The date format of the current culture, on the Gregorian calendar the picker uses (the invariant
        /// culture's when the current culture has no Gregorian calendar).
        /// </summary>
        public static DateTimeFormatInfo GetCurrentDateFormat()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            if (culture.Calendar is GregorianCalendar)
                return culture.DateTimeFormat;
            foreach (System.Globalization.Calendar calendar in culture.OptionalCalendars)
            {
                if (calendar is GregorianCalendar)
                {
                    DateTimeFormatInfo format = new CultureInfo(culture.Name).DateTimeFormat;
                    format.Calendar = calendar;
                    return format;
                }
            }
            DateTimeFormatInfo invariant = new CultureInfo(CultureInfo.InvariantCulture.Name).DateTimeFormat;
            invariant.Calendar = new GregorianCalendar();
            return invariant;
        }

        /// <summary>
        /// Whether both dates are the same day (their times set aside).
        /// </summary>
        public static bool AreShortDatesSame(DateTime date1, DateTime date2)
        {
            return date1.Date == date2.Date;
        }
    }
}
