using System;
using System.Data;
using System.Globalization;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Reads the columns of a data record by name, with the null rules of the data access: a null string
    /// is null, a nullable value is null, any other value must not be null unless a default is given.
    /// </summary>
    public static class DataReaderHelper
    {
        /// <summary>
        /// Gets a string column; null for a null value.
        /// </summary>
        public static string GetStringValue(this IDataRecord record, string name)
        {
            object value = record[name];
            return value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets a uniqueidentifier column; Guid.Empty for a null value (the DAL tests such columns with
        /// GuidHelper.IsNullOrEmpty).
        /// </summary>
        public static Guid GetGuidValue(this IDataRecord record, string name)
        {
            return GetValue(record, name, Guid.Empty);
        }

        /// <summary>
        /// Gets a column that must not be null, converted to T (numbers are widened or narrowed, enums are
        /// read from their number).
        /// </summary>
        public static T GetValue<T>(this IDataRecord record, string name)
        {
            object value = record[name];
            if (value == null || value is DBNull)
            {
                throw new InvalidCastException(string.Format(CultureInfo.InvariantCulture, "Column '{0}' is null and cannot be read as {1}.", name, typeof(T).Name));
            }
            return ConvertTo<T>(value);
        }

        /// <summary>
        /// Gets a column converted to T, or <paramref name="defaultValue"/> when it is null.
        /// </summary>
        public static T GetValue<T>(this IDataRecord record, string name, T defaultValue)
        {
            object value = record[name];
            return value == null || value is DBNull ? defaultValue : ConvertTo<T>(value);
        }

        /// <summary>
        /// Gets a column that may be null, converted to T.
        /// </summary>
        public static T? GetNullableValue<T>(this IDataRecord record, string name) where T : struct
        {
            object value = record[name];
            return value == null || value is DBNull ? (T?)null : ConvertTo<T>(value);
        }

        /// <summary>
        /// Gets a string column of a data access result; null for a null value.
        /// </summary>
        public static string GetStringValue(DataAccessReaderResult result, string name)
        {
            return result.GetStringValue(name);
        }

        /// <summary>
        /// Gets a uniqueidentifier column of a data access result; Guid.Empty for a null value.
        /// </summary>
        public static Guid GetGuidValue(DataAccessReaderResult result, string name)
        {
            return result.GetGuidValue(name);
        }

        private static T ConvertTo<T>(object value)
        {
            if (value is T)
            {
                return (T)value;
            }
            if (typeof(T).IsEnum)
            {
                return (T)Enum.ToObject(typeof(T), value);
            }
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
