using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// A table-valued parameter: the rows are added one by one and sent as a SQL table type.
    /// </summary>
    public abstract class DataAccessTableParameterBase
    {
        private readonly List<SqlDataRecord> _records = new List<SqlDataRecord>();
        private readonly SqlMetaData[] _columns;

        /// <summary>
        /// Initializes the parameter of a SQL table type and its columns.
        /// </summary>
        protected DataAccessTableParameterBase(string parameterName, string typeName, params SqlMetaData[] columns)
        {
            ParameterName = SqlParameterHelper.FixName(parameterName);
            TypeName = typeName;
            _columns = columns;
        }

        /// <summary>Gets the parameter name (with its "@").</summary>
        public string ParameterName { get; private set; }

        /// <summary>Gets the SQL table type.</summary>
        public string TypeName { get; private set; }

        /// <summary>Gets the number of rows added.</summary>
        public int Count
        {
            get { return _records.Count; }
        }

        /// <summary>
        /// Adds a row of values, in the order of the columns.
        /// </summary>
        protected void AddRecord(params object[] values)
        {
            var record = new SqlDataRecord(_columns);
            record.SetValues(values);
            _records.Add(record);
        }

        /// <summary>
        /// Creates the SQL parameter; a table with no rows is sent as null, as SQL Server asks.
        /// </summary>
        public SqlParameter CreateSqlParameter()
        {
            return new SqlParameter(ParameterName, SqlDbType.Structured)
            {
                TypeName = TypeName,
                Direction = ParameterDirection.Input,
                Value = _records.Count == 0 ? null : _records,
            };
        }

        /// <summary>
        /// The SQL column of a value type (strings take <paramref name="maxLength"/>, -1 for max).
        /// </summary>
        internal static SqlMetaData Column<T>(string name, long maxLength)
        {
            switch (System.Type.GetTypeCode(typeof(T)))
            {
                case System.TypeCode.Int32:
                    return new SqlMetaData(name, SqlDbType.Int);
                case System.TypeCode.Int16:
                    return new SqlMetaData(name, SqlDbType.SmallInt);
                case System.TypeCode.Int64:
                    return new SqlMetaData(name, SqlDbType.BigInt);
                case System.TypeCode.Boolean:
                    return new SqlMetaData(name, SqlDbType.Bit);
                case System.TypeCode.DateTime:
                    return new SqlMetaData(name, SqlDbType.DateTime);
                case System.TypeCode.Decimal:
                    return new SqlMetaData(name, SqlDbType.Decimal, 18, 6);
                case System.TypeCode.Double:
                    return new SqlMetaData(name, SqlDbType.Float);
                case System.TypeCode.String:
                    return new SqlMetaData(name, SqlDbType.NVarChar, maxLength);
                default:
                    if (typeof(T) == typeof(System.Guid))
                    {
                        return new SqlMetaData(name, SqlDbType.UniqueIdentifier);
                    }
                    throw new System.NotSupportedException(typeof(T).FullName);
            }
        }
    }
}
