using Lanlavik.Diagnostics;

namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// Whether the calls of the data framework (events of the views, commands) are traced, and the trace they go to.
    /// </summary>
    internal static class TraceData
    {
        private static readonly TraceHelper _traceHelper = new TraceHelper();

        /// <summary>
        /// True to trace the calls (off by default).
        /// </summary>
        internal static bool IsActive { get; set; }

        /// <summary>
        /// The trace the calls go to.
        /// </summary>
        internal static TraceHelper TraceHelper
        {
            get { return _traceHelper; }
        }
    }
}
