namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Proxy for navigation to form 'InputUIFarmGroupForm'.
    /// </summary>
    public class InputUIFarmGroupFormProxy : Lanlavik.Windows.UIFormProxy<InputUIFarmGroupFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputUIFarmGroupFormProxy'.
        /// </summary>
        public InputUIFarmGroupFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Administration.InputUIFarmGroupForm")
        {
        }
    }
}
