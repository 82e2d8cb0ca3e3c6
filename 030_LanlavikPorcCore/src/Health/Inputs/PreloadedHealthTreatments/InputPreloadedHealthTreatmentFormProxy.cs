using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Health.Inputs.PreloadedHealthTreatments
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire InputPreloadedHealthTreatmentForm.
    /// </summary>
    public class InputPreloadedHealthTreatmentFormProxy : UIFormProxy<InputPreloadedHealthTreatmentFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputPreloadedHealthTreatmentFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Health.Inputs.PreloadedHealthTreatments.InputPreloadedHealthTreatmentForm") { }
    }
}
