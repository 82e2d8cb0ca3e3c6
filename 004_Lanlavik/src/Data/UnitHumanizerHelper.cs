using System;
using System.Globalization;

namespace Lanlavik.Data
{
    /// <summary>
    /// Writes a quantity in the largest unit of a <see cref="UnitHumanizer"/> that keeps it at 1 or more.
    /// </summary>
    public static class UnitHumanizerHelper
    {
        /// <summary>
        /// Default format: the value ({0}) with up to two decimals, then the unit ({1}).
        /// </summary>
        public const string DefaultFormat = "{0:0.##} {1}";

        /// <summary>
        /// The text of <paramref name="value"/> (a number in the smallest unit) in its best unit, written with the
        /// format <paramref name="parameter"/> ({0} the value, {1} the unit; <see cref="DefaultFormat"/> if none);
        /// null and non-numbers are returned as they are.
        /// </summary>
        public static object OptimizeValues(object value, object parameter, UnitHumanizer humanizer, CultureInfo culture)
        {
            if (value == null || value is string || !(value is IConvertible))
                return value;
            double quantity;
            try
            {
                quantity = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (InvalidCastException)
            {
                return value;
            }

            int unit = 0;
            while (unit < humanizer.Units.Count - 1 && Math.Abs(quantity) >= humanizer.Step)
            {
                quantity /= humanizer.Step;
                unit++;
            }

            string format = parameter as string;
            if (string.IsNullOrEmpty(format))
                format = DefaultFormat;
            return string.Format(culture ?? CultureInfo.CurrentCulture, format, quantity, humanizer.Units[unit]);
        }
    }
}
