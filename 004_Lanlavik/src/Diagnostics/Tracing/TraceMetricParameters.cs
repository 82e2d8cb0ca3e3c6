using System.Collections.Generic;

namespace Lanlavik.Diagnostics.Tracing
{
    /// <summary>
    /// Contient les paramètres du tracking d'une métrique.
    /// </summary>
    public sealed class TraceMetricParameters : TraceEntityWithParameters
    {
        /// <summary>
        /// Key-value dimensions of the metric; the dictionary starts empty, so it is never null
        /// until it is replaced.
        /// </summary>
        internal Dictionary<string, string> Dimensions
        {
            get { return _dimensions; }

            set { _dimensions = value; }
        }

        /// <summary>
        /// Gets or sets une chaine permettant de caractériser un contexte applicatif.
        /// </summary>
        public string Namespace { get; set; }

        /// <summary>
        /// define dimensions dictionary to contain all dimensions for the metric
        /// </summary>
        private Dictionary<string, string> _dimensions = new Dictionary<string, string>();

        public TraceMetricParameters()
        {
        }
    }
}
