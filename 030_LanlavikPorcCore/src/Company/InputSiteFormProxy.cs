using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire InputSiteForm.
    /// </summary>
    public class InputSiteFormProxy : UIFormProxy<InputSiteFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputSiteFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Company.InputSiteForm") { }
    }
}
