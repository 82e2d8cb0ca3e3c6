#region Header
/* ****************************************************************************************************
    Application : Porc Object 2.0
    File name   : Core.Rules/Breeding/Results/BatchResults/BatchResultRule.cs
    Summary     : Business Rules on BatchResults
  **************************************************************************************************** */
#endregion

#region using
using System;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults
{
    #region BatchResultRule
    /// <summary>
    /// Business Rules on BatchResults
    /// </summary>
    public static class BatchResultRule
    {
        /// <summary>
        /// Computes Periodic Prorata value for the targetValue
        /// </summary>
        /// <param name="preference"></param>
        /// <param name="targetValue"></param>
        /// <param name="batchPeriod"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static object ProrataPreferenceValue(Common.Preference preference, object targetValue, int? batchPeriod, DateTime startDate, DateTime endDate)
        {
            // Only the seven preferences matched below are prorated; any other preference returns
            // targetValue unchanged.
            bool computeValue = false;

            switch (preference)
            {
                case Common.Preference.CanMissingLoss:
                    computeValue = true;
                    break;
                case Common.Preference.CanOutcomeLoss:
                    computeValue = true;
                    break;
                case Common.Preference.CanOutputLoss:
                    computeValue = true;
                    break;
                case Common.Preference.CanPurchaseLoss:
                    computeValue = true;
                    break;

                case Common.Preference.FeedConsumption:
                    computeValue = true;
                    break;
                case Common.Preference.FeedPrice:
                    computeValue = true;
                    break;
                case Common.Preference.FeedWaste:
                    computeValue = true;
                    break;
            }

            // For example, CanOutputLoss with a boxed 70m, a batchPeriod of 2 and a span of 10
            // days comes back as 50m, while an unmatched preference skips this call.
            if (computeValue) targetValue = ComputeProrataValue(targetValue, batchPeriod, startDate, endDate);

            return targetValue;
        }

        /// <summary>
        /// Calculates Prorata value for the specified value
        /// </summary>
        /// <param name="targetValue"></param>
        /// <param name="batchPeriod"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static object ComputeProrataValue(object targetValue, int? batchPeriod, DateTime startDate, DateTime endDate)
        {
            // A boxed decimal matches here. A null targetValue matches neither test and is
            // returned as null, and any other type, such as a double or a string, is returned
            // unchanged.
            if (targetValue is decimal?)
            {
                var floatValue = (decimal?)targetValue;

                decimal? floatValue1;
                // This is an inclusive day count: Days drops partial days and the +1 counts both
                // ends, so dates nine days apart give 10. An end one day before the start gives 0.
                decimal floatValue2 = (decimal)(endDate.Subtract(startDate).Days + 1);

                // batchPeriod is in weeks, so this is the value per day: 70 over a period of 2
                // gives 70 / 14 = 5. A null batchPeriod makes the lifted division yield null, and
                // a zero batchPeriod makes the decimal division throw DivideByZeroException.
                floatValue1 = floatValue / (batchPeriod * 7);
                // This scales the daily value to the span, so 5 × 10 = 50.
                targetValue = floatValue1 * floatValue2;
            }
            else if (targetValue is int?)
            {
                // The int is widened to decimal so the division keeps its fractions. The result is
                // therefore a boxed decimal, not an int, and unboxing it as int would throw.
                var floatValue = (decimal?)((int?)targetValue);

                decimal? floatValue1;
                decimal floatValue2 = (decimal)(endDate.Subtract(startDate).Days + 1);

                floatValue1 = floatValue / (batchPeriod * 7);
                targetValue = floatValue1 * floatValue2;
            }

            return targetValue;
        }
    }
    #endregion
}
