using System;
using System.Collections.Generic;
using System.Resources;
using System.Text;
using Serilog;

namespace Lanlavik.Diagnostics.Tracing
{
    /// <summary>
    /// This is the public interface allowing a C# application to send telemetry data directly to Appinsights web service (https://azure.microsoft.com/en-us/services/application-insights/), or plain text log file, or SERILOG component.
    /// </summary>
    internal class TraceManager : DisposableBase
    {
        #region Static

        //Default encoding
        public static readonly Encoding DefaultEncoding = Encoding.UTF8;

        //Lazy singleton instance of TraceManager class
        private static Lazy<TraceManager> _instance;

        /// <summary>
        /// Dictionary keys that give each listener kind a single slot; setting a listener again
        /// replaces the earlier one.
        /// </summary>
        private const string PlainTextTraceListenerParameterName = "PlainTextTraceListener";
        private const string AppInsightsTraceListenerParameterName = "AppInsightsTraceListener";
        private const string SerilogTraceListenerParameterName    = "SerilogTraceListener";


        //Returns singleton instance of TraceManager class
        public static TraceManager Instance
        {
            // The null check and assignment are not locked. Two threads racing here can each
            // create a Lazy and so get different instances.
            get
            {
                if (_instance == null)
                {
                    _instance = new Lazy<TraceManager>(() => new TraceManager());
                }
                return _instance.Value;
            }
        }

        //Dereference the singleton instance of TraceManager class to force recreation of the singleton instance.
        public static void Reinitialize()
        {
            // Only drops the reference; the old instance is not disposed and its listeners stay
            // alive.
            _instance = null;
        }

        #endregion

        #region Properties
        private bool _isEnabled = true;
        private readonly Dictionary<string, TraceListenerBase> _traceListeners = new Dictionary<string, TraceListenerBase>();
        private readonly object _lockThis = new object();

        //Indicates if all further mesages of this instance of TraceManager class must be traced.
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        //Indicates the current trace verbosity, which is used as filter : this verbosity candidate compared with the context one to know if the current telemetry must be raised.
        private TraceLevel _currentTraceLevel;
        public TraceLevel CurrentTraceLevel
        {
            get { return _currentTraceLevel; }
            set { _currentTraceLevel = value; }
        }


        //Public function that allows to get the current thread local context object
        public Func<TraceContext> GetCurrentTraceContextFunction
        {
            get;
            set;
        }

        /// <summary>
        /// Provides plain text log trace listener instance, which will append any filtered trace call to the specified log file.
        /// </summary>
        public PlainTextTraceListener PlainTextTraceListener
        {
            get
            {
                // Yields null when the listener was never initialized.
                this.TraceListeners.TryGetValue(PlainTextTraceListenerParameterName, out var traceListener);
                
                return (PlainTextTraceListener)traceListener;
            }

            private set
            {
                if (this.TraceListeners.ContainsKey(PlainTextTraceListenerParameterName))
                {
                    this.TraceListeners[PlainTextTraceListenerParameterName] = value;
                }
                else
                {
                    this.TraceListeners.Add(PlainTextTraceListenerParameterName, value);
                }
            }
        }

        /// <summary>
        /// Provides Appinsights trace listener instance, which will route any filtered trace call to Appinsights Web Service.
        /// </summary>
        public AppInsightsTraceListener AppInsightsTraceListener
        {
            get
            {
                this.TraceListeners.TryGetValue(AppInsightsTraceListenerParameterName, out var traceListener);
                
                return (AppInsightsTraceListener)traceListener;
            }

            private set
            {
                if (this.TraceListeners.ContainsKey(AppInsightsTraceListenerParameterName))
                {
                    this.TraceListeners[AppInsightsTraceListenerParameterName] = value;
                }
                else
                {
                    this.TraceListeners.Add(AppInsightsTraceListenerParameterName, value);
                }
            }
        }

