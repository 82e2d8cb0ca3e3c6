using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
    public class InputPartnershipParameterFormProxy : UIFormProxy<InputPartnershipParameterFormProxy>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public InputPartnershipParameterFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameterForm") { }
    }
}
