using System.Linq;
using System.Windows.Data;
using DataGrid = Microsoft.Windows.Controls.DataGrid;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Links query column descriptions with grid columns.
    /// </summary>
    public static class QueryColumnDescriptionHelper
    {
        /// <summary>The binding of the column's value (the one its cells copy).</summary>
        public static BindingBase GetBindingOfColumn(this System.Windows.Controls.DataGridColumn column)
        {
            return column == null ? null : column.ClipboardContentBinding;
        }

        /// <summary>Gives the description the grid's column whose value has the description's path.</summary>
        internal static void TryToFindColumn(DataGrid grid, QueryColumnDescription description)
        {
            description.Column = grid.Columns.OfType<Microsoft.Windows.Controls.DataGridColumn>().FirstOrDefault(column =>
            {
                Binding binding = column.GetBindingOfColumn() as Binding;
                return description.Path != null && binding != null && binding.Path != null && binding.Path.Path == description.Path;
            });
        }
    }
}
