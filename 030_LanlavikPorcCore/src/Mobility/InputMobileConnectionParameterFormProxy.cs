using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Mobility
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire InputMobileConnectionParameterForm.
    /// </summary>
    public class InputMobileConnectionParameterFormProxy : UIFormProxy<InputMobileConnectionParameterFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputMobileConnectionParameterFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Mobility.InputMobileConnectionParameterForm") { }
    }
}
