using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances
{
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
    public class ResultSowsCareerPerformanceFormProxy : UIFormProxy<ResultSowsCareerPerformanceFormProxy>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
        public ResultSowsCareerPerformanceFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformanceForm") { }

        #region Methods
        #region ExcelExport

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
        public void SaveToExcelExecute()
        {
            object[] parameters =
            {
                
            };

            InvokeFunction("SaveToExcelExecute", parameters);
        }
        #endregion

        #endregion
    }
}
