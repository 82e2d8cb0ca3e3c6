using System;
using System.Windows;
using System.Windows.Data;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
	
	/// <summary>
    /// ViewerShowFormModeToVisibilityConverter<br/>
    /// Class to show or hide form viewer according to ViewerShowFormMode value.
    /// </summary>
	[ValueConversion(typeof(ViewerShowFormMode), typeof(Visibility))]
	internal sealed class ViewerShowFormModeToVisibilityConverter : IValueConverter
	{
        /// <summary>
        /// Initializes a new instance of <see cref="ViewerShowFormModeToVisibilityConverter"/>.
        /// </summary>
		public ViewerShowFormModeToVisibilityConverter()
		{
		}

        /// <summary>
        /// Convert <see cref="ViewerShowFormMode" /> to <see cref="Visibility"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The value to be passed to the <see cref="System.Windows.UIElement.Visibility" /> dependency property.</returns>
		private static object Convert(object value)
		{
			#if DEBUG
			if (Lanlavik.ComponentModel.DesignModeHelper.IsInDesignMode)
				return DependencyProperty.UnsetValue;
			#endif

            Visibility result = Visibility.Hidden;
			ViewerShowFormMode viewerShowFormMode = (ViewerShowFormMode)value;
			string exceptionMessage;
			switch (viewerShowFormMode)
			{
				case ViewerShowFormMode.Show:
				case ViewerShowFormMode.ShowDialog:
                    result = Visibility.Visible;
					break;
				case ViewerShowFormMode.None:
					result = Visibility.Hidden;
					break;
				default:
					exceptionMessage = FrameworkResources.Instance.GetString("DocumentManagement.Viewers.UnmanagedShowFormMode", viewerShowFormMode);
					throw new InvalidOperationException(exceptionMessage);
			}
			return result;
		}
 
		/// <summary>
        /// Does not support value conversion from <see cref="Visibility" /> to <see cref="ViewerShowFormMode" />.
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
		/// Modifies the target data before passing it to the source object. This method is called only in <see cref="BindingMode.TwoWay"/> bindings.
		/// </summary>
		/// <param name="value">The target data being passed to the source.</param>
		/// <param name="targetType">The <see cref="Type"/> of data expected by the source object.</param>
		/// <param name="parameter">An optional parameter to be used in the converter logic.</param>
		/// <param name="culture">The culture of the conversion.</param>
		/// <returns></returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:AvoidUnusedParameters", MessageId = "0#"), 
        System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:AvoidUnusedParameters", MessageId = "1#"),
        System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:AvoidUnusedParameters", MessageId = "2#"),
        System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:AvoidUnusedParameters", MessageId = "3#")]
		object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return ConvertBack();
		}

		#endregion
		
	}

}
