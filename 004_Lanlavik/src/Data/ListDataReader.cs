/*
 * Presents an in-memory sequence of objects as a forward-only IDataReader. The constructor copies
 * the items once and picks the readable, non-indexed public properties of T as the columns. Read
 * moves a cursor that starts before the first row. Every value getter reads a property of the
 * current item through reflection and maps null to DBNull, and the typed getters convert that
 * value. Close only sets a flag that makes later Read calls throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Lanlavik.Data
{
    /// <summary>
    /// Reads a list of objects as rows: the columns are the public readable properties of T, in
    /// their declaration order; CurrentItem is the object of the current row.
    /// </summary>
    public class ListDataReader<T> : IDataReader
    {
        private readonly IList<T> _items;
        private readonly PropertyInfo[] _properties;
        /// <summary>
        /// -1 means before the first row; the first Read moves to 0.
        /// </summary>
        private int _index = -1;
        private bool _isClosed;

        public ListDataReader(IEnumerable<T> items)
        {
            // The items are copied once, so later changes to the source do not show in the reader.
            // A null source reads as no rows.
            _items = items == null ? new List<T>() : items.ToList();
            _properties = typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public)
                                   .Where(property => property.CanRead && property.GetIndexParameters().Length == 0)
                                   .OrderBy(property => property.MetadataToken)
                                   .ToArray();
        }

        /// <summary>
        /// The object of the current row; the default of T before the first Read and after the last.
        /// </summary>
        public T CurrentItem
        {
            get { return _index >= 0 && _index < _items.Count ? _items[_index] : default(T); }
        }

        public bool Read()
        {
            if (_isClosed)
                throw new InvalidOperationException("The reader is closed.");
            _index++;
            // For example, with 2 items, Read returns true, true and then false, leaving the
            // cursor at 2.
            return _index < _items.Count;
        }

        public int FieldCount
        {
            get { return _properties.Length; }
        }

        public string GetName(int i)
        {
            return _properties[i].Name;
        }

        public int GetOrdinal(string name)
        {
            for (int i = 0; i < _properties.Length; i++)
            {
                // Names match ignoring case, and the first matching property wins.
                if (string.Equals(_properties[i].Name, name, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            // An unknown name throws IndexOutOfRangeException, as the IDataReader contract
            // expects.
            throw new IndexOutOfRangeException(name);
        }

        public Type GetFieldType(int i)
        {
            return _properties[i].PropertyType;
        }

        public string GetDataTypeName(int i)
        {
            return GetFieldType(i).Name;
        }

        public object GetValue(int i)
        {
            object value = _properties[i].GetValue(CurrentItem, null);
            // Null property values become DBNull, which is what IsDBNull tests for.
            return value ?? DBNull.Value;
        }

        public int GetValues(object[] values)
        {
            // The copy fills as many slots as both the array and the column count allow, and
            // returns that number.
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
                values[i] = GetValue(i);
            return count;
        }

        public bool IsDBNull(int i)
        {
            return GetValue(i) == DBNull.Value;
        }

        public object this[int i]
        {
            get { return GetValue(i); }
        }

        public object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        public bool GetBoolean(int i) { return Convert.ToBoolean(GetValue(i)); }
        public byte GetByte(int i) { return Convert.ToByte(GetValue(i)); }
        public char GetChar(int i) { return Convert.ToChar(GetValue(i)); }
        public DateTime GetDateTime(int i) { return Convert.ToDateTime(GetValue(i)); }
        public decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
        public double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
        public float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
        /// <summary>
        /// Guid is unboxed directly rather than converted, so the column must hold a Guid.
        /// </summary>
        public Guid GetGuid(int i) { return (Guid)GetValue(i); }
        public short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
        public int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
        public long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
        public string GetString(int i) { return Convert.ToString(GetValue(i)); }

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            throw new NotSupportedException();
        }

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            throw new NotSupportedException();
        }

        public IDataReader GetData(int i)
        {
            throw new NotSupportedException();
        }

        public int Depth
        {
            get { return 0; }
        }

        public bool IsClosed
        {
            get { return _isClosed; }
        }

        public int RecordsAffected
        {
            // -1 because reading a list changes no records.
            get { return -1; }
        }

        public bool NextResult()
        {
            // There is only one result set.
            return false;
        }

        public DataTable GetSchemaTable()
        {
            throw new NotSupportedException();
        }

        public void Close()
        {
            // Close does not release the items; it only stops further Read calls.
            _isClosed = true;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
