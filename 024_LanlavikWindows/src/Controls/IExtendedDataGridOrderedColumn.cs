namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// A column that keeps its place among the columns of an ExtendedDataGrid.
    /// </summary>
    public interface IExtendedDataGridOrderedColumn
    {
        int Order { get; set; }
    }
}
