using System;
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Defines the commands to receive on a 'NEEDNATIVEREPORT' event
    /// </summary>
    public class NeedNativeReportCommandArgs : ReceivedRenderCommandArgs
    {
        #region Properties
        /// <summary>
        /// Read obly the property indicating the index of the needed design
        /// </summary>
        public int ReportIndexNeed { get; internal set; }
        /// <summary>
        /// Read obly the property indicating the need to remount the design
        /// </summary>
        public bool ForceReloadReport { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the document is completed.
        /// </summary>
        public bool IsDocumentCompleted { get; set; }

        /// <summary>
        /// Gets or sets the report design absolute file path to give to the engine.
        /// </summary>
        public string ReportFilePath { get; set; }

        /// <summary>
        /// Gets or sets the boolean variable to know if the report is in a multi-pass generation process
        /// </summary>
        public bool MultiPass { get; set; }

        /// <summary>
        /// Gets or sets the start label, if it is not defined (-1) the start label is always 0.
        /// </summary>
        /// <value>
        /// The start label.
        /// </value>
        public int StartLabelNumber { get; set; }

        /// <summary>
        /// Gets or sets the start page number, if it is not defined (-1) the start page is always 0.
        /// </summary>
        public int StartPageNumber { get; set; }

        /// <summary>
        /// Gets or sets the first page side ( current, recto, verso ) to generate.
        /// </summary>
        public FirstPageSide RectoVerso { get; set; }

        /// <summary>
        /// Gets and sets the additional file path to export in a compatible format (for export with the mail, i.e EXCEL or PDF)
        /// </summary>
        public string ExportFilePath { get; set; }

        /// <summary>
        /// Gets and sets the boolean value indicating whether or not the export will generate several files <br />
        /// For example if we export a report in JPEG we can export in separated file by page (if the value is false) <br />
        /// <see cref="ExportFileType.JPEG"/>
        /// <see cref="ExportFileType.BMP"/>
        /// <see cref="ExportFileType.PNG"/>
        /// <see cref="ExportFileType.TIF"/>
        /// </summary>
        /// <value>if true, all formats supported will be exported in one passe, for one pages we keep the same format and for several pages we export a zipped file.</value>
        public bool DoNotGenerateMultiFile { get; set; }

        /// <summary>
        /// Gets and sets the type of export file.
        /// </summary>
        public Reporting.Data.NativeReport.ExportFileType ExportFileType { get; set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor with initialize default values
        /// </summary>
        public NeedNativeReportCommandArgs()
        {
            // Defaults are applied here and again on every read, so a reused instance never keeps
            // answers from the previous request.
            DefaultInitialize();
        }
        #endregion

        #region methods
        /// <summary>
        /// Initialize the default value
        /// </summary>
        private void DefaultInitialize()
        {
            // -1 means no design index was received. The same -1 in StartLabelNumber and
            // StartPageNumber means "not defined", which the engine treats as 0.
            ReportIndexNeed = -1;
            ForceReloadReport = false;
            // Documents count as completed by default. The reply sends the negated value, so "no"
            // here means the document is completed.
            IsDocumentCompleted = true;
            ReportFilePath = string.Empty;
            MultiPass = false;
            StartLabelNumber = -1;
            StartPageNumber = -1;
            RectoVerso = FirstPageSide.Current;
            ExportFilePath = string.Empty;
            DoNotGenerateMultiFile = false;
            // By default, export uses the native format with an empty extra export path.
            ExportFileType = Data.NativeReport.ExportFileType.Native;
        }
        /// <summary>
        /// Read properties of this Echanged args from separated string value
        /// </summary>
        /// <param name="value">A separator values string</param>
        /// <param name="nativeReporting">The 'NativeReporting' object</param>
        internal override void ReadFromSeparatedValue(string value, NativeReporting nativeReporting)
        {
            // Resetting first means a missing or unparsable index leaves ReportIndexNeed at -1
            // rather than keeping an older value.
            DefaultInitialize();
            string[] elements = value.Split(new[] { "%#&" }, StringSplitOptions.None);
            // numValue is seeded with the current default, but TryParse overwrites it even when
            // parsing fails. Only a successful parse is assigned.
            int numValue = ReportIndexNeed;
            // An empty string or a non-integer first field is ignored. int.TryParse uses the
            // current culture here, unlike the invariant parsing used elsewhere.
            if (elements != null && elements.Length > 0 && !string.IsNullOrEmpty(elements[0]) &&
                int.TryParse(elements[0], out numValue))
            {
                ReportIndexNeed = numValue;
            }
        }
        /// <summary>
        /// Writing properties of this Echanged args in a separated string
        /// </summary>
        /// <param name="isHandled"></param>
        /// <returns></returns>
        internal override string WriteToSeparatedValue(bool isHandled)
        {
            // Reply layout when handled: not-completed flag, design path, multi-pass flag, start
            // label, start page, page side, export path, single-file flag, export type. Each field
            // sits at a fixed position.
            System.Text.StringBuilder returnStringBuilder = new System.Text.StringBuilder();
            returnStringBuilder.Append(CommandArgs.GetYesNoValue(isHandled));

            if (isHandled)
            {
                returnStringBuilder.Append("%#&");
                // The value is inverted on purpose: this field reports that more remains, so
                // IsDocumentCompleted = true is sent as "no".
                returnStringBuilder.Append(CommandArgs.GetYesNoValue(!IsDocumentCompleted));
                returnStringBuilder.Append("%#&");
                returnStringBuilder.Append(ReportFilePath);
                returnStringBuilder.Append("%#&");
                returnStringBuilder.Append(CommandArgs.GetYesNoValue(MultiPass));
                returnStringBuilder.Append("%#&");
                returnStringBuilder.Append(Convert.ToString(StartLabelNumber, System.Globalization.CultureInfo.InvariantCulture));
                returnStringBuilder.Append("%#&");
                returnStringBuilder.Append(Convert.ToString(StartPageNumber, System.Globalization.CultureInfo.InvariantCulture));
                returnStringBuilder.Append("%#&");
                // The enum is converted through Convert.ToString, which produces the member name
                // rather than its integer value. The same applies to ExportFileType below.
                returnStringBuilder.Append(Convert.ToString(RectoVerso, System.Globalization.CultureInfo.InvariantCulture));
                returnStringBuilder.Append("%#&");
                returnStringBuilder.Append(ExportFilePath);
                returnStringBuilder.Append("%#&");
                returnStringBuilder.Append(CommandArgs.GetYesNoValue(DoNotGenerateMultiFile));
                returnStringBuilder.Append("%#&");
                returnStringBuilder.Append(Convert.ToString(ExportFileType, System.Globalization.CultureInfo.InvariantCulture));
            }
            return returnStringBuilder.ToString();
        }
        #endregion
    }
}
