namespace Lanlavik.ServiceModel.Compression
{
    /// <summary>
    /// enum type of compression used in binding with CompressionMessageEncoder class
    /// </summary>
    public enum CompressionType
    {
        /// <summary>
        /// No compression.
        /// </summary>
        None,

        /// <summary>
        /// Compression with algo deflate.
        /// </summary>
        Deflate,

        /// <summary>
        /// Compression with algo GZip.
        /// </summary>
        GZip
    }
}
