using System;
using System.Globalization;
using System.Windows.Data;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// A column a query runs on: its label, its order, and the path of the value compared.
    /// </summary>
    public class QueryColumnDescription
    {
        private string _path;

        public QueryColumnDescription()
        {
        }

        /// <summary>Describes a grid column from its query settings (<see cref="QueryManager"/>).</summary>
        public QueryColumnDescription(DataGridColumn column)
        {
            Column = column;
            Index = QueryManager.GetIndex(column);
            IsDefault = QueryManager.GetIsDefault(column);
            CanUserChoose = QueryManager.GetCanUserChoose(column);
            Label = Convert.ToString(column.Header, CultureInfo.CurrentCulture);
            Binding = column.GetBindingOfColumn();
        }

        public int Index { get; set; }

        public bool IsDefault { get; set; }

        public bool CanUserChoose { get; set; }

        public string Label { get; set; }

        /// <summary>Binding of the column's value on the row's item.</summary>
        public BindingBase Binding { get; set; }

        /// <summary>The column described, when known.</summary>
        public DataGridColumn Column { get; set; }

        /// <summary>Path of the value compared: the one set, else the path of <see cref="Binding"/>.</summary>
        public string Path
        {
            get
            {
                Binding binding = Binding as Binding;
                return _path ?? (binding != null && binding.Path != null ? binding.Path.Path : null);
            }
            set { _path = value; }
        }
    }
}
