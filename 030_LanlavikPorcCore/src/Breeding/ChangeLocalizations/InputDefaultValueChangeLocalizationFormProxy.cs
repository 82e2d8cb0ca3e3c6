namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations
{
    /// <summary>
    /// Proxy for navigation to form 'InputDefaultValueChangeLocalizationForm'.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
        "nceCodeGeneratorCodeDom", "12.0.1.0")]
    public class InputDefaultValueChangeLocalizationFormProxy : Lanlavik.Windows.UIFormProxy<InputDefaultValueChangeLocalizationFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputDefaultValueChangeLocalizationFormProxy'.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
            "nceCodeGeneratorCodeDom", "12.0.1.0")]
        public InputDefaultValueChangeLocalizationFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.ChangeLocalizations.InputDefaultValueChangeLocalizationForm")
        {
        }
    }
}
