/*
 * Gathers rendering options into one flat set of properties for the native reporting code. It can
 * be built in two ways. One is from a RenderSettings plus a print, preview or export settings
 * object, through a chain of constructors in which each layer fills its own fields. The other is
 * from a positional string array of at least 44 entries, where each entry is parsed and unknown
 * text falls back to a default. The UpdateSettings overloads copy the values back into the managed
 * settings objects, reversing the flag mappings that the constructors applied.
 */
using System;
using System.Text;
using Lanlavik.Reporting.Data.NativeReport;
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// The Serializable attribute lets runtime serializers write out the backing fields of these
    /// auto-properties.
    /// </summary>
    [Serializable]
    internal class GenerateParams
    {
        /// <summary>
        /// Base layer of every settings-based constructor: it maps RenderSettings enums onto the
        /// booleans and values the native side reads.
        /// </summary>
        public GenerateParams(RenderSettings renderSettings)
        {
            ReportFilePath = renderSettings.ReportFilePath;
            PrePrinted = renderSettings.CanRenderInPrePrinted;
            Detail = renderSettings.CanRenderDetail;
            // FieldRenderType becomes two flags. Value gives GenerateName false. TruncatedName
            // gives GenerateName true and GenerateFullName false. FullName sets both flags to true
            // (see also the GenerateFullName line).
            GenerateName = renderSettings.FieldRenderType != FieldRenderType.Value;
            DoNotForceExport = renderSettings.DoNotForceExport;
            DraftQuality = renderSettings.CanRenderInDraftQuality;
            // ShapeRenderType also becomes two flags. BorderOnly sets only DontGenerateShapeBrush,
            // None sets only DontGenerateShape, and BorderAndBrush leaves both false.
            DontGenerateShapeBrush = renderSettings.ShapeRenderType == ShapeRenderType.BorderOnly;
            GenerateFullName = renderSettings.FieldRenderType == FieldRenderType.FullName;
            DontGenerateShape = renderSettings.ShapeRenderType == ShapeRenderType.None;
            MultiPass = renderSettings.RenderPassCount == RenderPassCount.TwoPass;
            JobTitle = renderSettings.DocumentRenderTitle;
            // Fixed to true on this path; only the string-array constructor can read a false value
            // for it.
            MultiReport = true;
            UpdateRtfValue = renderSettings.UpdateRtfValue;
            RenderManageMode = renderSettings.RenderManageMode;
            PrinterSettingsSelection = renderSettings.PrinterSettingsSelection;
            // When no print queue is chosen, the name stays null rather than becoming an empty
            // string.
            PrintQueueName = renderSettings.PrinterSettings.PrintQueue != null ? renderSettings.PrinterSettings.PrintQueue.FullName : null;
            // Turns the printer settings into the ASCII DEVMODE text described on the DevMode
            // property.
            DevMode = PrinterSettings.ConvertPrintTicketToAsciiStringDevMode(renderSettings.PrinterSettings);
            ReportLogDirectoryPath = renderSettings.ReportLogDirectoryPath;
            // Each nullable margin goes through ConvertToNativeMargin, so an unset side becomes 0.
            NotPrintableBottomPageMargin = ConvertToNativeMargin(renderSettings.NotPrintableMargins.Bottom);
            NotPrintableLeftPageMargin = ConvertToNativeMargin(renderSettings.NotPrintableMargins.Left);
            NotPrintableRightPageMargin = ConvertToNativeMargin(renderSettings.NotPrintableMargins.Right);
            NotPrintableTopPageMargin = ConvertToNativeMargin(renderSettings.NotPrintableMargins.Top);
            FieldCurrencyType = renderSettings.FieldCurrencyType;
            NotifyComponentGeneratedTypes = renderSettings.NotifyComponentGeneratedTypes;
        }

        /// <summary>
        /// Returns 0 for a missing margin. Otherwise it returns the result of
        /// RenderSettings.ConvertPixelIn96DpiToCM, and .Value is read only after HasValue has been
        /// checked.
        /// </summary>
        private static double ConvertToNativeMargin(double? margin)
        {
            if (!margin.HasValue)
            {
                return 0;
            }

            return RenderSettings.ConvertPixelIn96DpiToCM(margin).Value;
        }

        /// <summary>
        /// Adds the starting label and page numbers shared by every BaseSettings-derived settings
        /// type.
        /// </summary>
        public GenerateParams(RenderSettings renderSettings, BaseSettings baseSettings)
            : this(renderSettings)
        {
            StartLabelNumber = baseSettings.StartLabelNumber;
            StartPageNumber = baseSettings.StartPageNumber;
        }

        /// <summary>
        /// The cast to BaseSettings picks the less-derived overload, so render and base fields are
        /// set first and this constructor adds only the print-specific ones.
        /// </summary>
        public GenerateParams(RenderSettings renderSettings, PrintSettings printSettings)
            : this(renderSettings, (BaseSettings)printSettings)
        {
            RectoVerso = printSettings.FirstPageSide;
            DotNotAllowCancelPrint = printSettings.DoNotAllowCancelPrint;
        }

        /// <summary>
        /// Preview reuses the PDF and export-base mappings from the preview's own ExportPdfSettings
        /// object.
        /// </summary>
        public GenerateParams(RenderSettings renderSettings, PreviewSettings previewSettings)
            : this(renderSettings, (BaseSettings)previewSettings)
        {
            // Showing PDF export actions in the preview is passed on as the PDF force-generate
            // flag.
            PDFParams_ForceGenerate = previewSettings.ShowExportToPdfActions;
            SetExportPdfSettings(previewSettings.ExportPdfSettings);
            // The same ExportPdfSettings object is passed as ExportBaseSettings here, which
            // supplies the export path and multi-file flag.
            SetExportBaseSettings(previewSettings.ExportPdfSettings);
            ModalPreview = previewSettings.ModalPreview;
            PreviewTitle = previewSettings.PreviewTitle;
            ShowReportExplorer = previewSettings.ShowReportExplorer;
            
            // Each name is written with a trailing '|'. For example, names "A" and "B" become
            // "A|B|", and an empty list gives an empty string.
            StringBuilder stringBuilderReportNames = new StringBuilder();
            foreach (string reportName in previewSettings.ReportNames)
            {
                stringBuilderReportNames.Append(reportName);
                stringBuilderReportNames.Append('|');
            }
            ReportNames = stringBuilderReportNames.ToString();
        }

        /// <summary>
        /// Shared by every export constructor below. Each one casts to ExportBaseSettings so that
        /// this chain runs before its type-specific assignments.
        /// </summary>
        public GenerateParams(RenderSettings renderSettings, ExportBaseSettings exportBaseSettings)
            : this(renderSettings, (BaseSettings)exportBaseSettings)
        {
            SetExportBaseSettings(exportBaseSettings);
        }

        /// <summary>
        /// Only the image export path reads ImageFormat from settings; the string-array constructor
        /// fixes it to Png.
        /// </summary>
        public GenerateParams(RenderSettings renderSettings, ExportImageSettings exportBaseSettings)
            : this(renderSettings, (ExportBaseSettings)exportBaseSettings)
        {
            ImageFormat = exportBaseSettings.ImageFormat;
        }

        public GenerateParams(RenderSettings renderSettings, ExportPdfSettings exportPdfSettings)
            : this(renderSettings, (ExportBaseSettings)exportPdfSettings)
        {
            // A PDF export always forces PDF generation, whatever the settings say, then copies
            // the PDF options.
            PDFParams_ForceGenerate = true;
            SetExportPdfSettings(exportPdfSettings);
        }

        /// <summary>
        /// The RTF, text and XML constructors each fix ExportFileType to their own type before any
        /// type-specific field is set.
        /// </summary>
        public GenerateParams(RenderSettings renderSettings, ExportRtfSettings exportRtfSettings)
            : this(renderSettings, (ExportBaseSettings)exportRtfSettings)
        {
            ExportFileType = ExportFileType.Rtf;
        }

        public GenerateParams(RenderSettings renderSettings, ExportTxtSettings exportTxtSettings)
            : this(renderSettings, (ExportBaseSettings)exportTxtSettings)
        {
            ExportFileType = ExportFileType.Text;
            AutorizedRichFormat = exportTxtSettings.AutorizedRichFormat;
        }

        public GenerateParams(RenderSettings renderSettings, ExportXmlSettings exportXmlSettings)
            : this(renderSettings, (ExportBaseSettings)exportXmlSettings)
        {
            ExportFileType = ExportFileType.Xml;
            XMLRootContext = exportXmlSettings.RootContext;
        }

        /// <summary>
        /// Rebuilds the parameters from a positional array. Indexes 0 to 25 hold render and base
        /// settings, 26 to 29 preview settings, and 30 to 43 export settings. Entries past 43 are
        /// ignored.
        /// </summary>
        public GenerateParams(string[] parameters)
        {
            // Fewer than 44 entries would make the fixed indexes below fail, so a short or null
            // array is rejected up front with ArgumentException.
            if (parameters == null 
                || parameters.Length < 44)
            {
                throw new ArgumentException("Parameter void or not complet", "parameters");
            }

            // These are scratch outputs for TryParse, reused across the numeric fields.
            int iParseValue = 0;
            double dParseValue = 0;

            ReportFilePath = parameters[0];

            // Booleans are true only when the text equals bool.TrueString ("True") with ordinal,
            // case-sensitive string equality. So "true", "1" or an empty entry all give false.
            PrePrinted = parameters[1] == bool.TrueString;
            Detail = parameters[2] == bool.TrueString;
            GenerateName = parameters[3] == bool.TrueString;
            DoNotForceExport = parameters[4] == bool.TrueString;
            DraftQuality = parameters[5] == bool.TrueString;
            DontGenerateShapeBrush = parameters[6] == bool.TrueString;
            GenerateFullName = parameters[7] == bool.TrueString;
            DontGenerateShape = parameters[8] == bool.TrueString;
            MultiPass = parameters[9] == bool.TrueString;
            JobTitle = parameters[10];
            StartLabelNumber = 0;
            // The integer is parsed with the current culture. Text that fails to parse leaves the
            // value at the 0 assigned just above.
            if (Int32.TryParse(parameters[11], out iParseValue))
            {
                StartLabelNumber = iParseValue;
            }
            StartPageNumber = 0;
            if (Int32.TryParse(parameters[12], out iParseValue))
            {
                StartPageNumber = iParseValue;
            }
            MultiReport = parameters[13] == bool.TrueString;
            UpdateRtfValue = parameters[14] == bool.TrueString;
            // Enum entries are matched against the member names. Any text other than "Edition",
            // including an empty entry, falls back to Generation.
            if (RenderManageMode.Edition.ToString() == parameters[15])
            {
                RenderManageMode = RenderManageMode.Edition;
            }
            else
            {
                RenderManageMode = RenderManageMode.Generation;
            }
            // Checked in order: DocumentRender, then Report. Everything else becomes Windows.
            if (PrinterSettingsSelection.DocumentRender.ToString() == parameters[16])
            {
                PrinterSettingsSelection = PrinterSettingsSelection.DocumentRender;
            }
            else if (PrinterSettingsSelection.Report.ToString() == parameters[16])
            {
                PrinterSettingsSelection = PrinterSettingsSelection.Report;
            }
            else
            {
                PrinterSettingsSelection = PrinterSettingsSelection.Windows;
            }
            PrintQueueName = parameters[17];
            DevMode = parameters[18];
            ReportLogDirectoryPath = parameters[19];
            NotPrintableBottomPageMargin = 0;
            // Margins use Double.TryParse with the current culture's number format, so the decimal
            // separator in the text must match that culture. A failed parse keeps 0.
            if (Double.TryParse(parameters[20], out dParseValue))
            {
                NotPrintableBottomPageMargin = dParseValue;
            }
            NotPrintableLeftPageMargin = 0;
            if (Double.TryParse(parameters[21], out dParseValue))
            {
                NotPrintableLeftPageMargin = dParseValue;
            }
            NotPrintableRightPageMargin = 0;
            if (Double.TryParse(parameters[22], out dParseValue))
            {
                NotPrintableRightPageMargin = dParseValue;
            }
            NotPrintableTopPageMargin = 0;
            if (Double.TryParse(parameters[23], out dParseValue))
            {
                NotPrintableTopPageMargin = dParseValue;
            }
            // Only the exact name "Euro" selects Euro; any other text selects National.
            if (FieldCurrencyType.Euro.ToString() == parameters[24])
            {
                FieldCurrencyType = FieldCurrencyType.Euro;
            }
            else
            {
                FieldCurrencyType = FieldCurrencyType.National;
            }
            if (NotifyComponentGeneratedTypes.AllFieldsGenerated.ToString() == parameters[25])
            {
                NotifyComponentGeneratedTypes = NotifyComponentGeneratedTypes.AllFieldsGenerated;
            }
            else if (NotifyComponentGeneratedTypes.AllStructuresGenerated.ToString() == parameters[25])
            {
                NotifyComponentGeneratedTypes = NotifyComponentGeneratedTypes.AllStructuresGenerated;
            }
            else if (parameters[25].Contains(NotifyComponentGeneratedTypes.AllFieldsGenerated.ToString())
                && parameters[25].Contains(NotifyComponentGeneratedTypes.AllStructuresGenerated.ToString()))
            {
                // Reached when the text is neither single name but contains both, such as a
                // comma-joined list. Both flags are then combined. Text with only one name
                // embedded among other characters falls through to None.
                NotifyComponentGeneratedTypes = NotifyComponentGeneratedTypes.AllFieldsGenerated | NotifyComponentGeneratedTypes.AllStructuresGenerated;
            }
            else
            {
                NotifyComponentGeneratedTypes = NotifyComponentGeneratedTypes.None;
            }

            // PreviewSettings
            ModalPreview = parameters[26] == bool.TrueString;
            PreviewTitle = parameters[27];
            ShowReportExplorer = parameters[28] == bool.TrueString;
            ReportNames = parameters[29];

            // PreviewSettings > ExportSettings
            DisableEditConfirmation = parameters[30] == bool.TrueString;
            // Only "Current" and "Recto" are recognised by name; any other text gives Verso.
            if (FirstPageSide.Current.ToString() == parameters[31])
            {
                RectoVerso = FirstPageSide.Current;
            }
            else if (FirstPageSide.Recto.ToString() == parameters[31])
            {
                RectoVerso = FirstPageSide.Recto;
            }
            else
            {
                RectoVerso = FirstPageSide.Verso;
            }
            // The export path and multi-file flag are stored in the inverted form that
            // SetExportBaseSettings uses.
            ExportFilePath = parameters[32];
            DoNotGenerateMultiFile = parameters[33] == bool.TrueString;
            // Unrecognised file-type text defaults to Rtf.
            if (ExportFileType.Text.ToString() == parameters[34])
            {
                ExportFileType = ExportFileType.Text;
            }
            else if (ExportFileType.Xml.ToString() == parameters[34])
            {
                ExportFileType = ExportFileType.Xml;
            }
            else
            {
                ExportFileType = ExportFileType.Rtf;
            }
            AutorizedRichFormat = parameters[35] == bool.TrueString;
            XMLRootContext = parameters[36];
            PDFParams_ForceGenerate = parameters[37] == bool.TrueString;
            PDFParams_PrintDuringPDFGeneration = parameters[38] == bool.TrueString;
            PDFParams_BookmarkText = parameters[39];
            // JPEG quality is checked from NoJpeg upward, and any unmatched text gives Jpeg_100.
            if (JpegQuality.NoJpeg.ToString() == parameters[40])
            {
                PDFParams_JpegQuality = JpegQuality.NoJpeg;
            }
            else if (JpegQuality.Jpeg_10.ToString() == parameters[40])
            {
                PDFParams_JpegQuality = JpegQuality.Jpeg_10;
            }
            else if (JpegQuality.Jpeg_25.ToString() == parameters[40])
            {
                PDFParams_JpegQuality = JpegQuality.Jpeg_25;
            }
            else if (JpegQuality.Jpeg_50.ToString() == parameters[40])
            {
                PDFParams_JpegQuality = JpegQuality.Jpeg_50;
            }
            else if (JpegQuality.Jpeg_75.ToString() == parameters[40])
            {
                PDFParams_JpegQuality = JpegQuality.Jpeg_75;
            }
            else
            {
                PDFParams_JpegQuality = JpegQuality.Jpeg_100;
            }
            PDFParams_MustShowFileSaveDialogInPreview = parameters[41] == bool.TrueString;
            // Unmatched PDF norm text gives PdfA_1B, which is the only member not tested by name.
            if (PdfNorme.NoPdfA.ToString() == parameters[42])
            {
                PDFParams_Norme = PdfNorme.NoPdfA;
            }
            else if (PdfNorme.PdfA_1A.ToString() == parameters[42])
            {
                PDFParams_Norme = PdfNorme.PdfA_1A;
            }
            else if (PdfNorme.PdfA_3B.ToString() == parameters[42])
            {
                PDFParams_Norme = PdfNorme.PdfA_3B;
            }
            else
            {
                PDFParams_Norme = PdfNorme.PdfA_1B;
            }
            // Each named font mode is compared in turn. Anything else gives PdfFont_UseTTF.
            if (PdfFontMode.PdfFont_UseB14TF.ToString() == parameters[43])
            {
                PDFParams_FontMode = PdfFontMode.PdfFont_UseB14TF;
            }
            else if (PdfFontMode.PdfFont_EmbTTF.ToString() == parameters[43])
            {
                PDFParams_FontMode = PdfFontMode.PdfFont_EmbTTF;
            }
            else if (PdfFontMode.PdfFont_EmbSymbTTF.ToString() == parameters[43])
            {
                PDFParams_FontMode = PdfFontMode.PdfFont_EmbSymbTTF;
            }
            else if (PdfFontMode.PdfFont_EmbSubTT_C.ToString() == parameters[43])
            {
                PDFParams_FontMode = PdfFontMode.PdfFont_EmbSubTT_C;
            }
            else if (PdfFontMode.PdfFont_EmbSubTT_UC.ToString() == parameters[43])
            {
                PDFParams_FontMode = PdfFontMode.PdfFont_EmbSubTT_UC;
            }
            else if (PdfFontMode.PdfFont_EmbT3.ToString() == parameters[43])
            {
                PDFParams_FontMode = PdfFontMode.PdfFont_EmbT3;
            }
            else if (PdfFontMode.PdfFont_EmbCidF.ToString() == parameters[43])
            {
                PDFParams_FontMode = PdfFontMode.PdfFont_EmbCidF;
            }
            else
            {
                PDFParams_FontMode = PdfFontMode.PdfFont_UseTTF;
            }
            
            // No array entry is read for the image format, so this path always uses Png.
            ImageFormat = ExportImageFormat.Png;
        }

        /// <summary>
        /// Called by the preview constructor and by the export-base constructor.
        /// </summary>
        private void SetExportBaseSettings(ExportBaseSettings exportBaseSettings)
        {
            ExportFilePath = exportBaseSettings.ExportFilePath;
            // The native flag is the negation of the managed one. For example, CanExportMultiFile
            // true gives DoNotGenerateMultiFile false.
            DoNotGenerateMultiFile = !exportBaseSettings.CanExportMultiFile;
        }

        /// <summary>
        /// Copies the six PDF options. ForceGenerate is left to the callers, because preview and
        /// PDF export set it differently.
        /// </summary>
        private void SetExportPdfSettings(ExportPdfSettings exportPdfSettings)
        {
            PDFParams_PrintDuringPDFGeneration = exportPdfSettings.ExportAndPrint;
            PDFParams_BookmarkText = exportPdfSettings.BookMarkText;
            PDFParams_JpegQuality = exportPdfSettings.JpegQuality;
            PDFParams_MustShowFileSaveDialogInPreview = exportPdfSettings.MustShowFileSaveDialogInPreview;
            PDFParams_Norme = exportPdfSettings.PdfNorme;
            PDFParams_FontMode = exportPdfSettings.PdfFontMode;
        }

        /// <summary>
        /// Writes the values back into the given RenderSettings and reverses the flag mappings of
        /// the matching constructor. MultiReport, UpdateRtfValue, RenderManageMode and
        /// NotifyComponentGeneratedTypes are not written here.
        /// </summary>
        internal void UpdateSettings(RenderSettings renderSettings)
        {
            renderSettings.ReportFilePath = ReportFilePath;
            renderSettings.CanRenderInPrePrinted = PrePrinted;
            renderSettings.CanRenderDetail = Detail;
            // The field render type is set in two steps. This step picks TruncatedName or Value,
            // and the GenerateFullName check below can then raise TruncatedName to FullName.
            if (GenerateName)
            {
                renderSettings.FieldRenderType = FieldRenderType.TruncatedName;
            }
            else
            {
                renderSettings.FieldRenderType = FieldRenderType.Value;
            }
            renderSettings.DoNotForceExport = DoNotForceExport;
            renderSettings.CanRenderInDraftQuality = DraftQuality;
            if (DontGenerateShapeBrush)
            {
                renderSettings.ShapeRenderType = ShapeRenderType.BorderOnly;
            }
            else
            {
                renderSettings.ShapeRenderType = ShapeRenderType.BorderAndBrush;
            }
            // FullName needs both flags. GenerateFullName without GenerateName leaves Value in
            // place.
            if (GenerateName && GenerateFullName)
            {
                renderSettings.FieldRenderType = FieldRenderType.FullName;
            }
            // Runs after the brush choice, so DontGenerateShape overrides it. For example, both
            // flags true give None.
            if (DontGenerateShape)
            {
                renderSettings.ShapeRenderType = ShapeRenderType.None;
            }
            if (MultiPass)
            {
                renderSettings.RenderPassCount = RenderPassCount.TwoPass;
            }
            else
            {
                renderSettings.RenderPassCount = RenderPassCount.OnePass;
            }
            renderSettings.DocumentRenderTitle = JobTitle;
            renderSettings.PrinterSettingsSelection = PrinterSettingsSelection;
            // Only an empty or missing queue name clears the print queue; a non-empty name leaves
            // the current queue unchanged.
            if (string.IsNullOrEmpty(PrintQueueName))
            {
                renderSettings.PrinterSettings.PrintQueue = null;
            }
            // Rebuilds the printer settings from the stored DEVMODE text, writing into the
            // RenderSettings' own PrinterSettings object.
            PrinterSettings.ConvertAsciiStringDevModeToPrintTicket(DevMode, renderSettings.PrinterSettings);
            renderSettings.ReportLogDirectoryPath = ReportLogDirectoryPath;
            // The margins are assigned exactly as they are held here.
            renderSettings.NotPrintableMargins.Bottom = NotPrintableBottomPageMargin;
            renderSettings.NotPrintableMargins.Left = NotPrintableLeftPageMargin;
            renderSettings.NotPrintableMargins.Right = NotPrintableRightPageMargin;
            renderSettings.NotPrintableMargins.Top = NotPrintableTopPageMargin;
            renderSettings.FieldCurrencyType = FieldCurrencyType;
        }

        /// <summary>
        /// Reverses the BaseSettings constructor layer, starting with the RenderSettings layer.
        /// </summary>
        internal void UpdateSettings(RenderSettings renderSettings, BaseSettings baseSettings)
        {
            UpdateSettings(renderSettings);
            baseSettings.StartLabelNumber = StartLabelNumber;
            baseSettings.StartPageNumber = StartPageNumber;
        }

        /// <summary>
        /// Adds the first page side to the base write-back.
        /// </summary>
        internal void UpdateSettings(RenderSettings renderSettings, PrintSettings printSettings)
        {
            UpdateSettings(renderSettings, (BaseSettings)printSettings);
            printSettings.FirstPageSide = RectoVerso;
        }

        /// <summary>
        /// Fills the print, preview and export settings objects in one pass from a single instance,
        /// usually one built from the string array.
        /// </summary>
        internal void UpdateSettings(RenderSettings renderSettings, PrintSettings printSettings, PreviewSettings previewSettings, ExportSettings exportSettings)
        {
            UpdateSettings(renderSettings, (BaseSettings)printSettings);
            printSettings.FirstPageSide = RectoVerso;

            // This is the reverse of the preview constructor, where ShowExportToPdfActions became
            // PDFParams_ForceGenerate.
            previewSettings.ShowExportToPdfActions = PDFParams_ForceGenerate;
            // The PDF and base helpers set different properties, so calling them in either order
            // gives the same result, here and below.
            GetExportPdfSettings(previewSettings.ExportPdfSettings);
            GetExportBaseSettings(previewSettings.ExportPdfSettings);
            previewSettings.ModalPreview = ModalPreview;
            previewSettings.PreviewTitle = PreviewTitle;
            previewSettings.ShowReportExplorer = ShowReportExplorer;
            // A list shorter than 3 characters is skipped. "A|B|" split on '|' ends with an empty
            // entry, and empty entries are not added.
            if (!string.IsNullOrEmpty(ReportNames) && ReportNames.Length >= 3)
            {
                foreach (string reportName in ReportNames.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    previewSettings.ReportNames.Add(reportName);
                }
            }

            // The export settings get the same PDF, path and multi-file values as the preview's
            // PDF settings.
            GetExportBaseSettings(exportSettings.ExportPdfSettings);
            GetExportPdfSettings(exportSettings.ExportPdfSettings);
            exportSettings.ExportTxtSettings.AutorizedRichFormat = AutorizedRichFormat;
            exportSettings.ExportXmlSettings.RootContext = XMLRootContext;
            exportSettings.ExportImageSettings.ImageFormat = ImageFormat;
        }

        /// <summary>
        /// This reverses SetExportBaseSettings, including the negation of the multi-file flag.
        /// </summary>
        private void GetExportBaseSettings(ExportBaseSettings exportBaseSettings)
        {
            exportBaseSettings.ExportFilePath = ExportFilePath;
            exportBaseSettings.CanExportMultiFile = !DoNotGenerateMultiFile;
        }

        /// <summary>
        /// This reverses SetExportPdfSettings, copying the six PDF options back.
        /// </summary>
        private void GetExportPdfSettings(ExportPdfSettings exportPdfSettings)
        {
            exportPdfSettings.ExportAndPrint = PDFParams_PrintDuringPDFGeneration;
            exportPdfSettings.BookMarkText = PDFParams_BookmarkText;
            exportPdfSettings.JpegQuality = PDFParams_JpegQuality;
            exportPdfSettings.MustShowFileSaveDialogInPreview = PDFParams_MustShowFileSaveDialogInPreview;
            exportPdfSettings.PdfNorme = PDFParams_Norme;
            exportPdfSettings.PdfFontMode = PDFParams_FontMode;
        }

        #region Public properties

        // ReportFile
        public string ReportFilePath { get; set; }
        public bool PrePrinted { get; set; }

        public bool Detail { get; set; }
        public bool GenerateName { get; set; }

        // Customization > QualiteProcessus
        public bool DoNotForceExport { get; set; }
        public bool DraftQuality { get; set; }
        public bool DontGenerateShapeBrush { get; set; }

        public bool GenerateFullName { get; set; }
        public bool DontGenerateShape { get; set; }
        public bool MultiPass { get; set; }

        public string JobTitle { get; set; }
        public int StartLabelNumber { get; set; }
        public int StartPageNumber { get; set; }
        /// <summary>
        /// Every settings-based constructor sets this to true; only the string-array constructor
        /// reads it from its input.
        /// </summary>
        public bool MultiReport { get; set; }
        public bool UpdateRtfValue { get; set; }

        public RenderManageMode RenderManageMode { get; set; }

        public PrinterSettingsSelection PrinterSettingsSelection { get; set; }

        /// <summary>
        /// Null when the settings have no print queue. UpdateSettings uses it only to clear the
        /// queue when it is empty.
        /// </summary>
        public string PrintQueueName { get; set; }

        /// <summary>
        /// Contient un DEVMODE valide converti en ASCII.
        /// Convertie en <c>DEVMODE</c> par le Native.
        /// </summary>
        public string DevMode { get; set; }

        public string ReportLogDirectoryPath { get; set; }
        /// <summary>
        /// Filled in by ConvertToNativeMargin from settings, or read directly from the array, with
        /// 0 used when a margin is missing or fails to parse.
        /// </summary>
        public double NotPrintableBottomPageMargin { get; set; }
        public double NotPrintableLeftPageMargin { get; set; }
        public double NotPrintableRightPageMargin { get; set; }
        public double NotPrintableTopPageMargin { get; set; }
        public FieldCurrencyType FieldCurrencyType { get; set; }
        public NotifyComponentGeneratedTypes NotifyComponentGeneratedTypes { get; set; }

        public bool ModalPreview { get; set; }
        public string PreviewTitle { get; set; }
        public bool ShowReportExplorer { get; set; }
        /// <summary>
        /// Liste des rapports délimité par le caractère '|'
        /// </summary>
        public string ReportNames { get; set; }

        public bool DisableEditConfirmation { get; set; }

        /// <summary>
        /// Set from PrintSettings.FirstPageSide or from array entry 31, and written back to
        /// FirstPageSide on update.
        /// </summary>
        public FirstPageSide RectoVerso { get; set; }

        // ExportSettings - Base
        public string ExportFilePath { get; set; }
        /// <summary>
        /// Holds the inverse of ExportBaseSettings.CanExportMultiFile, both when it is set and when
        /// it is written back.
        /// </summary>
        public bool DoNotGenerateMultiFile { get; set; }

        // ExportSettings - FileType
        public ExportFileType ExportFileType { get; set; }
        // ExportSettings - Txt
        public bool AutorizedRichFormat { get; set; }
        // ExportSettings - XML
        public string XMLRootContext { get; set; }
        // ExportSettings - PDF
        public bool PDFParams_ForceGenerate { get; set; }
        public bool PDFParams_PrintDuringPDFGeneration { get; set; }
        public string PDFParams_BookmarkText { get; set; }
        public JpegQuality PDFParams_JpegQuality { get; set; }
        public bool PDFParams_MustShowFileSaveDialogInPreview { get; set; }
        public PdfNorme PDFParams_Norme { get; set; }
        public PdfFontMode PDFParams_FontMode { get; set;  }
        // ExportSettings - Image
        public ExportImageFormat ImageFormat { get; set; }

        /// <summary>
        /// Set only by the PrintSettings constructor; the string-array constructor leaves it at its
        /// default of false.
        /// </summary>
        public bool DotNotAllowCancelPrint { get; set; }

        #endregion
    }
}
