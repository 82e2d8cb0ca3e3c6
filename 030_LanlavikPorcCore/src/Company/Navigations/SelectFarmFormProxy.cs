using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Company.Navigations
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire SelectFarmForm.
    /// </summary>
    public class SelectFarmFormProxy : UIFormProxy<SelectFarmFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public SelectFarmFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Company.Navigations.SelectFarmForm") { }
    }
}
