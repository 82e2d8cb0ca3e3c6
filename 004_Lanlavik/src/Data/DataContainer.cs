using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

using Lanlavik.Data.Internal;

namespace Lanlavik.Data
{
    /// <summary>
    /// Writes rows to a binary stream: the column descriptions first, then one row per Post.
    /// DataContainerReader reads the stream back.
    /// </summary>
    public class DataContainer : DynamicColumnsDataRecord
    {
        /// <summary>
        /// Written before each row; the reader stops at the end of the stream instead.
        /// </summary>
        internal const byte RowMarker = 1;

        private readonly BinaryWriter _writer;

        /// <summary>
        /// Writes the descriptions at the current position of the stream, which stays open.
        /// </summary>
        public DataContainer(Stream stream, IList<ColumnDescription> columnDescriptions)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            if (columnDescriptions == null)
                throw new ArgumentNullException("columnDescriptions");

            _writer = new BinaryWriter(stream, Encoding.UTF8);
            ColumnDescriptionCollection collection = columnDescriptions as ColumnDescriptionCollection;
            WriteDescriptions(_writer, collection != null ? collection.Name : null, columnDescriptions);
            _writer.Flush();

            this.AddColumnsDescription(columnDescriptions);
        }

        /// <summary>
        /// Starts a new row, with every column empty.
        /// </summary>
        public void Append()
        {
            this.Clear();
        }

        /// <summary>
        /// Writes the current row to the stream.
        /// </summary>
        public void Post()
        {
            _writer.Write(RowMarker);
            this.Write(_writer);
            _writer.Flush();
        }

        /// <summary>
        /// Copies every row of reader into stream, from its current position; the stream is left
        /// positioned after the last row. The descriptions of a DataContainerReader are kept,
        /// those of another reader are built from its field types.
        /// </summary>
        public static void CreateFrom(IDataReader reader, Stream stream)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            DataContainerReader containerReader = reader as DataContainerReader;
            IList<ColumnDescription> descriptions = containerReader != null
                ? containerReader.ColumnDescriptions
                : ColumnDescription.CreateColumnsDescription(reader);

            DataContainer container = new DataContainer(stream, descriptions);
            while (reader.Read())
            {
                container.Append();
                for (int i = 0; i < container.FieldCount; i++)
                {
                    container[i] = reader.GetValue(i);
                }

                container.Post();
            }
        }

        internal static void WriteDescriptions(BinaryWriter writer, string name, IList<ColumnDescription> descriptions)
        {
            writer.Write(name != null);
            if (name != null)
                writer.Write(name);

            writer.Write(descriptions.Count);
            foreach (ColumnDescription description in descriptions)
            {
                writer.Write((int)description.ColumnType);
                writer.Write(description.ColumnName);

                ObjectColumnDescription objectDescription = description as ObjectColumnDescription;
                writer.Write(objectDescription != null && objectDescription.ColumnDescriptions != null);
                if (objectDescription != null && objectDescription.ColumnDescriptions != null)
                {
                    ColumnDescriptionCollection children = objectDescription.ColumnDescriptions as ColumnDescriptionCollection;
                    WriteDescriptions(writer, children != null ? children.Name : null, objectDescription.ColumnDescriptions);
                }
            }
        }

        internal static ColumnDescriptionCollection ReadDescriptions(BinaryReader reader)
        {
            string name = reader.ReadBoolean() ? reader.ReadString() : null;
            ColumnDescriptionCollection descriptions = new ColumnDescriptionCollection(name);

            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                ColumnType columnType = (ColumnType)reader.ReadInt32();
                string columnName = reader.ReadString();
                ColumnDescriptionCollection children = reader.ReadBoolean() ? ReadDescriptions(reader) : null;

                switch (columnType)
                {
                    case ColumnType.Reference:
                        descriptions.Add(new ReferenceColumnDescription(columnName, children));
                        break;
                    case ColumnType.ListObjects:
                        descriptions.Add(new ListObjectsColumnDescription(columnName, children));
                        break;
                    case ColumnType.ListValues:
                        descriptions.Add(new ListValuesColumnDescription(columnName, children));
                        break;
                    default:
                        descriptions.Add(new ColumnDescription(columnName, columnType));
                        break;
                }
            }

            return descriptions;
        }
    }
}
