using System;
using System.Runtime.InteropServices;

namespace Lanlavik.IO
{
    #region "FsiItem"
    /// <summary>
    /// Represents an item in a file system image.
    /// </summary>
    [ComImport]
    [Guid("2C941FD9-975B-59BE-A960-9A2A262853A5")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IFsiItem
    {
        /// <summary>
        /// Gets the name of the item.
        /// </summary>
        /// <returns>The name of the item.</returns>
        [DispId(11)]
        string Name { get; }

        /// <summary>
        /// Gets the full path of the item.
        /// </summary>
        /// <returns>The full path of the item.</returns>
        [DispId(12)]
        string FullPath { get; }

        /// <summary>
        /// Gets or sets the creation time of a file or folder.
        /// </summary>
        /// <returns>The creation time of the file or folder.</returns>
        [DispId(13)]
        DateTime CreationTime { get; set; }

        /// <summary>
        /// Gets or sets the last time the file was accessed.
        /// </summary>
        /// <returns>The last access time.</returns>
        [DispId(14)]
        DateTime LastAccessedTime { get; set; }

        /// <summary>
        /// Gets or sets the last date that the file was modified.
        /// </summary>
        /// <returns>The last modified time.</returns>
        [DispId(15)]
        DateTime LastModifiedTime { get; set; }

        /// <summary>
        /// Gets or sets a value whether an item is hidden.
        /// </summary>
        /// <returns>True if the item is hidden.</returns>
        [DispId(16)]
        bool IsHidden { get; set; }

        /// <summary>
        /// Gets the name of the item.
        /// </summary>
        /// <param name="fileSystem">FsiFileSystems enumeration value specifying the file system.</param>
        /// <returns>The name of the item.</returns>
        [DispId(17)]
        string FileSystemName([In, MarshalAs(UnmanagedType.I4)] FsiFileSystems fileSystem);

        /// <summary>
        /// Gets the item's full path using the species file system.
        /// </summary>
        /// <param name="fileSystem">FsiFileSystems enumeration value specifying the file system.</param>
        /// <returns>The item's full path.</returns>
        [DispId(18)]
        string FileSystemPath([In, MarshalAs(UnmanagedType.I4)] FsiFileSystems fileSystem);
    }
    #endregion
}
