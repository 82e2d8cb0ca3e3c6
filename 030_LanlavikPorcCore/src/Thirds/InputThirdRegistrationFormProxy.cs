using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire InputThirdRegistrationForm.
    /// </summary>
    public class InputThirdRegistrationFormProxy : UIFormProxy<InputThirdRegistrationFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputThirdRegistrationFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Thirds.InputThirdRegistrationForm") { }
    }
}
