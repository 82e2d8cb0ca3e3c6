namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Proxy for navigation to form 'InputBatchScheduleForm'.
    /// </summary>
    public class InputBatchScheduleFormProxy : Lanlavik.Windows.UIFormProxy<InputBatchScheduleFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputBatchScheduleFormProxy'.
        /// </summary>
        public InputBatchScheduleFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Batches.InputBatchScheduleForm")
        {
        }
    }
}
