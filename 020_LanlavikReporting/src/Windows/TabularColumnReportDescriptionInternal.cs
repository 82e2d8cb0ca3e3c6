/*
 * Pairs a column's report description with two values read once from a grid column, the report
 * content binding and a name, and exposes all three read-only.
 */
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Windows.Controls;
using Microsoft.Windows.Controls;
using DataGridColumn = System.Windows.Controls.DataGridColumn;
using System.Windows.Data;

namespace Lanlavik.Reporting.Windows
{
	internal class TabularColumnReportDescriptionInternal
	{
		private readonly TabularColumnReportDescription _tabularColumnReportDescription;
		private readonly string _columnName;
		private readonly Binding _dataGridBinding;
		
		public TabularColumnReportDescriptionInternal( TabularColumnReportDescription columnReportDescription, DataGridColumn dataGridColumn )
		{
			_dataGridBinding = ExtendedDataGridReportManager.GetReportContentBinding( dataGridColumn );			
			// The cast throws unless the column implements IExtendedDataGridColumn; when its Name
			// is null, the header's text is used, so a header must then be set.
			_columnName = ( (IExtendedDataGridColumn)dataGridColumn ).Name ?? dataGridColumn.Header.ToString();
			_tabularColumnReportDescription = columnReportDescription;			
		}

		internal TabularColumnReportDescription TabularColumnReportDescription
		{
			get { return _tabularColumnReportDescription; }
		}

		internal string ColumnName
		{
			get { return _columnName; }
		}

		internal Binding DataGridBinding
		{
			get { return _dataGridBinding; }
		}
	}
}
