namespace Lanlavik.IO
{
    /// <summary>
    /// File compression level.
    /// </summary>
    public enum FileSetCompressionLevel
    {
        /// <summary>
        /// Not compressed.
        /// </summary>
        NotCompressed,
        /// <summary>
        /// Normal compression.
        /// </summary>
        Normal,
        /// <summary>
        /// Fast compression.
        /// </summary>
        Fast,
        /// <summary>
        /// Maximum compression.
        /// </summary>
        Maximum,
        Default = Normal,
        Optimal = Normal,
        Medium = 4,
    }

    /// <summary>
    /// Mode to work on file set.
    /// </summary>
    public enum FileSetMode
    {
        /// <summary>
        /// Open a file set.
        /// </summary>
        Open,
        /// <summary>
        /// New file set.
        /// </summary>
        Create,
        /// <summary>
        /// Open or create file set.
        /// </summary>
        CreateOrOpen,
        Write = Create,
        Zip = Create,
    }
}
