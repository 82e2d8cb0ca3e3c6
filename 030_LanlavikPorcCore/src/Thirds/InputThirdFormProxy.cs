using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire InputThirdForm.
    /// </summary>
    public class InputThirdFormProxy : UIFormProxy<InputThirdFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputThirdFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Thirds.InputThirdForm") { }
    }
}
