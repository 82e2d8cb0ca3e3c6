namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Proxy for navigation to form 'ToolsBatchChangeTargetForm'.
    /// </summary>
    public class ToolsBatchChangeTargetFormProxy : Lanlavik.Windows.UIFormProxy<ToolsBatchChangeTargetFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'ToolsBatchChangeTargetFormProxy'.
        /// </summary>
        public ToolsBatchChangeTargetFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Batches.ToolsBatchChangeTargetForm")
        {
        }
    }
}
