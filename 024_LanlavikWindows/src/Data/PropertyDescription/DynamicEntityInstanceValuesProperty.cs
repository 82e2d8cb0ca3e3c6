using Lanlavik.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Stands for all the value properties of the dynamic views: their events are raised and handled here.
    /// </summary>
    public sealed class DynamicEntityInstanceValuesProperty : EntityValueProperty<DynamicEntity, DynamicView, object>
    {
        internal DynamicEntityInstanceValuesProperty()
            : base("thisValues")
        {
        }
    }
}
