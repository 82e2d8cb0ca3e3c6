/*
 * Plain data holders for service call tracing: ServiceTrace groups individual TracedCall records
 * with per-method TracedCallAggregate summaries, and nothing here computes one from the other.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using System.Collections.ObjectModel;

namespace Lanlavik.Progiciel.Windows.Diagnostics.ServiceAudit
{
    public class ServiceTrace
    {
        public ServiceTrace()
        { }

        private Collection<TracedCall> _calls;
        /// <summary>
        /// Created on first read and has no setter, so callers always get a non-null collection and
        /// fill it in place; Aggregates follows the same rule.
        /// </summary>
        public Collection<TracedCall> Calls
        {
            get
            {
                if (_calls == null)
                {
                    _calls = new Collection<TracedCall>();
                }
                return _calls;
            }
        }

        private Collection<TracedCallAggregate> _aggregates;
        public Collection<TracedCallAggregate> Aggregates
        {
            get
            {
                if (_aggregates == null)
                {
                    _aggregates = new Collection<TracedCallAggregate>();
                }
                return _aggregates;
            }
        }
    }

    public class TracedCall
    {
        public TracedCall() { }

        public string ServiceName { get; set; }

        public string MethodName { get; set; }

        public int NumCall { get; set; }

        public DateTime Time { get; set; }

        public string EndPointAddress { get; set; }

        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
        public string EndPointUriScheme { get; set; }

        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
        public string EndPointUriHost { get; set; }

        public int EndPointUriPort { get; set; }

        public double EllapsedTime { get; set; }

        public long SizeRequest { get; set; }

        public long SizeResponse { get; set; }

        public int ManagedThreadId { get; set; }

        /// <summary>
        /// Unlike Calls, this collection is settable and starts null, so readers must handle a call
        /// that has no SQL traces assigned.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public Collection<SqlTrace> SqlTraces { get; set; }
    }

    /// <summary>
    /// Summary for one service and method pair, with every value filled in by other code.
    /// </summary>
    public class TracedCallAggregate
    {
        public TracedCallAggregate() { }

        public string ServiceName { get; set; }

        public string MethodName { get; set; }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Nb")]
        public int NbCall { get; set; }

        /// <summary>
        /// The nullable Min, Max and Moy values stay null until assigned, so a summary without
        /// measurements can be told apart from one that measured zero.
        /// </summary>
        public double? MinEllapsedTime { get; set; }
        public double? MaxEllapsedTime { get; set; }
        public double? MoyEllapsedTime { get; set; }

        public long? MinRequestSize { get; set; }
        public long? MaxRequestSize { get; set; }
        public long? MoyRequestSize { get; set; }

        public long? MinResponseSize { get; set; }
        public long? MaxResponseSize { get; set; }
        public long? MoyResponseSize { get; set; }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Nb")]
        public int MaxNbConnections { get; set; }
    }

}
