using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
    public class InputPreferenceReturnAnalysisFormProxy : UIFormProxy<InputPreferenceReturnAnalysisFormProxy>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public InputPreferenceReturnAnalysisFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysisForm") { }
    }
}
