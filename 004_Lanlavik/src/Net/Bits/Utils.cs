using System;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.Net.Bits
{
    /// <summary>
    /// Conversions of BITS values.
    /// </summary>
    internal static class Utils
    {
        /// <summary>
        /// The local time of a FILETIME; a zero FILETIME (time not reached yet) gives DateTime.MinValue.
        /// </summary>
        internal static DateTime FileTime2DateTime(FILETIME fileTime)
        {
            long ticks = ((long)fileTime.dwHighDateTime << 32) | (uint)fileTime.dwLowDateTime;
            return ticks == 0 ? DateTime.MinValue : DateTime.FromFileTime(ticks);
        }
    }
}
