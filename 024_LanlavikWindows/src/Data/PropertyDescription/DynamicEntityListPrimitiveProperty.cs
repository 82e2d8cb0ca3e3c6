using System.Reflection;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    /// <summary>
    /// A list of primitive values of a <see cref="DynamicEntity"/>, described by its type description.
    /// </summary>
    public class DynamicEntityListPrimitiveProperty<TPrimitive> : EntityListPrimitiveProperty<DynamicEntity, DynamicView, TPrimitive>, IDynamicPropertyDescriptor
    {
        /// <summary>
        /// Describes the property of the type description that <paramref name="propertyInfo"/> stands for (public: made
        /// by reflection for the primitive type of the list).
        /// </summary>
        public DynamicEntityListPrimitiveProperty(PropertyInfo propertyInfo)
            : base(propertyInfo.Name)
        {
        }
    }
}
