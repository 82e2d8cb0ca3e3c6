using System;
using System.Globalization;
using System.Linq;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Outils de dates des calculs Porc : bornes de semaine et de mois, numéros de semaine, min/max.
    /// </summary>
    public static class PODateHelper
    {
        /// <summary>
        /// Indique si une date est comprise dans une période, bornes incluses.
        /// </summary>
        public static bool Between(this DateTime date, DateTime startDate, DateTime endDate)
        {
            return date >= startDate && date <= endDate;
        }

        /// <summary>
        /// Plus grande des dates données.
        /// </summary>
        public static DateTime Max(params DateTime[] dates)
        {
            return dates.Max();
        }

        /// <summary>
        /// Plus grande des dates renseignées, nulle si aucune ne l'est.
        /// </summary>
        public static DateTime? Max(params DateTime?[] dates)
        {
            return dates.Max();
        }

        /// <summary>
        /// Plus petite des dates données.
        /// </summary>
        public static DateTime Min(params DateTime[] dates)
        {
            return dates.Min();
        }

        /// <summary>
        /// Date donnée, ou la date de remplacement si elle est absente (nulle ou DateTime.MinValue).
        /// </summary>
        public static DateTime Nvl(DateTime? date, DateTime replacement)
        {
            return date.HasValue && date.Value != DateTime.MinValue ? date.Value : replacement;
        }

        /// <summary>
        /// Date décalée du nombre de mois donné (négatif pour les mois précédents).
        /// </summary>
        public static DateTime GetDatePreviousMonths(DateTime date, int months)
        {
            return date.AddMonths(months);
        }

        /// <summary>
        /// Premier jour du mois de la date.
        /// </summary>
        public static DateTime GetFirstDayOfMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        /// <summary>
        /// Dernier jour du mois de la date.
        /// </summary>
        public static DateTime GetLastDayOfMonth(this DateTime date)
        {
            return GetFirstDayOfMonth(date).AddMonths(1).AddDays(-1);
        }

        /// <summary>
        /// Premier jour (lundi) de la semaine de la date. Les semaines des pays gérés suivent la norme ISO 8601.
        /// </summary>
        public static DateTime GetFirstDayOfWeek(this DateTime date, string countryCode)
        {
            int offset = ((int)date.DayOfWeek + 6) % 7;
            return date.Date.AddDays(-offset);
        }

        /// <summary>
        /// Premier jour de la semaine de la date, la semaine commençant le jour donné.
        /// </summary>
        public static DateTime GetFirstDayOfWeek(DateTime date, DayOfWeek firstDayOfWeek)
        {
            int offset = ((int)date.DayOfWeek - (int)firstDayOfWeek + 7) % 7;
            return date.Date.AddDays(-offset);
        }

        /// <summary>
        /// Dernier jour (dimanche) de la semaine de la date.
        /// </summary>
        public static DateTime GetLastDayOfWeek(this DateTime date, string countryCode)
        {
            return GetFirstDayOfWeek(date, countryCode).AddDays(6);
        }

        /// <summary>
        /// Numéro de semaine ISO 8601 de la date, sous la forme "aaaass" (année de la semaine puis semaine sur deux chiffres).
        /// </summary>
        public static string GetWeekNumber(this DateTime date, string countryCode)
        {
            // The week belongs to the year of its Thursday.
            DateTime thursday = GetFirstDayOfWeek(date, countryCode).AddDays(3);
            int week = (thursday.DayOfYear - 1) / 7 + 1;
            return thursday.Year.ToString("0000", CultureInfo.InvariantCulture) + week.ToString("00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Valeur de regroupement d'une date, entière et triable (aaaaMMjj).
        /// </summary>
        public static int ConvertValue(DateTime date)
        {
            return date.Year * 10000 + date.Month * 100 + date.Day;
        }
    }
}
