using System;
using System.Data.SqlTypes;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace Lanlavik
{
    /// <summary>
    /// Provide helpers to manage typed DateTime.
    /// </summary>
    public static class DateHelper
    {
       
        /// <summary>
        /// Translate current DateTime from fr-FR current culture to Greenwich Standard Time
        /// </summary>
        /// <param name="localDateTime">DateTime to convert in Greenwish Standard Times</param>
        /// <returns>the DateTime converted</returns>
        public static DateTime GetGMTDateTime(this DateTime localDateTime)
        {
            // "Greenwich Standard Time" is a Windows time zone ID, so this lookup depends on the
            // Windows registry. The conversion is done according to the input's Kind; an
            // Unspecified Kind is treated as local.
            TimeZoneInfo destinationTime = TimeZoneInfo.FindSystemTimeZoneById("Greenwich Standard Time");
            return TimeZoneInfo.ConvertTime(localDateTime, destinationTime);
        }

        /// <summary>
        /// Check if current DateTime is a business day in the country indicated
        /// </summary>
        /// <param name="day">The dateTime</param>
        /// <param name="country">The country code</param>
        /// <returns>true if the day is a business day.</returns>
        public static bool IsBusinessDay(this DateTime day, Resources.CountryCode country)
        {
            switch (country)
            {
                case Resources.CountryCode.FR:
                    // Only France is handled. A business day is neither a French public holiday
                    // nor a Saturday or Sunday.
                    return !day.IsHoliday(country) && !day.DayIsEndOfWeek(country);
                default:
                    throw new NotSupportedException("Le pays indiqué n'est pas supporté.");
            }
        }

        /// <summary>
        /// Calculate the next business day falling on the day indicated in the country indicated
        /// </summary>
        /// <param name="day">The dateTime</param>
        /// <param name="country">The country code</param>
        /// <returns>the next business day</returns>
        public static DateTime GetNextBusinessDay(this DateTime day, Resources.CountryCode country)
        {
            switch (country)
            {
                case Resources.CountryCode.FR:
                    // The day itself is returned if it is already a business day. The time of day
                    // is kept, so it must be midnight for holiday matching to work.
                    while ((day.IsBusinessDay(country)) == false)
                        day = day.AddDays(1);
                    return day;

                default:
                    throw new NotSupportedException("Le pays indiqué n'est pas supporté.");
            }
        }


        /// <summary>
        /// Calculate the easter day of a year
        /// </summary>
        /// <param name="year">indicated year</param>
        public static DateTime EasterDay(int year)
        {
            // This is the Gregorian Easter computation. It gives the Sunday after the paschal full
            // moon, as a day counted from 1 March.
            double iyear = year;

            // Calculs d'usage
            double g = (iyear % 19d) + 1;
            // c is the century number. x corrects for the leap years dropped in century years, and
            // z for the drift of the lunar cycle.
            double c = Math.Truncate(iyear / 100d) + 1;
            double x = Math.Truncate(((3 * c) / 4d)) - 12;
            double z = Math.Truncate(((8 * c) + 5) / 25d) - 5;
            double d = Math.Truncate(((5 * iyear) / 4d) - x - 10);

            double epact = ((11 * g) + 20 + z - x) % 30; // recherche epact

            // Epact 24, and epact 25 in the second half of the golden-number cycle, are moved up
            // one. This keeps the full moon from falling on an impossible date.
            if ((epact == 25 && g > 11) || epact == 24)
                epact++;

            // The full moon is counted as a day of March and kept at 21 or later. For example, 44
            // - 30 = 14 becomes 44.
            double pleine_lune = 44 - epact;//recherche pleine lune
            if (pleine_lune < 21)
                pleine_lune += 30;

            // Determiniation du nombre de jours entre PL et DP
            double nb_jrs = pleine_lune + 7 - ((d + pleine_lune) % 7);

            //En France, le dimanche suivant la PL
            double ipaques;

            if (nb_jrs > 31) // Si au-delà de fin Mars
            {
                // Days past 31 roll over into April. For 2024, nb_jrs is 31, which gives 31 March.
                ipaques = nb_jrs - 31;
            }
            else
            {
                ipaques = nb_jrs;
            }

            //~En mars ?
            double imois;

            // The result is equal to nb_jrs only when no rollover happened, which means March.
            if (ipaques == nb_jrs)
            {
                imois = 3d;
            }
            else
            {
                imois = 4d;
            }
            return new DateTime(Convert.ToInt32(year), Convert.ToInt32(imois), Convert.ToInt32(ipaques));
        } 

        /// <summary>
        /// Indicate if current DateTime is a holiday day in the country code indicated
        /// </summary>
        /// <param name="day">The dateTime</param>
        /// <param name="country">The country code</param>
        /// <returns>true if the day is a holiday day.</returns>
        public static bool IsHoliday(this DateTime day, Resources.CountryCode country)
        {
            switch (country)
            {
                case Resources.CountryCode.FR:
                    // Holidays are compared with exact DateTime equality, so a day with a non-zero
                    // time never matches any holiday.
                    DateTime easterDay = EasterDay(day.Year);
                    return (DateTime.Equals(day, new DateTime(day.Year, 1, 1)) || 
                        //jour de l'an
                        DateTime.Equals(day, easterDay) || 
                        //pâques
                        DateTime.Equals(day, easterDay.AddDays(1)) || 
                        //lundi de pâques
                        DateTime.Equals(day, new DateTime(day.Year, 5, 1)) || 
                        //fête du travail
                        DateTime.Equals(day, easterDay.AddDays(39)) || 
                        //jeudi de l'ascension
                        DateTime.Equals(day, new DateTime(day.Year, 5, 8)) || 
                        //victoire 45
                        DateTime.Equals(day, easterDay.AddDays(50)) || 
                        //lundi de pentecôte
                        DateTime.Equals(day, new DateTime(day.Year, 7, 14)) || 
                        //fête nationale
                        DateTime.Equals(day, new DateTime(day.Year, 8, 15)) || 
                        //assomption
                        DateTime.Equals(day, new DateTime(day.Year, 11, 1)) || 
                        //toussaint
                        DateTime.Equals(day, new DateTime(day.Year, 11, 11)) || 
                        //armistice 18
                        DateTime.Equals(day, new DateTime(day.Year, 12, 25)));
                //noël

                default:
                    throw new NotSupportedException("Le pays indiqué n'est pas supporté.");
            }
        }

        /// <summary>
        /// Indicate if current DateTime is a day corresponding at the end of the week in the country indicated 
        /// </summary>
        /// <param name="day">A dateTime</param>
        /// <param name="country">The country code</param>
        /// <returns>true if the day correspond at the end of the week.</returns>
        public static bool DayIsEndOfWeek(this DateTime day, Resources.CountryCode country)
        {
            switch (country)
            {
                case Resources.CountryCode.FR:
                    // The weekend is Saturday and Sunday whatever the current culture is.
                    return (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday);

                default:
                    throw new NotSupportedException("Le pays indiqué n'est pas supporté.");
            }
        }

        /// <summary>
        /// Obtient la date minimum supportée par le type SqlDateTime.
        /// </summary>
        public static DateTime SqlMinValue
        {
            get
            {
                SqlDateTime sqlDateMin = SqlDateTime.MinValue;
                // This is 1 January 1753, the lower limit of SQL Server datetime.
                return sqlDateMin.Value;
            }
        }

        /// <summary>
        /// Obtient la date maximum supportée par le type SqlDateTime.
        /// </summary>
        public static DateTime SqlMaxValue
        {
            get
            {
                SqlDateTime sqlDateMax = SqlDateTime.MaxValue;
                // This is 31 December 9999, 23:59:59.997, the upper limit of SQL Server datetime.
                return sqlDateMax.Value;
            }
        }

        /// <summary>
        /// Check if a date has no value
        /// </summary>
        public static bool HasNotValue(this DateTime? date)
        {
            return !date.HasValue;
        }

        /// <summary>
        /// Check if a date1 is greater than date2 
        /// </summary>
        /// <param name="date1">date to compare to date2</param>
        /// <param name="date2">date to compare</param>
        /// <param name="comparisonType">optional comparison type : see ComparesDates to have details</param>
        /// <returns>Check if the date1 is greater than a date2</returns>
        public static bool IsGreaterThan(this DateTime date1, DateTime? date2, DateComparisonType comparisonType = DateComparisonType.DateAndTime)
        {
            return IsGreaterThan((DateTime?)date1, date2, comparisonType);
        }

        /// <summary>
        /// Check if a date1 is greater than date2 
        /// </summary>
        /// <param name="date1">date to compare to date2</param>
        /// <param name="date2">date to compare</param>
        /// <param name="comparisonType">optional comparison type : see ComparesDates to have details</param>
        /// <returns>Check if the date1 is greater than a date2</returns>
        public static bool IsGreaterThan(this DateTime? date1, DateTime? date2, DateComparisonType comparisonType = DateComparisonType.DateAndTime)
        {
            // Either date being null gives false, never an exception.
            if (date1 != null && date2 != null)
            {
                //Depending on comparison type
                switch (comparisonType)
                {
                    // Compare only date parts 
                    case DateComparisonType.DateOnly:
                        return (date1.Value.Date > date2.Value.Date);

                    // Compare date and time parts
                    case DateComparisonType.DateAndTime:
                        // Both dates are known to be non-null here, so the lifted operator
                        // compares their values. DateTime comparison ignores Kind.
                        return (date1 > date2);

                    // Any comparison type other than DateOnly and DateAndTime, including TimeOnly,
                    // compares only the time of day.
                    default:
                        // default compares only time parts
                        return (date1.Value.TimeOfDay > date2.Value.TimeOfDay);
                }
            }

            // if at least one of the date in null we return a false result
            return false;
        }

        /// <summary>
        /// Check if a date1 is greater than or equal to date2 
        /// </summary>
        /// <param name="date1">date to compare to date2</param>
        /// <param name="date2">date to compare</param>
        /// <param name="comparisonType">optional comparison type : see ComparesDates to have details</param>
        /// <returns>Check if the date1 is greater than or equal to date2</returns>
        public static bool IsGreaterThanOrEqualTo(this DateTime date1, DateTime? date2, DateComparisonType comparisonType = DateComparisonType.DateAndTime)
        {
            return IsGreaterThanOrEqualTo((DateTime?)date1, date2, comparisonType);
        }

        /// <summary>
        /// Check if a date1 is greater than or equal to date2 
        /// </summary>
        /// <param name="date1">date to compare to date2</param>
        /// <param name="date2">date to compare</param>
        /// <param name="comparisonType">optional comparison type : see ComparesDates to have details</param>
        /// <returns>Check if the date1 is greater than or equal to date2</returns>
        public static bool IsGreaterThanOrEqualTo(this DateTime? date1, DateTime? date2, DateComparisonType comparisonType = DateComparisonType.DateAndTime)
        {
            if (date1 != null && date2 != null)
            {
                //Depending on comparison type
                switch (comparisonType)
                {
                    // Compare only date parts 
                    case DateComparisonType.DateOnly:
                        return (date1.Value.Date >= date2.Value.Date);

                    // Compare date and time parts
                    case DateComparisonType.DateAndTime:
                        return (date1 >= date2);

                    default:
                        // default compares only time parts
                        return (date1.Value.TimeOfDay >= date2.Value.TimeOfDay);
                }
            }

            // if at least one of the date in null we return a false result
            return false;
        }

        /// <summary>
        /// Check if a date1 is less than date2 
        /// </summary>
        /// <param name="date1">date to compare to date2</param>
        /// <param name="date2">date to compare</param>
        /// <param name="comparisonType">optional comparison type : see ComparesDates to have details</param>
        /// <returns>Check if the date1 is less than date2</returns>
        public static bool IsLessThan(this DateTime date1, DateTime? date2, DateComparisonType comparisonType = DateComparisonType.DateAndTime)
        {
            return IsLessThan(new DateTime?(date1), date2, comparisonType);
        }

        /// <summary>
        /// Check if a date1 is less than date2 
        /// </summary>
        /// <param name="date1">date to compare to date2</param>
        /// <param name="date2">date to compare</param>
        /// <param name="comparisonType">optional comparison type : see ComparesDates to have details</param>
        /// <returns>Check if the date1 is less than date2</returns>
        public static bool IsLessThan(this DateTime? date1, DateTime? date2, DateComparisonType comparisonType = DateComparisonType.DateAndTime)
        {
            if (date1 != null && date2 != null)
            {
                //Depending on comparison type
                switch (comparisonType)
                {
                    // Compare only date parts 
                    case DateComparisonType.DateOnly:
                        return (date1.Value.Date < date2.Value.Date);

                    // Compare date and time parts
                    case DateComparisonType.DateAndTime:
                        return (date1 < date2);

                    default:
                        // default compares only time parts
                        return (date1.Value.TimeOfDay < date2.Value.TimeOfDay);
                }
            }

            // if at least one of the date in null we return a false result
            return false;
        }

        /// <summary>
        /// Determine if date1 is less than or equal to date2
        /// </summary>
        /// <param name="date1">date1 to be compared</param>
        /// <param name="date2">date 2 to compare</param>
        /// <param name="comparisonType">optional comparisonType default DateComparisonType.DateAndTime</param>
        /// <returns>return true if date1 is less than or equal to date2</returns>
        public static bool IsLessThanOrEqualTo(this DateTime date1, DateTime? date2, DateComparisonType comparisonType = DateComparisonType.DateAndTime)
        {
            return IsLessThanOrEqualTo((DateTime?)date1, date2, comparisonType);
        }

        /// <summary>
        /// Determine if date1 is less than or equal to date2
        /// </summary>
        /// <param name="date1">date1 to be compared</param>
        /// <param name="date2">date 2 to compare</param>
        /// <param name="comparisonType">optional comparisonType default DateComparisonType.DateAndTime</param>
        /// <returns>return true if date1 is less than or equal to date2</returns>
        public static bool IsLessThanOrEqualTo(this DateTime? date1, DateTime? date2, DateComparisonType comparisonType = DateComparisonType.DateAndTime)
        {
            if (date1 != null && date2 != null)
            {
                //Depending on comparison type
                switch (comparisonType)
                {
                    // Compare only date parts 
                    case DateComparisonType.DateOnly:
                        return (date1.Value.Date <= date2.Value.Date);

                    // Compare date and time parts
                    case DateComparisonType.DateAndTime:
                        return (date1 <= date2);

                    default:
                        // default compares only time parts
                        return (date1.Value.TimeOfDay <= date2.Value.TimeOfDay);
                }
            }

            // if at least one of the date in null we return a false result
            return false;
        }

        /// <summary>
        /// Detemine if date1 is equal to date2
        /// </summary>
        /// <param name="date1">date1 to be compared</param>
        /// <param name="date2">date 2 to compare</param>
        /// <param name="comparisonType">optional comparisonType default DateComparisonType.DateAndTime</param>
        /// <returns>return true if date1 is equal to date2</returns>
        public static bool IsEqualTo(this DateTime date1, DateTime? date2, DateComparisonType comparisonType = DateComparisonType.DateAndTime)
        {
            return IsEqualTo((DateTime?)date1, date2, comparisonType);
        }

        /// <summary>
        /// Detemine if date1 is equal to date2
        /// </summary>
        /// <param name="date1">date1 to be compared</param>
        /// <param name="date2">date 2 to compare</param>
        /// <param name="comparisonType">optional comparisonType default DateComparisonType.DateAndTime</param>
        /// <returns>return true if date1 is equal to date2</returns>
        public static bool IsEqualTo(this DateTime? date1, DateTime? date2, DateComparisonType comparisonType = DateComparisonType.DateAndTime)
        {
            if (date1 != null && date2 != null)
            {
                //Depending on comparison type
                switch (comparisonType)
                {
                    // Compare only date parts 
                    case DateComparisonType.DateOnly:
                        return (date1.Value.Date == date2.Value.Date);

                    // Compare date and time parts
                    case DateComparisonType.DateAndTime:
                        return (date1 == date2);

                    default:
                        // default compares only time parts
                        return (date1.Value.TimeOfDay == date2.Value.TimeOfDay);
                }
            }
            else
            {
                // Unlike the ordering checks, two nulls count as equal here.
                if (date1 == null && date2 == null)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        ///  Determine if dateToCompare is between date1 and date2
        /// </summary>
        /// <param name="dateToCompare">dateToCompare to be compared</param>
        /// <param name="date1">date1 at least a date is equal to dateToCompare, then this function return true</param>
        /// <param name="date2">date2 at least a date is equal to dateToCompare, then this function return true</param>
        /// <param name="comparisonType">optional comparisonType default DateComparisonType.DateAndTime</param>
        /// <returns>return true if dateToCompare is between date1 and date2</returns>
        public static bool IsBetween(this DateTime dateToCompare, DateTime? date1, DateTime? date2, DateComparisonType comparisonType = DateComparisonType.DateAndTime)
        {
            return IsBetween((DateTime?)dateToCompare, date1, date2, comparisonType);
        }

        /// <summary>
        ///  Determine if dateToCompare is between date1 and date2
        /// </summary>
        /// <param name="dateToCompare">dateToCompare to be compared</param>
        /// <param name="date1">date1 at least a date is equal to dateToCompare, then this function return true</param>
        /// <param name="date2">date2 at least a date is equal to dateToCompare, then this function return true</param>
        /// <param name="comparisonType">optional comparisonType default DateComparisonType.DateAndTime</param>
        /// <returns>return true if dateToCompare is between date1 and date2</returns>
        public static bool IsBetween(this DateTime? dateToCompare, DateTime? date1, DateTime? date2, DateComparisonType comparisonType = DateComparisonType.DateAndTime)
        {
            if (date1 != null && date2 != null && dateToCompare != null)
            {

                //Depending on comparison type
                switch (comparisonType)
                {
                    // Compare date and time parts 
                    case DateComparisonType.DateAndTime:
                        // The bounds may be given in either order, and both ends are inclusive.
                        // For example, 5 is between 10 and 1.
                        if (date1 < date2)
                        {
                            if (dateToCompare >= date1)
                            {
                                return (dateToCompare <= date2);
                            }
                            else
                                return false;
                        }
                        else
                        {
                            if (dateToCompare <= date1)
                            {
                                return (dateToCompare >= date2);
                            }
                            else
                                return false;
                        }

                    // Compare only date parts 
                    case DateComparisonType.DateOnly:
                        // The order of the bounds is decided on full date and time, not on the
                        // date part. On equal dates with different times this still gives the
                        // right inclusive range.
                        if (date1 < date2)
                        {
                            if (dateToCompare.Value.Date >= date1.Value.Date)
                            {
                                return (dateToCompare.Value.Date <= date2.Value.Date);
                            }
                            else
                                return false;
                        }
                        else
                        {
                            if (dateToCompare.Value.Date <= date1.Value.Date)
                            {
                                return (dateToCompare.Value.Date >= date2.Value.Date);
                            }
                            else
                                return false;
                        }

                    // Compare only time parts
                    case DateComparisonType.TimeOnly:
                        // When the start time is later than the end time, this does not wrap
                        // across midnight. 23:00 to 01:00 matches only times from 01:00 to 23:00.
                        if (date1.Value.TimeOfDay < date2.Value.TimeOfDay)
                        {
                            if (dateToCompare.Value.TimeOfDay >= date1.Value.TimeOfDay)
                            {
                                return (dateToCompare.Value.TimeOfDay <= date2.Value.TimeOfDay);
                            }
                            else
                                return false;
                        }
                        else
                        {
                            if (dateToCompare.Value.TimeOfDay <= date1.Value.TimeOfDay)
                            {
                                return (dateToCompare.Value.TimeOfDay >= date2.Value.TimeOfDay);
                            }
                            else
                                return false;
                        }

                    // An unknown comparison type makes the range check fail, unlike the ordering
                    // methods, which fall back to time of day.
                    default:
                        return false;
                }
            }

            // if at least one of the date in null we return a false result
            return false;
        }

        /// <summary>
        /// Compares two dates to give a result between -1 / 0 / 1
        /// </summary>
        /// <param name="date1">The first date to compare to the second one</param>
        /// <param name="date2">The second date to compare</param>
        /// <param name="comparisonType">The comparison type to use instead of default type</param>
        /// <returns>An integer between -1 / 0 / 1</returns>
        public static int ComparesDates(this DateTime date1, DateTime? date2, DateComparisonType comparisonType = DateComparisonType.DateAndTime)
        {
            return ComparesDates((DateTime?)date1, date2, comparisonType);
        }


        /// <summary>
        /// Compares two dates to give a result between -1 / 0 / 1
        /// </summary>
        /// <param name="date1">The first date to compare to the second one</param>
        /// <param name="date2">The second date to compare</param>
        /// <param name="comparisonType">The comparison type to use instead of default type</param>
        /// <returns>An integer between -1 / 0 / 1</returns>
        public static int ComparesDates(this DateTime? date1, DateTime? date2, DateComparisonType comparisonType = DateComparisonType.DateAndTime)
        {

            if (date1 == null)
                throw new ArgumentNullException("date1");

            if (date2 == null)
                throw new ArgumentNullException("date2");

            if (IsGreaterThan(date1, date2, comparisonType))
                return 1;

            if (IsLessThan(date1, date2, comparisonType))
                return -1;

            if (IsEqualTo(date1, date2, comparisonType))
                return 0;

            // One of the three checks above always holds for non-null dates, so this line is
            // reached only by an unknown comparison type.
            return 0;

        }

        /// <summary>
        /// Get the week of year for a date
        /// </summary>
        public static int GetWeekOfYear(this DateTime date, CultureInfo culture)
        {
            // ArgumentException, not ArgumentNullException, is thrown here, so a caller catching
            // ArgumentNullException will not catch this.
            if (culture == null)
                throw new ArgumentException("Error : the parameter named 'culture', which type is CultureInfo, is null");
            
            return culture.Calendar.GetWeekOfYear(date, culture.DateTimeFormat.CalendarWeekRule, culture.DateTimeFormat.FirstDayOfWeek);
        }

        /// <summary>
        /// Check if the datetime passed in argument is valid ( > SqlDateTime.SqlMinValue and < SqlDateTime.MaxValue)
        /// For SQL Server.
        /// </summary>
        public static bool SqlDateTimeValidate(this DateTime date)
        {
            // The SQL minimum itself is rejected, because the bound is exclusive.
            if (IsLessThanOrEqualTo(date, SqlMinValue, DateComparisonType.DateAndTime))
                return false;

            // The upper limit is compared by date only, so any time on 31 December 9999 is
            // rejected as well.
            if (IsGreaterThanOrEqualTo(date, SqlMaxValue, DateComparisonType.DateOnly))
                return false;

            return true;
        }

    }

}
