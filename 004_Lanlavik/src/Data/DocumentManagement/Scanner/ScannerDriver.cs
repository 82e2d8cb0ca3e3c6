namespace Lanlavik.Data.DocumentManagement.Scanner
{
    /// <summary>
    /// The driver a scanner is reached through.
    /// </summary>
    public enum ScannerDriver
    {
        /// <summary>A TWAIN driver.</summary>
        TWAIN = 0,
        /// <summary>A Windows Image Acquisition driver.</summary>
        WIA,
    }
}
