/*
This class has been generated, do not modify!
Do not create another file with the same class name and namespace in the sam project
*/
using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
    public class ResultLogPigletHealthTreatmentFormProxy : UIFormProxy<ResultLogPigletHealthTreatmentFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public ResultLogPigletHealthTreatmentFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm") { }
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
