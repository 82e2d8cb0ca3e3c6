namespace Lanlavik.Data.DocumentManagement.Scanner
{
    /// <summary>
    /// The format of the file a scan is written to.
    /// </summary>
    public enum ScannerFileFormat
    {
        /// <summary>A PDF document (.pdf).</summary>
        PDF = 0,
        /// <summary>A TIFF image (.tif).</summary>
        TIF,
    }
}
