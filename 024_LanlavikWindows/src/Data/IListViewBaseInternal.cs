namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Framework side of a list of views.
	/// </summary>
	internal interface IListViewBaseInternal : IListViewBase
	{
	}
}
