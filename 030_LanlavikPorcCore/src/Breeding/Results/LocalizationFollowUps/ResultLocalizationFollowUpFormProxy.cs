using System.Windows;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps
{
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
    public class ResultLocalizationFollowUpFormProxy : UIFormProxy<ResultLocalizationFollowUpFormProxy>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
        public ResultLocalizationFollowUpFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps.ResultLocalizationFollowUpForm") { }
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
