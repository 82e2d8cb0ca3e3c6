namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
    /// <summary>
    /// Proxy for navigation to form 'InputDefaultValueArtificialWeaningForm'.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
        "nceCodeGeneratorCodeDom", "12.0.1.0")]
    public class InputDefaultValueArtificialWeaningFormProxy : Lanlavik.Windows.UIFormProxy<InputDefaultValueArtificialWeaningFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputDefaultValueArtificialWeaningFormProxy'.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
            "nceCodeGeneratorCodeDom", "12.0.1.0")]
        public InputDefaultValueArtificialWeaningFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings.InputDefaultValueArtificialWeaningForm")
        {
        }
    }
}
