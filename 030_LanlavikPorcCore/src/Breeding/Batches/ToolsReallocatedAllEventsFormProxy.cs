namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Proxy for navigation to form 'ToolsReallocatedAllEventsForm'.
    /// </summary>
    public class ToolsReallocatedAllEventsFormProxy : Lanlavik.Windows.UIFormProxy<ToolsReallocatedAllEventsFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'ToolsReallocatedAllEventsFormProxy'.
        /// </summary>
        public ToolsReallocatedAllEventsFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Batches.ToolsReallocatedAllEventsForm")
        {
        }
    }
}
