/*
 * Converts a boolean "is scrollable" flag into a ScrollBarVisibility for bindings and back again.
 * True gives Auto and false gives Disabled. On the way back, Visible and Auto read as true, while
 * Hidden, Disabled and any other value read as false.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.Windows.Host
{
	public class IsScrollableConverter : IValueConverter
	{  
		#region IValueConverter Membres

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
            // The unboxing cast throws when value is null or is not a bool.
            if ((bool)value)
            {
                return ScrollBarVisibility.Auto;
            }

            return ScrollBarVisibility.Disabled;
		}

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch ((ScrollBarVisibility)value)
            {
                case ScrollBarVisibility.Hidden:
                case ScrollBarVisibility.Disabled:
                    return false;
                case ScrollBarVisibility.Visible:
                case ScrollBarVisibility.Auto:
                    return true;
                default:
                    return false;
            }
        }

        #endregion
    }
}
