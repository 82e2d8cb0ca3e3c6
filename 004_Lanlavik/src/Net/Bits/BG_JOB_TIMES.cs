using System.Runtime.InteropServices;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace Lanlavik.Net.Bits
{
    /// <summary>
    /// BITS BG_JOB_TIMES: creation, modification and transfer completion times of a job.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct BG_JOB_TIMES
    {
        public FILETIME CreationTime;
        public FILETIME ModificationTime;
        public FILETIME TransferCompletionTime;
    }
}
