using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions
{
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
    public class ResultUtilBreederDeletionFormProxy : UIFormProxy<ResultUtilBreederDeletionFormProxy>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
        public ResultUtilBreederDeletionFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm") { }
    }
}
