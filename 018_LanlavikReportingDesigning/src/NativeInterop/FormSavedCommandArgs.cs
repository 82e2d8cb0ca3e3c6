/*
 * Parses a native save notification into a title and a path the same way the close command does.
 * It then builds a reply from a yes/no value for whether a handler took the notification and, only
 * when it did, a second yes/no value taken from Saved.
 */
using System;
using System.Text;
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Designing.NativeInterop
{
    public class FormSavedCommandArgs : ReceivedDesignerCommandArgs
    {
        public string DesignReportTitle { get; private set; }
        public string DesignReportFilePath { get; private set; }

        /// <summary>
        /// Permet retourner si le réceptionneur a enregistrer le rapport de façon personnalisé.
        /// </summary>
        public bool Saved { get; set; }

        internal override void ReadFromSeparatedValue(string value, NativeDesigner nativeDesigner)
        {
            if (nativeDesigner == null) { throw new ArgumentException("This eventArgs ('FormSavedCommandArgs') must be receive a 'NativeDesigner' object.", "nativeDesigner"); }
            String[] Columns = value.Split(new String[] { "%#&" }, StringSplitOptions.None);
            DesignReportTitle = Columns[0];
            DesignReportFilePath = Columns[1];
        }

        /// <summary>
        /// An unhandled reply is a single value and ignores Saved. A handled reply is two values
        /// joined by %#&amp;, the same token used when parsing.
        /// </summary>
        internal override string WriteToSeparatedValue(bool isHandled)
        {
            StringBuilder Response = new StringBuilder();

            Response.Append(GetYesNoValue(isHandled));

            if (isHandled)
            {
                Response.Append("%#&");
                Response.Append(GetYesNoValue(this.Saved));
            }

            return Response.ToString();
        }
    }
}
