using System.Windows;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
    public class ResultCareerIntegrityReportFormProxy : UIFormProxy<ResultCareerIntegrityReportFormProxy>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public ResultCareerIntegrityReportFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm") { }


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
