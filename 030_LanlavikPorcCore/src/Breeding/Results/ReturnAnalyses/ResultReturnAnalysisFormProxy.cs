using System.Windows;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
    public class ResultReturnAnalysisFormProxy : UIFormProxy<ResultReturnAnalysisFormProxy>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public ResultReturnAnalysisFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm") { }

        #region Methods

        #region ExcelExport

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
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
