using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Windows.Controls;
using Microsoft.Windows.Controls;
using Visibility = System.Windows.Visibility;

namespace Lanlavik.Windows
{
	#region Converters
	/// <summary>
	/// This converter is used to calculate dynamically the width of the caption summaries when there is column spanning
	/// Values are an array of double type correspoding to the actul widths of the columns.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	class ExtendedDataGridSynchronizationWidthWithColspanConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// The data-bound width of caption summary when there is column spanning is greater than 
			// sum of the data-bound widths of caption summary and widths of non-spanned columns
			// this happens when some columns(let say columns n)are used to span a caption summary of width(n-1).
			// so we manually adjust any width which has rowspan enabled. With this adjustment there is display
			// synchronization between caption summary data-bound width and other widths 
			var width = 0.0;
			// values[0] is the extra width added only to the first displayed column; values[1]
			// onward are the spanned columns.
			var ValueForStar = (double)values[0];
			var colspanInfoArray = (object[])parameter;
			var CurrentColumn = colspanInfoArray[0] as DataGridColumn;
			var dataGrid = colspanInfoArray[1] as DataGrid;

			var deltaWidthToApply = 0.0;
			if(CurrentColumn != null)
			{
				// A column with DisplayIndex -1 is treated as first only when it is also
				// Columns[0].
				if(CurrentColumn.DisplayIndex == 0)
					deltaWidthToApply = ValueForStar;
				else if(CurrentColumn.DisplayIndex == -1 && CurrentColumn == dataGrid.Columns[0])
					deltaWidthToApply = ValueForStar;
			}
			var atLeastOneColsVisible = false;
			for(var i = 1; i < values.Length; i++)
			{
				var currentValue = values[i];
				var colCurrent = currentValue as DataGridColumn;
				// Hidden and collapsed columns add nothing, so a span over columns of width 50,
				// hidden and 80 with an extra 20 for the first column yields 150.
				if(colCurrent != null && colCurrent.Visibility == Visibility.Visible)
				{
					width += colCurrent.ActualWidth;
					atLeastOneColsVisible = true;
				}
			}

			if(CurrentColumn != null && !double.IsNaN(CurrentColumn.ActualWidth))
				width += deltaWidthToApply;

			// When every spanned column is hidden the result is 0 even if the first-column extra
			// width is set.
			if(atLeastOneColsVisible)
			{
				return width;
			}
			else
			{
				return 0.0;
			}
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	/// <summary>
	/// This converter is used to sync widths of group expander and summaries
	/// values are double types.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	class ExtendedDataGridSynchronizationWidthWithoutColspanConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// While the column width is not yet a double, the binding gets UnsetValue instead of
			// an invalid cast.
			if(!(values[0] is double))
				return DependencyProperty.UnsetValue;
			var ColumnWidth = (double)values[0];
			var ValueForStar = (double)values[1];
			var ColVisibility = (Visibility)values[2];
			var CurrentWidth = new DataGridLength(0.0);
			var colspanInfoArray = (object[])parameter;
			var CurrentColumn = colspanInfoArray[0] as DataGridColumn;
			var dataGrid = colspanInfoArray[1] as DataGrid;
			var deltaWidthToApply = 0.0;
			if(CurrentColumn != null)
			{
				if(CurrentColumn.DisplayIndex == 0)
					deltaWidthToApply = ValueForStar;
				else if(CurrentColumn.DisplayIndex == -1 && CurrentColumn == dataGrid.Columns[0])
					deltaWidthToApply = ValueForStar;
			}
			// A hidden column, a NaN width or no current column gives a width of 0; for example
			// width 100 on the first column with an extra width of 18 gives 118.
			if(CurrentColumn != null &&
				 !double.IsNaN(ColumnWidth) && !double.IsNaN(deltaWidthToApply) &&
				 ColVisibility == Visibility.Visible)
			{
				CurrentWidth = new DataGridLength(ColumnWidth + deltaWidthToApply);
			}
			return CurrentWidth;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	/// <summary>
	/// This converter is used to calculate total Visibility of group summaries by considering visibility of all columns
	/// Values are array of Visibility.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	class ExtendedDataGridSynchronizationVisibilityConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			var ret = Visibility.Visible;

			var parameterTable = ((object[])parameter); // is optional values
			// parameter[0] says whether the columns are optional; values[0] is the section
			// visibility as a bool.
			var isOptionalColumnArray = (bool)parameterTable[0];

			// skip the first element, because is visibility of section
			var visibilityValueSection = (bool)values[0];

			var visibleStates = 0;
			for(var i = 1; i < values.Length; i++)
			{
				var value = values[i];

				var VisibleCol = value as Visibility?;
				if(VisibleCol != null && VisibleCol == Visibility.Visible)
					visibleStates++;
			}
			// No visible column collapses the summary; exactly one visible optional column in a
			// visible section is Hidden so it keeps its layout space.
			if(visibleStates <= 0)
			{
				// if no col is visible
				ret = Visibility.Collapsed;
			}
			else if(visibleStates == 1)
			{
				if(isOptionalColumnArray && visibilityValueSection != false)
				{
					// if only one col is visible and options are checked we hide this
					ret = Visibility.Hidden;
				}
				else
				{
					ret = Visibility.Visible;
				}
			}
			else
			{
				ret = Visibility.Visible;
			}
			return ret;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	/// <summary>
	/// This converter is used to provide synchronized width of caption summary and data-grid
	/// Values are an array of two doubles type ColumnHeader actuaWidth and DataGrid ActualWidth
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	class ExtendedDataGridSynchronizationHeaderOrFooterWidthConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			double captionSummaryWidth = 0;
			// if the horizontal scrollbar is not visible we calculate the total of all columns
			// width, otherwise we subtract the row header and expander column from the viewport width

			var DataGridControl = parameter as ExtendedDataGrid;
			// Without a horizontal scrollbar the width is the sum of the visible columns; with one
			// it is the viewport width less the row header and, when grouped, the expander column.
			if(DataGridControl.InternalScrollHost.ComputedHorizontalScrollBarVisibility != Visibility.Visible)
			{
				for(var i = 0; i < DataGridControl.Columns.Count; i++)
				{
					var colCurrent = DataGridControl.Columns[i];
					if(colCurrent != null && colCurrent.Visibility == Visibility.Visible)
					{
						captionSummaryWidth += colCurrent.ActualWidth;
					}
				}
			}
			else
			{
				// we substract headers width and indendation row header
				captionSummaryWidth = DataGridControl.InternalScrollViewer.ViewportWidth - DataGridControl.RowHeaderActualWidth - (DataGridControl.GroupDescriptionsCount > 0 ? DataGridControl.GroupExpanderButtonColumn.ActualWidth : 0);
			}

			// One extra pixel is always added; for columns 100 and 200 with no scrollbar the
			// result is 301.
			captionSummaryWidth = captionSummaryWidth + 1;
			return captionSummaryWidth;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
	#endregion
}
