namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// View of one item of a list of primitive values.
	/// </summary>
	public interface IPrimitiveView : IEntityViewBase
	{
	}
}
