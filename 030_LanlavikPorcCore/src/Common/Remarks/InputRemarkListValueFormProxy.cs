using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire InputRemarkListValueForm.
    /// </summary>
    public class InputRemarkListValueFormProxy : UIFormProxy<InputRemarkListValueFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputRemarkListValueFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Common.Remarks.InputRemarkListValueForm") { }
    }
}
