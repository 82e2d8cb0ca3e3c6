// Stand-in for the native report engine NativeReport.dll (the renderer that the reporting interop loads through
// DynamicImportDllInterop, type "TNRInterop"): the engine's exports, as public static methods that
// UnmanagedLibrary binds when the file is a .NET assembly. It shows nothing and prints nothing. A render
// (Export, ExportToPdf, ExportToImage, Print, Preview) asks the managed side for its report (NeedReport), reads
// the report's iterations and fields from the report file, asks the managed side for each value as the engine
// does (NeedIteration for each occurrence, NeedFieldData for each field), and writes the file that the caller
// asked for (the export path): the report's name, then one line per row of values, tab separated.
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
                NativeObject nativeObject = _objects[id];
                string answer;
                switch (command)
                {
                    case "Export":
                    case "ExportToPdf":
                    case "ExportToImage":
                    case "Print":
                    case "Preview":
                        answer = Render(nativeObject, arguments);
                        break;
                    case "GetReportDescriptionStream":
                        answer = "0" + Separator + "The report engine stand-in does not build report descriptions.";
                        break;
                    default:
                        answer = PrintValue(nativeObject, command, arguments);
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
            string exportFilePath = parameters.Length > 32 ? parameters[32] : string.Empty;

            string[] report = CallManaged(nativeObject, "NeedReport", "0");
            if (report[0] == "1" && report.Length > 2 && !string.IsNullOrEmpty(report[2]))
                reportFilePath = report[2];
            if (report[0] == "1" && report.Length > 7 && !string.IsNullOrEmpty(report[7]))
                exportFilePath = report[7];

            var lines = new List<string> { Path.GetFileNameWithoutExtension(reportFilePath) };
            ReportFile reportFile = ReportFile.Read(reportFilePath);
            if (reportFile.UniqueFields.Count > 0)
                lines.Add(string.Join("\t", reportFile.UniqueFields.Select(field => NeedFieldData(nativeObject, string.Empty, field, 0))));
            foreach (KeyValuePair<string, List<string>> iteration in reportFile.Iterations)
            {
                for (int occurrence = 1; NeedIteration(nativeObject, iteration.Key, occurrence); occurrence++)
                    lines.Add(string.Join("\t", iteration.Value.Select(field => NeedFieldData(nativeObject, iteration.Key, field, occurrence))));
            }

            if (!string.IsNullOrEmpty(exportFilePath))
                File.WriteAllLines(exportFilePath, lines, Encoding.UTF8);
            return "1";
        }

        private static bool NeedIteration(NativeObject nativeObject, string iteration, int occurrence)
        {
            string[] answer = CallManaged(nativeObject, "NeedIteration", string.Join(Separator, "0", "0", iteration, iteration, iteration, occurrence.ToString(CultureInfo.InvariantCulture), "0", "0"));
            return answer[0] == "1" && answer.Length > 1 && answer[1] == "1";
        }

        /// <summary>
        /// Asks for one field's value as text (a user data field: kind 11, alphanumeric: type 1).
        /// </summary>
        private static string NeedFieldData(NativeObject nativeObject, string iteration, string field, int occurrence)
        {
            string[] answer = CallManaged(nativeObject, "NeedFieldData", string.Join(Separator,
                "0", "0", iteration, iteration, iteration, "1", field, string.Empty, "0", "0", "11", field, "0", "1", string.Empty, string.Empty, string.Empty, "0", "0", "0"));
            return answer[0] == "1" && answer.Length > 2 ? answer[2] : string.Empty;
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
