namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Proxy for navigation to form 'InputPOUserForm'.
    /// </summary>
    public class InputPOUserFormProxy : Lanlavik.Windows.UIFormProxy<InputPOUserFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputPOUserFormProxy'.
        /// </summary>
        public InputPOUserFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Administration.InputPOUserForm")
        {
        }
    }
}
