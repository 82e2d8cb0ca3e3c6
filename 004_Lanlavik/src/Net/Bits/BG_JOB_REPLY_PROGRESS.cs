using System;
using System.Runtime.InteropServices;

namespace Lanlavik.Net.Bits
{
    /// <summary>
    /// BITS BG_JOB_REPLY_PROGRESS: progress of the reply of an upload-reply job.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct BG_JOB_REPLY_PROGRESS
    {
        public UInt64 BytesTotal;
        public UInt64 BytesTransferred;
    }
}
