/*
 * Trace listener that writes exceptions and warning, verbose and error messages through Serilog;
 * events and metrics are only validated. The constructor builds the logger once: settings from app
 * config, an optional rolling file sink, then a UTC timestamp enricher and a shared
 * ContextEnricher. Every write first hands its TraceContext to that enricher, which the logger
 * reads during the same call. Because of this, InitContext has to come before each logger call.
 */
using System;
using System.IO;
using Lanlavik.Diagnostics.Tracing;
using Serilog;

namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// Listener pour Serilog
    /// </summary>
    internal sealed class SerilogTraceListener : TraceListenerBase
    {
        #region Constants

        /// <summary>
        /// UtcTimestamp and Context are filled in by the two enrichers; the lj format renders
        /// strings without quotes and structured values as JSON.
        /// </summary>
        private const string ConsoleOutputTemplate = "{UtcTimestamp:yyyy-MM-dd HH:mm:ss} {Level:u3} {Context:lj} {Message:lj}{NewLine}{Exception}";

        #endregion

        #region Static Fields

        internal static readonly string FileName = "ErrLogSeri.bellatro";
        internal static readonly string FileNameService = "ErrLogServiceSeri.bellatro";
        internal static readonly string FileNameTask = "ErrLogTaskSeri.bellatro";
        internal static readonly string FileNameWeb = "ErrLogWebSeri.bellatro";

        #endregion

        #region Instance Fields

        private LoggerConfiguration _configuration;
        private ILogger _logger;
        private ContextEnricher _contextEnricher;

        #endregion

        #region Instance Props.

        /// <summary>
        /// When null or empty, no file sink is added and only sinks from app settings receive
        /// events.
        /// </summary>
        public string LogFilePath { get; private set; }

        #endregion

        #region Instance Constructors

        public SerilogTraceListener(string logFilePath)
        {
            _contextEnricher = new ContextEnricher();
            _configuration = new LoggerConfiguration();
            LogFilePath = logFilePath;
            Initialize();
        }

        #endregion

        #region Instance Methods.

        private void Initialize()
        {
            _configuration.ReadFrom.AppSettings();
            if (!string.IsNullOrEmpty(LogFilePath))
            {
                // MaxLogFileSize is scaled by 1,000,000, so 10 gives a 10,000,000-byte limit. At
                // that limit the sink starts a new file, and a null retained count keeps every
                // rolled file. Writes are buffered and flushed every 100 ms.
                var fixedSize = PlainTextTraceListener.MaxLogFileSize * 1000000L;
                _configuration.WriteTo.File(LogFilePath, outputTemplate: ConsoleOutputTemplate, encoding: System.Text.Encoding.UTF8,
                    fileSizeLimitBytes: fixedSize, buffered: true, flushToDiskInterval: TimeSpan.FromMilliseconds(100),
                    rollOnFileSizeLimit: true, retainedFileCountLimit: null);
            }
            // The enricher instance is kept in a field so the write methods can change its context
            // after the logger is built.
            _logger = _configuration.Enrich.With<UtcTimestampEnricher>()
                                    .Enrich.With(_contextEnricher).CreateLogger();            
        }
        
        public override void TrackEvent(TraceContext traceContext, string traceEventName, TraceEventParameters traceEventParams = null)
        {
            Requires.NotNullOrEmpty(traceEventName, "traceEventName");
        }

        public override void TrackException(TraceContext traceContext, Exception traceException, TraceExceptionParameters traceExceptionParams = null)
        {
            Requires.NotNull(traceException, "traceException");
            // The empty message makes WriteError skip its message entry and log only the
            // exception.
            WriteError(traceContext, string.Empty, traceException, traceExceptionParams);
        }

        public override void TrackMessage(TraceContext traceContext, string traceMessage, TraceMessageParameters traceMessageParams = null)
        {
            Requires.NotNullOrEmpty(traceMessage, "traceMessage");

            // Null parameters count as Off, and any level other than these three is dropped
            // without logging. Every case is reached only with non-null parameters, which the
            // write methods rely on.
            switch ((TraceLevel)(traceMessageParams != null ? traceMessageParams.TraceEntityLevel : TraceLevel.Off))
            {
                case TraceLevel.Warning:
                    WriteWarning(traceContext, traceMessage, traceMessageParams);
                    break;
                case TraceLevel.Verbose:
                    WriteVerbose(traceContext, traceMessage, traceMessageParams);
                    break;
                case TraceLevel.Error:
                    WriteError(traceContext, traceMessage, null, traceMessageParams);
                    break;
            }
        }

        public override void TrackMetric(TraceContext traceContext, string traceMetricName, double traceMetricValue, TraceMetricParameters traceMetricParams = null)
        {
            Requires.NotNullOrEmpty(traceMetricName, "traceMetricName");
        }

        private void WriteVerbose(TraceContext traceContext, string message, TraceEntityWithParameters messageParameters)
        {
            _contextEnricher.InitContext(traceContext);
            _logger.Verbose(message, messageParameters.Properties);
        }

        private void WriteWarning(TraceContext traceContext, string message, TraceEntityWithParameters messageParameters)
        {
            _contextEnricher.InitContext(traceContext);
            _logger.Warning(message, messageParameters.Properties);
        }

        private void WriteError(TraceContext traceContext, string message, Exception traceException, TraceEntityWithParameters messageParameters)
        {
            // From TrackMessage the message is non-empty and the parameters are non-null. From
            // TrackException the message is empty, so the branch that reads the parameters is
            // skipped and null parameters do no harm.
            _contextEnricher.InitContext(traceContext);
            if (!string.IsNullOrEmpty(message))
            {
                _logger.Error(message, messageParameters.Properties);
            }
            if (traceException != null)
            {
                // The message is passed as the template; from TrackException it is empty, so the
                // entry carries only the exception.
                _logger.Error(traceException, message);
            }
        }

        #endregion
    }
}
