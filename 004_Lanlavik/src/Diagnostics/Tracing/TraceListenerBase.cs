/*
 * Defines the four tracking operations a trace listener implements. Each takes an optional context
 * and an optional parameters object, and PlainTextTraceListener writes only messages and
 * exceptions.
 */
using System;

namespace Lanlavik.Diagnostics.Tracing
{
    internal abstract class TraceListenerBase
    {
        public abstract void TrackMessage(TraceContext traceContext, string traceMessage, TraceMessageParameters traceMessageParams = null);

        public abstract void TrackException(TraceContext traceContext, Exception traceException, TraceExceptionParameters traceExceptionParams = null);

        public abstract void TrackEvent(TraceContext traceContext, string traceEventName, TraceEventParameters traceEventParams = null);

        public abstract void TrackMetric(TraceContext traceContext, string traceMetricName, double traceMEtricValue, TraceMetricParameters traceMetricParams = null);
    }
}
