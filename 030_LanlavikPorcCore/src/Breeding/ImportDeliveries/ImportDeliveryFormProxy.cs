namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries
{
    /// <summary>
    /// Proxy for navigation to form 'ImportDeliveryForm'.
    /// </summary>
    public class ImportDeliveryFormProxy : Lanlavik.Windows.UIFormProxy<ImportDeliveryFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'ImportDeliveryFormProxy'.
        /// </summary>
        public ImportDeliveryFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliveryForm")
        {
        }
    }
}
