namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Proxy for navigation to form 'ToolsBatchChangeForm'.
    /// </summary>
    public class ToolsBatchChangeFormProxy : Lanlavik.Windows.UIFormProxy<ToolsBatchChangeFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'ToolsBatchChangeFormProxy'.
        /// </summary>
        public ToolsBatchChangeFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Batches.ToolsBatchChangeForm")
        {
        }
    }
}
