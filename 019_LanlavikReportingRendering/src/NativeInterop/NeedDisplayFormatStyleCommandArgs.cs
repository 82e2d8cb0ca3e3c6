using System;
using System.Globalization;
using System.Text;
using Lanlavik.Reporting.NativeInterop;
using Lanlavik.Reporting.Rendering.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Proides the type of the event 'NeedDisplayFormatStyle'.
    /// </summary>
    public class NeedDisplayFormatStyleCommandArgs : ReceivedRenderCommandArgs
    {
        /// <summary>
        /// Gets the type of the DisplayFormat.
        /// </summary>
        public DataType DataType { get; private set; }

        /// <summary>
        /// Gets the index of the bookMark in the list.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Gets of sets a value that indicates if there are a style
        /// for this bookMark.
        /// </summary>
        public bool IsExist { get; set; }

        /// <summary>
        /// Gets or sets the style to apply.
        /// </summary>
        public string Style { get; set; }

        /// <summary>
        /// Gets or sets the DisplayFormat for the bookMark.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Only the data type and index are read; there are no handle parts, so nativeReporting is
        /// only checked.
        /// </summary>
        internal override void ReadFromSeparatedValue(string value, NativeReporting nativeReporting)
        {
            if (nativeReporting == null)
            {
                throw new ArgumentException("This eventArgs ('NeedDisplayFormatStyleCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
            }

            // Split 'value' with '%#&' into its parts.
            var generateParams = value.Split(new[] { "%#&" }, StringSplitOptions.None);

            // Read handled DataType.
            this.DataType = (DataType)Convert.ToInt32(generateParams[0], CultureInfo.InvariantCulture);

            // Read handled Index.
            this.Index = Convert.ToInt32(generateParams[1], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// IsExist, Style and Description are sent only when handled, in that fixed order.
        /// </summary>
        internal override string WriteToSeparatedValue(bool isHandled)
        {
            var builder = new StringBuilder();

            // Set handled IsHandled.
            builder.Append(CommandArgs.GetYesNoValue(isHandled));

            if (isHandled == true)
            {   
                // Set handled IsExist, Style and Description.
                builder.Append("%#&"); builder.Append(CommandArgs.GetYesNoValue(this.IsExist));
                builder.Append("%#&"); builder.Append(this.Style);
                builder.Append("%#&"); builder.Append(this.Description);
            }

            return builder.ToString();
        }
    }
}
