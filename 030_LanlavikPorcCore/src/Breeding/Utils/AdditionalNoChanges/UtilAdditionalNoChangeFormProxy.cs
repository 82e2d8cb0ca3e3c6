using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Utils.AdditionalNoChanges
{
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
    public class UtilAdditionalNoChangeFormProxy : UIFormProxy<UtilAdditionalNoChangeFormProxy>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
        public UtilAdditionalNoChangeFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Utils.AdditionalNoChanges.UtilAdditionalNoChangeForm") { }
    }
}
