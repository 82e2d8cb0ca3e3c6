using System;
using System.IO;

namespace Lanlavik.IO
{
    /// <summary>
    /// File system utilized for item creation.
    /// </summary>
    [Flags]
    public enum FsiFileSystems
    {
        /// <summary>
        /// Unknown file system.
        /// </summary>
        Unknown = 0x40000000,
        /// <summary>
        /// No file system.
        /// </summary>
        None = 0x00000000,
        /// <summary>
        /// ISO 9660 file system.
        /// </summary>
        Iso9660 = 0x00000001,
        /// <summary>
        /// Joliet file system.
        /// </summary>
        Joliet = 0x00000002,
        /// <summary>
        /// UDF file system.
        /// </summary>
        Udf = 0x00000004
    }
}
