using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire InputProductionUnitForm.
    /// </summary>
    public class InputProductionUnitFormProxy : UIFormProxy<InputProductionUnitFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputProductionUnitFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Company.InputProductionUnitForm") { }
    }
}
