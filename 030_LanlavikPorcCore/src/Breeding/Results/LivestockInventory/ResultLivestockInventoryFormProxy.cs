using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
    public class ResultLivestockInventoryFormProxy : UIFormProxy<ResultLivestockInventoryFormProxy>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
        public ResultLivestockInventoryFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm") { }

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
