/*
 * Renaming every component of a native report must keep it loadable: a small report is written by
 * hand in the binary component format headed "TPF0", run through
 * NativeReportMerger.RenameAllOnReport into a second stream, and loaded back with
 * Report.LoadNative. Its single iteration must still hold one field bound to column SOWNO.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.Reporting.Data.NativeReport;
using Lanlavik.Reporting.Data.ReportDescription;
using Xunit;

namespace Lanlavik.Tests.Reporting
{
    public class NativeReportMergerTests
    {
        // A report file (.ifm, "TPF0" components): a form holding the body structure with an iteration SOWS, the
        // report naming that body, and the iterated field SOWNO.
        [Fact]
        public void RenamingAllOnAReportKeepsItsBodyAndFields()
        {
            var source = new MemoryStream();
            var writer = new BinaryWriter(source, Encoding.Default);
            // A short string is one length byte and then the text's bytes, so each name and value
            // written here must stay under 256 bytes.
            Action<string> shortString = text => { writer.Write((byte)text.Length); writer.Write(Encoding.Default.GetBytes(text)); };
            Action<string, string> stringProperty = (name, value) => { shortString(name); writer.Write((byte)6); shortString(value); };
            Action<string, string> identProperty = (name, value) => { shortString(name); writer.Write((byte)7); shortString(value); };
            writer.Write(Encoding.ASCII.GetBytes("TPF0"));
            // A component is written as class name, instance name, properties and a closing zero,
            // then its children and another closing zero.
            shortString("TForm"); shortString("SowCard"); writer.Write((byte)0);
            shortString("TRGStructure"); shortString("Body"); stringProperty("ParentReport", "Report"); writer.Write((byte)0);
            shortString("TRGIteration"); shortString("SOWS"); stringProperty("IterationName", "SOWS"); writer.Write((byte)0); writer.Write((byte)0);
            // Closes Body's children: SOWS sits inside the structure, while the report and the
            // field written next are children of the form.
            writer.Write((byte)0);
            shortString("TRGReport"); shortString("Report"); identProperty("Body", "Body"); writer.Write((byte)0); writer.Write((byte)0);
            shortString("TRGIterateField"); shortString("SOWNO"); stringProperty("ApplicationName", "SOWNO"); stringProperty("Iteration", "SOWS"); identProperty("DataType", "rgdtAlphanumeric"); writer.Write((byte)0); writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Flush();
            var result = new MemoryStream();

            new NativeReportMerger().RenameAllOnReport(source, result);

            // Rewound so that LoadNative starts reading at the signature.
            result.Position = 0;
            Iteration sows = Report.LoadNative(result).IterationChilds.Cast<Iteration>().Single();
            Assert.Equal(new[] { "SOWNO" }, sows.Fields.Cast<Field>().Select(field => field.DataColumnName));
        }
    }
}
