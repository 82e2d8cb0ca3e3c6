using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire InputThirdFarmAIForm.
    /// </summary>
    public class InputThirdFarmAIFormProxy : UIFormProxy<InputThirdFarmAIFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputThirdFarmAIFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Thirds.InputThirdFarmAIForm") { }
    }
}
