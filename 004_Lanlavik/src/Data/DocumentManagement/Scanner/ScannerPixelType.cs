namespace Lanlavik.Data.DocumentManagement.Scanner
{
    /// <summary>
    /// The pixel type a document is scanned in.
    /// </summary>
    public enum ScannerPixelType
    {
        /// <summary>Shades of gray (the default quality).</summary>
        Gray = 0,
    }
}
