using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Provides type of events which are Need callback.
    /// This type provides some handy properties and send methods for
    /// this type of events.
    /// </summary>
    public class InitRenderCommandArgs : CommandArgs
    {
        /// <summary>
        /// Marker between generate parameters and business parameters, wrapped in "%#&amp;" on both
        /// sides.
        /// </summary>
        public const string SeparatorFormat = "RenderAndProjetsSettingsSeparator";
        /// <summary>
        /// Gets the generate see <see cref="GeneratingInterface"/>.
        /// </summary>
        public object NativeGeneratingRunner { get; protected set; }

        /// <summary>
        /// Gets the current generate parameters.
        /// </summary>
        public string GenerateParams { get; protected set; }

        /// <summary>
        /// Gets the action of the current generation.
        /// </summary>
        public NativeGenerateAction NativeGenerateAction { get; protected set; }

        /// <summary>
        /// Only for Report 'NeedReportFilePath', is the index
        /// of the report need and command you need to filter
        /// the command to the wanted report.
        /// </summary>
        public int ReportIndexNeed { get; internal set; }

        /// <summary>
        /// Only for Report 'NeedReportFilePath', is the param of the
        /// business parameters.
        /// </summary>
        public string BusinessParams { get; protected set; }

        /// <summary>
        /// Gets or sets the FilePath in which find the wanted Report.
        /// </summary>
        public string ReportFilePath { get; set; }

        /// <summary>
        /// Get or set the return of the data trait in intercepted by the runner.
        /// </summary>
        public BusinessResult BusinessResult { get; set; }

        /// <summary>
        /// Initialized a new instacen of the type 'InitRenderCommandArgs'
        /// </summary>
        public InitRenderCommandArgs()
        {
            this.NativeGeneratingRunner = null;
            this.GenerateParams = string.Empty;
            this.ReportIndexNeed = 0;
            this.BusinessParams = string.Empty;
            this.ReportFilePath = string.Empty;
            this.BusinessResult = new BusinessResult();
        }

        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.IndexOf(System.String,System.StringComparison)")]
        internal virtual void ReadFromSeparatedValue(string value, NativeReporting nativeReporting)
        {
            if (nativeReporting == null)
            {
                throw new ArgumentException("This eventArgs ('NeedBackgroundCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
            }

            // Split 'value' with '%#&' into its parts.
            var generateParams = value.Split(new[] { "%#&" }, StringSplitOptions.None);

            // This property is typed object and holds a GeneratingInterface proxy.
            this.NativeGeneratingRunner = new GeneratingInterface(nativeReporting, generateParams[0]);

            // Read handled NativeGenerateAction.
            if (generateParams[1] == NativeGenerateAction.Preview.ToString())
            {
                this.NativeGenerateAction = NativeGenerateAction.Preview;
            }
            else if (generateParams[1] == NativeGenerateAction.Edit.ToString())
            {
                this.NativeGenerateAction = NativeGenerateAction.Edit;
            }
            else if (generateParams[1] == NativeGenerateAction.Print.ToString())
            {
                this.NativeGenerateAction = NativeGenerateAction.Print;
            }
            else
            {
                // Any action text not matching Preview, Edit or Print is taken as Export.
                this.NativeGenerateAction = NativeGenerateAction.Export;
            }

            // Read handled ReportIndexNeed.
            int reportIndexNeed = 0;
            // A missing or non-numeric index falls back to zero.
            if (string.IsNullOrEmpty(generateParams[2]) || int.TryParse(generateParams[2], out reportIndexNeed) == false)
            {
                this.ReportIndexNeed = 0;
            }
            else
            {
                this.ReportIndexNeed = reportIndexNeed;
            }

            // Set handled GenerateParams.
            this.GenerateParams = value.Substring(generateParams[0].Length + "%#&".Length + generateParams[1].Length + "%#&".Length + generateParams[2].Length + "%#&".Length);

            string separatorValue = string.Format(CultureInfo.InvariantCulture, "{0}{1}{0}", "%#&", SeparatorFormat);
            int separatorStartIndex = this.GenerateParams.IndexOf(separatorValue,
                                                                  StringComparison.InvariantCultureIgnoreCase);

            // Index zero is not matched, so a separator at the very start leaves BusinessParams
            // empty and the marker stays in GenerateParams.
            if (separatorStartIndex > 0)
            {
                // Read handled BusinessParams
                this.BusinessParams = this.GenerateParams.Substring(separatorStartIndex + separatorValue.Length);

                // Read handled GenerateParams.
                this.GenerateParams = this.GenerateParams.Substring(0,separatorStartIndex);
            }
            else
            {
                // BusinessParams is empty otherwise.
                this.BusinessParams = string.Empty;
            }
            
            // ReportFilePath is empty by default.
            this.ReportFilePath = string.Empty;
        }

        /// <summary>
        /// Reply is the yes/no flag, then the report path only when handled.
        /// </summary>
        internal virtual string WriteToSeparatedValue(bool isHandled)
        {
            var builder = new StringBuilder();

            // Set handled IsHandled option.
            builder.Append(CommandArgs.GetYesNoValue(isHandled));

            if (isHandled == true)
            {
                // Set handled ReportFilePath option.
                builder.Append("%#&");
                builder.Append(this.ReportFilePath);
            }

            return builder.ToString();
        }
    }
}
