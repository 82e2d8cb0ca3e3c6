using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Vue destinée à contenir une entité dynamique. Version interface de la DynamicView
	/// </summary>
    public interface IDynamicView : IViewBase
	{
		/// <summary>
		/// Creates the entity for the named child property.
		/// </summary>
		DynamicEntity CreateChildEntity(string propertyName);
	}
}
