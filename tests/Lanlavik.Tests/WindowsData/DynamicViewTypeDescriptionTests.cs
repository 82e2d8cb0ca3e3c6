/*
 * Tests the round trip between rows written to a DataContainer stream and dynamic entities. Rows
 * become entities that share one type description built from the columns. Writing those entities
 * back with CreateStream yields the same rows and the same description.
 */
using System.Collections.Generic;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Xunit;

namespace Lanlavik.Tests.WindowsData
{
    public class DynamicViewTypeDescriptionTests
    {
        /// <summary>
        /// Builds a stream with the Sow columns Name (string) and Parity (integer), adding one
        /// appended, filled and posted record per row.
        /// </summary>
        private static Stream MakeRows(params object[][] rows)
        {
            var columns = new ColumnDescriptionCollection("Sow")
            {
                new ColumnDescription("Name", ColumnType.String),
                new ColumnDescription("Parity", ColumnType.Integer),
            };
            var stream = new MemoryStream();
            var container = new DataContainer(stream, columns);
            foreach (object[] row in rows)
            {
                container.Append();
                container["Name"] = row[0];
                container["Parity"] = row[1];
                container.Post();
            }
            return stream;
        }

        [Fact]
        public void RowsBecomeEntitiesOfOneDescriptionAndGoBackToTheSameRows()
        {
            List<DynamicEntity> sows = DynamicViewHelper.ConvertToListOfEntities(MakeRows(new object[] { "S1", 1 }, new object[] { "S2", 3 }));

            Assert.Equal(2, sows.Count);
            Assert.Equal("S2", sows[1].Values["Name"]);
            Assert.Equal(3, sows[1].Values["Parity"]);
            Assert.Equal("Sow", sows[0].BusinessName);
            // Both entities give back the very same description instance, and its Parity type is
            // int, matching the Integer column.
            DynamicViewTypeDescription description = DynamicViewTypeDescription.GetTypeDescription(sows[0]);
            Assert.Same(description, DynamicViewTypeDescription.GetTypeDescription(sows[1]));
            Assert.Equal(typeof(int), description.GetPropertyType("Parity"));

            // The reread entities resolve to the first description instance, so a description is
            // reused rather than rebuilt for each stream.
            List<DynamicEntity> again = DynamicViewHelper.ConvertToListOfEntities(DynamicViewTypeDescription.CreateStream(sows));
            Assert.Equal(new object[] { "S1", 1, "S2", 3 }, new[] { again[0].Values["Name"], again[0].Values["Parity"], again[1].Values["Name"], again[1].Values["Parity"] });
            Assert.Same(description, DynamicViewTypeDescription.GetTypeDescription(again[0]));
        }
    }
}
