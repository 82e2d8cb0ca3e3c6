using Lanlavik.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Stands for all the list properties of the dynamic views: their events are raised and handled here.
    /// </summary>
    public sealed class DynamicEntityInstanceListsProperty : EntityListProperty<DynamicEntity, DynamicView, DynamicEntity, DynamicView>
    {
        internal DynamicEntityInstanceListsProperty()
            : base("thisLists")
        {
        }
    }
}
