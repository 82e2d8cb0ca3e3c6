/*
 * Converter that turns a bound value into its runtime Type for a one-way binding; a null value, or
 * a target type that cannot hold a Type, gives null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    public class ExtendedTreeViewDescriptorTypeConverter : IValueConverter
    {
        #region IValueConverter Membres

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // IsAssignableFrom(typeof(Type)) passes for target types such as Type or object, so a
            // binding whose target property is typed object still receives the value's Type.
            if (value != null && targetType.IsAssignableFrom(typeof(Type)))
            {
                return value.GetType();
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the forward direction exists, so the binding must be one-way.
            throw new NotSupportedException();
        }

        #endregion

    } // end of class ExtendedTreeViewDescriptorTypeConverter 
}
