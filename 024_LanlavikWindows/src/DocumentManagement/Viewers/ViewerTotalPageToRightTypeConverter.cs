using System;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Rights;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
	/// <summary>
	/// ViewerTotalPageToRightTypeConverter<br/>
	/// Class to get the right type needed for pagination from the total page count.
	/// </summary>
	[ValueConversion(typeof(int?), typeof(RightType))]
	internal sealed class ViewerTotalPageToRightTypeConverter : IValueConverter
	{
		/// <summary>
		/// Initializes a new instance of <see cref="ViewerTotalPageToRightTypeConverter"/>.
		/// </summary>
		public ViewerTotalPageToRightTypeConverter()
		{
		}

		/// <summary>
		/// Convert <see cref="int?"/> to <see cref="RightType"/>.
		/// </summary>
		/// <param name="value">The value produces by binding source.</param>
		/// <returns>The value to be passed to the <see cref="Rights.IInteligentRightBinding.ClientRight"/> dependency property.</returns>
		private static object Convert(object value)
		{
			#if DEBUG
			if (Lanlavik.ComponentModel.DesignModeHelper.IsInDesignMode)
				return DependencyProperty.UnsetValue;
			#endif

			// Il fautla meme droits que ceux de la pagination 
			RightType right = RightType.None;
			var nbPage = (int?)value;
			if (nbPage.HasValue // En mode mono document, TotalPage = null
                && nbPage.Value > 1) // en avoir plus d'une, c'est avoir la pagination
                right = RightType.All;
			return right;
		}

		/// <summary>
		/// Does not support value conversion from <see cref="RightType"/> to <see cref="int?"/>.
		/// </summary>
		/// <returns>None (throws <see cref="NotImplementedException"/>)</returns>
		/// <exception cref="NotImplementedException">Always thrown.</exception>
		private static object ConvertBack()
		{
			throw new NotImplementedException(@"ViewerShowFormModeToVisibilityConverter: ConvertBack not implemented (OneWay)");
		}

		#region IValueConverter Members

		/// <summary>
		///  Modifies the source data before passing it to the target for display in the UI.
		/// </summary>
		/// <param name="value">The source data being passed to the target.</param>
		/// <param name="targetType">The <see cref="Type"/> of data expected by the target dependency property.</param>
		/// <param name="parameter">An optional parameter to be used in the converter logic.</param>
		/// <param name="culture">The culture of the conversion.</param>
		/// <returns>
		/// The value to be passed to the target dependency property.
		/// </returns>
		object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return Convert(value);
		}

		/// <summary>
		/// Modifies the target data before passing it to the source object. This method is called only in <see cref="System.Windows.Data.BindingMode.TwoWay"/> bindings.
		/// </summary>
		/// <param name="value">The target data being passed to the source.</param>
		/// <param name="targetType">The <see cref="Type"/> of data expected by the source object.</param>
		/// <param name="parameter">An optional parameter to be used in the converter logic.</param>
		/// <param name="culture">The culture of the conversion.</param>
		/// <returns></returns>
		object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return ConvertBack();
		}

		#endregion
	}
}
