namespace Lanlavik.QrCodeEncoder
{
    /// <summary>
    /// The QR code data modes, valued by their four-bit mode indicator.
    /// </summary>
    public enum Mode
    {
        Numeric = 1,
        Alphanumeric = 2,
        EightBitByte = 4,
        Kanji = 8
    }
}
