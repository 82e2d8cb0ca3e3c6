using Lanlavik.Diagnostics.Tracing;

namespace Lanlavik.Diagnostics
{
    using System;
    using System.Diagnostics;
    using Tracing;

    /// <summary>
    /// Class to generate metrics from different aspects of the application.
    /// </summary>
    public static class MetricsHelper
    {
    	/// <summary>
    	/// Sends the time between the startup and the call of this method in seconds to the metrics repository.
    	/// </summary>
    	/// <param name="traceMetricName">Name of the metric.</param>
    	public static void TimeSinceApplicationStart(string traceMetricName)
    	{
			var process = Process.GetCurrentProcess();

			if (process != null)
			{
				// StartTime is local time, so it is turned into UTC before subtracting to stay
				// right across time zone changes.
				Trace.TrackMetric(traceMetricName,(DateTime.UtcNow - process.StartTime.ToUniversalTime()).TotalSeconds);
			}
		}

		/// <summary>
		/// Sends the time between the startup and the call of this method in seconds to the metrics repository.
		/// </summary>
		/// <param name="metricNamespace">Name space of the metric.</param>
		/// <param name="traceMetricName">Name of the metric.</param>
		public static void TimeSinceApplicationStart(string metricNamespace, string traceMetricName)
		{
			TimeSinceApplicationStart(metricNamespace + "." + traceMetricName);
		}

        /// <summary>
        /// Starts the recording of a trace metric in seconds.
        /// 
        /// The Metric name concatenated with the namespace and class name is used as unique key.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="metricName">Name of the metric.</param>
        /// <param name="instanceId">The optional instance identifier.</param>
        public static void Start(Type type, string metricName, int instanceId = 0)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            // The key is "Namespace.TypeName.metricName", the same form TrackMetric(Type, ...)
            // removes.
            Start(type.Namespace + "." + type.Name, metricName, instanceId);
        }

		/// <summary>
		/// Starts the recording of a trace metric in seconds.
		/// 
		/// The Metric name concatenated with the metric namespace is used as unique key.
		/// </summary>
		/// <param name="metricNamespace">Name of the namespace for performance counter.</param>
		/// <param name="metricName">Name of the metric.</param>
		/// <param name="instanceId">The optional instance identifier.</param>
		public static void Start(string metricNamespace, string metricName, int instanceId = 0)
		{
			Start(metricNamespace + "." + metricName, instanceId);
		}

		/// <summary>
		/// Starts the recording of a trace metric in seconds.
		/// 
		/// The Metric name is used as unique key.
		/// </summary>
		/// <param name="traceMetricName">The name of the trace metric.</param>
		/// <param name="instanceId">The optional instance identifier.</param>
		public static void Start(string traceMetricName, int instanceId = 0)
		{
			Stopwatch stopWatch =null;

			// The key is the pair (name, instance id), so one metric name can be timed for several
			// instances at once.
			_stopWatches.TryGetValue(new Tuple<string, int>(traceMetricName, instanceId), out stopWatch);

			if (stopWatch == null)
			{
				stopWatch = new Stopwatch();
				// If another thread adds the same key first, TryAdd fails and this stopwatch is
				// started but not stored, so that timing is lost.
				_stopWatches.TryAdd(new Tuple<string, int>(traceMetricName, instanceId), stopWatch);
			}

			// Restarting a stopped stopwatch continues from its elapsed time, so Start/Stop pairs
			// add up until TrackMetric removes the entry.
			stopWatch.Start();
		}

