/*
 * Sends trace messages, exceptions, events and metrics to Application Insights. Each Track method
 * first reads the instrumentation key (per thread, falling back to a shared default) and returns
 * early if it is empty. Otherwise it builds a fresh TelemetryClient, fills its context from the
 * given TraceContext, and queues the actual tracking call on the thread pool with Task.Run.
 * InitializeAppInsightTraceListener stores the application name, version and domain id, and can
 * install a disk-backed telemetry channel on TelemetryConfiguration.Active. Later trace contexts
 * that carry their own name, version or domain id overwrite those stored values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using Microsoft.ApplicationInsights.WindowsServer.TelemetryChannel;
using Microsoft.ApplicationInsights.Extensibility.Implementation;

namespace Lanlavik.Diagnostics.Tracing
{
    /// <summary>
    /// Appinsights Web Service (https://azure.microsoft.com/en-us/services/application-insights/) listener.
    /// This class encapsulate the calls to Appinsights telemetry client.
    /// </summary>
    internal sealed class AppInsightsTraceListener : TraceListenerBase
    {
        #region Static

        /// <summary>
        /// Each thread has its own copy, which starts null on every new thread, so the getter below
        /// falls back to the shared default on first read.
        /// </summary>
        [ThreadStatic]
        private static string _appInsightsInstrumentationKey;

        //Appinsights instrumentation key: public key allowing to route tracking calls to the correct remote appinsights service instance.
        internal static string AppInsightsInstrumentationKey
        {
            get
            {
                // If the default is also null or empty, the thread value stays empty and every
                // Track method returns without sending anything.
                if (string.IsNullOrEmpty(_appInsightsInstrumentationKey))
                {
                    _appInsightsInstrumentationKey = _defaultAppInsightsInstrumentationKey;
                }
                return _appInsightsInstrumentationKey;
            }
            set
            {
                // Writes the shared default as well as the current thread's value, so threads that
                // have not cached a key yet pick up the new one. Threads that already hold a
                // non-empty key keep their old value.
                _defaultAppInsightsInstrumentationKey = value;
                _appInsightsInstrumentationKey = value;
                // Also pushed to the active configuration, which clients created with the
                // parameterless TelemetryClient constructor read.
                TelemetryConfiguration.Active.InstrumentationKey = _appInsightsInstrumentationKey;
            }
        }

        /// <summary>
        /// No default exists here, so on a thread that never set it, ReinitializeTelemetryClient
        /// assigns a null session id.
        /// </summary>
        [ThreadStatic]
        private static string _appInsightsSessionId;

        //Optional value that allows to track different user sessions.
        internal static string AppInsightsSessionId
        {
            get { return _appInsightsSessionId; }
            set { _appInsightsSessionId = value; }
        }

        /// <summary>
        /// Used only in InitializeTelemetryChannel as the channel's MaxTransmissionBufferCapacity.
        /// </summary>
        private const int DefaultMaxTransmissionBufferCapacity = 10485760;

        //Appinsights instrumentation key: public key allowing to route tracking calls to the correct remote appinsights service instance.
        private static string _defaultAppInsightsInstrumentationKey = null;
        #endregion

        #region Properties

        /// <summary>
        /// TrackEvent compares event names to this value; a match makes ReinitializeTelemetryClient
        /// add the full application, database and runtime properties.
        /// </summary>
        internal static readonly String SessionParametersInitialized = "SessionParametersInitialized";

        /// <summary>
        /// Replaced by a new client on every Track call and shared by all threads using this
        /// listener instance.
        /// </summary>
        private TelemetryClient TelemetryClient { get; set; }

        /// <summary>
        /// These three fields hold the last known application name, version and domain id. They
        /// start as null, null and 0, and both the initializer and any trace context that supplies
        /// values overwrite them.
        /// </summary>
        private string _applicationName;
        private string _applicationVersion;
        private int _domainId;

        #endregion

        #region Ctors

        public AppInsightsTraceListener() : base() { }

        #endregion

        /// <summary>
        /// Only flushes the client built by the most recent Track call; before any Track call
        /// TelemetryClient is null and nothing happens.
        /// </summary>
        public void Flush()
        {
            var instrumentationKey = AppInsightsInstrumentationKey;

            if (TelemetryClient != null && !string.IsNullOrEmpty(_appInsightsInstrumentationKey))
            {
                TelemetryClient.InstrumentationKey = instrumentationKey;
                TelemetryClient.Flush();
            }
        }

        #region Override

        public override void TrackMessage(TraceContext traceContext, string traceMessage, TraceMessageParameters traceMessageParams = null)
        {
            var instrumentationKey = AppInsightsInstrumentationKey;

            // The argument check comes before the key check, so it applies even when no key is
            // configured.
            Requires.NotNullOrEmpty(traceMessage, "traceMessage");

            if (string.IsNullOrEmpty(instrumentationKey)) { return; }

            // The new client is copied into a local so the queued lambda keeps this client even if
            // a concurrent call replaces TelemetryClient.
            ReinitializeTelemetryClient(traceContext);
            var telemetryClient = TelemetryClient;
            telemetryClient.InstrumentationKey = instrumentationKey;

            if (traceMessageParams == null)
            {
                // The task is not awaited, so the call returns before the trace is handed to the
                // client, and queued calls may run in any order.
                Task.Run(() => telemetryClient.TrackTrace(traceMessage));
                return;
            }

            // Severity is computed on the calling thread, but the Properties dictionary is read
            // later inside the task.
            var messageSeverityLevel = TraceLevelHelper.GetSeverityLevel(traceMessageParams.TraceEntityLevel);
            Task.Run(() => telemetryClient.TrackTrace(traceMessage, messageSeverityLevel, traceMessageParams.Properties));
        }

        public override void TrackException(TraceContext traceContext, Exception traceException, TraceExceptionParameters traceExceptionParams = null)
        {
            var instrumentationKey = AppInsightsInstrumentationKey;

            Requires.NotNull(traceException, "traceException");

            if (string.IsNullOrEmpty(instrumentationKey)) { return; }

            // Works like TrackMessage, with the exception's properties and metrics forwarded
            // unchanged.
            ReinitializeTelemetryClient(traceContext);
            var telemetryClient = TelemetryClient;
            telemetryClient.InstrumentationKey = instrumentationKey;

            if (traceExceptionParams == null)
            {
                Task.Run(() => telemetryClient.TrackException(traceException));
                return;
            }

            Task.Run(() => telemetryClient.TrackException(traceException, traceExceptionParams.Properties, traceExceptionParams.Metrics));
        }

        public override void TrackEvent(TraceContext traceContext, string traceEventName, TraceEventParameters traceEventParams = null)
        {
            var instrumentationKey = AppInsightsInstrumentationKey;

            Requires.NotNullOrEmpty(traceEventName, "traceEventName");

            if (string.IsNullOrEmpty(instrumentationKey)) { return; }

            // Ordinal, case-sensitive comparison: "sessionparametersinitialized" would not match.
            bool isSessionInitializedEvent = string.Equals(SessionParametersInitialized, traceEventName);
            ReinitializeTelemetryClient(traceContext, isSessionInitializedEvent);
            var telemetryClient = TelemetryClient;
            telemetryClient.InstrumentationKey = instrumentationKey;

            if (traceEventParams == null)
            {
                Task.Run(() => telemetryClient.TrackEvent(traceEventName));
                return;
            }

            Task.Run(() => telemetryClient.TrackEvent(traceEventName, traceEventParams.Properties, traceEventParams.Metrics));
        }

        /// <summary>
        /// Dimensions are merged into a copy of Properties inside the task. A dimension key that
        /// already exists as a property replaces its value in the copy.
        /// </summary>
        public override void TrackMetric(TraceContext traceContext, string traceMetricName, double traceMetricValue, TraceMetricParameters traceMetricParams = null)
        {
            var instrumentationKey = AppInsightsInstrumentationKey;

            Requires.NotNullOrEmpty(traceMetricName, "traceMetricName");

            if (string.IsNullOrEmpty(instrumentationKey)) { return; }

            ReinitializeTelemetryClient(traceContext);
            var telemetryClient = TelemetryClient;
            telemetryClient.InstrumentationKey = instrumentationKey;

            if (traceMetricParams == null)
            {
                Task.Run(() => telemetryClient.TrackMetric(traceMetricName, traceMetricValue));
                return;
            }

            // Example: Properties {A:1, C:5} and Dimensions {A:2, B:3} give {A:2, B:3, C:5} for
            // the tracked metric. The caller's Properties dictionary itself is not modified.
            Task.Run(() =>
            {
                var properties = new Dictionary<string, string>(traceMetricParams.Properties);
                foreach (var dimension in traceMetricParams.Dimensions)
                {
                    properties[dimension.Key] = dimension.Value;
                }

                telemetryClient.TrackMetric(traceMetricName, traceMetricValue, properties);
            });
        }
        #endregion

        #region Public

        /// <summary>
        /// Only usable values overwrite the stored ones. For example, domainId -1 keeps the
        /// previous domain id (0 if never set), and a null or empty temporaryFolder leaves the
        /// active telemetry channel unchanged.
        /// </summary>
        public void InitializeAppInsightTraceListener(string applicationName, string applicationVersion, int domainId, string temporaryFolder)
        {
            if (!string.IsNullOrEmpty(applicationName))
                _applicationName = applicationName;
            if (!string.IsNullOrEmpty(applicationVersion))
                _applicationVersion = applicationVersion;
            if (domainId >= 0)
                _domainId = domainId;

            if (!string.IsNullOrEmpty(temporaryFolder))
                InitializeTelemetryChannel(temporaryFolder);
        }

        #endregion

        #region Private

        /// <summary>
        /// A null context yields a client with no session, user or custom properties.
        /// includeAllData is true only for the session-initialized event.
        /// </summary>
        private void ReinitializeTelemetryClient(TraceContext applicationTraceContext, bool includeAllData = false)
        {
            TelemetryClient = new TelemetryClient();

            if (applicationTraceContext != null)
            {
                TelemetryClient.Context.Session.Id = AppInsightsSessionId;

                // Account and user ids are set only when the context reports a current context;
                // the user id is sent only in pseudonymised form.
                if (applicationTraceContext.IsCurrentContextAvailable)
                {
                    if (!string.IsNullOrEmpty(applicationTraceContext.ClientId))
                    {
                        TelemetryClient.Context.User.AccountId = applicationTraceContext.ClientId;
                    }

                    if (!string.IsNullOrEmpty(applicationTraceContext.ApplicationUserId))
                    {
                        TelemetryClient.Context.User.Id = PseudonymizationHelper.Pseudonymise(applicationTraceContext.ApplicationUserId);
                    }
                }

                // Values from the context persist in the fields, so later calls whose context
                // lacks them still report the last ones seen.
                if (!string.IsNullOrEmpty(applicationTraceContext.ApplicationVersion))
                    _applicationVersion = applicationTraceContext.ApplicationVersion;
                if (applicationTraceContext.DomainId != null)
                    _domainId = applicationTraceContext.DomainId.Value;
                if (!string.IsNullOrEmpty(applicationTraceContext.ApplicationName))
                    _applicationName = applicationTraceContext.ApplicationName;

                // Added for every non-null context on a freshly created client, so these keys
                // cannot already be present. The domain id is formatted with the current culture.
                TelemetryClient.Context.Properties.Add("Project_Version", _applicationVersion);
                TelemetryClient.Context.Properties.Add("DomainId", _domainId.ToString(CultureInfo.CurrentCulture));
                TelemetryClient.Context.Properties.Add("ApplicationName", _applicationName);

                if (includeAllData)
                {
                    //Application informations
                    TelemetryClient.Context.Properties.Add("Executable", $"{applicationTraceContext.ApplicationFileName} ({applicationTraceContext.ApplicationFileCreationDate:G})");
                    // The executable's creation date above uses the "G" general date/time format
                    // of the current culture.
                    TelemetryClient.Context.Properties.Add("OS_Version", applicationTraceContext.OSVersion);

                    if (!string.IsNullOrEmpty(applicationTraceContext.WindowsUserId))
                    {
                        // The Windows user is pseudonymised just like the application user id.
                        TelemetryClient.Context.Properties.Add("OS_User", PseudonymizationHelper.Pseudonymise(applicationTraceContext.WindowsUserId));
                    }

                    if (!string.IsNullOrEmpty(applicationTraceContext.FrameworkAssemblyVersion) && !string.IsNullOrEmpty(applicationTraceContext.FrameworkAssemblyName))
                        TelemetryClient.Context.Properties.Add("Outils_Version", $"{applicationTraceContext.FrameworkAssemblyVersion} ({applicationTraceContext.FrameworkAssemblyName})");

                    //Database informations
                    if (!string.IsNullOrEmpty(applicationTraceContext.SqlVersion))
                        TelemetryClient.Context.Properties.Add("SQL_Version", applicationTraceContext.SqlVersion);
                    // Each SQL property is added only when its value is non-empty.
                    if (!string.IsNullOrEmpty(applicationTraceContext.SqlDataSource))
                        TelemetryClient.Context.Properties.Add("SQL_DataSource", applicationTraceContext.SqlDataSource);

                    //Service provider instance configuration informations
                    if (!string.IsNullOrEmpty(applicationTraceContext.ServiceProviderInstanceConfigurationName) && applicationTraceContext.ServiceProviderInstanceConfigurationType != null)
                        TelemetryClient.Context.Properties.Add("ServiceConfiguration", $"{applicationTraceContext.ServiceProviderInstanceConfigurationName}{applicationTraceContext.ServiceProviderInstanceConfigurationType}]");

                    //Runtime context informations
                    if (applicationTraceContext.IsCurrentContextAvailable)
                    {
                        //Culture
                        if (applicationTraceContext.CurrentCulture != null)
                            TelemetryClient.Context.Properties.Add("CurrentCulture", applicationTraceContext.CurrentCulture.ToString());

                        //Form
                        if (!string.IsNullOrEmpty(applicationTraceContext.CurrentForm))
                        {
                            // The culture and form are reported only when the context says a
                            // current context is available.
                            TelemetryClient.Context.Properties.Add("CurrentForm", applicationTraceContext.CurrentForm);
                        }
                    }

                    if (!string.IsNullOrEmpty(applicationTraceContext.SpecificApplicationInformationsForLog))
                        TelemetryClient.Context.Properties.Add("Project_Informations", applicationTraceContext.SpecificApplicationInformationsForLog);

                    //Extended properties
                    if (applicationTraceContext.ExtendedProperties.Count > 0)
                    {
                        // Extended keys must differ from the keys added above, because Add rejects
                        // a key that is already present.
                        foreach (var prop in applicationTraceContext.ExtendedProperties)
                        {
                            TelemetryClient.Context.Properties.Add(prop.Key, prop.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Telemetry is buffered under a "Temp" subfolder of the given folder. CreateDirectory does
        /// nothing if the folder already exists.
        /// </summary>
        private static void InitializeTelemetryChannel(string temporaryFolder)
        {
            Exception ex = null;
            var storageFolder = Path.Combine(temporaryFolder, "Temp");

            try
            {
                Directory.CreateDirectory(storageFolder);
            }
            catch (IOException e)
            {
                ex = e;
            }
            catch (UnauthorizedAccessException e)
            {
                ex = e;
            }
            catch (ArgumentException e)
            {
                ex = e;
            }
            catch (NotSupportedException e)
            {
                ex = e;
            }
            finally
            {
                // If one of the four caught exception types occurred, the error is traced and the
                // active channel is left as it was.
                if (ex != null)
                {
                    Trace.Write(ex, TraceLevel.Error);
                }
                else
                {
                    var channel = new ServerTelemetryChannel();
                    channel.StorageFolder = storageFolder;
                    channel.MaxTransmissionBufferCapacity = DefaultMaxTransmissionBufferCapacity;

                    // The channel is initialized against the active configuration and then
                    // installed on it, so clients created afterward send through it and store
                    // pending telemetry in storageFolder.
                    channel.Initialize(TelemetryConfiguration.Active);

                    TelemetryConfiguration.Active.TelemetryChannel = channel;
                }
            }
        }
        #endregion
    }
}
