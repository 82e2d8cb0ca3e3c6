using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire ManageViewForm.
    /// </summary>
    public class ManageViewFormProxy : UIFormProxy<ManageViewFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public ManageViewFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Common.Views.ManageViewForm") { }
    }
}
