using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Builds SQL Server parameters: the name gets its "@" when missing, a null value is sent as DBNull.
    /// </summary>
    public static class SqlParameterHelper
    {
        /// <summary>Builds a parameter of any value.</summary>
        public static SqlParameter GetParameter(string name, object value)
        {
            return new SqlParameter(FixName(name), value ?? DBNull.Value);
        }

        /// <summary>Builds an nvarchar parameter.</summary>
        public static SqlParameter GetParameter(string name, string value)
        {
            return Create(name, SqlDbType.NVarChar, value);
        }

        /// <summary>Builds a bit parameter.</summary>
        public static SqlParameter GetParameter(string name, bool? value)
        {
            return Create(name, SqlDbType.Bit, value);
        }

        /// <summary>Builds an int parameter.</summary>
        public static SqlParameter GetParameter(string name, int? value)
        {
            return Create(name, SqlDbType.Int, value);
        }

        /// <summary>Builds a smallint parameter.</summary>
        public static SqlParameter GetParameter(string name, short? value)
        {
            return Create(name, SqlDbType.SmallInt, value);
        }

        /// <summary>Builds a bigint parameter.</summary>
        public static SqlParameter GetParameter(string name, long? value)
        {
            return Create(name, SqlDbType.BigInt, value);
        }

        /// <summary>Builds a tinyint parameter.</summary>
        public static SqlParameter GetParameter(string name, byte? value)
        {
            return Create(name, SqlDbType.TinyInt, value);
        }

        /// <summary>Builds a float parameter.</summary>
        public static SqlParameter GetParameter(string name, double? value)
        {
            return Create(name, SqlDbType.Float, value);
        }

        /// <summary>Builds a decimal parameter.</summary>
        public static SqlParameter GetParameter(string name, decimal? value)
        {
            return Create(name, SqlDbType.Decimal, value);
        }

        /// <summary>Builds a uniqueidentifier parameter.</summary>
        public static SqlParameter GetParameter(string name, Guid? value)
        {
            return Create(name, SqlDbType.UniqueIdentifier, value);
        }

        /// <summary>Builds a datetime parameter.</summary>
        public static SqlParameter GetParameter(string name, DateTime? value)
        {
            return GetParameter(name, value, false);
        }

        /// <summary>Builds a datetime parameter, or a datetime2 one when <paramref name="isDateTime2"/>.</summary>
        public static SqlParameter GetParameter(string name, DateTime? value, bool isDateTime2)
        {
            return Create(name, isDateTime2 ? SqlDbType.DateTime2 : SqlDbType.DateTime, value);
        }

        /// <summary>Builds a varbinary(max) parameter from a byte array.</summary>
        public static SqlParameter GetParameter(string name, byte[] value)
        {
            SqlParameter parameter = Create(name, SqlDbType.VarBinary, value);
            parameter.Size = -1;
            return parameter;
        }

        /// <summary>Builds a varbinary(max) parameter read from a stream.</summary>
        public static SqlParameter GetParameter(string name, Stream value)
        {
            SqlParameter parameter = Create(name, SqlDbType.VarBinary, value);
            parameter.Size = -1;
            return parameter;
        }

        /// <summary>Builds a table-valued parameter of the given SQL table type.</summary>
        public static SqlParameter GetParameter(string name, DataTable value, string sqlDataTableTypeName)
        {
            SqlParameter parameter = Create(name, SqlDbType.Structured, value);
            parameter.TypeName = sqlDataTableTypeName;
            return parameter;
        }

        /// <summary>
        /// The name with its "@" prefix.
        /// </summary>
        internal static string FixName(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            return name.StartsWith("@", StringComparison.Ordinal) ? name : "@" + name;
        }

        private static SqlParameter Create(string name, SqlDbType type, object value)
        {
            return new SqlParameter(FixName(name), type) { Value = value ?? DBNull.Value };
        }
    }
}
