/*
 * Exchanges an iteration's current occurrence number with native code as text split by '%#&'.
 * Writing sends the handle followed by the iteration's description, design name and name. Reading
 * takes a true/false flag and, only when it is true, an occurrence number.
 */
using System;
using System.Globalization;
using System.Text;
using Lanlavik.Reporting.NativeInterop;
using Lanlavik.Reporting.Rendering.NativeInterop;

namespace Lanlavik.Reporting.Rendering.Internal
{
    internal class GetCurrentOccurrenceCommandArgs : SendedRenderCommandArgs
    {
        public Iteration Iteration { get; set; }

        public int OccurrenceNumber { get; set; }

        internal override void ReadFromSeparatedValue(string value)
        {
            // Split 'value' with '%#&' into its parts.
            var generateParams = value.Split(new[] { "%#&" }, StringSplitOptions.None);

            // When the flag is false, OccurrenceNumber keeps its previous value.
            var isOccurrenceNumberSetted = CommandArgs.GetTrueFalseValue(generateParams[0]);
            if (isOccurrenceNumberSetted)
            {
                // Read handled OccurrenceNumber.
                OccurrenceNumber = Convert.ToInt32(generateParams[1], CultureInfo.InvariantCulture);
            }
        }

        internal override string WriteToSeparatedValue(string printNativeObjectHandle)
        {
            var builder = new StringBuilder();
            // The base method returns the handle, so it comes first: for example
            // 'H%#&desc%#&design%#&name'.
            builder.Append(base.WriteToSeparatedValue(printNativeObjectHandle));
            builder.Append("%#&"); builder.Append(this.Iteration.Description);
            builder.Append("%#&"); builder.Append(this.Iteration.DesignName);
            builder.Append("%#&"); builder.Append(this.Iteration.Name);

            return builder.ToString();
        }
    }
}
