/*
 * Reads and writes the print job's properties through the native engine. Get and Set build the
 * command name from the property ("Print.Get" or "Print.Set" plus its name) and always send the
 * job's handle. Typed accessors convert on top of them: booleans through CommandArgs ("1" or "0"),
 * and numbers as invariant text.
 */
using System;
using System.Globalization;
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// The native half of the print job: each property is read or written by a command sent to
    /// the engine with the job's handle ("handle" to read, "handle%#&amp;value" to write).
    /// </summary>
    public partial class Print
    {
        private string Get(string property)
        {
            // For example, Get("PageNumber") sends the command "Print.GetPageNumber" with the
            // handle as its only argument.
            return _nativeReporting.InternalExecuteToNativeWorld("Print.Get" + property, _nativeObjectHandle);
        }

        private void Set(string property, string value)
        {
            // Set("PageNumber", "3") sends "Print.SetPageNumber" with "handle%#&3".
            _nativeReporting.InternalExecuteToNativeWorld("Print.Set" + property, _nativeObjectHandle + CommandArgs.SEPARATORSTR + value);
        }

        private bool GetIsCanceled()
        {
            // Any reply other than "1", including an empty one, reads as false.
            return CommandArgs.GetTrueFalseValue(Get("IsCanceled"));
        }

        private void SetIsCanceled(bool value)
        {
            Set("IsCanceled", CommandArgs.GetYesNoValue(value));
        }

        private string GetCurrencyDisplayFormat()
        {
            return Get("CurrencyDisplayFormat");
        }

        private void SetCurrencyDisplayFormat(string value)
        {
            Set("CurrencyDisplayFormat", value);
        }

        private GenerateDestination GetDestination()
        {
            // The reply is parsed as an invariant integer and cast to the enum without a check; a
            // null reply gives 0, and an empty one throws FormatException.
            return (GenerateDestination)Convert.ToInt32(Get("Destination"), CultureInfo.InvariantCulture);
        }

        private int GetPageNumber()
        {
            return Convert.ToInt32(Get("PageNumber"), CultureInfo.InvariantCulture);
        }

        private void SetPageNumber(int value)
        {
            // Invariant text keeps the number's form independent of the user's culture, matching
            // the invariant parse in GetPageNumber.
            Set("PageNumber", value.ToString(CultureInfo.InvariantCulture));
        }

        private bool GetIsPrePrinted()
        {
            return CommandArgs.GetTrueFalseValue(Get("IsPrePrinted"));
        }
    }
}
