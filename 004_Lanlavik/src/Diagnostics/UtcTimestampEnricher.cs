/*
 * Serilog enricher that adds each event's timestamp, converted to UTC, as "UtcTimestamp" for the
 * listener's output template.
 */
using Serilog.Core;
using Serilog.Events;

namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// Ajoute la propriété UtcTimestamp à chaque log
    /// </summary>
    internal sealed class UtcTimestampEnricher : ILogEventEnricher
    {
        #region Instance Methods.

        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            if (logEvent == null || propertyFactory == null)
            {
                return;
            }

            // An existing UtcTimestamp property is left unchanged; the value is a DateTime of kind
            // Utc.
            logEvent.AddPropertyIfAbsent(propertyFactory.CreateProperty("UtcTimestamp",
                logEvent.Timestamp.UtcDateTime));
        }

        #endregion
    }
}
