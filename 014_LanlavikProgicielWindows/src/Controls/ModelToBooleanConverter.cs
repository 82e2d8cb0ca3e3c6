namespace Lanlavik.Progiciel.Windows.Controls
{
	using System;
	using System.Globalization;
	using System.Windows.Data;

	/// <summary>
	/// True when the interface model is <see cref="ApplicationModel.Model2000"/>.
	/// </summary>
	public class ModelToBooleanConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value is ApplicationModel && (ApplicationModel)value == ApplicationModel.Model2000;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value is bool && (bool)value ? ApplicationModel.Model2000 : ApplicationModel.Model2010;
		}
	}
}