        /// <summary>
        /// Provides SERILOG trace listener instance, which will route any filtered trace call to SERILOG.
        /// </summary>
        public SerilogTraceListener SerilogTraceListener
        {
            get
            {
                this.TraceListeners.TryGetValue(SerilogTraceListenerParameterName, out var traceListener);

                return (SerilogTraceListener)traceListener;
            }

            private set
            {
                if (this.TraceListeners.ContainsKey(SerilogTraceListenerParameterName))
                {
                    this.TraceListeners[SerilogTraceListenerParameterName] = value;
                }
                else
                {
                    this.TraceListeners.Add(SerilogTraceListenerParameterName, value);
                }
            }
        }

        /// <summary>
        /// Gets the collection of tracelisteners instance, which will route any filtered trace call to the registerd tracelisteners (Appinsights, Plainttext, SERILOG...)
        /// </summary>
        public Dictionary<string, TraceListenerBase> TraceListeners
        {
            get { return _traceListeners; }
        }
        #endregion Properties
        #region Constructor

        /// <summary>
        /// Only the App Insights listener exists by default. The plain text and Serilog listeners
        /// are added only by their Initialize methods.
        /// </summary>
        public TraceManager()
        {
            //instanciate appinsights telemetry client (used for real time telemetry, as opposed to appinsight log system)
            AppInsightsTraceListener = new AppInsightsTraceListener();
        }
        #endregion

        #region Host process methods

        /// <summary>
        /// Initializes plain text trace listener
        /// </summary>
        /// <param name="logFilePath">absolute path of the log file to initialize</param>
        /// <param name="encoding">Encoding of the log file</param>
        public void InitializePlainTextLogNotifications(string logFilePath, Encoding encoding = null, bool enableApplicationInformationsForTextLog = false, bool isRollingLogEnabled = false)
        {
            Requires.NotNullOrEmpty(logFilePath, "logFilePath");

            // Replacing the listener does not dispose the previous plain text listener.
            lock (_lockThis)
            {
                if (encoding == null)
                {
                    encoding = TraceManager.DefaultEncoding;
                }

                PlainTextTraceListener = new PlainTextTraceListener(logFilePath, encoding, enableApplicationInformationsForTextLog, isRollingLogEnabled);
            }
        }

        /// <summary>
        /// Initializes Appinsights trace listener
        /// </summary>
        /// <param name="applicationName">Name of the application to trace (which will allow Appinsights to distinguish groups of similar appinsights machines in Analytics views)</param>
        /// <param name="applicationVersion">Version of the application to trace (which will allow Appinsights to distinguish groups of similar appinsights machines in Analytics views)</param>
        /// <param name="domainId">Identifier of the group which will hold this machine instance</param>
        /// <param name="temporaryFolder">Temporary folder to write appinsights telemetry file sent to Appinsights. This parameter is optional.</param>
        public void InitializeAppInsightTraceListener(string applicationName, string applicationVersion, int domainId, string temporaryFolder)
        {
            lock (_lockThis)
            {
                AppInsightsTraceListener.InitializeAppInsightTraceListener(applicationName, applicationVersion, domainId, temporaryFolder);
            }
        }

        /// <summary>
        /// Initializes SERILOG trace listener
        /// </summary>
        /// <param name="logFilePath">absolute path of the log file to initialize</param>
        public void InitializeSerilogTraceListener(string logFilePath)
        {
            Requires.NotNullOrEmpty(logFilePath, nameof(logFilePath));

            lock (_lockThis)
            {
                SerilogTraceListener = new SerilogTraceListener(logFilePath);
            }
        }
        #endregion Host process methods
        #region Provider process methods

        /// <summary>
        /// Tracks a simple message
        /// </summary>
        /// <param name="traceMessage">Message to trace</param>
        /// <param name="traceMessageParams">Additional information related to the message.</param>
        public void TrackMessage(string traceMessage, TraceMessageParameters traceMessageParams = null)
        {
            Requires.NotNullOrEmpty(traceMessage, "traceMessage");

            lock (_lockThis)
            {
                // Higher levels are more verbose: an item is dropped when its level exceeds the
                // current level. Messages without parameters are never filtered by level.
                if (!IsEnabled || (traceMessageParams != null && traceMessageParams.TraceEntityLevel > CurrentTraceLevel))
                {
                    return;
                }

                var currentTraceContext = GetCurrentTraceContext();

                foreach (var traceListener in TraceListeners.Values)
                {
                    traceListener.TrackMessage(currentTraceContext, traceMessage, traceMessageParams);
                }
            }
        }

