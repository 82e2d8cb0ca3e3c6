namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Proxy for navigation to form 'InputPOProfileForm'.
    /// </summary>
    public class InputPOProfileFormProxy : Lanlavik.Windows.UIFormProxy<InputPOProfileFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputPOProfileFormProxy'.
        /// </summary>
        public InputPOProfileFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Administration.InputPOProfileForm")
        {
        }
    }
}
