namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
    /// <summary>
    /// Proxy for navigation to form 'InputArtificialWeaningForm'.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
        "nceCodeGeneratorCodeDom", "12.0.1.0")]
    public class InputArtificialWeaningFormProxy : Lanlavik.Windows.UIFormProxy<InputArtificialWeaningFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputArtificialWeaningFormProxy'.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
            "nceCodeGeneratorCodeDom", "12.0.1.0")]
        public InputArtificialWeaningFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaningForm")
        {
        }
    }
}
