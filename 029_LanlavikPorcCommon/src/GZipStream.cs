namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Compression GZip d'un texte (UTF-8), comme les exports la stockent en base 64.
    /// </summary>
    public static class GZipStream
    {
        /// <summary>
        /// Texte compressé en GZip.
        /// </summary>
        public static byte[] CompressString(string value)
        {
            return global::Ionic.Zlib.GZipStream.CompressString(value);
        }

        /// <summary>
        /// Texte relu depuis ses octets compressés en GZip.
        /// </summary>
        public static string UncompressString(byte[] compressed)
        {
            return global::Ionic.Zlib.GZipStream.UncompressString(compressed);
        }
    }
}
