using Lanlavik.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// Représente une propriété d'une <see cref="Lanlavik.Data.DynamicEntity"/> vers une sous-classe de <see cref="Lanlavik.Windows.Data.DynamicView"/>.
    /// </summary>
    public sealed class DynamicEntityInstanceProperty : EntityInstanceProperty<DynamicEntity, DynamicView>
    {
        /// <summary>
        /// The internal constructor keeps instances from being created outside this assembly.
        /// </summary>
        internal DynamicEntityInstanceProperty() { }
    }
}
