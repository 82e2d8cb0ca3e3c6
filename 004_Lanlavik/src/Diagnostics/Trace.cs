/*
 * Acts as a static front for the framework's tracing and forwards configuration and tracking calls
 * to the shared TraceManager instance. Messages and exceptions pass a common gate: tracing must be
 * enabled and the level at or under the current one. Each call that passes writes first to
 * System.Diagnostics.Trace and then to the manager's tracking. Events and metrics skip that gate
 * and go straight to the manager. The Initialize methods only forward to the manager, which holds
 * the listener setup for every caller of this class.
 */
using System;
using System.Text;
using Lanlavik.Diagnostics.Tracing;

namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// Entry point of the framework's tracing: messages and exceptions go to the listeners of the
    /// <see cref="TraceManager"/> (text log, Serilog, Appinsights) and to the
    /// <see cref="System.Diagnostics.Trace"/> listeners, when their level is within
    /// <see cref="CurrentTraceLevel"/>.
    /// </summary>
    public static class Trace
    {
        /// <summary>
        /// Every member reads TraceManager.Instance afresh, so the level and the enabled flag are
        /// state held by that instance, not by this class.
        /// </summary>
        internal static TraceManager Instance
        {
            get { return TraceManager.Instance; }
        }

        public static TraceLevel CurrentTraceLevel
        {
            get { return Instance.CurrentTraceLevel; }
            set { Instance.CurrentTraceLevel = value; }
        }

        public static bool IsEnabled
        {
            get { return Instance.IsEnabled; }
            set { Instance.IsEnabled = value; }
        }

        public static void InitializePlainTextLogNotifications(string logFilePath, Encoding encoding, bool enableApplicationInformationsForTextLog = false, bool isRollingLogEnabled = false)
        {
            Instance.InitializePlainTextLogNotifications(logFilePath, encoding, enableApplicationInformationsForTextLog, isRollingLogEnabled);
        }

        public static void InitializeAppInsightsTraceListener(string applicationName, string applicationVersion, int domainId, string temporaryFolder)
        {
            Instance.InitializeAppInsightTraceListener(applicationName, applicationVersion, domainId, temporaryFolder);
        }

        public static void InitializeSerilogTraceListener(string logFilePath)
        {
            Instance.InitializeSerilogTraceListener(logFilePath);
        }

        public static void Write(string message)
        {
            // Plain messages default to Verbose. Because of the gate in IsTraced, they pass only
            // when CurrentTraceLevel is at or above Verbose.
            Write(message, TraceLevel.Verbose);
        }

        public static void Write(string message, TraceLevel traceLevel)
        {
            TrackMessage(message, traceLevel, false);
        }

        public static void WriteLine(string message)
        {
            WriteLine(message, TraceLevel.Verbose);
        }

        public static void WriteLine(string message, TraceLevel traceLevel)
        {
            TrackMessage(message, traceLevel, true);
        }

        public static void Write(Exception exception)
        {
            // Exceptions traced without a level default to Error.
            Write(exception, null, TraceLevel.Error);
        }

        public static void Write(Exception exception, TraceLevel traceLevel)
        {
            Write(exception, null, traceLevel);
        }

        public static void Write(Exception exception, string message)
        {
            Write(exception, message, TraceLevel.Error);
        }

        /// <summary>
        /// Traces the exception with an additional message.
        /// </summary>
        public static void Write(Exception exception, string message, TraceLevel traceLevel)
        {
            // A null exception is dropped without output, even at a traced level.
            if (exception == null || !IsTraced(traceLevel))
            {
                return;
            }
            // With a message, the text is the message, a line break, then the exception's
            // ToString. Without one, it is the exception alone.
            System.Diagnostics.Trace.WriteLine(string.IsNullOrEmpty(message) ? exception.ToString() : message + Environment.NewLine + exception);
            // The manager gets no unique code from this overload, unlike the service overload
            // below.
            Instance.TrackException(exception, new TraceExceptionParameters(null, message, traceLevel));
        }

        /// <summary>
        /// Traces a service exception under its unique code, with the application informations of the context.
        /// </summary>
        public static void Write(TraceContext context, Exception exception, Guid uniqueCode)
        {
            Write(context, exception, uniqueCode, null);
        }

        /// <summary>
        /// Traces a service exception under its unique code, with the application informations of the context
        /// and an additional message.
        /// </summary>
        public static void Write(TraceContext context, Exception exception, Guid uniqueCode, string message)
        {
            // The service overloads always trace at Error and have no level parameter.
            if (exception == null || !IsTraced(TraceLevel.Error))
            {
                return;
            }
            // The unique code leads the text, so a written line reads as the code, a space, and
            // then the message and exception as in the overload above.
            string text = uniqueCode + " " + (string.IsNullOrEmpty(message) ? exception.ToString() : message + Environment.NewLine + exception);
            // The OS line is added only when a context with a non-empty OSVersion is given. A null
            // context is accepted.
            if (context != null && !string.IsNullOrEmpty(context.OSVersion))
            {
                text += Environment.NewLine + "OS: " + context.OSVersion;
            }
            System.Diagnostics.Trace.WriteLine(text);
            // The manager receives the same code as a string, so both outputs carry it.
            Instance.TrackException(exception, new TraceExceptionParameters(uniqueCode.ToString(), message, TraceLevel.Error));
        }

        /// <summary>
        /// Events and metrics are forwarded regardless of IsEnabled and CurrentTraceLevel.
        /// </summary>
        public static void TrackEvent(string traceEventName, TraceEventParameters traceEventParams = null)
        {
            Instance.TrackEvent(traceEventName, traceEventParams);
        }

        public static void TrackMetric(string traceMetricName, double traceMetricValue, TraceMetricParameters traceMetricParams = null)
        {
            Instance.TrackMetric(traceMetricName, traceMetricValue, traceMetricParams);
        }

        private static bool IsTraced(TraceLevel traceLevel)
        {
            // A level passes when tracing is on and its value is not above CurrentTraceLevel, so
            // raising CurrentTraceLevel lets more levels through.
            return IsEnabled && traceLevel <= CurrentTraceLevel;
        }

        private static void TrackMessage(string message, TraceLevel traceLevel, bool addLineReturn)
        {
            if (!IsTraced(traceLevel))
            {
                return;
            }
            // Write and WriteLine differ only in this choice and in the flag passed to the
            // manager.
            if (addLineReturn)
            {
                System.Diagnostics.Trace.WriteLine(message);
            }
            else
            {
                System.Diagnostics.Trace.Write(message);
            }
            // Null or empty messages still reach System.Diagnostics.Trace but are not sent to the
            // manager.
            if (!string.IsNullOrEmpty(message))
            {
                Instance.TrackMessage(message, new TraceMessageParameters(traceLevel, addLineReturn));
            }
        }
    }
}
