/*
 * Describes one column by name and ColumnType kind, maps between CLR types and ColumnType values
 * in both directions, and builds a collection of descriptions from the fields of an open
 * IDataReader. CreateColumnsDescription feeds each field's runtime type into the private
 * Type-to-kind mapping, while GetRealType goes the other way through the public kind-to-Type
 * mapping. The two switches must therefore be kept in step when a kind is added. Defining
 * CODE_ANALYSIS keeps the SuppressMessage attributes below in the compiled metadata, since that
 * attribute is conditional on the symbol.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Xml.Serialization;

namespace Lanlavik.Data
{
    /// <summary>
    /// Represents a column schema description of a value type.
    /// All public properties of ColumnDescription class are read only.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{GetType().FullName} : {ColumnName} ({ColumnType})")]
    public class ColumnDescription
    {
        /// <summary>
        /// Both fields are set once in the constructor and never changed; a null name or any enum
        /// value is accepted without checking.
        /// </summary>
        readonly string _columnName;
        readonly ColumnType _columnType;

        /// <summary>
        /// Initializes a new instance of the ColumnDescription class.
        /// </summary>
        /// <param name="columnName">Column Name.</param>
        /// <param name="columnType">Column Type.</param>
        public ColumnDescription(string columnName, ColumnType columnType)
        {
            _columnName = columnName;
            _columnType = columnType;
        }

        /// <summary>
        /// Gets the Column Name.
        /// </summary>
        /// <value>The Column Name.</value>
        public string ColumnName
        {
            get { return _columnName; }
        }

        /// <summary>
        /// Gets the Column ADO.NET Type.
        /// </summary>
        /// <value>The Column ADO.NET Type.</value>
        public ColumnType ColumnType
        {
            get { return _columnType; }
        }

        /// <summary>
        /// Splits kinds into plain scalar values (true) and object, reader, reference or list kinds
        /// (false); any value outside these eighteen named members throws
        /// ArgumentOutOfRangeException rather than falling back to a default.
        /// </summary>
        protected static bool IsValueColumnType(ColumnType columnType)
        {
            switch (columnType)
            {
                case ColumnType.String:
                case ColumnType.Integer:
                case ColumnType.SmallInt:
                case ColumnType.LongInt:
                case ColumnType.Double:
                case ColumnType.DateTime:
                case ColumnType.Boolean:
                case ColumnType.Guid:
                case ColumnType.Blob:
                case ColumnType.Byte:
                case ColumnType.Decimal:
                case ColumnType.Single:
                case ColumnType.TimeSpan:
                    return true;

                case ColumnType.Object:
                case ColumnType.DataReader:
                case ColumnType.Reference:
                case ColumnType.ListObjects:
                case ColumnType.ListValues:
                    return false;

                default:
                    throw new ArgumentOutOfRangeException("columnType");
            }
        }

        /// <summary>
        /// Maps a CLR type to its kind by exact equality, so derived types, nullable wrappers such
        /// as int?, and concrete reader classes all fall through to ColumnType.Object, as does a
        /// null type; for example typeof(char) yields Object and typeof(byte[]) yields Blob.
        /// </summary>
        static ColumnType GetColumnType(Type columnType)
        {
            if (columnType == typeof(string))
                return ColumnType.String;
            if (columnType == typeof(int))
                return ColumnType.Integer;
            if (columnType == typeof(short))
                return ColumnType.SmallInt;
            if (columnType == typeof(long))
                return ColumnType.LongInt;
            if (columnType == typeof(Guid))
                return ColumnType.Guid;
            if (columnType == typeof(DateTime))
                return ColumnType.DateTime;
            if (columnType == typeof(Double))
                return ColumnType.Double;
            if (columnType == typeof(Boolean))
                return ColumnType.Boolean;
            if (columnType == typeof(byte[]))
                return ColumnType.Blob;
            if (columnType == typeof(byte))
                return ColumnType.Byte;
            if (columnType == typeof(decimal))
                return ColumnType.Decimal;
            if (columnType == typeof(Single))
                return ColumnType.Single;
            if (columnType == typeof(IDataReader))
                return ColumnType.DataReader;
            if (columnType == typeof(TimeSpan))
                return ColumnType.TimeSpan;

            return ColumnType.Object;
        }

        /// <summary>
        /// Gets the runtime Type of the column.
        /// </summary>
        /// <returns>The runtime Type of the column.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public virtual Type GetRealType()
        {
            // Resolves through the public kind-to-Type switch, so the Object kind returns null and
            // Reference or list kinds return IDataReader.
            return GetColumnType(ColumnType);
        }

        /// <summary>
        /// Reverse of the private mapping: DataReader, Reference, ListObjects and ListValues all
        /// map to IDataReader, and Object or any unnamed value returns null, so callers must handle
        /// a null Type. Round trip example: Integer gives typeof(int), which the private overload
        /// maps back to Integer, but ListValues gives IDataReader, which maps back to DataReader
        /// rather than ListValues.
        /// </summary>
        public static Type GetColumnType(ColumnType columnType)
        {
            switch (columnType)
            {
                case ColumnType.String: return typeof(string);
                case ColumnType.SmallInt: return typeof(short);
                case ColumnType.Integer: return typeof(int);
                case ColumnType.LongInt: return typeof(long);
                case ColumnType.Boolean: return typeof(bool);
                case ColumnType.DateTime: return typeof(DateTime);
                case ColumnType.Double: return typeof(Double);
                case ColumnType.Guid: return typeof(Guid);
                case ColumnType.Blob: return typeof(byte[]);
                case ColumnType.Byte: return typeof(byte);
                case ColumnType.Decimal: return typeof(decimal);
                case ColumnType.Single: return typeof(float);
                case ColumnType.TimeSpan: return typeof(TimeSpan);
                case ColumnType.DataReader:
                case ColumnType.Reference:
                case ColumnType.ListObjects:
                case ColumnType.ListValues:
                    return typeof(IDataReader);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Creates the Columns Description from the Data Source.
        /// </summary>
        /// <param name="dataReader">Data Source.</param>
        /// <returns>Collection of the Columns Description.</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public static Collection<ColumnDescription> CreateColumnsDescription(IDataReader dataReader)
        {
            Collection<ColumnDescription> returnColumnDescriptors = new Collection<ColumnDescription>();
            // Runs from 0 to FieldCount - 1 inclusive, so a reader with no fields yields an empty
            // collection; only schema calls are made, so no row is read.
            for (int i = 0; i <= dataReader.FieldCount - 1; i++)
            {
                // Each field type is looked up again by full name in its own assembly before
                // mapping; if that lookup returns null the mapping falls through to
                // ColumnType.Object. Names come straight from GetName, so duplicate names become
                // separate entries.
                returnColumnDescriptors.Add(
                    new ColumnDescription(
                        dataReader.GetName(i),
                        ColumnDescription.GetColumnType(dataReader.GetFieldType(i).Assembly.GetType(dataReader.GetFieldType(i).FullName))
                    )
                );
            }

            return returnColumnDescriptors;
        }
    }
}
