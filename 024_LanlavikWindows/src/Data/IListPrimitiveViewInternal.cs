namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// A list view of primitive values (its items are <see cref="IPrimitiveView"/>).
	/// </summary>
	internal interface IListPrimitiveViewInternal
	{
	}
}
