/*
 * One-way value converter that passes the value, the converter parameter and the culture to
 * UnitHumanizerHelper.OptimizeValues with the size humanizer.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Lanlavik.Data;
namespace Lanlavik.Windows.Data
{
	public class SizeHumanizerValueConverter : IValueConverter
    {
		/// <summary>
		/// Virtual so that a subclass can swap in another humanizer.
		/// </summary>
		public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return UnitHumanizerHelper.OptimizeValues(value, parameter, UnitHumanizer.SizeHumanizer, culture);
		}

        /// <summary>
        /// Throws, so this converter supports one-way bindings only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
