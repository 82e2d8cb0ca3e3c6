using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
	internal interface IListPrimitiveViewAdapterInternal
	{
		/// <summary>
		/// The views that wrap the primitive values of the list.
		/// </summary>
		OwnedEditableObjectBase PrimitiveViews { get; }
	}
}
