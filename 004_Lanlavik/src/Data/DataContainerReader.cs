using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

using Lanlavik.Data.Internal;

namespace Lanlavik.Data
{
    /// <summary>
    /// Reads the rows that a DataContainer wrote to a stream. Disposing the reader closes the
    /// stream.
    /// </summary>
    public class DataContainerReader : DynamicColumnsDataRecord, IDataReader
    {
        private readonly BinaryReader _reader;
        private readonly ColumnDescriptionCollection _columnDescriptions;
        private bool _isClosed;

        /// <summary>
        /// Reads the column descriptions; with fromBeginning, a seekable stream is first rewound,
        /// otherwise reading starts at its current position.
        /// </summary>
        public DataContainerReader(Stream stream, bool fromBeginning)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            if (fromBeginning && stream.CanSeek)
                stream.Seek(0, SeekOrigin.Begin);

            _reader = new BinaryReader(stream, Encoding.UTF8);
            _columnDescriptions = DataContainer.ReadDescriptions(_reader);
            this.AddColumnsDescription(_columnDescriptions);
        }

        /// <summary>
        /// The descriptions read from the stream, as a ColumnDescriptionCollection.
        /// </summary>
        public IList<ColumnDescription> ColumnDescriptions
        {
            get { return _columnDescriptions; }
        }

        /// <summary>
        /// Moves to the next row; false at the end of the stream.
        /// </summary>
        public bool Read()
        {
            if (_isClosed)
                throw new InvalidOperationException("Le lecteur est fermé.");

            int marker = _reader.BaseStream.ReadByte();
            if (marker == -1)
                return false;
            if (marker != DataContainer.RowMarker)
                throw new InvalidDataException("Ligne attendue dans le flux.");

            this.Read(_reader);
            return true;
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
            get { return -1; }
        }

        /// <summary>
        /// A container holds a single result set.
        /// </summary>
        public bool NextResult()
        {
            return false;
        }

        public DataTable GetSchemaTable()
        {
            throw new NotSupportedException();
        }

        public void Close()
        {
            if (!_isClosed)
            {
                _isClosed = true;
                this.Clear();
                _reader.Close();
            }
        }

        public void Dispose()
        {
            this.Close();
        }
    }
}
