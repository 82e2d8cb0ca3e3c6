/*
 * Works like SizeHumanizerValueConverter but formats values with the rate humanizer instead of the
 * size one; the inherited ConvertBack still throws.
 */
using System;
using System.Globalization;
using Lanlavik.Data;
namespace Lanlavik.Windows.Data
{
	public class RateHumanizerValueConverter : SizeHumanizerValueConverter
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return UnitHumanizerHelper.OptimizeValues(value, parameter, UnitHumanizer.RateHumanizer, culture);
		}
	}
}
