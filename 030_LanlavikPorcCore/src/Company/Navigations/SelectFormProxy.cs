using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Company.Navigations
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire SelectForm.
    /// </summary>
    public class SelectFormProxy : UIFormProxy<SelectFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public SelectFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Company.Navigations.SelectForm") { }
    }
}
