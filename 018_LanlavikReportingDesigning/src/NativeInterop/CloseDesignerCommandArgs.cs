/*
 * Parses a native close command's payload into a title and a path, and replies only with the
 * yes/no encoding of whether a handler took the close.
 */
using System;
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Designing.NativeInterop
{
    public class CloseDesignerCommandArgs : ReceivedDesignerCommandArgs
    {
        public string DesignReportTitle { get; private set; }
        public string DesignReportFilePath { get; private set; }

        internal override void ReadFromSeparatedValue(string value, NativeDesigner nativeDesigner)
        {
            if (nativeDesigner == null) { throw new ArgumentException("This eventArgs ('CloseDesignerCommandArgs') must be receive a 'NativeDesigner' object.", "nativeDesigner"); }
            // Fields are split on the literal token %#&, so the payload a%#&b gives title a and
            // path b. A payload without the token has no Columns[1] and throws.
            String[] Columns = value.Split(new String[] { "%#&" }, StringSplitOptions.None);
            DesignReportTitle = Columns[0];
            DesignReportFilePath = Columns[1];
        }

        internal override string WriteToSeparatedValue(bool isHandled)
        {
            return GetYesNoValue(isHandled);
        }
    }
}
