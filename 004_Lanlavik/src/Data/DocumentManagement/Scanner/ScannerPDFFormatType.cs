namespace Lanlavik.Data.DocumentManagement.Scanner
{
    /// <summary>
    /// The kind of PDF a scan to PDF writes.
    /// </summary>
    public enum ScannerPDFFormatType
    {
        /// <summary>A plain PDF.</summary>
        PDF = 0,
        /// <summary>A PDF/A (archiving) document.</summary>
        PDFA,
    }
}
