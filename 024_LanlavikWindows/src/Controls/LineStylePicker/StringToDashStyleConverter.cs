/*
 * Binding converter that turns a line-style name held in a string into a dash array. It parses the
 * text as a LineStyle and hands the result to a LineStyleToDashArrayConverter created on first
 * use. Null, empty, non-string or unparseable input falls back to None, so it yields the None
 * pattern rather than null. It converts one way only.
 */
using Lanlavik.Windows.Media;
using System;
using System.Globalization;
using System.Windows.Data;
namespace Lanlavik.Windows.Controls.LineStylePicker
{
    public class StringToDashStyleConverter : IValueConverter
    {
        #region Fields

        private LineStyleToDashArrayConverter _lineStyleToDashArrayConverter;

        #endregion

        #region Properties

        /// <summary>
        /// Created once per converter instance and reused by every Convert call.
        /// </summary>
        LineStyleToDashArrayConverter LineStyleToDashArrayConverter
        {
            get
            {
                if (_lineStyleToDashArrayConverter == null)
                {
                    _lineStyleToDashArrayConverter = new LineStyleToDashArrayConverter();
                }

                return _lineStyleToDashArrayConverter;
            }
        }

        #endregion

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            LineStyle l = LineStyle.None;

            if (value is string && string.IsNullOrEmpty(value as string) == false)
            {
                LineStyle result;
                // Enum.TryParse also accepts numeric text and comma-separated names, so such input
                // passes as well.
                if (Enum.TryParse(value as string, out result))
                {
                    l = result;
                }
            }

            // If numeric text parses to a value the inner switch does not list, for example "99",
            // the inner converter returns null.
            return LineStyleToDashArrayConverter.Convert(l, null, null, null);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
