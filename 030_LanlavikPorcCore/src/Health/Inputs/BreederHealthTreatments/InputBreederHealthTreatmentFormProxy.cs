using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire InputBreederHealthTreatmentForm.
    /// </summary>
    public class InputBreederHealthTreatmentFormProxy : UIFormProxy<InputBreederHealthTreatmentFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputBreederHealthTreatmentFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments.InputBreederHealthTreatmentForm") { }
    }
}
