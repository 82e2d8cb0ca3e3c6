#region Directives.
using System;
using System.Globalization;
using System.Windows.Data;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
	/// <summary>
	/// Converter to get the matching string for an activity follow up kind.
	/// </summary>
	[ValueConversion(typeof(ActivityFollowUpKind), typeof(string))]
	public class ActivityFollowUpKindToStringConverter : IValueConverter
	{
		#region Methods.
		/// <summary>
		/// Returns the value unchanged, so the group header shows the group name as it is.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value;
		}

		/// <summary>
		/// Group headers are read-only, so converting back is never needed and yields null.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}
		#endregion
	}
}
