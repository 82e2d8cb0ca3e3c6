using System.Collections.Generic;

namespace Lanlavik.Diagnostics.Tracing
{
    /// <summary>
    /// Base class for entities that can be tracked by Appinsights web service.
    /// Contains a set of self-descriptive properties which describe the trace context in which the trace call as been made.
    /// </summary>
    public abstract class TraceEntityWithParameters
    {
        internal Dictionary<string, string> Properties { get { return _properties; } set { _properties = value; } }

        /// <summary>
        /// Adds or overwrites a property, so setting the same name twice keeps only the last value.
        /// A null value is rejected, and so is a null or empty name.
        /// </summary>
        public void SetProperty(string propertyName, string propertyValue)
        {
            Requires.NotNullOrEmpty(propertyName, "propertyName");
            Requires.NotNull(propertyValue, "propertyValue");

            if (Properties.ContainsKey(propertyName))
            {
                Properties[propertyName] = propertyValue;
            }
            else
            {
                Properties.Add(propertyName, propertyValue);
            }
        }

        /// <summary>
        /// Returns null when the property was never set, not an exception.
        /// </summary>
        public string GetPropertyValue(string propertyName)
        {
            Requires.NotNullOrEmpty(propertyName, "propertyName");
            string propertyValue;
            Properties.TryGetValue(propertyName, out propertyValue);
            return propertyValue;
        }

        /// <summary>
        /// Created with the instance, so Properties is never null unless the internal setter
        /// assigns null.
        /// </summary>
        private Dictionary<string, string> _properties = new Dictionary<string, string>();
    }

    /// <summary>
    /// Base class for entities that contain a set of self-descriptive properties and also numeric metric values.
    /// </summary>
    public class TraceEntityWithParametersAndMetrics : TraceEntityWithParameters
    {
        public TraceEntityWithParametersAndMetrics() : base() { }

        internal Dictionary<string, double> Metrics { get { return _metrics; } set { _metrics = value; } }

        /// <summary>
        /// Adds or overwrites a metric; a repeated name replaces the earlier value.
        /// </summary>
        public void SetMetric(string metricName, double metricValue)
        {
            Requires.NotNullOrEmpty(metricName, "metricName");

            if (Metrics.ContainsKey(metricName))
            {
                Metrics[metricName] = metricValue;
            }
            else
            {
                Metrics.Add(metricName, metricValue);
            }
        }

        /// <summary>
        /// An unknown metric name yields 0, which cannot be told apart from a metric explicitly set
        /// to 0.
        /// </summary>
        public double GetMetricValue(string metricName)
        {
            Requires.NotNullOrEmpty(metricName, "metricName");
            double metricValue;
            Metrics.TryGetValue(metricName, out metricValue);
            return metricValue;
        }

        private Dictionary<string, double> _metrics = new Dictionary<string, double>();
    }
}