        /// <summary>
        /// Tracks an exception
        /// </summary>
        /// <param name="traceException">Exception to trace</param>
        /// <param name="traceExceptionParams">Additional information related to the exception.</param>
        /// <param name="currentTraceContext">If the Exception belongs to another thread than the code, this allows to set a different trace context  </param>
        public void TrackException(Exception traceException, TraceExceptionParameters traceExceptionParams = null, TraceContext currentTraceContext = null)
        {
            Requires.NotNull(traceException, "traceException");

            lock (_lockThis)
            {
                if (!IsEnabled || (traceExceptionParams != null && traceExceptionParams.TraceEntityLevel > CurrentTraceLevel))
                {
                    return;
                }

                // A context passed in by the caller wins, so exceptions caught on another thread
                // can carry that thread's context.
                if (currentTraceContext == null)
                    currentTraceContext = GetCurrentTraceContext();

                foreach (var traceListener in TraceListeners.Values)
                {
                    traceListener.TrackException(currentTraceContext, traceException, traceExceptionParams);
                }
            }
        }

        /// <summary>
        /// Tracks an event
        /// </summary>
        /// <param name="traceEventName">Event to trace</param>
        /// <param name="traceEventParams">Additional information related to the event.</param>
        public void TrackEvent(string traceEventName, TraceEventParameters traceEventParams = null)
        {
            // Unlike messages and exceptions, events and metrics are not filtered by level and run
            // without the lock, so they can be sent while a listener is being replaced.
            Requires.NotNullOrEmpty(traceEventName, "traceEventName");

            if (!IsEnabled) { return; }

            var currentTraceContext = GetCurrentTraceContext();

            foreach (var traceListener in TraceListeners.Values)
            {
                traceListener.TrackEvent(currentTraceContext, traceEventName, traceEventParams);
            }
        }

        /// <summary>
        /// Tracks a metric
        /// </summary>
        /// <param name="traceMetricName">Metric to trace</param>
        /// <param name="traceMetricValue">Associated metric value to trace</param>
        /// <param name="traceMetricParams">Additional information related to the exception.</param>
        public void TrackMetric(string traceMetricName, double traceMetricValue, TraceMetricParameters traceMetricParams = null)
        {
            Requires.NotNullOrEmpty(traceMetricName, "traceMetricName");

            if (!IsEnabled) { return; }

            var currentTraceContext = GetCurrentTraceContext();

            foreach (var traceListener in TraceListeners.Values)
            {
                traceListener.TrackMetric(currentTraceContext, traceMetricName, traceMetricValue, traceMetricParams);
            }
        }

        #endregion Provider process methods
        /// <summary>
        /// Per-thread reentrancy guard: if the context function itself traces something, the nested
        /// call gets a null context instead of recursing without end.
        /// </summary>
        [ThreadStatic]
        private static bool _isCallingGetCurrentTraceContextFunctionInCurrentThread;

        private TraceContext GetCurrentTraceContext()
        {
            TraceContext currentTraceContext = null;

            if (GetCurrentTraceContextFunction != null && !_isCallingGetCurrentTraceContextFunctionInCurrentThread)
            {
                try
                {
                    _isCallingGetCurrentTraceContextFunctionInCurrentThread = true;
                    currentTraceContext = GetCurrentTraceContextFunction();
                }
                finally
                {
                    // Reset in finally so that an exception from the function does not leave this
                    // thread without context for good.
                    _isCallingGetCurrentTraceContextFunctionInCurrentThread = false;
                }
            }

            return currentTraceContext;
        }

        /// <summary>
        /// Dispose TraceManager instance
        /// </summary>
        protected override void DisposeUnmanagedResources()
        {
            // Only the plain text listener is disposed here; the App Insights and Serilog
            // listeners are not disposed.
            if (PlainTextTraceListener != null)
            {
                PlainTextTraceListener.Dispose();
            }

            base.DisposeUnmanagedResources();
        }
    }
}
