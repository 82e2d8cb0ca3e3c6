/*
 * Adds two generic cases to property lookup. When the base finds no property on a closed
 * EntityViewBase<T>, the property is searched on T instead. A property typed IList<X> is reported
 * as SimpleListPrimitive<X> when X is primitive, an enum, string, Guid, DateTime or a Nullable<>,
 * and its declaring type has a public static field named after the property plus "Property" whose
 * generic type definition is EntityListPrimitiveProperty<,,>. For example, IList<string> Tags with
 * a field TagsProperty gives SimpleListPrimitive<string>. Every other property type comes from the
 * base.
 */
using System;
using System.Reflection;
using Lanlavik.Data.MetaData;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Data;
using System.Collections.Generic;
using Lanlavik.Windows.Data.MetaData;

namespace Lanlavik.Windows.Data.MetaData
{
    internal class WindowsTypeMetaDataRepositoryComplementary : TypeMetaDataRepositoryComplementary
    {
        internal override PropertyInfo GetPropertyInfo(Type ownerType, string propertyName)
        {
            PropertyInfo info = base.GetPropertyInfo(ownerType, propertyName);

            if (info == null && ownerType.IsGenericType)
            {
                Type type = ownerType.GetGenericTypeDefinition();

                if (type == typeof(EntityViewBase<>))
                {
                    type = ownerType.GetGenericArguments()[0];
                    if (type != null)
                    {
                        info = type.GetProperty(propertyName);
                    }
                }
            }
            return info;
        }

        public override Type GetPropertyType(PropertyInfo propertyInfo)
        {
			if (propertyInfo != null && propertyInfo.PropertyType.IsGenericType)
			{
				Type type = propertyInfo.PropertyType.GetGenericTypeDefinition();
				if (type == typeof(IList<>))
				{
					type = propertyInfo.PropertyType.GetGenericArguments()[0];
					if (type.IsPrimitive || type.IsEnum || type == typeof(System.String) || type == typeof(System.Guid) || type == typeof(System.DateTime) || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Nullable<>)))
					{
						var fieldInfo = propertyInfo.DeclaringType.GetField(propertyInfo.Name + "Property", BindingFlags.Static | BindingFlags.Public);
						if (fieldInfo != null)
						{
							type = fieldInfo.FieldType.GetGenericTypeDefinition();
							if (type == typeof(EntityListPrimitiveProperty<,,>))
							{
								type = typeof(SimpleListPrimitive<>);
								type = type.MakeGenericType(new Type[] { propertyInfo.PropertyType.GetGenericArguments()[0] });
								return type;
							}
						}

					}
				}

			}
			return base.GetPropertyType(propertyInfo);
        }
    }
}
