/*
 * Writes a small table export to a uniquely named temporary file and reads it back through
 * DataTableHelper.ImportXmlDataReaderFile with deletion requested. It then checks three things:
 * the file is gone, each column's type comes from the DataType name in the schema, and the cells
 * hold typed values. The second row omits Weight and Served, so those two cells must come back as
 * DBNull rather than be dropped or shifted.
 */
using System;
using System.Data;
using System.IO;
using Lanlavik.Progiciel.Data.DatabaseUtils;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// A table exported as XML read back into a DataTable (DataTableHelper.ImportXmlDataReaderFile): typed columns,
    /// dot decimals, a missing value as DBNull, and the file deleted when asked.
    /// </summary>
    public class DataTableHelperTests
    {
        [Fact]
        public void XmlTableFileReadsBackTyped()
        {
            // A new GUID in the file name keeps repeated or parallel runs from writing to the same
            // temporary file.
            string file = Path.Combine(Path.GetTempPath(), "Sow_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<!-- export -->\n<Table Name=\"dbo.Sow\">\n" +
                "  <Schema><Column Name=\"Id\" DataType=\"System.Int32\" /><Column Name=\"Tag\" DataType=\"System.String\" />" +
                "<Column Name=\"Weight\" DataType=\"System.Decimal\" /><Column Name=\"Served\" DataType=\"System.DateTime\" /></Schema>\n" +
                "  <Row><Id>1</Id><Tag>FR-0042</Tag><Weight>182.5</Weight><Served>2026-03-02T00:00:00</Served></Row>\n" +
                "  <Row><Id>2</Id><Tag>FR-0043</Tag></Row>\n</Table>\n");

            // The true argument asks the import to delete the file once it has been read, which
            // the first assertion then checks.
            DataTable table = DataTableHelper.ImportXmlDataReaderFile(file, true);

            Assert.False(File.Exists(file));
            Assert.Equal(new[] { typeof(int), typeof(string), typeof(decimal), typeof(DateTime) },
                new[] { table.Columns["Id"].DataType, table.Columns["Tag"].DataType, table.Columns["Weight"].DataType, table.Columns["Served"].DataType });
            Assert.Equal(2, table.Rows.Count);
            // The text 182.5 must read back as the decimal 182.5m, so the dot has to be taken as
            // the decimal separator; the date comes back as a DateTime, not as text.
            Assert.Equal(new object[] { 1, "FR-0042", 182.5m, new DateTime(2026, 3, 2) }, table.Rows[0].ItemArray);
            // Cells whose elements are absent from a row are filled with DBNull.Value, keeping the
            // column positions of the ItemArray.
            Assert.Equal(new object[] { 2, "FR-0043", DBNull.Value, DBNull.Value }, table.Rows[1].ItemArray);
        }
    }
}
