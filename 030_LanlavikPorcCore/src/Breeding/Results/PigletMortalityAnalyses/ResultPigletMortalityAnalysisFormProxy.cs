using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
    public class ResultPigletMortalityAnalysisFormProxy : UIFormProxy<ResultPigletMortalityAnalysisFormProxy>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
        public ResultPigletMortalityAnalysisFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm") { }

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
