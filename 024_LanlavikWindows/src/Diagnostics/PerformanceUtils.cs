using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Threading;

using Lanlavik.Diagnostics;

namespace Lanlavik.Windows.Diagnostics
{
    /// <summary>
    /// Common utilities to help for performance measure.
    /// </summary>
    public static class PerformanceUtils
    {
        /// <summary>
        /// Manage asynchronous measure for Dispatcher loop.
        /// </summary>
        /// <param name="callerName">The method caller name.</param>
        /// <param name="filePath">The file path.</param>
        /// <param name="lineNumber">The line number.</param>
        [Conditional("DEBUG")]
        public static void DispatcherMeasure([CallerMemberName] string callerName = "", [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            // Defaults to ContextIdle, so the measure runs once the dispatcher has finished layout
            // and input work.
            DispatcherMeasure(DispatcherPriority.ContextIdle, callerName, filePath, lineNumber);
        }

        /// <summary>
        /// Manage asynchronous measure for Dispatcher loop.
        /// </summary>
        /// <param name="priority">The priority.</param>
        /// <param name="callerName">The method caller name.</param>
        /// <param name="filePath">The file path.</param>
        /// <param name="lineNumber">The line number.</param>
        [Conditional("DEBUG")]
        public static void DispatcherMeasure(DispatcherPriority priority, [CallerMemberName] string callerName = "", [CallerFilePath] string filePath = "", [CallerLineNumber] int lineNumber = 0)
        {
            // Calls vanish from non-DEBUG builds because of the Conditional attribute. Nothing is
            // queued once the dispatcher is shutting down.
            var dispatcher = Dispatcher.CurrentDispatcher;
            if (dispatcher != null && !dispatcher.HasShutdownStarted && !dispatcher.HasShutdownFinished)
            {
                CpuStopWatch watch = new CpuStopWatch();
                watch.Start();
                // The watch runs from this call until the queued item is reached at the given
                // priority. The elapsed time is whatever CpuStopWatch does on Stop.
                dispatcher.BeginInvoke(new Action(() =>
                {
                    watch.Stop();
                }), priority, null);
            }
        }
    }
}
