/*
 * Bundles the state of a loaded report for behavior event handlers: the report object, its number,
 * page and component counts, form size, design type, currency, four high/low flags, export
 * settings, margins, a label description and an XML export description. Each constructor overload
 * calls the next shorter one and then sets only the values it adds, so every path starts in the
 * parameterless constructor. Properties that the chosen overload does not cover keep their
 * defaults: zero, false or null, except XmlExportDescription, which starts as a new instance. Six
 * properties have public setters, so handlers can change them after construction; the rest are
 * fixed once built.
 */
using Lanlavik.Reporting.Data.NativeReport;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors
{
    public class ReportLoadedEventArgs : Lanlavik.Reporting.Behaviors.BehaviorEventArgs
    {
        public Report Report { get; private set; }
        /// <summary>
        /// Set only through constructor arguments; nothing here checks that the counts are positive
        /// or that PreviewReportsPageCount does not exceed TotalPageCount.
        /// </summary>
        public int ReportNumber { get; private set; }
        public int PreviewReportsPageCount { get; private set; }
        public int TotalPageCount { get; private set; }
        public int TotalComponentCount { get; private set; }
        public int FormWidth { get; private set; }
        public int FormHeight { get; private set; }
        public ReportDesignType ReporType { get; private set; }
        /// <summary>
        /// Unlike the neighbouring properties, this setter is public, so a handler can replace the
        /// currency after the event args are created.
        /// </summary>
        public ReportCurrency ReportCurrency { get; set; }
        public bool HasHighDocument { get; private set; }
        public bool HasHighPage { get; private set; }
        public bool HasLowPage { get; private set; }
        public bool HasLowDocument { get; private set; }
        /// <summary>
        /// Both margins stay 0 unless the overload taking margeLeft and margeTop is used or a
        /// handler assigns them later.
        /// </summary>
        public int MargeLeft { get; set; }
        public int MargeTop { get; set; }
        public string FileNameExpression { get; private set; }
        /// <summary>
        /// ForceExportInCommandLine, ForceExport and AddReportBookmark have public setters, so a
        /// handler may switch them after construction.
        /// </summary>
        public bool ForceExportInCommandLine { get; set; }
        public string FileNameExported { get; private set; }
        public bool ForceExport { get; set; }
        public ExportFileType ExportFileType { get; private set; }
        public string ExportFileExtension { get;private set; }
        public bool AddReportBookmark { get; set; }
        /// <summary>
        /// Never null after the parameterless constructor, but the longest overload replaces it
        /// with its argument, which may be null.
        /// </summary>
        public XmlExportDescription XmlExportDescription { get; private set; }
        /// <summary>
        /// Remains null unless one of the two longest overloads passes a value, so readers must
        /// allow for null.
        /// </summary>
        public ReportLabelDescription LabelDescription { get; private set; }

        public ReportLoadedEventArgs()
        {
            // Created here so that every overload that does not take an XML description still
            // exposes a usable, non-null instance.
            this.XmlExportDescription = new XmlExportDescription();
            // Assigns the same null the property would already hold by default, which makes the
            // missing label explicit.
            this.LabelDescription = null;
        }
        /// <summary>
        /// Example: new ReportLoadedEventArgs(r, 2, 5, 12, 40) runs the parameterless constructor,
        /// then sets these five values; FormWidth and FormHeight stay 0 and all flags stay false.
        /// </summary>
        public ReportLoadedEventArgs(Report report,int reportNumber,int previewReportsPageCount,int totalPageCount,int totalComponentCount)
            :this()
        {
            this.Report = report;
            this.ReportNumber = reportNumber;
            this.PreviewReportsPageCount = previewReportsPageCount;
            this.TotalPageCount = totalPageCount;
            this.TotalComponentCount = totalComponentCount;
        }
        /// <summary>
        /// Adds the form size, design type and currency on top of the five-argument overload.
        /// </summary>
        public ReportLoadedEventArgs(Report report, int reportNumber, int previewReportsPageCount, int totalPageCount, int totalComponentCount, int formWidth, int formHeight, ReportDesignType reporType,ReportCurrency reportCurrency)
            :this(report,reportNumber,previewReportsPageCount,totalPageCount,totalComponentCount)
        {
            this.FormWidth = formWidth;
            this.FormHeight = formHeight;
            this.ReporType = reporType;
            this.ReportCurrency = reportCurrency;
        }
        /// <summary>
        /// The four high/low flags are stored exactly as given; no consistency between them is
        /// enforced.
        /// </summary>
        public ReportLoadedEventArgs(Report report, int reportNumber, int previewReportsPageCount, int totalPageCount, int totalComponentCount, int formWidth, int formHeight, ReportDesignType reporType, ReportCurrency reportCurrency,bool hasHighDocument,bool hasHighPage,bool hasLowPage,bool hasLowDocument)
            :this(report,reportNumber,previewReportsPageCount,totalPageCount,totalComponentCount,formWidth,formHeight,reporType,reportCurrency)
        {
            this.HasHighDocument = hasHighDocument;
            this.HasHighPage = hasHighPage;
            this.HasLowPage = hasLowPage;
            this.HasLowDocument = hasLowDocument;
        }
        /// <summary>
        /// Export settings; without this overload ExportFileType keeps its enum default and the
        /// file name and extension strings stay null.
        /// </summary>
        public ReportLoadedEventArgs(Report report, int reportNumber, int previewReportsPageCount, int totalPageCount, int totalComponentCount, int formWidth, int formHeight, ReportDesignType reporType, ReportCurrency reportCurrency, bool hasHighDocument, bool hasHighPage, bool hasLowPage, bool hasLowDocument,string fileNameExpression,bool forceExportInCommandLine,string fileNameExported,bool forceExport,ExportFileType exportFileType,string exportFileExtension,bool addReportBookmark)
            :this(report,reportNumber,previewReportsPageCount,totalPageCount,totalComponentCount,formWidth,formHeight,reporType,reportCurrency,hasHighDocument,hasHighPage,hasLowPage,hasLowDocument)
        {
            this.FileNameExpression = fileNameExpression;
            this.ForceExportInCommandLine = forceExportInCommandLine;
            this.FileNameExported = fileNameExported;
            this.ForceExport = forceExport;
            this.ExportFileType = exportFileType;
            this.ExportFileExtension = exportFileExtension;
            this.AddReportBookmark = addReportBookmark;
        }
        /// <summary>
        /// Adds the margins and the label description; passing null for labelDescription leaves the
        /// same state as the shorter overloads.
        /// </summary>
        public ReportLoadedEventArgs(Report report, int reportNumber, int previewReportsPageCount, int totalPageCount, int totalComponentCount, int formWidth, int formHeight, ReportDesignType reporType, ReportCurrency reportCurrency, bool hasHighDocument, bool hasHighPage, bool hasLowPage, bool hasLowDocument, string fileNameExpression, bool forceExportInCommandLine, string fileNameExported, bool forceExport, ExportFileType exportFileType, string exportFileExtension, bool addReportBookmark,int margeLeft,int margeTop,ReportLabelDescription labelDescription)
            :this(report, reportNumber, previewReportsPageCount, totalPageCount, totalComponentCount, formWidth, formHeight, reporType, reportCurrency, hasHighDocument, hasHighPage, hasLowPage, hasLowDocument, fileNameExpression, forceExportInCommandLine, fileNameExported, forceExport, exportFileType, exportFileExtension, addReportBookmark)
        {
            this.MargeLeft = margeLeft;
            this.MargeTop = margeTop;
            this.LabelDescription = labelDescription;
        }

        /// <summary>
        /// The chained constructors run first, so this assignment replaces the instance that the
        /// parameterless constructor created.
        /// </summary>
        public ReportLoadedEventArgs(Report report, int reportNumber, int previewReportsPageCount, int totalPageCount, int totalComponentCount, int formWidth, int formHeight, ReportDesignType reporType, ReportCurrency reportCurrency, bool hasHighDocument, bool hasHighPage, bool hasLowPage, bool hasLowDocument, string fileNameExpression, bool forceExportInCommandLine, string fileNameExported, bool forceExport, ExportFileType exportFileType, string exportFileExtension, bool addReportBookmark, int margeLeft, int margeTop, ReportLabelDescription labelDescription,XmlExportDescription xmlExportDescription)
            : this(report, reportNumber, previewReportsPageCount, totalPageCount, totalComponentCount, formWidth, formHeight, reporType, reportCurrency, hasHighDocument, hasHighPage, hasLowPage, hasLowDocument, fileNameExpression, forceExportInCommandLine, fileNameExported, forceExport, exportFileType, exportFileExtension, addReportBookmark, margeLeft, margeTop, labelDescription)
        {
            this.XmlExportDescription = xmlExportDescription;
        }
    }
}
