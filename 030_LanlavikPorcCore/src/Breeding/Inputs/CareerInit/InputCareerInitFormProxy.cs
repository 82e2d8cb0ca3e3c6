namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit
{
    /// <summary>
    /// Proxy for navigation to form 'InputCareerInitForm'.
    /// </summary>
    public class InputCareerInitFormProxy : Lanlavik.Windows.UIFormProxy<InputCareerInitFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputCareerInitFormProxy'.
        /// </summary>
        public InputCareerInitFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Inputs.CareerInit.InputCareerInitForm")
        {
        }
    }
}
