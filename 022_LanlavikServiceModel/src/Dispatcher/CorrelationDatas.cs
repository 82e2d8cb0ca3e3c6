/*
 * Carries per-request SQL tracing state from the request inspector to the reply handler.
 */
namespace Lanlavik.ServiceModel.Dispatcher
{
    internal class CorrelationDatas
    {
        public bool IsSqlTracingEnabled { get; set; }
        public SqlQueriesListenerForCurrentOperation SqlQueriesListener { get; set; }
    }
}
