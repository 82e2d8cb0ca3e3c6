using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Lanlavik.Resources;

namespace Lanlavik.Data
{
    /// <summary>
    /// Reads the <see cref="EnumDescriptionAttribute"/> and <see cref="EnumValueDescriptionAttribute"/> of
    /// enums: the value stored in data, both ways, and the label of a value.
    /// </summary>
    public static class EnumHelper
    {
        private static readonly ConcurrentDictionary<Type, EnumInfo> _infos = new ConcurrentDictionary<Type, EnumInfo>();

        /// <summary>
        /// Gets the value stored in data for an enum value: the attribute's data value, else the value's name.
        /// </summary>
        public static string GetDataValue(this Enum value)
        {
            return value == null ? null : GetInfo(value.GetType()).GetDataValue(value);
        }

        /// <summary>
        /// Gets the value stored in data for an enum value or a nullable one (null gives null).
        /// </summary>
        public static string GetDataValue<T>(this T value)
        {
            return GetDataValue(value as Enum);
        }

        /// <summary>
        /// Gets the number stored in data for an enum value: the attribute's number, else the value's own.
        /// </summary>
        public static int GetNumericValue(this Enum value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            return GetInfo(value.GetType()).GetNumericValue(value);
        }

        /// <summary>
        /// Gets the number stored in data for an enum value or a nullable one (null gives null).
        /// </summary>
        public static int? GetNumericValue<T>(T value)
        {
            Enum enumValue = value as Enum;
            return enumValue == null ? (int?)null : GetNumericValue(enumValue);
        }

