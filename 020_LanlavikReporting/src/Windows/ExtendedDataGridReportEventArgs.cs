/*
 * Event argument types for grid report generation: the abstract base carries the grid column an
 * event concerns, and the derived type pairs it with the TabularColumnReportDescription generated
 * for that column.
 */
using System;
using Lanlavik.Reporting.Data.ReportDescription;

using Microsoft.Windows.Controls;
using DataGridColumn = System.Windows.Controls.DataGridColumn;

namespace Lanlavik.Reporting.Windows
{
    public abstract class ExtendedDataGridReportEventArgs : EventArgs
    {
        /// <summary>
        /// Through the alias above, this is the System.Windows.Controls column type, not the one
        /// from the imported Microsoft.Windows.Controls namespace.
        /// </summary>
        private readonly DataGridColumn _dataGridColumn;

        protected ExtendedDataGridReportEventArgs(DataGridColumn dataGridColumn)
        {
            _dataGridColumn = dataGridColumn;
        }

        public DataGridColumn DataGridColumn
        {
            get { return _dataGridColumn; }
        }
    }

    public class GeneratingColumnDescriptionEventArgs
        : ExtendedDataGridReportEventArgs
    {
        private readonly TabularColumnReportDescription _columnDescription;

        /// <summary>
        /// Internal, so only this assembly can create these arguments; both values are stored as
        /// given, with no null checks.
        /// </summary>
        internal GeneratingColumnDescriptionEventArgs(
            TabularColumnReportDescription columnDescription,
            DataGridColumn dataGridColumn)
            : base(dataGridColumn)
        {
            _columnDescription = columnDescription;
        }

        public TabularColumnReportDescription ColumnDescription
        {
            get { return _columnDescription; }
        }
    }
}
