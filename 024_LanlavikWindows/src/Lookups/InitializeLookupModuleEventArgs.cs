using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Controls;
using Lanlavik.Data.Query;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.Query.Internal;

namespace Lanlavik.Windows.Lookups
{
    /// <summary>
    /// Defines the arguments of the event raised when a specific lookup is initialized.
    /// </summary>
    public class InitializeLookupModuleEventArgs<TParams> : WeakEventArgs
    {
        /// <summary>
        /// Gets the parameters filter associated to the current lookup initialization.
        /// </summary>
        public QueryFilterParams FilterParams
        {
            // FilterParams and SearchParams are typed views over the single QueryParams slot, so
            // at most one of them is non-null at a time, and setting either replaces the other.
            get { return this.QueryParams as QueryFilterParams; }
            internal set { this.QueryParams = value; }
        }
        /// <summary>
        /// Gets the parameters search associated to the current lookup initialization.
        /// </summary>
        public QuerySearchParams SearchParams
        {
            get { return this.QueryParams as QuerySearchParams; }
            internal set { this.QueryParams = value; }
        }


        /// <summary>
        /// Holds whichever query parameters the initialization uses; read it directly when the
        /// concrete kind is not known.
        /// </summary>
        public QueryParamsBase QueryParams { get; internal set; }
        public TParams Params { get; internal set; }

        public IInputPropertyDescriptor SourceProperty { get; internal set; }
        public LookupManagerBase Manager { get; internal set; }
        public bool IsNewParam { get; internal set; }
        public InitializeTrigger CurrentTrigger { get; internal set; }
        public object EventProvider { get; internal set; }
    }
}
