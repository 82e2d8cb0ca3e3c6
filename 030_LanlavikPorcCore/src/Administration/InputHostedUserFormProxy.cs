namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Proxy for navigation to form 'InputHostedUserForm'.
    /// </summary>
    public class InputHostedUserFormProxy : Lanlavik.Windows.UIFormProxy<InputHostedUserFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputHostedUserFormProxy'.
        /// </summary>
        public InputHostedUserFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Administration.InputHostedUserForm")
        {
        }
    }
}
