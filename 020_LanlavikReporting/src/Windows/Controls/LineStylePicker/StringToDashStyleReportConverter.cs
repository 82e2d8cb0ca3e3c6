/*
 * Turns a LineStyle name string into a dash value for display. The string is parsed into the
 * LineStyle enum, and the result is handed to a LineStyleToDashArrayReportConverter that is
 * created on first use. Input that does not parse falls back to Continuous. The conversion only
 * goes one way.
 */
using System;
using Lanlavik.Reporting.Data.ReportDescription.Graphic;

namespace Lanlavik.Reporting.Windows.Controls.LineStylePicker
{
    /// <summary>
    /// Converts <see cref="LineStyle"/> names to dash values.
    /// </summary>
    public class StringToDashStyleReportConverter : System.Windows.Data.IValueConverter
    {
        #region fields
        /// <summary>
        /// The property creates this on first access, and every later Convert call on this instance
        /// reuses it.
        /// </summary>
        private LineStyleToDashArrayReportConverter _lineStyleToDashArrayConverter;
        #endregion fields

        #region properties
        /// <summary>
        /// Convertisseur de type <see cref="LineStyle"/> to <see cref="DoubleCollection"/>
        /// </summary>
        private LineStyleToDashArrayReportConverter LineStyleToDashArrayConverter
        {
            get
            {
                if ( this._lineStyleToDashArrayConverter == null )
                {
                    this._lineStyleToDashArrayConverter = new LineStyleToDashArrayReportConverter();
                }
                return this._lineStyleToDashArrayConverter;
            }
        }
        #endregion properties

        #region methodes
        /// <summary>
        /// Convertit en valeur <see cref="DashStyle"/>.
        /// </summary>
        public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            // This default covers null, non-string, empty or unparseable input. For example, "Foo"
            // yields the dash value for Continuous.
            LineStyle ls = LineStyle.Continuous;

            LineStyle parsedValue;
            // This Enum.TryParse overload is case-sensitive, so "continuous" falls back to the
            // default. It also accepts numeric strings such as "2".
            if ( value is string
                && !string.IsNullOrEmpty( (string)value )
                && Enum.TryParse( (string)value, out parsedValue ) )
            {
                ls = parsedValue;
            }

            // Target type, parameter and culture are not forwarded; null is passed for each.
            return LineStyleToDashArrayConverter.Convert( ls, null, null, null );
        }

        /// <summary>
        /// Do not use, please.
        /// </summary>
        public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            // Any binding that writes a value back through this converter gets this exception.
            throw new NotImplementedException();
        }
        #endregion methodes
    }
}
