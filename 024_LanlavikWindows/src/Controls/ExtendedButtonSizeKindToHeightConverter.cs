/*
 * Turns an ExtendedButtonSizeKind into a theme height resource for a button. When a parameter is
 * given, the height is reduced by the navigator group border.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Windows.Themes;

namespace Lanlavik.Windows.Controls
{
    public class ExtendedButtonSizeKindToHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double result = 0;
            double borderThickness = 0;
          
            // Any non-null parameter turns on the border subtraction, whatever its value.
            if (parameter != null)
            {
                Thickness thickness = new Thickness(0);
                object resourceThickness = ThemeHelper.FindResource("NavigatorGroupBorderThickness");
                if(resourceThickness != null)
                {
                    thickness = (Thickness) resourceThickness;
                }
                // The larger of the two axis totals is used; for example, a thickness of 1,2,1,2
                // gives max(2+2, 1+1) = 4.
                borderThickness = Math.Max(thickness.Top + thickness.Bottom, thickness.Left + thickness.Right);
            }

            // A kind not listed leaves result at 0, so with a border of 4 the converter returns
            // -4.
            switch ((ExtendedButtonSizeKind)value)
            {
                case ExtendedButtonSizeKind.DatagridRow:
                    result = (double)ThemeHelper.FindResource("Height15");
                    break;
                case ExtendedButtonSizeKind.Small:
                    result = (double)ThemeHelper.FindResource("Height16");
                    break;
                case ExtendedButtonSizeKind.Big:
                    result = (double)ThemeHelper.FindResource("Height17");
                    break;
            }
            return result - borderThickness;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding is one-way only.
            throw new NotSupportedException();
        }
    }
}
