/*
 * Maps a NavigatorButtons flag set to Visible only when at least one navigation button (First,
 * Previous, Next, Last) and at least one editing button (Append, Post, Cancel, Delete) are both
 * present, and to Collapsed otherwise.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
	[ValueConversion(typeof(NavigatorButtons), typeof(Visibility))]
	public class NavigatorButtonsToMarginVisibilityConverter : IValueConverter
	{
		#region IValueConverter Members

		object IValueConverter.Convert(object value, Type targetType
			, object parameter, CultureInfo culture)
		{
			// Unboxing fails with an exception if the bound value is null or not a
			// NavigatorButtons.
			var buttons = (NavigatorButtons)value;

			// For example, Next|Post is Visible, but First|Last alone is Collapsed because no
			// editing button is set.
			if (((buttons & NavigatorButtons.First) == NavigatorButtons.First
				|| (buttons & NavigatorButtons.Previous) == NavigatorButtons.Previous
				|| (buttons & NavigatorButtons.Next) == NavigatorButtons.Next
				|| (buttons & NavigatorButtons.Last) == NavigatorButtons.Last)
					&& ((buttons & NavigatorButtons.Append) == NavigatorButtons.Append
					|| (buttons & NavigatorButtons.Post) == NavigatorButtons.Post
					|| (buttons & NavigatorButtons.Cancel) == NavigatorButtons.Cancel
					|| (buttons & NavigatorButtons.Delete) == NavigatorButtons.Delete))
				return Visibility.Visible;

			return Visibility.Collapsed;
		}

		object IValueConverter.ConvertBack(object value, Type targetType, object parameter
			, CultureInfo culture)
		{
			// Conversion is one-way, so bindings must not push values back.
			throw new NotSupportedException();
		}

		#endregion
	}
}
