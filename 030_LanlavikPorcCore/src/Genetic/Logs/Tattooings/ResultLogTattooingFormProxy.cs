/*
This class has been generated, do not modify!
Do not create another file with the same class name and namespace in the sam project
*/
using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire Lanlavik.Porc.Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
    public class ResultLogTattooingFormProxy : UIFormProxy<ResultLogTattooingFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public ResultLogTattooingFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Genetic.Logs.Tattooings.ResultLogTattooingForm") { }
        /// <summary>
        /// Déclenche la commande : SaveToExcelExecute.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public void SaveToExcelExecute()
        {
            object[] args = new object[]
            {
            };
            this.InvokeFunction("SaveToExcelExecute", args);
        }
    }
}
