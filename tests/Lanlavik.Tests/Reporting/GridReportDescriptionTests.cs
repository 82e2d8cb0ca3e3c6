/*
 * Serializes a two-column grid description to a temporary file and hands its path to the native
 * report engine. It then loads the report file the engine returns and checks that the report's
 * single iteration lists one field per column, in column order.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.Win32;
using Xunit;

namespace Lanlavik.Tests.Reporting
{
    public class GridReportDescriptionTests
    {
        // As a grid prints (TabularReportManager.CreateIFM): the render sends the engine its grid's description,
        // serialized to a file, and loads the report file the engine answers with; the rows then come from the
        // grid's data columns, which the report's iterated fields name.
        [Fact]
        public void TheEngineAnswersAGridDescriptionWithAReportOfItsColumns()
        {
            var description = new TabularReportDescription();
            description.Columns.Add(new TabularColumnReportDescription { PropertyName = "SowNumber", Header = "Sow", DataType = ColumnDataType.AlphaNum, Width = 80 });
            description.Columns.Add(new TabularColumnReportDescription { PropertyName = "Parity", Header = "Parity", DataType = ColumnDataType.Num, Width = 40 });
            string descriptionPath = Path.GetTempFileName();
            // The engine receives only the file's path, so the description must be on disk before
            // the call.
            File.WriteAllText(descriptionPath, SerializeHelper.Serialize(description), Encoding.UTF8);
            try
            {
                DynamicImportDllInterop engine;
                // Binds engine to the native library found at the default report DLL path; both
                // calls below go through that binding.
                UnmanagedLibrary.SetLibraryByName(out engine, NativeReportPath.DefaultNativeReportDllPath);
                IntPtr result = IntPtr.Zero, outBusinessResult = IntPtr.Zero;
                // The call's return value goes through Check before result is read. On success,
                // result holds a string with the path of the generated report file.
                engine.Check(engine.ManagedWorldToNativeObject(0, "GetReportDescriptionStream", descriptionPath, string.Empty, ref result, ref outBusinessResult));
                string reportPath = DynamicImportDllInterop.PtrToString(result);

                // DeleteOnClose removes the engine's report file when the stream is disposed, so
                // only the description file needs the cleanup in finally.
                using (var reportStream = new FileStream(reportPath, FileMode.Open, FileAccess.Read, FileShare.None, 1, FileOptions.DeleteOnClose))
                {
                    Report report = Report.LoadNative(reportStream);
                    Iteration rows = report.IterationChilds.Cast<Iteration>().Single();
                    // Field order must follow column order: SowNumber, then Parity.
                    Assert.Equal(new[] { "SowNumber", "Parity" }, rows.Fields.Cast<Field>().Select(field => field.DataColumnName));
                }
            }
            finally
            {
                File.Delete(descriptionPath);
            }
        }
    }
}
