using System;
using System.Data;
using System.Globalization;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// The rows read by a command, read by column name. A command that failed gives an empty result
    /// (its error is in the business result of the session).
    /// </summary>
    public class DataAccessReaderResult : IDisposable
    {
        private IDataReader _reader;

        /// <summary>
        /// Initializes the result over a data reader (null for no rows).
        /// </summary>
        public DataAccessReaderResult(IDataReader reader)
        {
            _reader = reader;
        }

        /// <summary>
        /// Gets the data reader read, or null when the command failed.
        /// </summary>
        public IDataReader Reader
        {
            get { return _reader; }
        }

        /// <summary>
        /// Gets whether the reader is closed (a failed command's result always is).
        /// </summary>
        public bool IsClosed
        {
            get { return _reader == null || _reader.IsClosed; }
        }

        /// <summary>
        /// Gets the raw value of a column of the current row (DBNull for null).
        /// </summary>
        public object this[string name]
        {
            get { return _reader[name]; }
        }

        /// <summary>
        /// Moves to the next row; false when there is none.
        /// </summary>
        public bool Read()
        {
            return _reader != null && !_reader.IsClosed && _reader.Read();
        }

        /// <summary>
        /// Moves to the next result set; false when there is none.
        /// </summary>
        public bool NextResult()
        {
            return _reader != null && !_reader.IsClosed && _reader.NextResult();
        }

        /// <summary>
        /// Gets whether the column at <paramref name="ordinal"/> of the current row is null.
        /// </summary>
        public bool IsDBNull(int ordinal)
        {
            return _reader.IsDBNull(ordinal);
        }

        /// <summary>
        /// Gets the string column at <paramref name="ordinal"/>.
        /// </summary>
        public string GetString(int ordinal)
        {
            return _reader.GetString(ordinal);
        }

        /// <summary>
        /// Gets the uniqueidentifier column at <paramref name="ordinal"/>.
        /// </summary>
        public Guid GetGuid(int ordinal)
        {
            return _reader.GetGuid(ordinal);
        }

        /// <summary>
        /// Gets whether a column of the current row is null.
        /// </summary>
        public bool IsDBNull(string name)
        {
            return _reader.IsDBNull(_reader.GetOrdinal(name));
        }

        /// <summary>
        /// Gets a string column; null for a null value.
        /// </summary>
        public string GetStringValue(string name)
        {
            return _reader.GetStringValue(name);
        }

        /// <summary>
        /// Gets a uniqueidentifier column; Guid.Empty for a null value.
        /// </summary>
        public Guid GetGuidValue(string name)
        {
            return _reader.GetGuidValue(name);
        }

        /// <summary>
        /// Gets a column that must not be null, converted to T (numbers are widened or narrowed,
        /// enums are read from their number).
        /// </summary>
        public T GetValue<T>(string name)
        {
            return _reader.GetValue<T>(name);
        }

        /// <summary>
        /// Gets a column converted to T, or <paramref name="defaultValue"/> when it is null.
        /// </summary>
        public T GetValue<T>(string name, T defaultValue)
        {
            return _reader.GetValue(name, defaultValue);
        }

        /// <summary>
        /// Gets a column that may be null, converted to T.
        /// </summary>
        public T? GetNullableValue<T>(string name) where T : struct
        {
            return _reader.GetNullableValue<T>(name);
        }

        /// <summary>Gets a string column of a described field; null for a null value.</summary>
        public string GetStringValue(DataAccessFieldDescription field)
        {
            return GetStringValue(field.Name);
        }

        /// <summary>Gets a uniqueidentifier column of a described field; Guid.Empty for a null value.</summary>
        public Guid GetGuidValue(DataAccessFieldDescription field)
        {
            return GetGuidValue(field.Name);
        }

        /// <summary>Gets a column of a described field that must not be null.</summary>
        public T GetValue<T>(DataAccessFieldDescription field)
        {
            return GetValue<T>(field.Name);
        }

        /// <summary>Gets a column of a described field, or <paramref name="defaultValue"/> when it is null.</summary>
        public T GetValue<T>(DataAccessFieldDescription field, T defaultValue)
        {
            return GetValue(field.Name, defaultValue);
        }

        /// <summary>Gets a column of a described field that may be null.</summary>
        public T? GetNullableValue<T>(DataAccessFieldDescription field) where T : struct
        {
            return GetNullableValue<T>(field.Name);
        }

        /// <summary>
        /// Gets the schema of the current result set.
        /// </summary>
        public DataTable GetSchemaTable()
        {
            return _reader.GetSchemaTable();
        }

        /// <summary>
        /// Closes the reader.
        /// </summary>
        public void Close()
        {
            if (_reader != null)
            {
                _reader.Close();
            }
        }

        /// <summary>
        /// Closes and releases the reader.
        /// </summary>
        public void Dispose()
        {
            if (_reader != null)
            {
                _reader.Dispose();
                _reader = null;
            }
        }

    }
}
