namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
    /// <summary>
    /// Proxy for navigation to form 'ExportBoarAIForm'.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
        "nceCodeGeneratorCodeDom", "14.0.2.0")]
    public class ExportBoarAIFormProxy : Lanlavik.Windows.UIFormProxy<ExportBoarAIFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'ExportBoarAIFormProxy'.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
            "nceCodeGeneratorCodeDom", "14.0.2.0")]
        public ExportBoarAIFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Boars.Exports.ExportBoarAIForm")
        {
        }
    }
}
