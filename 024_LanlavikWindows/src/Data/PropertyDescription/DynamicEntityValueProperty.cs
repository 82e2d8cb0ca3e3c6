using System.Reflection;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// A value property of a <see cref="DynamicEntity"/>, described by its type description.
    /// </summary>
    public class DynamicEntityValueProperty : EntityValueProperty<DynamicEntity, DynamicView, object>, IDynamicPropertyDescriptor
    {
        /// <summary>
        /// Describes the property of the type description that <paramref name="propertyInfo"/> stands for.
        /// </summary>
        internal DynamicEntityValueProperty(PropertyInfo propertyInfo)
            : base(propertyInfo.Name)
        {
        }
    }
}
