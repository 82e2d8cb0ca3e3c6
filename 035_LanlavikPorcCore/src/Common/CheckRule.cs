using System;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common
{
    /// <summary>
    /// Checks shared by the input forms and the server: an event date against today and the tolerances (in days) of the
    /// preference specification.
    /// </summary>
    public static class CheckRule
    {
        /// <summary>
        /// A date later than today plus <paramref name="toleranceMax"/> days is refused; later than today plus
        /// <paramref name="toleranceMaxWarning"/> days, it gives a warning.
        /// </summary>
        /// <param name="date">Date entered</param>
        /// <param name="toleranceMax">Days after today still accepted</param>
        /// <param name="toleranceMaxWarning">Days after today accepted without a warning</param>
        /// <param name="today">Today's date (the machine's date when null)</param>
        public static BusinessResult CheckCurrentDate(DateTime date, int toleranceMax, int toleranceMaxWarning, DateTime? today)
        {
            var result = new BusinessResult();
            DateTime reference = (today ?? DateTime.Today).Date;
            if (date.Date > reference.AddDays(toleranceMax))
            {
                result.AddError(BusinessErrorKindsCore.DateLowerThanToday, "Core.Common.Errors.DateLowerThanToday", date);
            }
            else if (date.Date > reference.AddDays(toleranceMaxWarning))
            {
                result.AddWarning(BusinessErrorKindsCore.DateLowerThanToday, "Core.Common.Errors.DateLowerThanToday", date);
            }

            return result;
        }

        /// <summary>
        /// <see cref="CheckCurrentDate(DateTime, int, int, DateTime?)"/> against the machine's date.
        /// </summary>
        public static BusinessResult CheckCurrentDate(DateTime date, int toleranceMax, int toleranceMaxWarning)
        {
            return CheckCurrentDate(date, toleranceMax, toleranceMaxWarning, null);
        }

        /// <summary>
        /// A date later than <paramref name="today"/> is refused (a filter's start date); no date passes.
        /// </summary>
        public static BusinessResult IsLowerThanToday(DateTime? date, DateTime today)
        {
            var result = new BusinessResult();
            if (date.HasValue && date.Value.Date > today.Date)
            {
                result.AddError(BusinessErrorKindsCore.DateLowerThanToday, "Core.Common.Errors.DateLowerThanToday", date.Value);
            }

            return result;
        }

        /// <summary>
        /// A minimum greater than its maximum is refused (a limit's pair of values); an empty end passes.
        /// </summary>
        public static BusinessResult IsGreater(decimal? minValue, decimal? maxValue)
        {
            var result = new BusinessResult();
            if (minValue.HasValue && maxValue.HasValue && minValue.Value > maxValue.Value)
            {
                result.AddError(BusinessErrorKindsCore.PreferenceBreedingLimitError, "Core.Common.Errors.MinGreaterThanMax", minValue.Value, maxValue.Value);
            }

            return result;
        }
    }
}
