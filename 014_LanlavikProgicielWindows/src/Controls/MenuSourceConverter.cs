namespace Lanlavik.Progiciel.Windows.Controls
{
	using System;
	using System.Globalization;
	using System.Windows.Data;
	using Lanlavik.Windows.Input.Primitives;

	/// <summary>
	/// Turns a menu (its root action) into the list of its actions, for an action control's items.
	/// </summary>
	public class MenuSourceConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			MenuActionBase menu = value as MenuActionBase;
			return menu != null ? menu.Items : null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
