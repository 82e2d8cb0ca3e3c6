/*
 * Maps bound values to a bool and back. When a true value is configured, Convert reports whether
 * the source equals it and ConvertBack returns it for true; with none configured, values pass
 * through, except that an empty string sent back to a Nullable target becomes null.
 */
using System;
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// This does not need to be a converter.
    /// That could make things even faster
    /// if only bool are converted with equal
    /// </summary>
    internal class BooleanTrueValueConverter : IValueConverter
    {
        /// <summary>
        /// Null turns off the comparison in both directions.
        /// </summary>
        private object _booleanTrueValue;

        public object BooleanTrueValue
        {
            get { return _booleanTrueValue; }
            set { _booleanTrueValue = value; }
        }

        object IValueConverter.Convert(object value, Type targetType,
                                       object parameter, System.Globalization.CultureInfo culture)
        {
            object result = value;

            if (_booleanTrueValue != null)
            {
                // The configured value is converted to the incoming value's type before comparing.
                // With BooleanTrueValue "1" and an int source, 1 gives true and 2 gives false; a
                // null source gives false.
                result = value != null &&
                         value.Equals(Convert.ChangeType(BooleanTrueValue, value.GetType(), culture));
            }
            return result;
        }

        object IValueConverter.ConvertBack(object value, Type targetType,
                                           object parameter, System.Globalization.CultureInfo culture)
        {
            object result = value;

            if (_booleanTrueValue != null)
            {
                // Only a true bool is replaced by the configured value; false and any other value
                // go back unchanged.
                if (value != null && value.GetType().IsAssignableFrom(typeof(bool)) && (bool)value)
                {
                    result = BooleanTrueValue;
                }
            }
            else
            {
                // A cleared text box bound to an int? sends back string.Empty, which becomes null
                // here.
                bool a = value != null && value.Equals(string.Empty) && targetType.IsGenericType &&
                         targetType.GetGenericTypeDefinition().Equals(typeof(Nullable<>));
                if (a)
                {
                    result = null;
                }
            }
            return result;
        }
    }
}
