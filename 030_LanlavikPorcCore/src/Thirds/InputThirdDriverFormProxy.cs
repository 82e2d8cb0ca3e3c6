using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire InputThirdDriverForm.
    /// </summary>
    public class InputThirdDriverFormProxy : UIFormProxy<InputThirdDriverFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputThirdDriverFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Thirds.InputThirdDriverForm") { }
    }
}
