/*
 * Writes two rows of a "Sow" layout into a DataContainer stream, one column holding a nested list
 * written by another container. It then reads them back twice with DataContainerReader and checks
 * the column descriptions, the typed values, the nested reader and that columns left unset read as
 * DBNull.
 */
using System;
using System.Data;
using System.IO;
using Lanlavik.Data;
using Xunit;

namespace Lanlavik.Tests.Foundation
{
    public class DataContainerTests
    {
        [Fact]
        public void RowsWrittenForAReportAreReadBackWithTheirColumns()
        {
            // The nested list layout, named "Line", with one string column.
            var lines = new ColumnDescriptionCollection("Line") { new ColumnDescription("Label", ColumnType.String) };
            var columns = new ColumnDescriptionCollection("Sow")
            {
                new ColumnDescription("Number", ColumnType.String),
                new ColumnDescription("Parity", ColumnType.Integer),
                new ColumnDescription("Weaned", ColumnType.DateTime),
                new ColumnDescription("Weight", ColumnType.Decimal),
                new ColumnDescription("Culled", ColumnType.Boolean),
                new ColumnDescription("Id", ColumnType.Guid),
                new ListObjectsColumnDescription("Lines", lines),
            };

            var lineStream = new MemoryStream();
            var lineContainer = new DataContainer(lineStream, lines);
            // Append opens a row, the indexer fills it and Post writes it, the same order the
            // outer container uses.
            lineContainer.Append();
            lineContainer["Label"] = "first";
            lineContainer.Post();

            Guid id = Guid.NewGuid();
            var stream = new MemoryStream();
            var container = new DataContainer(stream, columns);
            container.Append();
            // Columns can be set by index or by name. Parity is set from the text "3" but reads
            // back as int 3 with field type int.
            container[0] = "FR-12";
            container["Parity"] = "3";
            container["Weaned"] = new DateTime(2026, 3, 1);
            container["Weight"] = 212.5m;
            container["Culled"] = false;
            container["Id"] = id;
            // The list column takes a reader over the finished line stream. Its one row comes back
            // through GetData(6).
            container["Lines"] = new DataContainerReader(lineStream, true);
            container.Post();
            // The second row sets only Number, so every other column, the list included, reads as
            // DBNull.
            container.Append();
            container["Number"] = "FR-13";
            container.Post();

            // A fresh reader over the same stream reads the same rows and descriptions again, so
            // reading does not use up the stream for later readers.
            for (int pass = 0; pass < 2; pass++)
            {
                var reader = new DataContainerReader(stream, true);
                var read = (ColumnDescriptionCollection)reader.ColumnDescriptions;
                Assert.Equal("Sow", read.Name);
                // The nested column descriptions are stored in the stream along with the outer
                // ones.
                Assert.Equal("Label", ((ListObjectsColumnDescription)read[6]).ColumnDescriptions[0].ColumnName);

                Assert.True(reader.Read());
                Assert.Equal("FR-12", reader.GetString(0));
                Assert.Equal(3, reader.GetInt32(1));
                Assert.Equal(new DateTime(2026, 3, 1), reader.GetDateTime(2));
                Assert.Equal(212.5m, reader.GetValue(3));
                Assert.False(reader.GetBoolean(4));
                Assert.Equal(id, reader.GetGuid(5));
                Assert.Equal(typeof(int), reader.GetFieldType(1));
                IDataReader nested = reader.GetData(6);
                Assert.True(nested.Read());
                Assert.Equal("first", nested.GetString(0));
                Assert.False(nested.Read());

                Assert.True(reader.Read());
                Assert.Equal("FR-13", reader["Number"]);
                Assert.True(reader.IsDBNull(1));
                Assert.Equal(DBNull.Value, reader.GetValue(6));
                Assert.False(reader.Read());
            }
        }
    }
}
