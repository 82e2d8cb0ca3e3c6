/*
This class has been generated, do not modify!
Do not create another file with the same class name and namespace in the sam project
*/
using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments.InputScheduledHealthTreatmentDetailForm.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
    public class InputScheduledHealthTreatmentDetailFormProxy : UIFormProxy<InputScheduledHealthTreatmentDetailFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public InputScheduledHealthTreatmentDetailFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments.InputScheduledHealthTreatmentDetailForm") { }
        /// <summary>
        /// Déclenche la commande : ShowModal.
        /// </summary>
        /// <param name="scheduledHealthTreatment">Définition associé au paramètre scheduledHealthTreatment de la fonction ShowModal dans le ViewModel.</param>
        /// <returns>Valeur retournée par la fonction ShowModal dans le ViewModel.</returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public ScheduledHealthTreatment ShowModal(object scheduledHealthTreatment)
        {
            object[] args = new object[]
            {
            scheduledHealthTreatment};
            return (ScheduledHealthTreatment)this.InvokeFunction("ShowModal", args);
        }
    }
}
