namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Comment column of the <see cref="ExtendedDataGrid"/>: a text column whose cells take several lines (Return
    /// starts a new line).
    /// </summary>
    public class ExtendedDataGridCommentColumn : ExtendedDataGridTextColumn
    {
        public ExtendedDataGridCommentColumn()
        {
            AcceptsReturn = true;
        }
    }
}
