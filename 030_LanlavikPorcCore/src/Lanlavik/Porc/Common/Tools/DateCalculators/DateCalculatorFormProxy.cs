namespace Lanlavik.Porc.Common.Tools.DateCalculators
{
    /// <summary>
    /// Proxy for navigation to form 'DateCalculatorForm'.
    /// </summary>
    public class DateCalculatorFormProxy : Lanlavik.Windows.UIFormProxy<DateCalculatorFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'DateCalculatorFormProxy'.
        /// </summary>
        public DateCalculatorFormProxy()
            : base("PO.Common.UI" , "Lanlavik.Porc.Common.Tools.DateCalculators.DateCalculatorForm")
        {
        }
    }
}
