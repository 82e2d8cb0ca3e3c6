using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors;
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

        private static DocumentPackage RequestSowCard(string reportName, string sowNo, DataBreakingParameters dataBreaking = null)
        {
            var request = new DocumentRequest();
            var behavior = new DataSourceRequestBehavior();
            behavior.NeedReport += (sender, e) => { e.ReportName = reportName; e.ReportStream = SowCardReport(); e.IsDocumentCompleted = true; };
            behavior.NeedUniqueFieldsData += (sender, e) =>
            {
                foreach (FieldData fieldData in e.FieldsData)
                    fieldData.Value = "Farm of the Hills";
            };
            behavior.NeedIterationData += (sender, e) => e.DataSource = new ListDataReader<Sow>(new List<Sow> { new Sow { SOWNO = sowNo }, new Sow { SOWNO = sowNo + "-bis" } });
            request.RequestBehaviors.Add(behavior);
            BusinessResult<DocumentPackage> result = request.RequestData(dataBreaking ?? new DataBreakingParameters());
            Assert.True(result.IsSuccess);
            return result.Value;
        }

        // As the sow card service does it: the report, its unique fields and its iterations' rows come from the
        // request behavior's NeedData events; the document package that the renderer reads holds them.
        [Fact]
        public void RequestDataGathersTheRowsIntoTheDocumentPackage()
        {
            using (var reader = new DocumentPackageReader(RequestSowCard("SowCard", "FR-1001").ToStream()))
            using (var data = new MemoryStream())
            {
                reader.GetReportData("SowCard", data);
                string reportData = Encoding.UTF8.GetString(data.ToArray());
                Assert.Contains("Farm of the Hills", reportData);
                Assert.Contains("FR-1001", reportData);
                Assert.Contains("FR-1001-bis", reportData);
            }
        }

        // A request given a timeout that runs out while nobody listens to DataTimeout goes on to the end.
        [Fact]
        public void AnElapsedTimeoutWithoutHandlerStillGathersEveryRow()
        {
            var dataBreaking = new DataBreakingParameters { TimeOut = TimeSpan.FromTicks(1) };
            using (var reader = new DocumentPackageReader(RequestSowCard("SowCard", "FR-1001", dataBreaking).ToStream()))
            using (var data = new MemoryStream())
            {
                reader.GetReportData("SowCard", data);
                string reportData = Encoding.UTF8.GetString(data.ToArray());
                Assert.Contains("FR-1001", reportData);
                Assert.Contains("FR-1001-bis", reportData);
            }
        }

        // As the package provider writes it: a report's images go in before its data, so a later report's data
        // must land in the folder of its images.
        [Fact]
        public void DataAddedAfterItsImagesIsReadBackUnderItsReport()
        {
            string path = Path.GetTempFileName();
            try
            {
                using (var writer = DocumentPackageWriter.NewDocumentPackage(path))
                {
                    writer.AddReportData("SowCardA", new MemoryStream(Encoding.UTF8.GetBytes("A")));
                    writer.AddRessource("SowCardB", "logo", new MemoryStream(new byte[] { 1 }));
                    writer.AddRessource("SowCardC", "logo", new MemoryStream(new byte[] { 2 }));
                    writer.AddReportData("SowCardB", new MemoryStream(Encoding.UTF8.GetBytes("B")));
                    writer.AddReportData("SowCardC", new MemoryStream(Encoding.UTF8.GetBytes("C")));
                }
                using (var reader = new DocumentPackageReader(path))
                using (var data = new MemoryStream())
                {
                    reader.GetReportData("SowCardC", data);
                    Assert.Equal("C", Encoding.UTF8.GetString(data.ToArray()));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        // As the sow card screens render page after page: the package request asks for packages while its handler
        // leaves a context, merges them into one, and hands the renderer their reports in order.
        [Fact]
        public void PackagesRequestedPageAfterPageAreMergedForTheRenderer()
        {
            var pages = new Queue<DocumentPackage>(new[] { RequestSowCard("SowCardA", "FR-1001"), RequestSowCard("SowCardB", "FR-2001") });
            var behavior = new DocumentPackageRequestBehavior();
            behavior.NeedDocumentPackage += (sender, e) =>
            {
                e.Package = pages.Dequeue();
                e.Context = pages.Count > 0 ? new ReportDataContext() : null;
            };
            ((IBehavior)behavior).InitializeDocument(this, new DocumentEventArgs());

            var first = new NeedReportEventArgs();
            ((IRequestBehavior)behavior).NeedReport(this, first);
            var second = new NeedReportEventArgs();
            ((IRequestBehavior)behavior).NeedReport(this, second);

            Assert.True(first.BusinessResult.IsSuccess);
            Assert.Equal(new[] { "SowCardA", "SowCardB" }, new[] { first.ReportName, second.ReportName });
            Assert.False(first.IsDocumentCompleted);
            Assert.True(second.IsDocumentCompleted);
            Assert.NotNull(second.ReportStream);
        }
    }
}
