// Stand-in for the native report engine NativeReport.dll (the renderer that the reporting interop loads through
// DynamicImportDllInterop, type "TNRInterop"): the engine's exports, as public static methods that
// UnmanagedLibrary binds when the file is a .NET assembly. It shows nothing and prints nothing. A render
// (Export, ExportToPdf, ExportToImage, Print, Preview) takes its first report from the render's parameters (the
// report that the managed side loaded before the render), reads the report's unique fields and iterations from
// the report file, asks the managed side for each value as the engine does (NeedIteration for each occurrence,
// an iteration inside another for each of that one's occurrences, NeedFieldData for each field with its kind and
// type), then asks for the next report (NeedReport) while the managed side says there is more, and writes the
// file that the caller asked for (the export path): for each report, a line of its unique fields' values, then
// one line per occurrence with the values of its iteration's fields, tab separated. GetReportDescriptionStream
// answers with the report file that it writes for a tabular report's description.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace NativeReport
{
    public static class NativeReportEngine
    {
        private const string Separator = "%#&";

        private delegate uint NativeWorldToManagedObject(uint nativeObjectHostUniqueId, StringBuilder command, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder arguments, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder inBusinessResult, ref IntPtr result, ref IntPtr outBusinessResult);

        private sealed class NativeObject
        {
            public uint HostId;
            public NativeWorldToManagedObject CallBack;
            public readonly Dictionary<string, string> PrintValues = new Dictionary<string, string>();
        }

        private static readonly Dictionary<uint, NativeObject> _objects = new Dictionary<uint, NativeObject>();
        private static uint _lastConnector;
        private static string _lastException = string.Empty;

        public static bool CanHandleUnicode()
        {
            return true;
        }

        public static int InitializeLibrary()
        {
            return 0;
        }

        public static int InitializeLibraryEx(IntPtr bdeFinalizationCallback)
        {
            return 0;
        }

        public static int FinalizeLibrary()
        {
            _objects.Clear();
            return 0;
        }

        public static int HideWelcome()
        {
            return 0;
        }

        public static int CreateNativeObject(string typeName, uint nativeObjectHostUniqueId, IntPtr nativeWorldToManagedWorldFunction, ref uint nativeObjectConnectorPointer, ref UIntPtr nativeObjectPointer)
        {
            _lastConnector++;
            _objects[_lastConnector] = new NativeObject
            {
                HostId = nativeObjectHostUniqueId,
                CallBack = (NativeWorldToManagedObject)Marshal.GetDelegateForFunctionPointer(nativeWorldToManagedWorldFunction, typeof(NativeWorldToManagedObject))
            };
            nativeObjectConnectorPointer = _lastConnector;
            nativeObjectPointer = new UIntPtr(_lastConnector);
            return 0;
        }

        public static int FreeNativeObject(UIntPtr nativeControlPointer)
        {
            _objects.Remove(nativeControlPointer.ToUInt32());
            return 0;
        }

        /// <summary>
        /// The engine has no window: the handle is zero.
        /// </summary>
        public static int GetHwndOfNativeControl(UIntPtr nativeControlPointer, IntPtr parentHandle, ref IntPtr hwndOfNativeControl)
        {
            hwndOfNativeControl = IntPtr.Zero;
            return 0;
        }

        public static int Win32MsgManagedWorldToNativeObject(uint id, IntPtr hwnd, int message, IntPtr lParam, IntPtr wParam, ref int handled)
        {
            return 0;
        }

        public static int GetLastException(ref StringBuilder result)
        {
            result.Append("<ExternalExceptionFromNativeWorld ClassName=\"ENativeReport\" Message=\"")
                  .Append(SecurityElement.Escape(_lastException))
                  .Append("\" Abort=\"false\" NativeErrorBoxAlreadyShown=\"false\" />");
            return 0;
        }

        public static int ManagedWorldToNativeObject(uint id, string command, string arguments, string inBusinessResult, ref IntPtr result, ref IntPtr outBusinessResult)
        {
            try
            {
                string answer;
                switch (command)
                {
                    case "Export":
                    case "ExportToPdf":
                    case "ExportToImage":
                    case "Print":
                    case "Preview":
                        answer = Render(_objects[id], arguments);
                        break;
                    case "GetReportDescriptionStream":
                        answer = ReportFile.WriteTabular(arguments);
                        break;
                    default:
                        answer = PrintValue(_objects[id], command, arguments);
                        break;
                }
                result = Marshal.StringToHGlobalUni(answer);
                return 0;
            }
            catch (Exception exception)
            {
                _lastException = exception.Message;
                return 1;
            }
        }

        /// <summary>
        /// The print job's values (Print.GetX / Print.SetX with "handle[%#&amp;value]"), kept per object.
        /// </summary>
        private static string PrintValue(NativeObject nativeObject, string command, string arguments)
        {
            string[] values = (arguments ?? string.Empty).Split(new[] { Separator }, StringSplitOptions.None);
            if (command.StartsWith("Print.Set", StringComparison.Ordinal) && values.Length > 1)
            {
                nativeObject.PrintValues[command.Substring("Print.Set".Length)] = values[1];
                return string.Empty;
            }
            string value;
            if (command.StartsWith("Print.Get", StringComparison.Ordinal) && nativeObject.PrintValues.TryGetValue(command.Substring("Print.Get".Length), out value))
                return value;
            return command.StartsWith("Print.Get", StringComparison.Ordinal) ? "0" : string.Empty;
        }

        private static string Render(NativeObject nativeObject, string generateParamsPath)
        {
            string[] parameters = File.ReadAllText(generateParamsPath).Split(new[] { Separator }, StringSplitOptions.None);
            string reportFilePath = parameters[0];
            string defaultExportFilePath = parameters.Length > 32 ? parameters[32] : string.Empty;
            string exportFilePath = defaultExportFilePath;

            var exports = new Dictionary<string, List<string>>();
            while (true)
            {
                if (!string.IsNullOrEmpty(reportFilePath))
                {
                    List<string> lines;
                    if (!exports.TryGetValue(exportFilePath, out lines))
                        exports[exportFilePath] = lines = new List<string>();
                    RenderReport(nativeObject, ReportFile.Read(reportFilePath), lines);
                }

                // The next report of the document (-1: the one after, in order); "1" in the second place means
                // there is one, whose file the third place gives.
                string[] report = CallManaged(nativeObject, "NeedReport", "-1");
                if (report[0] != "1" || report.Length < 3 || report[1] != "1")
                    break;
                reportFilePath = report[2];
                exportFilePath = report.Length > 7 && !string.IsNullOrEmpty(report[7]) ? report[7] : defaultExportFilePath;
            }

            foreach (KeyValuePair<string, List<string>> export in exports.Where(export => export.Key.Length > 0))
                File.WriteAllLines(export.Key, export.Value, Encoding.UTF8);
            return "1";
        }

        private static void RenderReport(NativeObject nativeObject, ReportFile reportFile, List<string> lines)
        {
            if (reportFile.UniqueFields.Count > 0)
                lines.Add(string.Join("\t", reportFile.UniqueFields.Select(field => NeedFieldData(nativeObject, null, field))));
            foreach (ReportIteration iteration in reportFile.Iterations)
                RenderIteration(nativeObject, iteration, lines);
        }

        private static void RenderIteration(NativeObject nativeObject, ReportIteration iteration, List<string> lines)
        {
            for (int occurrence = 1; NeedIteration(nativeObject, iteration, occurrence); occurrence++)
            {
                if (iteration.Fields.Count > 0)
                    lines.Add(string.Join("\t", iteration.Fields.Select(field => NeedFieldData(nativeObject, iteration, field))));
                foreach (ReportIteration child in iteration.Iterations)
                    RenderIteration(nativeObject, child, lines);
            }
        }

        private static bool NeedIteration(NativeObject nativeObject, ReportIteration iteration, int occurrence)
        {
            string[] answer = CallManaged(nativeObject, "NeedIteration", string.Join(Separator,
                "0", "0", iteration.Name, iteration.DesignName, iteration.Name, occurrence.ToString(CultureInfo.InvariantCulture), "0", "0"));
            return answer[0] == "1" && answer.Length > 1 && answer[1] == "1";
        }

        /// <summary>
        /// Asks for one field's value with the kind and the type that the report file gives it (no iteration for a
        /// unique field), sending an empty value of that type (a number's is 0); a list box's value is its wording.
        /// </summary>
        private static string NeedFieldData(NativeObject nativeObject, ReportIteration iteration, ReportField field)
        {
            string iterationName = iteration != null ? iteration.Name : string.Empty;
            string iterationDesignName = iteration != null ? iteration.DesignName : string.Empty;
            string dataType = field.DataType.ToString(CultureInfo.InvariantCulture);
            string[] answer = CallManaged(nativeObject, "NeedFieldData", string.Join(Separator,
                "0", "0", iterationName, iterationDesignName, iterationName, dataType, field.Name, string.Empty, "0", "0",
                field.Kind.ToString(CultureInfo.InvariantCulture), field.Name, "0", dataType, field.DataType == 2 ? "0" : string.Empty, string.Empty, string.Empty, "0", "0", "0"));
            if (answer[0] != "1" || answer.Length < 3)
                return string.Empty;
            return answer[1] == "6" && answer.Length > 3 && !string.IsNullOrEmpty(answer[3]) ? answer[3] : answer[2];
        }

        private static string[] CallManaged(NativeObject nativeObject, string command, string arguments)
        {
            IntPtr result = IntPtr.Zero;
            IntPtr outBusinessResult = IntPtr.Zero;
            uint code = nativeObject.CallBack(nativeObject.HostId, new StringBuilder(command), new StringBuilder(arguments), new StringBuilder(), ref result, ref outBusinessResult);
            string answer = result == IntPtr.Zero ? string.Empty : Marshal.PtrToStringUni(result);
            if (result != IntPtr.Zero)
                Marshal.FreeHGlobal(result);
            if (outBusinessResult != IntPtr.Zero)
                Marshal.FreeHGlobal(outBusinessResult);
            if (code != 0)
                throw new InvalidOperationException(command + " failed on the managed side.");
            return answer.Split(new[] { Separator }, StringSplitOptions.None);
        }
    }
}
