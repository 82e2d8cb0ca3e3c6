using System.Data;

namespace Lanlavik.Data
{
    /// <summary>
    /// Écrit une table (son schéma puis ses lignes) vers un support, en pendant de IDataReader.
    /// DataCopy drives it: WriteStartTable once, WriteRow per row, WriteEndTable, then the owner
    /// calls Close.
    /// </summary>
    public interface IDataWriter
    {
        /// <summary>
        /// Begins the table of that name; schemaTable is the reader's GetSchemaTable (ColumnName and
        /// DataType per column, in column order).
        /// </summary>
        void WriteStartTable(string tableName, DataTable schemaTable);

        /// <summary>
        /// Writes the current row of the record, one value per column of the schema.
        /// </summary>
        void WriteRow(IDataRecord record);

        /// <summary>
        /// Ends the table begun by WriteStartTable.
        /// </summary>
        void WriteEndTable();

        /// <summary>
        /// Flushes and closes the underlying support.
        /// </summary>
        void Close();
    }
}
