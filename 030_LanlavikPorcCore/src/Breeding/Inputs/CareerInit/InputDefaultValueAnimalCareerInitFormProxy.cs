namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit
{
    /// <summary>
    /// Proxy for navigation to form 'InputDefaultValueAnimalCareerInitForm'.
    /// </summary>
    public class InputDefaultValueAnimalCareerInitFormProxy : Lanlavik.Windows.UIFormProxy<InputDefaultValueAnimalCareerInitFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputDefaultValueAnimalCareerInitFormProxy'.
        /// </summary>
        public InputDefaultValueAnimalCareerInitFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Inputs.CareerInit.InputDefaultValueAnimalCareerInitForm")
        {
        }
    }
}
