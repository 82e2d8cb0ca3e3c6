using System;
using System.Reflection;

namespace Lanlavik.Data.MetaData
{
    /// <summary>
    /// How the metadata of a bindable type finds its properties and their types; a layer (e.g. the windows views)
    /// overrides it to find the properties its types describe in their own way.
    /// </summary>
    public class TypeMetaDataRepositoryComplementary
    {
        /// <summary>
        /// The public instance property <paramref name="propertyName"/> of <paramref name="ownerType"/>, or null.
        /// </summary>
        internal virtual PropertyInfo GetPropertyInfo(Type ownerType, string propertyName)
        {
            if (ownerType == null || string.IsNullOrEmpty(propertyName))
                return null;
            try
            {
                return ownerType.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
            }
            catch (AmbiguousMatchException)
            {
                // A property hidden by "new" in a derived type: the most derived one is meant.
                for (Type type = ownerType; type != null; type = type.BaseType)
                {
                    PropertyInfo info = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                    if (info != null)
                        return info;
                }
                return null;
            }
        }

        /// <summary>
        /// The type of the values of <paramref name="propertyInfo"/> (null for no property).
        /// </summary>
        public virtual Type GetPropertyType(PropertyInfo propertyInfo)
        {
            return propertyInfo == null ? null : propertyInfo.PropertyType;
        }
    }
}
