using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls.GridControls
{
    /// <summary>
    /// A grid of the items of its data context, laid out by its <see cref="View"/> (the cockpit form's chart list).
    /// </summary>
    public class Grid : Control
    {
        /// <summary>
        /// How the grid lays out its items.
        /// </summary>
        public TableView View { get; set; }
    }

    /// <summary>
    /// A table layout of a <see cref="Grid"/>: one column per <see cref="Columns"/> item.
    /// </summary>
    public class TableView
    {
        public TableView()
        {
            Columns = new Collection<GridColumn>();
        }

        public Collection<GridColumn> Columns { get; set; }
    }

    /// <summary>
    /// A column of a <see cref="TableView"/>.
    /// </summary>
    public class GridColumn : FrameworkElement
    {
        /// <summary>
        /// The column's header.
        /// </summary>
        public object Header { get; set; }
    }
}
