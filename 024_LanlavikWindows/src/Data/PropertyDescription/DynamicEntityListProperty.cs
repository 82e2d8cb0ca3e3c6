using System.Reflection;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// A list of child entities of a <see cref="DynamicEntity"/>, described by its type description.
    /// </summary>
    public class DynamicEntityListProperty : EntityListProperty<DynamicEntity, DynamicView, DynamicEntity, DynamicView>, IDynamicPropertyDescriptor
    {
        /// <summary>
        /// Describes the property of the type description that <paramref name="propertyInfo"/> stands for.
        /// </summary>
        internal DynamicEntityListProperty(PropertyInfo propertyInfo)
            : base(propertyInfo.Name)
        {
        }
    }
}
