namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Proxy for navigation to form 'InputBatchScheduleFilterPeriodForm'.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
        "nceCodeGeneratorCodeDom", "14.0.2.0")]
    public class InputBatchScheduleFilterPeriodFormProxy : Lanlavik.Windows.UIFormProxy<InputBatchScheduleFilterPeriodFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'InputBatchScheduleFilterPeriodFormProxy'.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
            "nceCodeGeneratorCodeDom", "14.0.2.0")]
        public InputBatchScheduleFilterPeriodFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Breeding.Batches.InputBatchScheduleFilterPeriodForm")
        {
        }
        
        /// <summary>
        /// Shows form in a modal window.
        /// </summary>
        /// <param name="batchSchedulePeriodFilter">Parameter 'batchSchedulePeriodFilter'.</param>
        /// <param name="formTitle">Parameter 'formTitle'.</param>
        /// <returns>Result of the user choice ('Ok' or 'Cancel').</returns>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyRefere" +
            "nceCodeGeneratorCodeDom", "14.0.2.0")]
        public Lanlavik.Windows.DialogResult ShowModal(object batchSchedulePeriodFilter, string formTitle)
        {
            // The array order must match the parameter order of the form's ShowModal, because the
            // call is resolved by name and position at run time, not checked by the compiler.
            object[] parameters = new object[] {
                    batchSchedulePeriodFilter,
                    formTitle};
            // The cast assumes the form's ShowModal returns a DialogResult; a null or any other
            // type throws here rather than at compile time.
            return ((Lanlavik.Windows.DialogResult)(this.InvokeFunction("ShowModal", parameters)));
        }
    }
}
