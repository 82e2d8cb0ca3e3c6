namespace Lanlavik.IO
{
    /// <summary>
    /// Item that can be added to a disc image file system.
    /// </summary>
    internal interface IMediaItem
    {
        string Path { get; }

        long SizeOnDisc { get; }

        /// <summary>
        /// Reports through its bool whether the item was added under the given root.
        /// </summary>
        bool AddToFileSystem(IFsiDirectoryItem rootItem);
    }
}
