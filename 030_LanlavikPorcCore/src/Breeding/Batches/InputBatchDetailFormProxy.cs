namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Proxy for navigation to form 'InputBatchDetailForm'.
    /// </summary>
    public class InputBatchDetailFormProxy : Lanlavik.Windows.UIFormProxy<InputBatchDetailFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputBatchDetailFormProxy'.
        /// </summary>
        public InputBatchDetailFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Batches.InputBatchDetailForm")
        {
        }
    }
}
