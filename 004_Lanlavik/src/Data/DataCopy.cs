using System;
using System.Data;

namespace Lanlavik.Data
{
    /// <summary>
    /// Copie toutes les lignes d'un IDataReader vers un IDataWriter, sous un nom de table.
    /// The reader is read to its end but neither closes: the caller owns both.
    /// </summary>
    public class DataCopy
    {
        public IDataReader Reader { get; set; }

        public IDataWriter Writer { get; set; }

        /// <summary>
        /// Writes the reader's schema and every remaining row as the table tableName.
        /// </summary>
        public void Execute(string tableName)
        {
            if (Reader == null)
                throw new InvalidOperationException("Reader is not set.");
            if (Writer == null)
                throw new InvalidOperationException("Writer is not set.");

            Writer.WriteStartTable(tableName, Reader.GetSchemaTable());
            while (Reader.Read())
            {
                Writer.WriteRow(Reader);
            }
            Writer.WriteEndTable();
        }
    }
}
