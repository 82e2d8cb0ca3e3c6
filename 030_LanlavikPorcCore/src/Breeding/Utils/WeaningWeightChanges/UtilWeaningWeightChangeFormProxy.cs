using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges
{
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
    public class UtilWeaningWeightChangeFormProxy : UIFormProxy<UtilWeaningWeightChangeFormProxy>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
        public UtilWeaningWeightChangeFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges.UtilWeaningWeightChangeForm") { }
    }
}
