using System;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Comparisons of layout values that allow for the rounding of floating-point arithmetic.
    /// </summary>
    public static class DoubleUtil
    {
        private const double Epsilon = 2.2204460492503131e-016;

        /// <summary>
        /// Whether the two values are equal but for rounding.
        /// </summary>
        public static bool AreClose(double value1, double value2)
        {
            if (value1 == value2)
                return true;
            double tolerance = (Math.Abs(value1) + Math.Abs(value2) + 10.0) * Epsilon;
            double delta = value1 - value2;
            return -tolerance < delta && tolerance > delta;
        }

        /// <summary>
        /// Whether <paramref name="value1"/> is greater than <paramref name="value2"/> and not close to it.
        /// </summary>
        public static bool GreaterThan(double value1, double value2)
        {
            return value1 > value2 && !AreClose(value1, value2);
        }

        /// <summary>
        /// Whether <paramref name="value1"/> is greater than or close to <paramref name="value2"/>.
        /// </summary>
        public static bool GreaterThanOrClose(double value1, double value2)
        {
            return value1 > value2 || AreClose(value1, value2);
        }

        /// <summary>
        /// Whether <paramref name="value1"/> is less than <paramref name="value2"/> and not close to it.
        /// </summary>
        public static bool LessThan(double value1, double value2)
        {
            return value1 < value2 && !AreClose(value1, value2);
        }
    }
}
