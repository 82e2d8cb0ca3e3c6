using System;
using System.Globalization;
using System.Text;
using Lanlavik.Reporting.NativeInterop;
using Lanlavik.Reporting.Rendering.NativeInterop;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Proides the type of the event 'GenerationStep'.
    /// </summary>
    public class GenerationStepCommandArgs : ReceivedRenderCommandArgs
    {
        /// <summary>
        /// Gets a boolean that indicates whether the generation
        /// is done in the preview or not.
        /// </summary>
        public bool GenerationOnPreview { get; private set; }

        /// <summary>
        /// Gets the current step of the native 'Print'.
        /// </summary>
        public GenerationStep GenerationStep { get; private set; }

        /// <summary>
        /// Gets a boolean that indicates whether the generation
        /// is done for exporting in pdf format.
        /// </summary>
        public bool PdfExportGeneration { get; private set; }

        /// <summary>
        /// Gets the pdf export file path.
        /// </summary>
        public string PdfExportFilePath { get; private set; }

        /// <summary>
        /// Gets the number of the report that the generation
        /// is doing.
        /// </summary>
        public int ReportNumber { get; private set; }

        /// <summary>
        /// Gets the current preview page count.
        /// </summary>
        public int PreviewReportsPageCount { get; private set; }

        /// <summary>
        /// Gets the current total page count.
        /// </summary>
        public int TotalPageCount { get; private set; }

        /// <summary>
        /// Gets the name of the current sender object.
        /// </summary>
        public string SenderName { get; private set; }

        /// <summary>
        /// Gets or sets page title of the current generation.
        /// </summary>
        public string PageTitle { get; set; }

        /// <summary>
        /// Parts zero to six are required; later groups are optional and read only if present, so
        /// shorter messages still parse.
        /// </summary>
        internal override void ReadFromSeparatedValue(string value, NativeReporting nativeReporting)
        {
            if (nativeReporting == null)
            {
                throw new ArgumentException("This eventArgs ('GenerationStepCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
            }

            // Split 'value' with '%#&' into its parts.
            var generateParams = value.Split(new[] { "%#&" }, StringSplitOptions.None);

            this.GeneratingInterface = new GeneratingInterface(nativeReporting, generateParams[0]);
            this.NativeGeneratingRunner = new NativeGeneratingRunner(nativeReporting, generateParams[1]);
            this.Print = new Print(nativeReporting, generateParams[2]);

            // Read handled GenerationOnPreview.
            this.GenerationOnPreview = CommandArgs.GetTrueFalseValue(generateParams[3]);

            // Read handled GenerationStep.
            this.GenerationStep = (GenerationStep)Convert.ToInt32(generateParams[4], CultureInfo.InvariantCulture);

            // Read handled PdfGeneration option.
            this.PdfExportGeneration = CommandArgs.GetTrueFalseValue(generateParams[5]);

            // Read handled PdfExportFilePath option.
            this.PdfExportFilePath = generateParams[6];

            // Dynamically check the length of array of parts.
            const int minLength = 10;
            // ReportNumber and both page counts are read together, only when all three are
            // present; otherwise they stay zero.
            if (generateParams.Length >= minLength)
            {
                // Read handled ReportNumber.
                this.ReportNumber = Convert.ToInt32(generateParams[7], CultureInfo.InvariantCulture);

                // Read handled PreviewReportsPageCount.
                this.PreviewReportsPageCount = Convert.ToInt32(generateParams[8], CultureInfo.InvariantCulture);

                // Read handled TotalPageCount.
                this.TotalPageCount = Convert.ToInt32(generateParams[9], CultureInfo.InvariantCulture);
            }

            if (generateParams.Length >= 11)
            {
                // Read handled SenderName.
                this.SenderName = generateParams[10];
            }

            if (generateParams.Length >= 12)
            {
                // Read handled PageTitle.
                this.PageTitle = generateParams[11];
            }
        }

        /// <summary>
        /// Unlike other replies, PageTitle is sent even when not handled; a null title writes
        /// nothing after the separator.
        /// </summary>
        internal override string WriteToSeparatedValue(bool isHandled)
        {
            var builder = new StringBuilder();

            // Set handled IsHandled.
            builder.Append(CommandArgs.GetYesNoValue(isHandled));

            // Set handled PageTitle.
            builder.Append("%#&");
            builder.Append(this.PageTitle);

            return builder.ToString();
        }
    }
}
