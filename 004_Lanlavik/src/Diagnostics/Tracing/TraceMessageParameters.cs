/*
 * Carries a message's trace level, fixed once constructed, and whether a plain-text log should end
 * the entry with a line return, which defaults to true.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Diagnostics.Tracing
{
    internal sealed class TraceMessageParameters : TraceEntityWithParameters
    {
        public TraceLevel TraceEntityLevel { get; private set; }

        public bool AddLineReturnForPlainTextLog { get; set; }

        public TraceMessageParameters(TraceLevel traceLevel, bool addLineReturnForPlainTextLog = true)
        {
            this.TraceEntityLevel = traceLevel;
            this.AddLineReturnForPlainTextLog = addLineReturnForPlainTextLog;
        }
    }
}
