using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Company.Navigations
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire SelectFarmGroupForm.
    /// </summary>
    public class SelectFarmGroupFormProxy : UIFormProxy<SelectFarmGroupFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public SelectFarmGroupFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Company.Navigations.SelectFarmGroupForm") { }
    }
}
