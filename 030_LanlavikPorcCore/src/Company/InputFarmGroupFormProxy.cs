using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire InputFarmGroupForm.
    /// </summary>
    public class InputFarmGroupFormProxy : UIFormProxy<InputFarmGroupFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputFarmGroupFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Company.InputFarmGroupForm") { }
    }
}
