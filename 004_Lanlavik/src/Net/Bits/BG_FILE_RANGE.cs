using System;
using System.Runtime.InteropServices;

namespace Lanlavik.Net.Bits
{
    /// <summary>
    /// BITS BG_FILE_RANGE: a range of bytes of a file to download.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct BG_FILE_RANGE
    {
        public UInt64 InitialOffset;
        public UInt64 Length;
    }
}