        /// <summary>
        /// Stops the recording of a trace metric in seconds.
        /// 
        /// The Metric name concatenated with the namespace and class name is used as unique key.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="metricName">Name of the metric.</param>
        /// <param name="instanceId">The optional instance identifier.</param>
        public static void Stop(Type type, string metricName, int instanceId = 0)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            Stop(type.Namespace + "." + type.Name, metricName, instanceId);
        }

		/// <summary>
		/// Stops the recording of a trace metric in seconds.
		/// 
		/// The Metric name concatenated with the metric namespace is used as unique key.
		/// </summary>
		/// <param name="metricNamespace">Metric namespace.</param>
		/// <param name="metricName">Name of the metric.</param>
		/// <param name="instanceId">The optional instance identifier.</param>
		public static void Stop(string metricNamespace, string metricName, int instanceId = 0)
		{
			Stop(metricNamespace + "." + metricName, instanceId);
		}

		/// <summary>
		/// Stops the recording of a trace metric in seconds.
		/// 
		/// The Metric name is used as unique key.
		/// </summary>
		/// <param name="traceMetricName">The name of the trace metric.</param>
		/// <param name="instanceId">The optional instance identifier.</param>
		public static void Stop(string traceMetricName, int instanceId = 0)
		{
			Stopwatch stopWatch = null;

			_stopWatches.TryGetValue(new Tuple<string, int>(traceMetricName, instanceId), out stopWatch);

			// Stop for an unknown key is ignored.
			if (stopWatch != null)
            {
                stopWatch.Stop();
            }
        }

		/// <summary>
		/// Tracks the time which passed from the start call until the stop call in seconds.
		///  </summary>
		/// <param name="type">The type name is concatenated with the metric name to create the trace name.</param>
        /// <param name="metricName">The metric name is concatenated with the namespace and class name to create the trace name..</param>
		/// <param name="instanceId">The optional instance identifier.</param>
        public static void TrackMetric(Type type, string metricName, int instanceId = 0)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            var parameters =
				new TraceMetricParameters
				{
					Namespace = "Tools",
					Dimensions = { {"Window", type.Namespace + "." +type.Name} }
				};

			TrackMetric(metricName, parameters, type.Namespace + "." + type.Name + "." + metricName, instanceId);
        }

		/// <summary>
		/// Tracks the time which passed from the start call until the stop call in seconds.
		///  </summary>
		/// <param name="metricNamespace">The metric namespace.</param>
		/// <param name="metricName">The metric name is concatenated with the namespace to create the trace name..</param>
		/// <param name="instanceId">The optional instance identifier.</param>
		public static void TrackMetric(string metricNamespace, string metricName, int instanceId = 0)
		{
			var parameters =
				new TraceMetricParameters
				{
					Namespace = metricNamespace
				};

			TrackMetric(metricName, parameters, metricNamespace + "." + metricName, instanceId);
		}

		/// <summary>
		/// Tracks the time which passed from the start call until the stop call in seconds.
		/// </summary>
		/// <param name="traceMetricName">The name of the trace metric.</param>
		/// <param name="traceParameters">The parameters which should belong to this trace.</param>
		/// <param name="internalTraceMetricName">The internal name of trace metric.</param>
		/// <param name="instanceId">The optional instance identifier.</param>
		private static void TrackMetric(string traceMetricName,
			TraceMetricParameters traceParameters,
			string internalTraceMetricName,
			int instanceId = 0)
		{
			Stopwatch stopWatch=null;

			// Removing the entry ends the metric; the next Start under the same key begins again
			// from zero.
			_stopWatches.TryRemove(new Tuple<string, int>(internalTraceMetricName, instanceId), out stopWatch);

			if (stopWatch != null)
			{
				stopWatch.Stop();

				// The sent name gets the namespace prefix only here; the lookup key uses
				// internalTraceMetricName.
				if (!string.IsNullOrEmpty(traceParameters.Namespace))
				{
					traceMetricName = traceParameters.Namespace + "." + traceMetricName;
				}

				Trace.TrackMetric(traceMetricName, stopWatch.Elapsed.TotalSeconds, traceParameters);
			}

        }

        /// <summary>
        /// Keyed by (full metric name, instance id); TrackMetric removes entries, while Start and
        /// Stop alone leave them in the map.
        /// </summary>
        private static ConcurrentDictionary<string, int, Stopwatch> _stopWatches = new ConcurrentDictionary<string, int, Stopwatch>();
    }
}
