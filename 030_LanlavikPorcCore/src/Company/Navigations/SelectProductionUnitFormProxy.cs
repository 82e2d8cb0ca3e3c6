using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Company.Navigations
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire SelectProductionUnitForm.
    /// </summary>
    public class SelectProductionUnitFormProxy : UIFormProxy<SelectProductionUnitFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public SelectProductionUnitFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Company.Navigations.SelectProductionUnitForm") { }
    }
}
