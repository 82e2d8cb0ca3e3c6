namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Proxy for navigation to form 'InputBoarAIForm'.
    /// </summary>
    public class InputBoarAIFormProxy : Lanlavik.Windows.UIFormProxy<InputBoarAIFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputBoarAIFormProxy'.
        /// </summary>
        public InputBoarAIFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Boars.InputBoarAIForm")
        {
        }
    }
}
