namespace Lanlavik.Reporting.Windows
{
	/// <summary>
	/// Which rows of a data grid a report takes.
	/// </summary>
	public enum ExtendedDataGridReportContentOption
	{
		AllItems,
		SelectedItems
	}
}
