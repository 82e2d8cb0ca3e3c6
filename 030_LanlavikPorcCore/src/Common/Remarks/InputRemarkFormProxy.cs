using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire InputRemarkForm.
    /// </summary>
    public class InputRemarkFormProxy : UIFormProxy<InputRemarkFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputRemarkFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Common.Remarks.InputRemarkForm") { }
    }
}
