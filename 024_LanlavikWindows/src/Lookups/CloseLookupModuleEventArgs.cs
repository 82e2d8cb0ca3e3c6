using Lanlavik.ComponentModel;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Lookups
{
    /// <summary>
    /// Arguments of a lookup module's Close event: the state of the lookup manager when its module closes.
    /// </summary>
    public class CloseLookupModuleEventArgs<TParams> : WeakEventArgs
    {
        public TParams Params { get; internal set; }

        public IInputPropertyDescriptor SourceProperty { get; internal set; }
        public LookupManagerBase Manager { get; internal set; }
        public bool IsNewParam { get; internal set; }
        public InitializeTrigger CurrentTrigger { get; internal set; }
        public object EventProvider { get; internal set; }
    }
}
