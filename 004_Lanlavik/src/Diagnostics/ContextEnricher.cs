/*
 * Serilog enricher that copies the fields of a TraceContext into one dictionary-valued "Context"
 * property on each log event. The context lives in a single field that InitContext replaces, so
 * each event is enriched with the context set most recently. Fixed fields go in first, then
 * optional ones, then the context's extended properties. Entries with null values are skipped, and
 * a later entry with the same name replaces an earlier one.
 */
using System.Collections.Generic;
using Lanlavik.Diagnostics.Tracing;
using Serilog.Core;
using Serilog.Events;

namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// Ajoute des propriétés propres à l'application à chaque log
    /// </summary>
    internal sealed class ContextEnricher : ILogEventEnricher
    {
        #region Instance Fields

        /// <summary>
        /// Stays null until InitContext is called, and while it is null Enrich adds nothing.
        /// </summary>
        private TraceContext _context;

        #endregion

        #region Instance Constructors

        public ContextEnricher()
        {
        }
        #endregion

        #region Instance Methods.

        /// <summary>
        /// Callers must call this before each log call, because Enrich runs during that call and
        /// reads whatever context is stored here.
        /// </summary>
        public void InitContext(TraceContext context)
        {
            _context = context;
        }
        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            // With no context set, the event is logged without a "Context" property.
            if (_context == null || logEvent == null || propertyFactory == null)
            {
                return;
            }

            // Serilog's ScalarValue compares by its wrapped value, so two keys built from the same
            // name are treated as the same dictionary key.
            var properties = new Dictionary<ScalarValue, LogEventPropertyValue>();

            // These three are added without a null check, so they always appear, even when the
            // value is null; Add cannot clash here because the dictionary is new and the names
            // differ.
            properties.Add(new ScalarValue("ApplicationFileName"), new ScalarValue(_context.ApplicationFileName));
            properties.Add(new ScalarValue("ApplicationFileCreationDate"), new ScalarValue(_context.ApplicationFileCreationDate));
            properties.Add(new ScalarValue("OSVersion"), new ScalarValue(_context.OSVersion));

            AddProperties(properties, "WindowsUserId", _context.WindowsUserId);
            AddProperties(properties, "ApplicationVersion", _context.ApplicationVersion);
            AddProperties(properties, "FrameworkAssemblyVersion", _context.FrameworkAssemblyVersion);
            AddProperties(properties, "FrameworkAssemblyName", _context.FrameworkAssemblyName);
            AddProperties(properties, "SqlVersion", _context.SqlVersion);
            AddProperties(properties, "SqlDataSource", _context.SqlDataSource);
            AddProperties(properties, "ServiceProviderInstanceConfigurationName", _context.ServiceProviderInstanceConfigurationName);

            AddProperties(properties, "ClientId", _context.ClientId);
            AddProperties(properties, "DomainId", _context.DomainId);
            AddProperties(properties, "ApplicationUserId", _context.ApplicationUserId);
            AddProperties(properties, "CurrentCulture", _context.CurrentCulture);
            AddProperties(properties, "CurrentForm", _context.CurrentForm);
            AddProperties(properties, "SpecificApplicationInformationsForLog", _context.SpecificApplicationInformationsForLog);

            // Extended properties are added last, so one named like a fixed field overrides it:
            // after ClientId 3, an extended {"ClientId": 7} leaves ClientId 7.
            foreach (var extendedProperty in _context.ExtendedProperties)
            {
                AddProperties(properties, extendedProperty.Key, extendedProperty.Value);
            }

            var dictionaryValue = new DictionaryValue(properties);
            if (dictionaryValue.Elements.Count > 0)
            {
                // AddPropertyIfAbsent keeps any "Context" property the event already carries
                // instead of overwriting it.
                logEvent.AddPropertyIfAbsent(propertyFactory.CreateProperty("Context",
                    dictionaryValue));
            }
        }

        /// <summary>
        /// Ignores an empty name or a null value; otherwise it inserts the pair, or overwrites the
        /// existing value so that the last call for a name wins.
        /// </summary>
        private static void AddProperties(Dictionary<ScalarValue, LogEventPropertyValue> properties, string propertyName, object value)
        {
            if (string.IsNullOrEmpty(propertyName) || value == null)
            {
                return;
            }

            var keyScalarValue = new ScalarValue(propertyName);
            var valueScalarValue = new ScalarValue(value);
            if (!properties.ContainsKey(keyScalarValue))
            {
                properties.Add(keyScalarValue,
                    valueScalarValue);
            }
            else
            {
                properties[keyScalarValue] =
                    valueScalarValue;
            }
        }

        #endregion
    }
}
