/*
 * Presents a row of typed column objects through IDataRecord. AddColumnDescription picks a column
 * class from each description's ColumnType, then adds it both to an ordered list and to a name
 * dictionary. Read and Write process every column in list order between boundary markers, so a row
 * written by one record can only be read back by a record whose columns were added in the same
 * order. Ordinal accessors delegate to the column at that index. The string indexer uses the
 * dictionary, while GetOrdinal searches the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Lanlavik.Data.Internal
{
    public abstract class DynamicColumnsDataRecord : IDataRecord
    {
        /// <summary>
        /// Kept in the same order as _columns because both are appended in AddColumnDescription.
        /// </summary>
        internal List<ColumnDescription> _columnDescriptions = new List<ColumnDescription>();
        private Collection<Column> _columns = new Collection<Column>();
        /// <summary>
        /// Adding a second column with an existing name throws ArgumentException from
        /// Dictionary.Add. By then the column is already in _columns and its description is already
        /// in _columnDescriptions.
        /// </summary>
        private Dictionary<string, Column> _columnsByName = new Dictionary<string, Column>();

        protected Collection<Column> Columns
        {
            get
            {
                return this._columns;
            }
        }

        /// <summary>
        /// A value of 0 means "not counted yet"; AddColumnDescription resets it so the next
        /// FieldCount recounts.
        /// </summary>
        private int _fieldCount;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void Clear()
        {
            foreach (Column aColumn in Columns)
            {
                aColumn.Clear();
            }
        }

        /// <summary>
        /// Each column is cleared before it reads. A reference column whose null flag is false
        /// leaves its value untouched, so without the Clear a null in this row would keep the
        /// previous row's value.
        /// </summary>
        internal void Read(BinaryReader reader)
        {
            // Write emits the start and end markers around the columns in this same sequence.
            Column.CheckStartBoundary(reader);

            foreach (Column aColumn in this.Columns)
            {
                aColumn.Clear();
                aColumn.Read(reader);
            }

            Column.CheckEndBoundary(reader);
        }

        internal void Write(BinaryWriter writer)
        {
            Column.WriteStartBoundary(writer);

            foreach (Column aColumn in this.Columns)
            {
                aColumn.Write(writer);
            }

            Column.WriteEndBoundary(writer);
        }

        /// <summary>
        /// ColumnTypeName is the enum name, e.g. ColumnType.Double gives "Double", which
        /// GetDataTypeName later returns.
        /// </summary>
        private void Add<ColumnClass>(ColumnDescription Description) where ColumnClass : Column, new()
        {
            //The Column Factory are not really use and cost to instanciate.
            var aNewColumn = new ColumnClass();
            aNewColumn.Name = Description.ColumnName;
            aNewColumn.ColumnType = Description.ColumnType;
            aNewColumn.ColumnTypeName = Description.ColumnType.ToString();

            this._columns.Add(aNewColumn);
            this._columnsByName.Add(aNewColumn.Name, aNewColumn);
        }

        public void AddColumnsDescription(IList<ColumnDescription> columnsDescription)
        {
            foreach (ColumnDescription columnDescription in columnsDescription)
            {
                this.AddColumnDescription(columnDescription);
            }
        }

        public void AddColumnDescription(ColumnDescription description)
        {
            this._fieldCount = 0;
            this._columnDescriptions.Add(description);
            // Reference, ListObjects and ListValues share DataReaderColumn with DataReader. An
            // unsupported type throws after the description has already been appended.
            switch (description.ColumnType)
            {
                case ColumnType.String: Add<StringColumn>(description); break;
                case ColumnType.Integer: Add<IntegerColumn>(description); break;
                case ColumnType.SmallInt: Add<SmallIntColumn>(description); break;
                case ColumnType.LongInt: Add<LongIntColumn>(description); break;
                case ColumnType.Double: Add<DoubleColumn>(description); break;
                case ColumnType.DateTime: Add<DateTimeColumn>(description); break;
                case ColumnType.TimeSpan: Add<TimeSpanColumn>(description); break;
                case ColumnType.DataReader: Add<DataReaderColumn>(description); break;
                case ColumnType.Reference : Add<DataReaderColumn>(description); break;
                case ColumnType.ListObjects: Add<DataReaderColumn>(description); break;
                case ColumnType.ListValues: Add<DataReaderColumn>(description); break;
                case ColumnType.Boolean: Add<BooleanColumn>(description); break;
                case ColumnType.Single: Add<SingleColumn>(description); break;
                case ColumnType.Guid: Add<GuidColumn>(description); break;
                case ColumnType.Blob: Add<BlobColumn>(description); break;
                case ColumnType.Byte: Add<ByteColumn>(description); break;
                case ColumnType.Decimal: Add<DecimalColumn>(description); break;
                case ColumnType.Object: Add<ObjectColumn>(description); break;
                default: throw new System.NotSupportedException("Type non supporté");
            }
        }

        #region IDataRecord Membres
        public int FieldCount
        {
            get { 
                // With no columns the count stays 0 and is recomputed on every call.
                if (this._fieldCount == 0)
                {
                    this._fieldCount = this._columns.Count();
                }

                return this._fieldCount;
            }
        }

        public bool GetBoolean(int i)
        {
            return this._columns[i].GetBoolean();
        }

        public byte GetByte(int i)
        {
            return this._columns[i].GetByte();
        }

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            return this._columns[i].GetBytes(fieldOffset, buffer, bufferoffset, length);
        }

        public char GetChar(int i)
        {
            throw new NotSupportedException();
        }

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            throw new NotSupportedException();
        }

        public string GetDataTypeName(int i)
        {
            return this._columns[i].ColumnTypeName;
        }

        public DateTime GetDateTime(int i)
        {
            return this._columns[i].GetDateTime();
        }

        public decimal GetDecimal(int i)
        {
            throw new NotSupportedException();
        }

        public double GetDouble(int i)
        {
            return this._columns[i].GetDouble();
        }

        public Type GetFieldType(int i)
        {
            return this._columns[i].InternalType;
        }

        public float GetFloat(int i)
        {
            throw new NotSupportedException();
        }

        public Guid GetGuid(int i)
        {
            return this._columns[i].GetGuid();
        }

        public short GetInt16(int i)
        {
            throw new NotSupportedException();
        }

        public long GetInt64(int i)
        {
            throw new NotSupportedException();
        }

        public string GetName(int i)
        {
            return this._columns[i].Name;
        }

        public int GetOrdinal(string name)
        {
            // The search is ordinal and case-sensitive. If no column has the name, First throws
            // InvalidOperationException.
            var aColumn = this._columns.First(col => string.Equals(col.Name, name, StringComparison.Ordinal));
            return this._columns.IndexOf(aColumn);
        }

        public object GetValue(int i)
        {
            return this._columns[i].Value;
        }

        public int GetValues(object[] values)
        {
            // Example: 5 columns with a 3-slot array copy the first 3 values and return 3; 2
            // columns with a 3-slot array copy 2 and return 2.
            Array.Copy(this._columns.Select(col => col.Value).ToArray(), values, this._columns.Count > values.Length ? values.Length : this._columns.Count);

            return this._columns.Count <= values.Length ? this._columns.Count : values.Length;
        }

        public bool IsDBNull(int i)
        {
            return this._columns[i].IsNull();
        }

        public object this[string name]
        {
            get
            {
                // Throws KeyNotFoundException for an unknown name; the lookup is case-sensitive.
                return this._columnsByName[name].Value;
            }
            set
            {
                this._columnsByName[name].Value = value;
            }
        }

        public object this[int i]
        {
            get
            {
                return this._columns[i].Value;
            }
            set
            {
                // For reference columns, assigning null or DBNull clears the value; anything else
                // goes through the column's SetValue conversion.
                this._columns[i].Value = value;
            }
        }

        #endregion

        #region IDataReader Membres

        public int GetInt32(int i)
        {
            return this._columns[i].GetInt32();
        }

        public string GetString(int i)
        {
            return this._columns[i].GetString();
        }

        public IDataReader GetData(int i)
        {
            // For a DataReaderColumn this is the reader the column owns. The next Read calls
            // Clear, which disposes it, so callers must finish with it before advancing.
            return this._columns[i].GetData();
        }        
        #endregion
    }
}
