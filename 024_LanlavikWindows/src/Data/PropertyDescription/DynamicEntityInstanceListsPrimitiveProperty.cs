using Lanlavik.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Stands for all the primitive list properties of the dynamic views: their events are raised and handled here.
    /// </summary>
    public sealed class DynamicEntityInstanceListsPrimitiveProperty : EntityListPrimitiveProperty<DynamicEntity, DynamicView, object>
    {
        internal DynamicEntityInstanceListsPrimitiveProperty()
            : base("thisListsPrimitive")
        {
        }
    }
}
