namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Proxy for navigation to form 'InputBatchShedulePreferenceAverageValueForm'.
    /// </summary>
    public class InputBatchShedulePreferenceAverageValueFormProxy : Lanlavik.Windows.UIFormProxy<InputBatchShedulePreferenceAverageValueFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputBatchShedulePreferenceAverageValueFormProxy'.
        /// </summary>
        public InputBatchShedulePreferenceAverageValueFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Batches.InputBatchShedulePreferenceAverageValueForm")
        {
        }
    }
}
