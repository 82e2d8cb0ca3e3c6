namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Proxy for navigation to form 'InputBatchScheduleFilterForm'.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
        "nceCodeGeneratorCodeDom", "14.0.2.0")]
    public class InputBatchScheduleFilterFormProxy : Lanlavik.Windows.UIFormProxy<InputBatchScheduleFilterFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputBatchScheduleFilterFormProxy'.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
            "nceCodeGeneratorCodeDom", "14.0.2.0")]
        public InputBatchScheduleFilterFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Batches.InputBatchScheduleFilterForm")
        {
        }
    }
}
