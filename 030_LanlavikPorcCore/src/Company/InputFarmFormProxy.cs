using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire InputFarmForm.
    /// </summary>
    public class InputFarmFormProxy : UIFormProxy<InputFarmFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputFarmFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Company.InputFarmForm") { }
    }
}
