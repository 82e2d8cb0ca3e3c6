using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Microsoft.Windows.Controls;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// Specialised converter for Controls.DataGrid Adding New Row feature
	/// <para>A Controls.DataGrid does not use the values defined by RowHeaderWidth and 
	/// RowHeaderMinWidth as the new row's row header width.
	/// This is related to Default Column header.	
	/// </para>
	/// <para>Note that the ParameterBinding can only be of type double, due to a limitation with the System.Windows.Data.RelativeSource object.</para>
	/// </summary>
	/// <seealso cref="IMultiValueConverter"/>
	public class NewRowFirstColumnDeltaConverter : System.Windows.Data.IMultiValueConverter
	{
		#region IMultiValueConverter Members

		/// <summary>
		/// Expects values[2] as DataGridHeadersVisibility, values[3] as an int and at least five
		/// values, with parameter a double. Example: index 3 with delta 8.0 gives 24.0. Otherwise
		/// the result is 0.
		/// </summary>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			Requires.NotNull(values, "values");
			Requires.NotNull(parameter, "parameter");

			double delta = (double)parameter;

			// Only the first four values are checked. Any unset one makes the whole binding unset.
			for (int i = 0; i < 4; i++)
			{
				object o = values[i];
				if (o == DependencyProperty.UnsetValue)
				{
					return DependencyProperty.UnsetValue;
				}
			}

			double computedHeaderWidth = 0;
			DataGridHeadersVisibility visibility = (DataGridHeadersVisibility)values[2];
			int indexOfFirstColumn = (int)values[3];

			// A width is computed only when row headers are shown, the index is positive and the
			// fifth value is unset.
			if (indexOfFirstColumn > 0 && (visibility & DataGridHeadersVisibility.Row) == DataGridHeadersVisibility.Row && values[4] == DependencyProperty.UnsetValue)
			{
				computedHeaderWidth = indexOfFirstColumn * delta;
			}

			return computedHeaderWidth;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
