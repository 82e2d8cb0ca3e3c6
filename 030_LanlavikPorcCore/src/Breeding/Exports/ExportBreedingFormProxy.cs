namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Proxy for navigation to form 'ExportBreedingForm'.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
        "nceCodeGeneratorCodeDom", "14.0.2.0")]
    public class ExportBreedingFormProxy : Lanlavik.Windows.UIFormProxy<ExportBreedingFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'ExportBreedingFormProxy'.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
            "nceCodeGeneratorCodeDom", "14.0.2.0")]
        public ExportBreedingFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Exports.ExportBreedingForm")
        {
        }
    }
}
