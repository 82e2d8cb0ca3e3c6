namespace Lanlavik.Diagnostics.Tracing
{
    /// <summary>
    /// Contient les paramètres du tracking d'un événement : ses propriétés et ses métriques.
    /// </summary>
    public sealed class TraceEventParameters : TraceEntityWithParametersAndMetrics
    {
        public TraceEventParameters()
        {
        }
    }
}
