using Lanlavik.ComponentModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups.Internal.Events;
using Lanlavik.Windows.Lookups.Internal.Events.Providers;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Controls.AdvancedFilter;

namespace Lanlavik.Windows.Lookups.Internal.Events
{
    /// <summary>
    /// Exposes all available lookup events.
    /// </summary>
    public class LookupEvents<TModule, TParams>
    {
        public LookupEventsManager<TParams> this[Lookup lookup] { get { return GetCLRLookupEventsManager(lookup.Manager); } }
        public LookupEventsManager<TParams> this[LookupHelper helper] { get { return GetCLRLookupEventsManager(helper.Manager); } }
        public LookupEventsManager<TParams> this[DisplayDataLookupColumn column] { get { return GetCLRLookupEventsManager(column); } }
        /// <summary>
        /// Gets the event manager of the lookup defined in the specified <see cref="ExtendedDataGridLookupColumn"/>.
        /// </summary>
        /// <param name="column">The column containing the lookup to handle.</param>
        public LookupEventsManager<TParams> this[ExtendedDataGridLookupColumn column] { get { return GetCLRLookupEventsManager(column); } }

        /// <summary>
        /// Gets the event manager relative to the lookup applied on the specified cell.
        /// </summary>
        /// <param name="cell">The cell to handle.</param>
        public LookupEventsManager<TParams> this[IDynamicCellBase cell] { get { return GetCLRLookupEventsManager(cell as ILookupEventsProvider); } }

        public LookupEventsManager<TParams> this[FilterLiteralExpressionAdapter adapter] { get { return GetCLRLookupEventsManager(adapter); } }

        /// <summary>
        /// Unlike the other indexers, this one goes through the weak-manager path, although both
        /// helpers currently make the same call.
        /// </summary>
        public LookupEventsManager<TParams> this[InputPropertyDescriptor SourceProperty] { get { return GetWeakLookupEventsManager(SourceProperty); } }

        /// <summary>
        /// The cast assumes the provider's manager for TModule was built with TParams as its
        /// parameter type; a mismatch throws InvalidCastException. A provider that is null, such as
        /// a cell that does not implement ILookupEventsProvider, throws NullReferenceException.
        /// </summary>
        LookupEventsManager<TParams> GetCLRLookupEventsManager(ILookupEventsProvider provider)
        {
            return (LookupEventsManager<TParams>)provider.GetEvents(typeof(TModule));
        }
        LookupEventsManager<TParams> GetWeakLookupEventsManager(ILookupEventsProvider provider)
        {
            return (LookupEventsManager<TParams>)provider.GetEvents(typeof(TModule));
        }
    }
}
