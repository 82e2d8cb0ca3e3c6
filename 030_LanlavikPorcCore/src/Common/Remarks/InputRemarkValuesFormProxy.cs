using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire InputRemarkValuesForm.
    /// </summary>
    public class InputRemarkValuesFormProxy : UIFormProxy<InputRemarkValuesFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputRemarkValuesFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Common.Remarks.InputRemarkValuesForm") { }
    }
}
