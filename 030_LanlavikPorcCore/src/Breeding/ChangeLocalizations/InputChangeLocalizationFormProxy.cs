namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations
{
    /// <summary>
    /// Proxy for navigation to form 'InputChangeLocalizationForm'.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
        "nceCodeGeneratorCodeDom", "12.0.1.0")]
    public class InputChangeLocalizationFormProxy : Lanlavik.Windows.UIFormProxy<InputChangeLocalizationFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputChangeLocalizationFormProxy'.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
            "nceCodeGeneratorCodeDom", "12.0.1.0")]
        public InputChangeLocalizationFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.ChangeLocalizations.InputChangeLocalizationForm")
        {
        }
    }
}
