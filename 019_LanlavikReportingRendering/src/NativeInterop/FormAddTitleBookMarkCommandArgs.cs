using System;
using System.Text;
using Lanlavik.Reporting.NativeInterop;
using Lanlavik.Reporting.Rendering.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Proides the type of the event 'FormAddTitleBookMark'.
    /// </summary>
    public class FormAddTitleBookMarkCommandArgs : ReceivedRenderCommandArgs
    {
        /// <summary>
        /// Gets or sets the bookMark for the bookMark'TrgForm'.
        /// </summary>
        public string TitleBookMark { get; set; }

        /// <summary>
        /// Parts: three handles then the title; fewer than four parts throws.
        /// </summary>
        internal override void ReadFromSeparatedValue(string value, NativeReporting nativeReporting)
        {
            if (nativeReporting == null)
            {
                throw new ArgumentException("This eventArgs ('FormAddTitleBookMarkCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
            }

            // Split 'value' with '%#&' into its parts.
            var generateParams = value.Split(new[] { "%#&" }, StringSplitOptions.None);

            this.GeneratingInterface = new GeneratingInterface(nativeReporting, generateParams[0]);
            this.NativeGeneratingRunner = new NativeGeneratingRunner(nativeReporting, generateParams[1]);
            this.Print = new Print(nativeReporting, generateParams[2]);

            // Read handled TitleBookMark.
            this.TitleBookMark = generateParams[3];
        }

        /// <summary>
        /// The title is sent back only when handled, so an unhandled reply keeps the native title.
        /// </summary>
        internal override string WriteToSeparatedValue(bool isHandled)
        {
            var builder = new StringBuilder();

            // Set handled IsHandled.
            builder.Append(CommandArgs.GetYesNoValue(isHandled));

            if (isHandled == true)
            {
                // Set handled TitleBookmark.
                builder.Append("%#&"); builder.Append(this.TitleBookMark);
            }

            return builder.ToString();
        }
    }
}
