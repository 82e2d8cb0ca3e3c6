namespace Lanlavik.Porc.Core.Administration.Delegations
{
    /// <summary>
    /// Proxy for navigation to form 'InputDelegationForm'.
    /// </summary>
    public class InputDelegationFormProxy : Lanlavik.Windows.UIFormProxy<InputDelegationFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputDelegationFormProxy'.
        /// </summary>
        public InputDelegationFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Administration.Delegations.InputDelegationForm")
        {
        }
    }
}
