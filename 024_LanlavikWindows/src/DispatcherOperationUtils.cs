/*
 * Clears a caller's DispatcherOperation field through a ref parameter. One helper drops the
 * operation only once it has completed or been aborted; the other aborts any operation first.
 */
using System.Windows.Threading;

namespace Lanlavik.Windows
{
    internal static class DispatcherOperationUtils
    {
        internal static void ResetIfTerminated(ref DispatcherOperation op)
        {
            if (op != null && IsTerminated(op))
                op = null;
        }

        internal static void Reset(ref DispatcherOperation op)
        {
            if (op != null)
            {
                op.Abort();
                op = null;
            }
        }

        private static bool IsTerminated(DispatcherOperation op)
        {
            return op.Status == DispatcherOperationStatus.Aborted || op.Status == DispatcherOperationStatus.Completed;
        }
    }
}
