namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// A footer row of the grid as the forms' markup declares it under <see cref="ExtendedDataGrid.Footer"/>:
    /// its label and cells (content) make one row of the grid's <see cref="ExtendedDataGrid.FooterDescription"/>.
    /// </summary>
    public class ExtendedDataGridInformation : ExtendedDataGridInformationRow
    {
    }
}
