using System;
using System.Runtime.InteropServices;

namespace Lanlavik.Net.Bits
{
    /// <summary>
    /// BITS (Background Intelligent Transfer Service) BG_FILE_PROGRESS: progress of one file of a job.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct BG_FILE_PROGRESS
    {
        public UInt64 BytesTotal;
        public UInt64 BytesTransferred;
        public Int32 Completed;
    }
}
