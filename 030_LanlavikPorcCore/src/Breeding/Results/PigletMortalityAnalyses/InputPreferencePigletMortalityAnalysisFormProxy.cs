using System;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
    public class InputPreferencePigletMortalityAnalysisFormProxy : UIFormProxy<InputPreferencePigletMortalityAnalysisFormProxy>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
        public InputPreferencePigletMortalityAnalysisFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.InputPreferencePigletMortalityAnalysisForm") { }


        #region Methods

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
        public Lanlavik.Windows.DialogResult ShowModal(Object preferencePigletMortality)
        {
            object[] parameters =
            {
                preferencePigletMortality
            };

            return (Lanlavik.Windows.DialogResult)InvokeFunction("ShowModal", parameters);
        }
        #endregion
    }
}
