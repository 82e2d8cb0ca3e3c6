/*
 * Converts a LineStyle into a DoubleCollection for use as a WPF dash array. The values alternate
 * dash length and gap length, in units of the stroke thickness, starting with a dash and
 * repeating. Each listed pattern has a total length that divides 16 (16, 8, 4 or 2), so every
 * pattern repeats evenly over a 16-unit run. Non-LineStyle input and unlisted LineStyle values
 * give null. The conversion runs one way only.
 */
using Lanlavik.Windows.Media;
using System;
using System.Globalization;
using System.Windows.Data;
namespace Lanlavik.Windows.Media
{
    public class LineStyleToDashArrayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-LineStyle value gives null before any collection is built.
            if (!(value is LineStyle))
                return null;
            
            System.Windows.Media.DoubleCollection dashArray = new System.Windows.Media.DoubleCollection();
            LineStyle l = (LineStyle)value;

            // Generer le dasharry correspondant au lineStyle
            switch (l)
            {
                // Dash 16 with gap 0 draws an unbroken line.
                case Media.LineStyle.Solid:
                    dashArray.Add(16);
                    dashArray.Add(0);
                    break;
                // A zero-length dash followed by a 16-unit gap draws nothing visible with flat
                // line caps.
                case Media.LineStyle.None:
                    dashArray.Add(0);
                    dashArray.Add(16);
                    break;
                case Media.LineStyle.Dash:
                    dashArray.Add(6);
                    dashArray.Add(2);
                    break;
                // Dash 6, gap 4, dot 1, gap 5: total 16.
                case Media.LineStyle.DashDot:
                    dashArray.Add(6);
                    dashArray.Add(4);
                    dashArray.Add(1);
                    dashArray.Add(5);
                    break;
                // Dash 5 followed by two dot-and-gap pairs: 5+3+1+3+1+3 = 16.
                case Media.LineStyle.DashDotDot:
                    dashArray.Add(5);
                    dashArray.Add(3);
                    dashArray.Add(1);
                    dashArray.Add(3);
                    dashArray.Add(1);
                    dashArray.Add(3);
                    break;
                // Dash 4 followed by three dot-and-gap pairs: 4+3+1+2+1+2+1+2 = 16.
                case Media.LineStyle.DashDotDotDot:
                    dashArray.Add(4);
                    dashArray.Add(3);
                    dashArray.Add(1);
                    dashArray.Add(2);
                    dashArray.Add(1);
                    dashArray.Add(2);
                    dashArray.Add(1);
                    dashArray.Add(2);
                    break;
                case Media.LineStyle.DashLarge:
                    dashArray.Add(8);
                    dashArray.Add(8);
                    break;
                case Media.LineStyle.DashMedium:
                    dashArray.Add(4);
                    dashArray.Add(4);
                    break;
                case Media.LineStyle.DashSmall:
                    dashArray.Add(2);
                    dashArray.Add(2);
                    break;
                case Media.LineStyle.Dot:
                    dashArray.Add(1);
                    dashArray.Add(3);
                    break;
                case Media.LineStyle.DotSmall:
                    dashArray.Add(1);
                    dashArray.Add(1);
                    break;
                default:
                    // Values not listed above, such as an integer cast to LineStyle, give null
                    // rather than an empty collection.
                    dashArray = null;
                    break;
            }

            return dashArray;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
