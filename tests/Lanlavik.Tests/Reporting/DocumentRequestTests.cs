using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.IO.DocumentPackage;
using Xunit;

namespace Lanlavik.Tests.Reporting
{
    public class DocumentRequestTests
    {
        private class Sow
        {
            public string SOWNO { get; set; }
        }

        // A report file as the designer saves it (.ifm, "TPF0" components): a form holding a unique field FARM, an
        // iteration SOWS and the iterated field SOWNO.
        internal static MemoryStream SowCardReport()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream, Encoding.Default);
            Action<string> shortString = text => { writer.Write((byte)text.Length); writer.Write(Encoding.Default.GetBytes(text)); };
            Action<string, string> stringProperty = (name, value) => { shortString(name); writer.Write((byte)6); shortString(value); };
            Action<string, string> identProperty = (name, value) => { shortString(name); writer.Write((byte)7); shortString(value); };
            writer.Write(Encoding.ASCII.GetBytes("TPF0"));
            shortString("TForm"); shortString("SowCard"); writer.Write((byte)0);
            shortString("TRGUniqueField"); shortString("FARM"); stringProperty("ApplicationName", "FARM"); identProperty("DataType", "rgdtAlphanumeric"); writer.Write((byte)0); writer.Write((byte)0);
            shortString("TRGIteration"); shortString("SOWS"); stringProperty("IterationName", "SOWS"); writer.Write((byte)0);
            shortString("TRGIterateField"); shortString("SOWNO"); stringProperty("ApplicationName", "SOWNO"); stringProperty("Iteration", "SOWS"); identProperty("DataType", "rgdtAlphanumeric"); writer.Write((byte)0); writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        // As the sow card service does it: the report, its unique fields and its iterations' rows come from the
        // request behavior's NeedData events; the document package that the renderer reads holds them.
        [Fact]
        public void RequestDataGathersTheRowsIntoTheDocumentPackage()
        {
            var request = new DocumentRequest();
            var behavior = new DataSourceRequestBehavior();
            behavior.NeedReport += (sender, e) => { e.ReportName = "SowCard"; e.ReportStream = SowCardReport(); e.IsDocumentCompleted = true; };
            behavior.NeedUniqueFieldsData += (sender, e) =>
            {
                foreach (FieldData fieldData in e.FieldsData)
                    fieldData.Value = "Farm of the Hills";
            };
            behavior.NeedIterationData += (sender, e) => e.DataSource = new ListDataReader<Sow>(new List<Sow> { new Sow { SOWNO = "FR-1001" }, new Sow { SOWNO = "FR-1002" } });
            request.RequestBehaviors.Add(behavior);

            BusinessResult<DocumentPackage> result = request.RequestData();

            Assert.True(result.IsSuccess);
            using (var reader = new DocumentPackageReader(result.Value.ToStream()))
            using (var data = new MemoryStream())
            {
                reader.GetReportData("SowCard", data);
                string reportData = Encoding.UTF8.GetString(data.ToArray());
                Assert.Contains("Farm of the Hills", reportData);
                Assert.Contains("FR-1001", reportData);
                Assert.Contains("FR-1002", reportData);
            }
        }
    }
}
