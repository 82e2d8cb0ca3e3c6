using System.Reflection;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// A property of a <see cref="DynamicEntity"/> referencing a child entity, described by its type description.
    /// </summary>
    public class DynamicEntityReferenceProperty : EntityReferenceProperty<DynamicEntity, DynamicView, DynamicEntity, DynamicView>, IDynamicPropertyDescriptor
    {
        /// <summary>
        /// Describes the property of the type description that <paramref name="propertyInfo"/> stands for.
        /// </summary>
        internal DynamicEntityReferenceProperty(PropertyInfo propertyInfo)
            : base(propertyInfo.Name)
        {
        }
    }
}