        /// <summary>
        /// Gets the enum value (of T, which may be nullable) stored in data as <paramref name="dataValue"/>.
        /// A null or empty data value gives null for a nullable T.
        /// </summary>
        public static T GetValueOfEnum<T>(this string dataValue)
        {
            Type enumType = Nullable.GetUnderlyingType(typeof(T));
            if (enumType != null && string.IsNullOrEmpty(dataValue))
            {
                return default(T);
            }
            object value;
            if (!GetInfo(enumType ?? typeof(T)).TryGetByDataValue(dataValue, out value))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "'{0}' is not a data value of {1}.", dataValue, (enumType ?? typeof(T)).FullName), "dataValue");
            }
            return (T)value;
        }

        /// <summary>
        /// Gets the enum value (of T, which may be nullable) stored in data as the number <paramref name="numericValue"/>.
        /// </summary>
        public static T GetValueOfEnum<T>(this int numericValue)
        {
            Type enumType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            object value;
            if (!GetInfo(enumType).TryGetByNumericValue(numericValue, out value))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} is not a numeric value of {1}.", numericValue, enumType.FullName), "numericValue");
            }
            return (T)value;
        }

        /// <summary>
        /// Tries to read the enum value stored in data as <paramref name="dataValue"/>.
        /// </summary>
        public static bool Parse<T>(string dataValue, out T value)
        {
            Type enumType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            object found;
            if (dataValue != null && GetInfo(enumType).TryGetByDataValue(dataValue, out found))
            {
                value = (T)found;
                return true;
            }
            value = default(T);
            return false;
        }

        /// <summary>
        /// Gets the resource context of the enum T (its <see cref="EnumDescriptionAttribute"/>).
        /// </summary>
        public static string GetResourceContext<T>()
        {
            return GetInfo(Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T)).ResourceContext;
        }

        /// <summary>
        /// Gets the full resource id of the label of an enum value: "context.resourceId".
        /// </summary>
        public static string GetResourceId(this Enum value)
        {
            return value == null ? null : GetInfo(value.GetType()).GetResourceId(value);
        }

        /// <summary>
        /// Gets the label of an enum value, read from the resources its attribute names (null gives null).
        /// </summary>
        public static string GetResourceString(this Enum value)
        {
            if (value == null)
            {
                return null;
            }
            EnumValueDescriptionAttribute attribute;
            TryGetAttribute(value, out attribute);
            ResourceHelper resources = attribute == null || attribute.ResourcesSource == ResourcesSource.Default
                ? ApplicationResources.Instance
                : FrameworkResources.Instance;
            return resources.GetString(GetResourceId(value));
        }

        /// <summary>
        /// Gets the label of an enum value or a nullable one (null gives null).
        /// </summary>
        public static string GetResourceString<T>(T value)
        {
            return GetResourceString(value as Enum);
        }

        /// <summary>
        /// Gets the <see cref="EnumValueDescriptionAttribute"/> of an enum value, when it has one.
        /// </summary>
        public static bool TryGetAttribute<T>(T value, out EnumValueDescriptionAttribute attribute)
        {
            Enum enumValue = value as Enum;
            attribute = enumValue == null ? null : GetInfo(enumValue.GetType()).GetAttribute(enumValue);
            return attribute != null;
        }

        private static EnumInfo GetInfo(Type enumType)
        {
            if (!enumType.IsEnum)
            {
                throw new ArgumentException(enumType.FullName + " is not an enum.", "enumType");
            }
            return _infos.GetOrAdd(enumType, t => new EnumInfo(t));
        }

        /// <summary>
        /// The attributes of one enum type, read once.
        /// </summary>
        private sealed class EnumInfo
        {
            private readonly Dictionary<object, EnumValueDescriptionAttribute> _attributes = new Dictionary<object, EnumValueDescriptionAttribute>();
            private readonly List<object> _values = new List<object>();
            private readonly Dictionary<object, string> _names = new Dictionary<object, string>();

            internal EnumInfo(Type enumType)
            {
                var description = (EnumDescriptionAttribute)Attribute.GetCustomAttribute(enumType, typeof(EnumDescriptionAttribute));
                ResourceContext = description != null ? description.ResourceContext : null;
                foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    object value = field.GetValue(null);
                    if (_values.Contains(value))
                    {
                        // An alias member names a value already listed.
                        continue;
                    }
                    _values.Add(value);
                    // An alias member (declared after the member it names again) keeps the first name, which ToString may not give.
                    if (!_names.ContainsKey(value))
                    {
                        _names.Add(value, field.Name);
                    }
                    var attribute = (EnumValueDescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(EnumValueDescriptionAttribute));
                    if (attribute != null && !_attributes.ContainsKey(value))
                    {
                        _attributes.Add(value, attribute);
                    }
                }
            }

            internal string ResourceContext { get; private set; }

            internal EnumValueDescriptionAttribute GetAttribute(object value)
            {
                EnumValueDescriptionAttribute attribute;
                _attributes.TryGetValue(value, out attribute);
                return attribute;
            }

            private string GetName(object value)
            {
                string name;
                return _names.TryGetValue(value, out name) ? name : value.ToString();
            }

            internal string GetDataValue(object value)
            {
                EnumValueDescriptionAttribute attribute = GetAttribute(value);
                return attribute != null && attribute.DataValue != null ? attribute.DataValue : GetName(value);
            }

            internal int GetNumericValue(object value)
            {
                EnumValueDescriptionAttribute attribute = GetAttribute(value);
                return attribute != null && attribute.NumericValue.HasValue
                    ? attribute.NumericValue.Value
                    : Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }

            internal string GetResourceId(object value)
            {
                EnumValueDescriptionAttribute attribute = GetAttribute(value);
                string id = attribute != null && attribute.ResourceId != null ? attribute.ResourceId : GetName(value);
                return string.IsNullOrEmpty(ResourceContext) ? id : ResourceContext + "." + id;
            }

            internal bool TryGetByDataValue(string dataValue, out object found)
            {
                foreach (object value in _values)
                {
                    if (string.Equals(GetDataValue(value), dataValue, StringComparison.Ordinal))
                    {
                        found = value;
                        return true;
                    }
                }
                found = null;
                return false;
            }

            internal bool TryGetByNumericValue(int numericValue, out object found)
            {
                foreach (object value in _values)
                {
                    if (GetNumericValue(value) == numericValue)
                    {
                        found = value;
                        return true;
                    }
                }
                found = null;
                return false;
            }
        }
    }
}
